/*
 * StRenderer: draws menus, context menus and the status strip in the window's own look. A strip
 * shows its own BackColor, so a transparent one (StMenuStrip, StStatusStrip) shows the window's
 * background brush behind it; drop-down menus are filled with the window's BackgroundColor and
 * framed, with ToolStripRadius rounding. Text, arrows and check marks take the window's font colour
 * (light by default), disabled items grey; a selected item is lit by a translucent white
 * rectangle rounded by ButtonRadius.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SemitransparentForm
{
    public class StRenderer : ToolStripProfessionalRenderer
    {
        private static readonly Color DefaultBackColor = Color.FromArgb(40, 39, 41);

        public int ToolStripRadius { get; set; }

        public int ButtonRadius { get; set; }

        /// <summary>The StForm a strip (or the menu a drop-down hangs from) belongs to, or null.</summary>
        private static StForm FormOf(ToolStrip strip)
        {
            while (strip is ToolStripDropDown)
            {
                ToolStripDropDown dropDown = (ToolStripDropDown)strip;
                if (dropDown.OwnerItem != null && dropDown.OwnerItem.Owner != null)
                    strip = dropDown.OwnerItem.Owner;
                else
                {
                    ContextMenuStrip context = dropDown as ContextMenuStrip;
                    return context != null && context.SourceControl != null ? context.SourceControl.FindForm() as StForm : null;
                }
            }
            return strip == null ? null : strip.FindForm() as StForm;
        }

        /// <summary>The window's font colour; a window that never got one shows light text.</summary>
        private static Color TextColorOf(ToolStrip strip)
        {
            StForm form = FormOf(strip);
            if (form == null || form.ForeColor == SystemColors.ControlText)
                return Color.WhiteSmoke;
            return form.ForeColor;
        }

        private static Color BackColorOf(ToolStrip strip)
        {
            StForm form = FormOf(strip);
            return form == null ? DefaultBackColor : Color.FromArgb(255, form.BackgroundColor);
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            ToolStrip strip = e.ToolStrip;
            Graphics g = e.Graphics;
            if (strip is ToolStripDropDown)
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                using (SolidBrush brush = new SolidBrush(BackColorOf(strip)))
                using (GraphicsPath path = StButton.RoundedRectangle(new Rectangle(0, 0, strip.Width - 1, strip.Height - 1), ToolStripRadius))
                {
                    g.FillPath(brush, path);
                }
                return;
            }
            // A strip in the window is see-through (StMenuStrip and StStatusStrip have a transparent
            // BackColor, so their parent's background is already painted); any other gets its colour.
            Color back = ((Control)strip).BackColor;
            if (back.A > 0)
            {
                using (SolidBrush brush = new SolidBrush(back))
                    g.FillRectangle(brush, e.AffectedBounds);
            }
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (!(e.ToolStrip is ToolStripDropDown))
                return;
            StForm form = FormOf(e.ToolStrip);
            Color border = form != null && form.BorderColor.A > 0 ? form.BorderColor : Color.Gray;
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(border))
            using (GraphicsPath path = StButton.RoundedRectangle(new Rectangle(0, 0, e.ToolStrip.Width - 1, e.ToolStrip.Height - 1), ToolStripRadius))
                e.Graphics.DrawPath(pen, path);
        }

        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            // No separate image column: the drop-down's own fill shows there.
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            if (!item.Enabled || !(item.Selected || item.Pressed))
                return;
            // Mono does not stretch fixed-size items to the drop-down's width: the light spans it.
            int width = e.ToolStrip is ToolStripDropDown ? e.ToolStrip.Width - 2 * item.Bounds.X : item.Width;
            Rectangle rect = new Rectangle(2, 0, width - 5, item.Height - 1);
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, Color.White)))
            using (Pen pen = new Pen(Color.FromArgb(90, Color.White)))
            using (GraphicsPath path = StButton.RoundedRectangle(rect, ButtonRadius))
            {
                e.Graphics.FillPath(brush, path);
                e.Graphics.DrawPath(pen, path);
            }
        }

        protected override void OnRenderItemText(ToolStripItemTextRenderEventArgs e)
        {
            e.TextColor = e.Item.Enabled ? TextColorOf(e.ToolStrip) : Color.Gray;
            base.OnRenderItemText(e);
        }

        protected override void OnRenderArrow(ToolStripArrowRenderEventArgs e)
        {
            e.ArrowColor = e.Item != null && !e.Item.Enabled ? Color.Gray : TextColorOf(e.Item == null ? null : e.Item.Owner);
            base.OnRenderArrow(e);
        }

        protected override void OnRenderItemCheck(ToolStripItemImageRenderEventArgs e)
        {
            Rectangle r = e.ImageRectangle;
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            using (Pen pen = new Pen(e.Item.Enabled ? TextColorOf(e.ToolStrip) : Color.Gray, 2))
            {
                g.DrawLines(pen, new[]
                {
                    new Point(r.Left + r.Width / 5, r.Top + r.Height / 2),
                    new Point(r.Left + r.Width * 2 / 5, r.Bottom - r.Height / 4),
                    new Point(r.Right - r.Width / 5, r.Top + r.Height / 4)
                });
            }
        }

        protected override void OnRenderSeparator(ToolStripSeparatorRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            using (Pen pen = new Pen(Color.FromArgb(120, Color.Gray)))
            {
                if (e.Vertical)
                    e.Graphics.DrawLine(pen, item.Width / 2, 3, item.Width / 2, item.Height - 4);
                else
                    e.Graphics.DrawLine(pen, 4, item.Height / 2, item.Width - 5, item.Height / 2);
            }
        }
    }
}
