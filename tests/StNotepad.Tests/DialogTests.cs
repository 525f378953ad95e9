// Edit > Go To, Find, Replace and Help > About, opened through the main window's own handlers.
using System;
using System.Windows.Forms;
using Xunit;

namespace StNotepad.Tests
{
    /// <summary>
    /// Each test starts the main form, works the dialog through its own handlers by reflection and
    /// quits the form.
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void GoToPutsTheCaretAtTheStartOfTheLineOnceWordWrapIsOff()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "one\ntwo\nthree\nfour";
            ToolStripMenuItem goToItem = Notepad.Get<ToolStripMenuItem>(form, "goToItem");
            Assert.True(form.textnotepad.WordWrap);
            Assert.False(goToItem.Enabled);
            Notepad.Call(form, "wardwrapItem_Click", null, EventArgs.Empty);
            Assert.True(goToItem.Enabled);
            decimal maximum = 0;
            using (new ModalAnswerer((Action<Form>)(dialog =>
            {
                Goto goTo = (Goto)dialog;
                maximum = goTo.tbLineNumber.Maximum;
                goTo.tbLineNumber.Value = 3;
                Notepad.Call(goTo, "btnOK_Click", null, EventArgs.Empty);
            })))
                Notepad.Call(form, "goToItem_Click", null, EventArgs.Empty);
            // The line number box allows up to the text's four lines.
            Assert.Equal(4, maximum);
            Assert.Equal(8, form.textnotepad.SelectionStart);
            Assert.Equal(0, form.textnotepad.SelectionLength);
            Notepad.Call(form, "wardwrapItem_Click", null, EventArgs.Empty);
            Notepad.Quit(form);
        }

        /// <summary>
        /// Fills the Find dialog as a user would, then clicks Find; up picks the upward radio
        /// button.
        /// </summary>
        private static void FindNext(Find find, string what, bool matchCase, bool up)
        {
            find.tbFindWhat.Text = what;
            find.cbMatchCase.Checked = matchCase;
            find.rbUp.Checked = up;
            Notepad.Call(find, "btnFind_Click", null, EventArgs.Empty);
        }

        [Fact]
        public void FindSearchesDownAndUpWithOrWithoutMatchCaseAndSaysWhenNothingIsFound()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "Cat cat CAT";
            form.textnotepad.Select(0, 0);
            Notepad.Call(form, "findItem_Click", null, EventArgs.Empty);
            Find find = Notepad.Get<Find>(form, "findMy");

            // In "Cat cat CAT", starting at 0: ignoring case finds "Cat" at 0; with case, "cat"
            // from there is at 4; ignoring case again, the next match is "CAT" at 8; upward it is
            // back at 4; upward with case, "Cat" is at 0.
            FindNext(find, "cat", false, false);
            Assert.Equal(0, form.textnotepad.SelectionStart);
            FindNext(find, "cat", true, false);
            Assert.Equal(4, form.textnotepad.SelectionStart);
            FindNext(find, "cat", false, false);
            Assert.Equal(8, form.textnotepad.SelectionStart);
            FindNext(find, "cat", false, true);
            Assert.Equal(4, form.textnotepad.SelectionStart);
            FindNext(find, "Cat", true, true);
            Assert.Equal(0, form.textnotepad.SelectionStart);
            // The answerer with no argument collects the texts of the boxes shown while it is in
            // use.
            using (ModalAnswerer boxes = new ModalAnswerer())
            {
                Notepad.Call(form, "findNextItem_Click", null, EventArgs.Empty);
                Assert.Equal("The text was not found", boxes.Seen[0]);
            }
            // After the failed search the selection stays on the last match, "Cat" at 0 with
            // length 3.
            Assert.Equal(0, form.textnotepad.SelectionStart);
            Assert.Equal(3, form.textnotepad.SelectionLength);
            find.Close();
            Notepad.Quit(form);
        }

        [Fact]
        public void FindSelectsTheMatchAfterMoreLeadingBlanksThanTheRestOfTheText()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "\n\n\nab";
            form.textnotepad.Select(0, 0);
            // With three newlines ahead of it, "ab" begins at index 3.
            form.FindString("ab", false, false);
            Assert.Equal(3, form.textnotepad.SelectionStart);
            Notepad.Quit(form);
        }

        [Fact]
        public void ReplaceAllReplacesEveryMatchOnceFromTheStartWhateverIsSelected()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "a cat, a Cat and a dog";
            form.textnotepad.Select(2, 3);
            Notepad.Call(form, "replaceItem_Click", null, EventArgs.Empty);
            Replace replace = Notepad.Get<Replace>(form, "replaceMy");
            Notepad.Get<TextBox>(replace, "tbFindWhat").Text = "cat";
            Notepad.Get<TextBox>(replace, "tbReplaceWith").Text = "cats";
            // The selection on the first "cat" is ignored, "Cat" is replaced though case does not
            // match, and "cats", which itself contains "cat", is not replaced a second time.
            Notepad.Call(replace, "BtnReplaceAll_Click", null, EventArgs.Empty);
            Assert.Equal("a cats, a cats and a dog", form.textnotepad.Text);
            replace.Close();
            Notepad.Quit(form);
        }

        [Theory]
        [InlineData(null, "Trial version, 32 days remaining.")]
        [InlineData("mugiyitu", "Trial expired. Please register StNotepad.")]
        public void AboutShowsTheLicenceStateAndCloses(string trialRecord, string licence)
        {
            // Each trial record gives one licence line in the About box; null is passed as it
            // stands.
            using (new TrialRecord(trialRecord))
            {
                StNotepadForm form = Notepad.Start();
                string shown = null;
                using (new ModalAnswerer((Action<Form>)(dialog =>
                {
                    shown = ((Aboutme)dialog).lbLicense.Text;
                    Notepad.Call(dialog, "btnOK_Click", null, EventArgs.Empty);
                })))
                    Notepad.Call(form, "aboutItem_Click", null, EventArgs.Empty);
                Assert.Equal(licence, shown);
                Notepad.Quit(form);
            }
        }
    }
}
