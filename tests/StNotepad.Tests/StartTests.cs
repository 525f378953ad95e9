using System.IO;
using Xunit;

namespace StNotepad.Tests
{
    public class StartTests
    {
        [Fact]
        public void NewMachineStartsTheTrialWithAnUntitledWindow()
        {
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
        public void FileOnTheCommandLineIsOpened()
        {
            string path = Path.Combine(Path.GetTempPath(), "notes.txt");
            File.WriteAllText(path, "first line\nsecond line");
            StNotepadForm form = Notepad.Start(path);
            Assert.Equal("first line\nsecond line", form.textnotepad.Text);
            Assert.StartsWith("notes - StNotepad", form.Text);
            Notepad.Quit(form);
        }

        [Fact]
        public void ExpiredTrialRecordRestrictsTheWindow()
        {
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
            form.textnotepad.Modified = true;
            using (ModalAnswerer answers = new ModalAnswerer("Cancel"))
            {
                form.Close();
                Notepad.Pump();
                Assert.Single(answers.Seen);
                Assert.False(form.IsDisposed);
            }
            using (ModalAnswerer answers = new ModalAnswerer("No"))
            {
                form.Close();
                Notepad.Pump();
                Assert.Single(answers.Seen);
                Assert.Contains("has changed", answers.Seen[0]);
                Assert.True(form.IsDisposed);
            }
        }
    }
}
