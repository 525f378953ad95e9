/*
 * StGroupBox: a group box of the program's dialogs whose text is drawn with ClearType rendering,
 * like StCheckBox. Its background is transparent, so the window's background brush shows behind it.
 */
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace StNotepad
{
    internal class StGroupBox : GroupBox
    {
        public StGroupBox()
        {
            BackColor = Color.Transparent;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            base.OnPaint(e);
        }
    }
}
