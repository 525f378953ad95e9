// Touch input declarations that StNotepadForm keeps fields of; nothing in the program starts them.
namespace SemitransparentForm.Multitouch
{
    public class TouchHandler
    {
    }
}

namespace SemitransparentForm.Multitouch.Manipulation
{
    public class ManipulationInertiaProcessor
    {
    }
}
