namespace StNotepad
{
    using System.Drawing.Text;
    using System.Windows.Forms;

    /// <summary>
    /// The st link label.
    /// </summary>
    internal class StLinkLabel : LinkLabel
    {
        /// <summary>
        /// The on paint.
        /// </summary>
        /// <param name="e">
        /// The e.
        /// </param>
        protected override void OnPaint(PaintEventArgs e)
        {
            e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
            base.OnPaint(e);
        }
    }
}
