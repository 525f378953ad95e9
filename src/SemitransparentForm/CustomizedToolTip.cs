/*
 * CustomizedToolTip: a tool tip drawn by itself in the window's colours: filled with BackColor,
 * framed with BorderColor and its text written in ForeColor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SemitransparentForm
{
    public class CustomizedToolTip : ToolTip
    {
        public CustomizedToolTip()
        {
            OwnerDraw = true;
            BackColor = Color.Black;
            ForeColor = Color.WhiteSmoke;
            BorderColor = Color.Gray;
            Draw += new DrawToolTipEventHandler(OnDraw);
        }

        public Color BorderColor { get; set; }

        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            Rectangle bounds = e.Bounds;
            using (SolidBrush back = new SolidBrush(Color.FromArgb(255, BackColor)))
                e.Graphics.FillRectangle(back, bounds);
            using (Pen border = new Pen(BorderColor.A > 0 ? BorderColor : ForeColor))
                e.Graphics.DrawRectangle(border, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, e.Font, bounds, ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
