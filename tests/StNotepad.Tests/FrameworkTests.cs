/*
 * Tests StForm's title-bar dragging with sticky snapping, edge resizing, maximize and restore, and
 * control-box layout. Drag fakes each gesture by moving the real cursor and calling the protected
 * mouse handlers in down, move, up order. Each test shows its window and pumps messages so layout
 * settles before it acts.
 */
using System.Drawing;
using System.Windows.Forms;
using SemitransparentForm;
using Xunit;

namespace StNotepad.Tests
{
    public class FrameworkTests
    {
        private static void Drag(StForm form, Point from, Point to)
        {
            Cursor.Position = from;
            Point client = form.PointToClient(from);
            Notepad.Call(form, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0));
            // The move and up events still carry the starting client point and only
            // Cursor.Position changes, so the expected offsets hold only if the form measures the
            // drag from the cursor.
            Cursor.Position = to;
            Notepad.Call(form, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, client.X, client.Y, 0));
            Notepad.Call(form, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, client.X, client.Y, 0));
        }

        [Fact]
        public void TitleBarMovesAStickyDialogOntoItsOwnersEdge()
        {
            StNotepadForm main = Notepad.Start();
            main.Bounds = new Rectangle(300, 200, 400, 300);
            StForm dialog = new StForm { StartPosition = FormStartPosition.Manual, StickyWindow = true, MdiParent = main, Bounds = new Rectangle(20, 20, 200, 100) };
            dialog.Show();
            Notepad.Pump();
            Assert.Same(main, dialog.Owner);
            // A (73,10) drag would put the 200-wide dialog at (93,30), with its right edge at 293;
            // it is expected to snap onto the owner's left edge at 300, giving x 100.
            Drag(dialog, new Point(60, 30), new Point(133, 40));
            Assert.Equal(new Point(100, 30), dialog.Location);
            // A (195,100) drag gives (295,130), 5 px short of main.Left, and the left edge is
            // expected to land on it.
            Drag(dialog, new Point(110, 40), new Point(305, 140));
            Assert.Equal(new Point(main.Left, 130), dialog.Location);
            dialog.Close();
            Notepad.Quit(main);
        }

        [Fact]
        public void OnlyASizableWindowResizesByItsEdgesDownToItsMinimumSize()
        {
            StForm form = new StForm { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(100, 100, 400, 300), Minimumsize = new Size(200, 150) };
            form.Show();
            Notepad.Pump();
            // The grab is 2 px inside the bottom-right corner (500,400); a (50,20) drag grows
            // 400x300 to 450x320.
            Drag(form, new Point(498, 398), new Point(548, 418));
            Assert.Equal(new Size(450, 320), form.Size);
            // A (-400,-300) drag would give 50x20, so the size stops at Minimumsize.
            Drag(form, new Point(548, 418), new Point(148, 118));
            Assert.Equal(new Size(200, 150), form.Size);
            form.FormBorderStyle = StForm.FormStyle.FixedDialog;
            Drag(form, new Point(298, 248), new Point(398, 348));
            Assert.Equal(new Size(200, 150), form.Size);
            form.Close();
        }

        [Fact]
        public void MaximizeFillsTheScreenAndNormalRestoresTheBounds()
        {
            StForm form = new StForm { StartPosition = FormStartPosition.Manual, Bounds = new Rectangle(50, 60, 300, 200) };
            form.Show();
            form.MaximizeButton.Location = new Point(0, 3);
            Notepad.Pump();
            Notepad.Call(form.MaximizeButton, "OnClick", System.EventArgs.Empty);
            Assert.Equal(FormWindowState.Maximized, form.WindowState);
            // Maximized bounds equal the working area of the form's screen, and the second click
            // brings back the bounds saved before.
            Assert.Equal(Screen.FromControl(form).WorkingArea, form.Bounds);
            Notepad.Call(form.MaximizeButton, "OnClick", System.EventArgs.Empty);
            Assert.Equal(new Rectangle(50, 60, 300, 200), form.Bounds);
            form.Close();
        }

        [Fact]
        public void ControlBoxShowsOnlyTheButtonsThatApply()
        {
            StForm form = new StForm { MaximizeBox = false };
            form.CloseButton.Location = new Point(25, 3);
            form.MinimizeButton.Location = new Point(0, 3);
            form.HelpStButton.Location = new Point(-25, 3);
            form.Show();
            Notepad.Pump();
            Assert.False(form.MaximizeButton.Visible);
            Assert.True(form.MinimizeButton.Visible && form.CloseButton.Visible);
            Rectangle box = form.CloseButton.Parent.Bounds;
            Assert.Equal(form.CloseButton.Right, box.Width);
            // The box ends at the close button's right edge and sits Indent plus 2 px in from the
            // client area's right side.
            Assert.Equal(form.ClientSize.Width - form.Indent - 2, box.Right);
            form.Close();
        }
    }
}
