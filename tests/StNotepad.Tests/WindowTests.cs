// The main window's keys and View choices, a file dropped on it, Find/Replace taking turns, and
// what an expired trial record leaves: all through the window's own handlers.
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace StNotepad.Tests
{
    public class WindowTests
    {
        /// <summary>
        /// Press hands keys straight to the window's KeyDown handler, which is the path used for
        /// Alt+Enter and Escape, unlike Shortcut's ProcessCmdKey path.
        /// </summary>
        private static void Press(StNotepadForm form, Keys keys)
        {
            Notepad.Call(form, "StNotepadForm_KeyDown", form, new KeyEventArgs(keys));
        }

        /// <summary>A key as the window gets it outside full screen: a menu item's shortcut.</summary>
        private static void Shortcut(StNotepadForm form, Keys keys)
        {
            // Only the key-code part of keys goes into the message, so Ctrl+N carries just N; the
            // modifiers reach ProcessCmdKey through its second argument.
            Message message = Message.Create(form.Handle, 0x100, (IntPtr)(int)(keys & Keys.KeyCode), IntPtr.Zero);
            Notepad.Call(form, "ProcessCmdKey", message, keys);
        }

        [Fact]
        public void F5InsertsTheTimeAndDateAtTheCaret()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "at  now";
            // The caret sits between the two spaces at index 3, so the inserted time and date end
            // up with exactly one space on each side, as the expected string shows.
            form.textnotepad.Select(3, 0);
            Shortcut(form, Keys.F5);
            DateTime now = DateTime.Now;
            Assert.Equal("at " + now.ToShortTimeString() + " " + now.ToShortDateString() + " now", form.textnotepad.Text);
            Notepad.Quit(form);
        }

        [Fact]
        public void NewAsksToSaveChangedTextAndStartsAnUntitledText()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "draft";
            // This marks the text as changed, as typing would, so New is expected to ask about
            // saving before clearing.
            form.textnotepad.Modified = true;
            // Answering "No" drops the draft unsaved; exactly one prompt is seen, and it mentions
            // that the text has changed.
            using (ModalAnswerer answers = new ModalAnswerer("No"))
            {
                Shortcut(form, Keys.Control | Keys.N);
                Assert.Contains("has changed", answers.Seen.Single());
            }
            Assert.Equal("", form.textnotepad.Text);
            Assert.Equal("Untitled - StNotepad(Trial)", form.Text);
            Notepad.Quit(form);
        }

        [Fact]
        public void YesToSaveThenACancelledSaveAsKeepsTheTextForNewOpenAndADroppedFile()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "draft";
            form.textnotepad.Modified = true;
            // GetTempFileName creates a real empty file, so the drop has a path to open once the
            // save question is settled.
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { Path.GetTempFileName() });
            // Answers pair up: "Yes" to each save prompt, then null for the Save As dialog. The
            // kept text and Modified flag asserted below show that each save, and with it New,
            // Open and the drop, was abandoned.
            using (ModalAnswerer answers = new ModalAnswerer("Yes", null, "Yes", null, "Yes", null))
            {
                Shortcut(form, Keys.Control | Keys.N);
                Notepad.Call(form, "openItem_Click", null, EventArgs.Empty);
                Notepad.Call(form, "StNotepadForm_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
                // Prompts containing "has changed" are folded to that phrase before comparing, so
                // the order shows that each of the three actions prompted and then showed Save As.
                Assert.Equal(new[] { "has changed", "Save As", "has changed", "Save As", "has changed", "Save As" },
                    answers.Seen.Select(s => s.Contains("has changed") ? "has changed" : s));
            }
            Assert.Equal("draft", form.textnotepad.Text);
            Assert.True(form.textnotepad.Modified);
            Notepad.Quit(form);
        }

        [Fact]
        public void SymbolsWithoutCharacterMapSaysSo()
        {
            StNotepadForm form = Notepad.Start();
            using (ModalAnswerer answers = new ModalAnswerer())
            {
                // PerformClick runs the item's click handler; on a machine where Character Map
                // can't be started, the one message shown is this install hint.
                form.symbolsToolStripMenuItem.PerformClick();
                Assert.Equal("Install Character Map from Add/Remove Windows Components", answers.Seen.Single());
            }
            Notepad.Quit(form);
        }

        [Fact]
        public void AFileDroppedOnTheWindowIsOpened()
        {
            // The title is expected to start with the file's name without its extension,
            // "dropped".
            string path = Path.Combine(Path.GetTempPath(), "dropped.txt");
            File.WriteAllText(path, "dropped text");
            StNotepadForm form = Notepad.Start();
            DataObject data = new DataObject(DataFormats.FileDrop, new[] { path });
            Notepad.Call(form, "StNotepadForm_DragDrop", form, new DragEventArgs(data, 0, 0, 0, DragDropEffects.All, DragDropEffects.All));
            Assert.Equal("dropped text", form.textnotepad.Text);
            Assert.StartsWith("dropped - StNotepad", form.Text);
            Notepad.Quit(form);
        }

        [Fact]
        public void AltEnterFillsTheScreenWithoutChromeAndEscapeRestores()
        {
            StNotepadForm form = Notepad.Start();
            System.Drawing.Rectangle bounds = form.Bounds;
            Press(form, Keys.Alt | Keys.Enter);
            Assert.Equal(Screen.FromControl(form).Bounds, form.Bounds);
            // The caption area's height is 0 in full screen and 28 once restored.
            Assert.Equal(0, form.ControlBoxHeight);
            Assert.False(form.notepadMenu.Visible);
            Press(form, Keys.Escape);
            // Escape brings back exactly the bounds held before Alt+Enter.
            Assert.Equal(bounds, form.Bounds);
            Assert.Equal(28, form.ControlBoxHeight);
            Assert.True(form.notepadMenu.Visible);

            // Setting Checked directly, without a click, already changes TopMost.
            form.OnTopItem.Checked = true;
            Assert.True(form.TopMost);
            form.OnTopItem.Checked = false;
            // The status strip's visibility follows its menu item, and both items are set back
            // before quitting.
            form.statusBarToolStripMenuItem.Checked = false;
            Assert.False(Notepad.Get<StStatusStrip>(form, "statusStrip").Visible);
            form.statusBarToolStripMenuItem.Checked = true;
            Notepad.Quit(form);
        }

        [Fact]
        public void FindAndReplaceCloseEachOther()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "text";
            Notepad.Call(form, "findItem_Click", null, EventArgs.Empty);
            Find find = Notepad.Get<Find>(form, "findMy");
            // Opening Replace disposes the open Find, and the next Find disposes Replace, so only
            // one of the two exists at a time.
            Notepad.Call(form, "replaceItem_Click", null, EventArgs.Empty);
            Assert.True(find.IsDisposed);
            Replace replace = Notepad.Get<Replace>(form, "replaceMy");
            Notepad.Call(form, "findItem_Click", null, EventArgs.Empty);
            Assert.True(replace.IsDisposed);
            // The last Find is closed by hand because nothing opened after it would close it.
            Notepad.Get<Find>(form, "findMy").Close();
            Notepad.Quit(form);
        }

        [Fact]
        public void ExpiredTrialOpensSettingsDisabledAndAsksToRegisterForSettingsAndReload()
        {
            string path = Path.Combine(Path.GetTempPath(), "expired.txt");
            File.WriteAllText(path, "old");
            // The using block limits the expired trial record to this test.
            using (new TrialRecord("mugiyitu"))
            {
                StNotepadForm form = Notepad.Start(path);
                // Each Register form the answerer sees is closed at once.
                using (ModalAnswerer answers = new ModalAnswerer((Action<Form>)(register => register.Close())))
                {
                    Shortcut(form, Keys.Control | Keys.T);
                    // Pumping lets the Register form appear and be closed before the asserts run.
                    Notepad.Pump(300);
                    Assert.False(form.settings.TPanel.Enabled);
                    Assert.Equal("Register", answers.Seen.Single());
                }
                form.settings.Close();

                // Rewriting the file and pumping for a second gives the window time to see the
                // change; Activated then offers to reload.
                File.WriteAllText(path, "new");
                Notepad.Pump(1000);
                using (ModalAnswerer answers = new ModalAnswerer("Yes", (Action<Form>)(register => register.Close())))
                {
                    Notepad.Call(form, "StNotepadForm_Activated", form, EventArgs.Empty);
                    // This waits up to 20 × 100 ms until both the reload prompt and the Register
                    // form have been seen.
                    for (int wait = 0; wait < 20 && answers.Seen.Count < 2; wait++)
                        Notepad.Pump(100);
                    Assert.Equal("Register", answers.Seen.Last());
                }
                // The text stays "old": despite "Yes", the expired trial shows Register instead of
                // reloading.
                Assert.Equal("old", form.textnotepad.Text);
                Notepad.Quit(form);
            }
        }
    }
}
