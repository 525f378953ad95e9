/*
 * Checks what a start produces: the title and license state from the trial record, a file passed
 * on the command line, the unsaved-text prompt on close, choices kept for the next start, and the
 * Register dialog. TrialRecord sets the registry record for a test and puts the old one back
 * after. ModalAnswerer answers each prompt in order.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace StNotepad.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewMachineStartsTheTrialWithAnUntitledWindow()
        {
            // A null record means a new machine, which starts a trial with 32 days left.
            using (new TrialRecord(null))
            {
                StNotepadForm form = Notepad.Start();
                Assert.Equal("Untitled - StNotepad(Trial)", form.Text);
                Assert.Equal("Trial Version", form.LicensedTo);
                Assert.Equal(32, form.trialDaysRemaining);
                Notepad.Quit(form);
            }
        }

        [Fact]
        public void FileOnTheCommandLineIsOpenedAndSavedInItsEncoding()
        {
            string path = Path.Combine(Path.GetTempPath(), "notes.txt");
            // Encoding.Unicode writes UTF-16 little-endian with the FF FE byte order mark.
            File.WriteAllText(path, "first line\nsecond line", System.Text.Encoding.Unicode);
            StNotepadForm form = Notepad.Start(path);
            Assert.Equal("first line\nsecond line", form.textnotepad.Text);
            // The title uses the file name without its extension.
            Assert.StartsWith("notes - StNotepad", form.Text);
            form.textnotepad.Text = "\u00e9";
            Notepad.Call(form, "saveItem_Click", null, System.EventArgs.Empty);
            // Saving keeps the encoding the file was read in: the FF FE mark, then U+00E9 as E9
            // 00.
            Assert.Equal(new byte[] { 0xFF, 0xFE, 0xE9, 0 }, File.ReadAllBytes(path));
            Notepad.Quit(form);
        }

        [Fact]
        public void ExpiredTrialRecordRestrictsTheWindow()
        {
            // This record is expected to give an expired trial, shown in the title and with some
            // menu items disabled.
            using (new TrialRecord("mugiyitu"))
            {
                StNotepadForm form = Notepad.Start();
                Assert.Equal("InvalidLicense", form.LicensedTo);
                Assert.Equal("Untitled - StNotepad(Trial Expired)", form.Text);
                Assert.False(form.menuItemDetectUrl.Enabled);
                Assert.False(form.statusBarToolStripMenuItem.Enabled);
                Notepad.Quit(form);
            }
        }

        [Fact]
        public void CloseWithUnsavedTextAsksOnceAndCancelKeepsTheWindow()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "unsaved";
            // Modified is set so the close prompt does not depend on whether assigning Text marks
            // the box.
            form.textnotepad.Modified = true;
            using (ModalAnswerer answers = new ModalAnswerer("Cancel"))
            {
                form.Close();
                Notepad.Pump();
                Assert.Single(answers.Seen);
                Assert.False(form.IsDisposed);
            }
            using (ModalAnswerer answers = new ModalAnswerer("Yes"))
            {
                form.Close();
                Notepad.Pump();
                // Yes opens a Save As dialog as a second window, with Seen[1] its title; it gets
                // no answer and is cancelled, so the window stays open.
                Assert.Equal("Save As", answers.Seen[1]);
                Assert.False(form.IsDisposed);
            }
            using (ModalAnswerer answers = new ModalAnswerer("No"))
            {
                form.Close();
                Notepad.Pump();
                // No gives one prompt, about changed text, and the window closes.
                Assert.Single(answers.Seen);
                Assert.Contains("has changed", answers.Seen[0]);
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void WindowPlaceAndChoicesAreKeptForTheNextStart()
        {
            StNotepadForm form = Notepad.Start();
            form.Location = new System.Drawing.Point(40, 50);
            Notepad.Call(form, "wardwrapItem_Click", null, System.EventArgs.Empty);
            form.statusBarToolStripMenuItem.Checked = false;
            form.textnotepad.Font = new System.Drawing.Font("DejaVu Serif", 12);
            Notepad.Quit(form);

            form = Notepad.Start();
            Assert.Equal(new System.Drawing.Point(40, 50), form.Location);
            Assert.False(form.textnotepad.WordWrap);
            Assert.False(form.statusBarToolStripMenuItem.Checked);
            Assert.Equal(12, form.textnotepad.Font.Size);
            // Word wrap and the status bar go back to their earlier state, so later starts find
            // the usual choices.
            Notepad.Call(form, "wardwrapItem_Click", null, System.EventArgs.Empty);
            form.statusBarToolStripMenuItem.Checked = true;
            Notepad.Quit(form);
        }

        [Fact]
        public void RegisterShowsTheTrialDaysAndRefusesAWrongKey()
        {
            using (new TrialRecord(null))
            {
                StNotepadForm form = Notepad.Start();
                string label = null;
                // The Register form is handed to this action: it reads the trial label, enters a
                // wrong key, clicks Register and closes the form. The failure box this opens is
                // answered OK in turn.
                Action<Form> tryKey = register =>
                {
                    label = Notepad.Get<Label>(register, "lblRegister").Text;
                    Notepad.Get<TextBox>(register, "tbKey").Text = "not-a-key";
                    Notepad.Call(register, "BtnRegister_Click", null, EventArgs.Empty);
                    register.Close();
                };
                using (ModalAnswerer answers = new ModalAnswerer(tryKey, "OK"))
                {
                    form.registerToolStripMenuItem_Click(null, EventArgs.Empty);
                    Assert.Equal("StNotepad Registration Failed", answers.Seen[1]);
                }
                Assert.Contains("32 days trial remaining", label);
                // A refused key writes no registration key and leaves the window a trial.
                Assert.Null(Registry.CurrentUser.OpenSubKey(@"Software\SemitransNotepad3"));
                Assert.Equal("Trial Version", form.LicensedTo);
                Notepad.Quit(form);
            }
        }
    }
}
