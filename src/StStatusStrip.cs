/*
 * StStatusStrip: the main window's status bar. The window has no system frame, so when the
 * strip shows its sizing grip, dragging the grip resizes mainForm (the form that owns the
 * strip; StNotepadForm sets it to itself) itself, down to its Minimumsize. Its background is
 * transparent, so the window's background brush shows behind it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SemitransparentForm;

namespace StNotepad
{
    internal class StStatusStrip : StatusStrip
    {
        private const int WM_MOUSEMOVE = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;

        public StForm mainForm;

        private bool sizing;

        public StStatusStrip()
        {
            // See-through: the window's background shows behind the status bar (and repaints it).
            ((Control)this).BackColor = Color.Transparent;
        }
        private Point dragStart;
        private Size startSize;

        protected override void WndProc(ref Message m)
        {
            if (mainForm != null && SizingGrip)
            {
                if (m.Msg == WM_LBUTTONDOWN && mainForm.WindowState == FormWindowState.Normal)
                {
                    int lParam = m.LParam.ToInt32();
                    Point p = new Point((short)(lParam & 0xFFFF), (short)(lParam >> 16));
                    if (SizeGripBounds.Contains(p))
                    {
                        sizing = true;
                        dragStart = Control.MousePosition;
                        startSize = mainForm.Size;
                        Capture = true;
                        return;
                    }
                }
                else if (m.Msg == WM_MOUSEMOVE && sizing)
                {
                    Point now = Control.MousePosition;
                    int width = Math.Max(startSize.Width + now.X - dragStart.X, Math.Max(mainForm.Minimumsize.Width, 100));
                    int height = Math.Max(startSize.Height + now.Y - dragStart.Y, Math.Max(mainForm.Minimumsize.Height, 60));
                    mainForm.Size = new Size(width, height);
                    return;
                }
                else if (m.Msg == WM_LBUTTONUP && sizing)
                {
                    sizing = false;
                    Capture = false;
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }
}
