/*
 * StStatusStrip: the main window's status bar. The window has no system frame, so when the
 * strip shows its sizing grip, dragging the grip resizes mainForm (the form that owns the
 * strip; StNotepadForm sets it to itself) itself, down to its minimum size. Its background is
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
                if (m.Msg == Win32API.WM_LBUTTONDOWN && mainForm.WindowState == FormWindowState.Normal)
                {
                    if (SizeGripBounds.Contains(Win32API.MakeLParmToPoint(m.LParam)))
                    {
                        sizing = true;
                        dragStart = Control.MousePosition;
                        startSize = mainForm.Size;
                        Capture = true;
                        return;
                    }
                }
                else if (m.Msg == Win32API.WM_MOUSEMOVE && sizing)
                {
                    Point now = Control.MousePosition;
                    mainForm.Size = mainForm.AtLeastMinimum(new Size(startSize.Width + now.X - dragStart.X, startSize.Height + now.Y - dragStart.Y));
                    return;
                }
                else if (m.Msg == Win32API.WM_LBUTTONUP && sizing)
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
