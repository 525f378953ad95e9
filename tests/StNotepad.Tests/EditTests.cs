/*
 * Tests the Edit menu, the plain context menu, the editing keys, the font colour, link colouring,
 * dropped text and the status bar, each on a fresh main form that is quit at the end. Menu states
 * are read only after the drop-down has been opened and the message loop pumped, and keys and
 * typed characters are fed to the text box through its ProcessCmdKey and WndProc by reflection.
 * Several helpers move the selection as a side effect, so tests set it again before typing.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace StNotepad.Tests
{
    public class EditTests
    {
        /// <summary>
        /// Opening the drop-down lets its items be enabled for the current state; the first seven
        /// are Undo, Redo, Cut, Copy, Paste, Delete and Select All, so index 2 is Cut, 3 Copy, 4
        /// Paste, 5 Delete and 6 Select All.
        /// </summary>
        private static ToolStripMenuItem[] OpenEditMenu(StNotepadForm form)
        {
            ToolStripMenuItem edit = Notepad.Get<ToolStripMenuItem>(form, "editItem");
            edit.ShowDropDown();
            Notepad.Pump();
            ToolStripMenuItem[] items = edit.DropDownItems.OfType<ToolStripMenuItem>().Take(7).ToArray();
            edit.HideDropDown();
            return items;
        }

        private static string States(ToolStripItem[] items)
        {
            // Joins each item as Text=Enabled with the & of its access key taken out, in menu
            // order.
            return string.Join(",", items.Select(i => i.Text.Replace("&", "") + "=" + i.Enabled));
        }

        [Fact]
        public void EditMenuEnablesWhatAppliesAndActsOnTheTextBox()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Focus();
            Clipboard.Clear();
            // Inserting through SelectedText can be undone, leaves nothing selected and, with the
            // clipboard cleared, nothing to paste, hence the first expected line.
            form.textnotepad.SelectedText = "hello world";
            Notepad.Pump();
            Assert.Equal("Undo=True,Redo=False,Cut=False,Copy=False,Paste=False,Delete=False,Select All=True", States(OpenEditMenu(form)));

            form.textnotepad.Select(0, 5);
            ToolStripMenuItem[] items = OpenEditMenu(form);
            Assert.True(items[2].Enabled && items[3].Enabled && items[5].Enabled);
            items[3].PerformClick();
            Assert.Equal("hello", Clipboard.GetText());
            // The clipboard has "hello" from Copy, so Cut on the still selected "hello" leaves "
            // world" and Paste at the caret restores "hello world".
            OpenEditMenu(form)[2].PerformClick();
            Assert.Equal(" world", form.textnotepad.Text);
            items = OpenEditMenu(form);
            Assert.True(items[4].Enabled);
            items[4].PerformClick();
            Assert.Equal("hello world", form.textnotepad.Text);
            OpenEditMenu(form)[6].PerformClick();
            Assert.Equal(11, form.textnotepad.SelectionLength);
            // Select All then Delete empties the box.
            OpenEditMenu(form)[5].PerformClick();
            Assert.Equal("", form.textnotepad.Text);
            Notepad.Quit(form);
        }

        [Fact]
        public void ContextMenuWithoutTheCircularMenuEditsTheTextBox()
        {
            StNotepadForm form = Notepad.Start();
            ToolStripMenuItem circular = Notepad.Get<ToolStripMenuItem>(form, "menuItemCircularMenu");
            // With the circular menu off, a right-click shows the plain context menu; the test
            // turns it back on at the end.
            circular.Checked = false;
            form.textnotepad.Text = "one two";
            form.textnotepad.Select(4, 3);
            Notepad.Call(form, "textnotepad_MouseUp", form.textnotepad, new MouseEventArgs(MouseButtons.Right, 1, 10, 10, 0));
            Notepad.Pump();
            ContextMenuStrip menu = Notepad.Get<ContextMenuStrip>(form, "cMenuText");
            Assert.True(menu.Visible);
            ToolStripItem[] items = menu.Items.OfType<ToolStripMenuItem>().ToArray();
            Assert.True(items[2].Enabled && items[3].Enabled);
            // Item 2 is Cut: the selected "two" goes to the clipboard and out of the text.
            items[2].PerformClick();
            menu.Hide();
            Assert.Equal("one ", form.textnotepad.Text);
            Assert.Equal("two", Clipboard.GetText());
            circular.Checked = true;
            Notepad.Quit(form);
        }

        [Fact]
        public void KeysCopyPlainTextCutPasteSelectAllAndUndo()
        {
            StNotepadForm form = Notepad.Start();
            StTextBox box = form.textnotepad;
            box.Text = "alpha beta";
            box.Select(0, 5);
            Key(box, Keys.Control | Keys.C);
            Assert.Equal("alpha", Clipboard.GetText());
            Key(box, Keys.Control | Keys.A);
            Assert.Equal(10, box.SelectionLength);
            Key(box, Keys.Control | Keys.X);
            Assert.Equal("", box.Text);
            Key(box, Keys.Control | Keys.V);
            Assert.Equal("alpha beta", box.Text);
            // Undo takes back the paste, leaving the box as it was after the cut.
            Key(box, Keys.Control | Keys.Z);
            Assert.Equal("", box.Text);
            Notepad.Quit(form);
        }

        private static void Key(StTextBox box, Keys keys)
        {
            // A WM_KEYDOWN (0x100) carries only the key code in wParam, while ProcessCmdKey gets
            // the keys with their modifiers.
            Message message = Message.Create(box.Handle, 0x100, (System.IntPtr)(int)(keys & Keys.KeyCode), System.IntPtr.Zero);
            Notepad.Call(box, "ProcessCmdKey", message, keys);
            Notepad.Pump(50);
        }

        [Fact]
        public void FontAndFontColourApplyToAllTextWithoutAnErrorBox()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "some text here";
            using (ModalAnswerer boxes = new ModalAnswerer())
            {
                form.textnotepad.Font = new Font("DejaVu Serif", 14);
                form.SetFontColor(Color.Red);
                Notepad.Pump();
                Assert.Empty(boxes.Seen);
            }
            // Index 0 and 13 are the first and last of the 14 characters, so the colour and size
            // cover all of the text.
            foreach (int index in new[] { 0, 13 })
            {
                Assert.Equal(Color.Red.ToArgb(), ColorAt(form.textnotepad, index).ToArgb());
                Assert.Equal(14, form.textnotepad.SelectionFont.Size);
            }
            Notepad.Quit(form);
        }

        [Fact]
        public void DetectUrlsColoursLinksOutsideTheUndoHistory()
        {
            StNotepadForm form = Notepad.Start();
            StTextBox box = form.textnotepad;
            box.Text = "see http://example.org now";
            box.ClearUndo();
            form.menuItemDetectUrl.Checked = true;
            Assert.Equal(box.UrlColor.ToArgb(), ColorAt(box, 8).ToArgb());
            Assert.Equal(form.MainFontColor.ToArgb(), ColorAt(box, 1).ToArgb());
            Assert.False(box.CanUndo);

            box.Select(box.TextLength, 0);
            box.SelectedText = " ftp://files.org";
            Assert.Equal(box.UrlColor.ToArgb(), ColorAt(box, box.TextLength - 2).ToArgb());

            // typed key by key, the link beginning a wrapped row after a wrapped line: the word after
            // the blank that ends a link has the font colour, and so has text typed after all text
            // is deleted
            form.Size = new Size(400, 300);
            box.WordWrap = true;
            box.Font = new Font("DejaVu Sans Mono", 10);
            box.Select(box.TextLength, 0);
            Type(box, " and more words here\rone two three four five six seven eight http://typed.org next");
            Assert.Equal(box.GetLineFromCharIndex(box.TextLength - 22) + 1, box.GetLineFromCharIndex(box.TextLength - 21));
            // TextLength - 6 is the last "g" of the link and TextLength - 1 the "t" of "next".
            Assert.Equal(box.UrlColor.ToArgb(), ColorAt(box, box.TextLength - 6).ToArgb());
            Assert.Equal(form.MainFontColor.ToArgb(), ColorAt(box, box.TextLength - 1).ToArgb());
            box.SelectAll();
            // With everything selected, the backspace deletes all text before the rest is typed;
            // index 1 is the "b" of "abc".
            Type(box, "\babc http://example.org");
            Assert.Equal(form.MainFontColor.ToArgb(), ColorAt(box, 1).ToArgb());

            form.menuItemDetectUrl.Checked = false;
            // Turning detection off gives the link text the font colour again.
            Assert.Equal(form.MainFontColor.ToArgb(), ColorAt(box, 8).ToArgb());
            Notepad.Quit(form);
        }

        // types the keys as Mono's RichTextBox gets them (WM_CHAR; '\b' is Backspace)
        private static void Type(RichTextBox box, string keys)
        {
            // 0x0102 is WM_CHAR, sent one character at a time.
            foreach (char key in keys)
                Notepad.Call(box, "WndProc", Message.Create(box.Handle, 0x0102, (System.IntPtr)key, System.IntPtr.Zero));
        }

        /// <summary>
        /// Selects the one character at index and reads its colour, leaving that selection in
        /// place.
        /// </summary>
        private static Color ColorAt(RichTextBox box, int index)
        {
            box.Select(index, 1);
            return box.SelectionColor;
        }

        [Fact]
        public void TextDroppedInsideTheWindowLandsAtTheDropPoint()
        {
            StNotepadForm form = Notepad.Start();
            StTextBox box = form.textnotepad;
            box.Font = new Font("DejaVu Sans Mono", 20);
            box.Text = "abc def";
            // The cursor is put just inside character 4, the "d", and the Pump lets the box see
            // the move before the form's DragDrop handler inserts at that point.
            Point target = box.GetPositionFromCharIndex(4);
            Cursor.Position = box.PointToScreen(new Point(target.X + 2, target.Y + 6));
            Notepad.Pump();
            DataObject data = new DataObject(DataFormats.Text, "XYZ ");
            Notepad.Call(form, "StNotepadForm_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.Move));
            Assert.Equal("abc XYZ def", box.Text);

            // Text dragged from another program is dropped where the box put the caret, and the
            // selection it had stays.
            box.Text = "abc def";
            box.Select(0, 3);
            DragEventArgs drop = new DragEventArgs(new DataObject(DataFormats.Text, "XYZ"), 0, 0, 0, DragDropEffects.All, DragDropEffects.Copy);
            Notepad.Call(box, "OnDragOver", drop);
            // The caret is moved to the end after DragOver, and the drop lands there while the
            // selection of "abc" is not replaced.
            box.Select(7, 0);
            Notepad.Call(box, "OnDragDrop", drop);
            Assert.Equal("abc defXYZ", box.Text);
            Notepad.Quit(form);
        }

        [Fact]
        public void StatusBarFollowsEditsAndTheCaret()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.WordWrap = false;
            form.textnotepad.Text = "one two\nthree";
            form.textnotepad.Select(10, 0);
            Notepad.Pump();
            string status = string.Join(" ", Notepad.Get<StStatusStrip>(form, "statusStrip").Items.Cast<ToolStripItem>().Select(i => i.Text));
            // The text has 13 characters and the words "one", "two" and "three".
            Assert.Equal("Chars: 13 Words: 3 Line: 2/2 Column: 3 Zoom : 100%", status);
            Notepad.Quit(form);
        }
    }
}
