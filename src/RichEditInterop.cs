using System.Runtime.InteropServices;

namespace StNotepad
{
    // RichEdit's OLE interface and its Text Object Model, with only the members StTextBox calls.
    // The TOM interfaces are dispatch interfaces, so their members are bound by name.

    [ComImport]
    [Guid("00020D00-0000-0000-C000-000000000046")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IRichEditOle
    {
    }

    [ComImport]
    [Guid("8CC497C0-A1DF-11CE-8098-00AA0047BE5D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITextDocument
    {
        int Freeze();

        int Unfreeze();

        int Undo(int count);

        int Redo(int count);

        ITextRange Range(int cpActive, int cpAnchor);
    }

    [ComImport]
    [Guid("8CC497C2-A1DF-11CE-8098-00AA0047BE5D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITextRange
    {
        ITextFont Font { get; }
    }

    [ComImport]
    [Guid("8CC497C3-A1DF-11CE-8098-00AA0047BE5D")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface ITextFont
    {
        int ForeColor { set; }
    }
}
