// Tests of Format > Settings (themes, a control's change, Cancel/close, Default and the next
// start, ControlSet) and of View > Zoom, all through the real main window and its handlers.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SemitransparentForm;
using Xunit;

namespace StNotepad.Tests
{
    /// <summary>
    /// Each test drives the real main window through its private handlers, so Dispose quits any
    /// main window a failed assertion left open.
    /// </summary>
    public class SettingsTests : IDisposable
    {
        /// <summary>A failed test leaves no window behind for the next one.</summary>
        public void Dispose()
        {
            // ToArray takes a snapshot first, because quitting a form removes it from
            // Application.OpenForms while the loop runs.
            foreach (StNotepadForm form in Application.OpenForms.OfType<StNotepadForm>().ToArray())
                Notepad.Quit(form);
        }

        /// <summary>Opens Format > Settings the way the menu does.</summary>
        private static StForm_Features OpenSettings(StNotepadForm form)
        {
            // The handler shows the dialog and stores it in the form's settings field, which the
            // caller reads after the pump.
            Notepad.Call(form, "settingsToolStripMenuItem_Click", null, EventArgs.Empty);
            Notepad.Pump();
            return form.settings;
        }

        private static void SameColor(Color expected, Color actual)
        {
            // Compares ARGB values only, because Color equality also compares whether a colour is
            // named, so Color.Red and the same unnamed colour would differ.
            Assert.Equal(expected.ToArgb(), actual.ToArgb());
        }

        private static ControlSet Set(StForm_Features settings, string name)
        {
            return Notepad.Get<ControlSet>(settings, name);
        }

        /// <summary>Runs a test on the settings file (setting.tmp) and puts the file back after.</summary>
        private static void WithSettingsFile(Action<string> test)
        {
            // This is the file that btnDefault_Click writes and the next start reads.
            string path = Application.LocalUserAppDataPath + "\\setting.tmp";
            // saved stays null when no file existed, so the finally block deletes whatever the
            // test created.
            byte[] saved = File.Exists(path) ? File.ReadAllBytes(path) : null;
            try
            {
                test(path);
            }
            finally
            {
                if (saved != null)
                    File.WriteAllBytes(path, saved);
                else
                    File.Delete(path);
            }
        }

        [Fact]
        public void ThemeAppliesItsValuesToTheMainWindowAndOpenDialogs()
        {
            StNotepadForm form = Notepad.Start();
            form.textnotepad.Text = "some text";
            Notepad.Call(form, "findItem_Click", null, EventArgs.Empty);
            StForm find = Notepad.Get<StForm>(form, "findMy");
            StForm_Features settings = OpenSettings(form);

            // Themes values are used as combo indexes, and a selection applies at once with no OK.
            // The find dialog opened above takes the height too, which shows the theme reaching
            // open dialogs.
            settings.cbTheme.SelectedIndex = (int)Themes.MultitouchGlass;
            Assert.Equal(Themes.MultitouchGlass, form.MainTheme);
            Assert.Equal(40, form.ControlBoxHeight);
            Assert.Equal(40, find.ControlBoxHeight);
            Assert.Equal(35, Notepad.Get<ToolStripMenuItem>(form, "fileItem").Height);
            Assert.Equal(10, form.CornerRadius);

            // Each theme sets colours, opacity and heights together; WhitishTheme gives DarkGray
            // backgrounds, black text, MediumBlue links, 0.8 opacity and a height of 28.
            settings.cbTheme.SelectedIndex = (int)Themes.WhitishTheme;
            SameColor(Color.DarkGray, form.BackgroundColor);
            SameColor(Color.DarkGray, find.BackgroundColor);
            SameColor(Color.White, form.ActiveFormColor);
            SameColor(Color.Black, form.textnotepad.ForeColor);
            SameColor(Color.MediumBlue, form.textnotepad.UrlColor);
            // Opacity is compared to 2 decimal places.
            Assert.Equal(0.8, form.Opacity, 2);
            Assert.Equal(28, form.ControlBoxHeight);

            settings.cbTheme.SelectedIndex = (int)Themes.GroundedGlass;
            Assert.Equal(2, form.style);
            Assert.Equal(HatchStyle.LargeConfetti, form.hatchStyle);
            Assert.Equal(2, form.controlStyle);
            // Cancel puts back the look the dialog opened with, so the window closes with its
            // starting theme.
            Notepad.Call(settings, "btnCancel_Click", null, EventArgs.Empty);
            find.Close();
            Notepad.Quit(form);
        }

        [Fact]
        public void ChangingOneControlAppliesItAndSwitchesToTheCustomTheme()
        {
            StNotepadForm form = Notepad.Start();
            StForm_Features settings = OpenSettings(form);
            settings.cbTheme.SelectedIndex = (int)Themes.ClassicTheme;

            // Editing any single control moves the combo to index 0, reported by the main form as
            // CustomTheme, and still applies the edit.
            settings.cpBorder.Color = Color.Red;
            Assert.Equal(0, settings.cbTheme.SelectedIndex);
            Assert.Equal(Themes.CustomTheme, form.MainTheme);
            SameColor(Color.Red, form.BorderColor);

            // The theme is reset before each edit so every edit starts from a named theme.
            settings.cbTheme.SelectedIndex = (int)Themes.ClassicTheme;
            // The gradient mode is picked first, so checking the radio button applies style 1 with
            // Vertical.
            settings.cbBgGradientType.SelectedItem = LinearGradientMode.Vertical;
            settings.rbBgGradient.Checked = true;
            Assert.Equal(Themes.CustomTheme, form.MainTheme);
            Assert.Equal(1, form.style);
            Assert.Equal(LinearGradientMode.Vertical, form.linearGradientMode);

            settings.cbTheme.SelectedIndex = (int)Themes.ClassicTheme;
            // The radius reaches the control-box buttons as well as the window.
            Set(settings, "ctlCornerRadius").Value = 4;
            Assert.Equal(Themes.CustomTheme, form.MainTheme);
            Assert.Equal(4, form.CornerRadius);
            Assert.Equal(4, form.CloseButton.CornerRadius);
            Notepad.Call(settings, "btnCancel_Click", null, EventArgs.Empty);
            Notepad.Quit(form);
        }

        [Fact]
        public void TransparentBackgroundIsRefusedAndTheColourKept()
        {
            StNotepadForm form = Notepad.Start();
            StForm_Features settings = OpenSettings(form);
            Color before = form.BackgroundColor;
            // The answerer clicks OK on the refusal box, and Seen[0] holds its text.
            using (ModalAnswerer answers = new ModalAnswerer("OK"))
            {
                settings.cpBackgroundColor.Color = Color.Transparent;
                Assert.Equal("Transparent color is not supported for Background", answers.Seen[0]);
            }
            // The picker falls back to the previous colour, and the window never takes
            // Transparent.
            SameColor(before, settings.cpBackgroundColor.Color);
            SameColor(before, form.BackgroundColor);
            Notepad.Call(settings, "btnCancel_Click", null, EventArgs.Empty);
            Notepad.Quit(form);
        }

        [Fact]
        public void CancelAndClosingPutBackTheLookTheDialogOpenedWith()
        {
            StNotepadForm form = Notepad.Start();
            Themes theme = form.MainTheme;
            int height = form.ControlBoxHeight;
            Color back = form.BackgroundColor;

            StForm_Features settings = OpenSettings(form);
            settings.cbTheme.SelectedIndex = (int)Themes.MultitouchGlass;
            Notepad.Call(settings, "btnCancel_Click", null, EventArgs.Empty);
            Assert.True(settings.IsDisposed);
            Assert.Equal(theme, form.MainTheme);
            Assert.Equal(height, form.ControlBoxHeight);

            settings = OpenSettings(form);
            settings.cbTheme.SelectedIndex = (int)Themes.WhitishTheme;
            // Clicking the title-bar close button is expected to undo the theme change just as
            // Cancel does.
            settings.CloseButton.Focus();
            Notepad.Call(settings.CloseButton, "OnClick", EventArgs.Empty);
            Notepad.Pump();
            Assert.True(settings.IsDisposed);
            Assert.Equal(theme, form.MainTheme);
            SameColor(back, form.BackgroundColor);
            Notepad.Quit(form);
        }

        [Fact]
        public void DefaultKeepsTheLookAndTheNextStartShowsIt()
        {
            WithSettingsFile(path =>
            {
                StNotepadForm form = Notepad.Start();
                StForm_Features settings = OpenSettings(form);
                settings.cbTheme.SelectedIndex = (int)Themes.WhitishTheme;
                Set(settings, "CtlControlBoxHeight").Value = 33;
                Set(settings, "CtlMenuHeight").Value = 35;
                // Default keeps the current look, writes setting.tmp and closes the dialog.
                Notepad.Call(settings, "btnDefault_Click", null, EventArgs.Empty);
                Notepad.Pump();
                Assert.True(settings.IsDisposed);
                SameColor(Color.DarkGray, form.BackgroundColor);
                Assert.Equal(33, form.ControlBoxHeight);
                Assert.True(File.Exists(path));
                Notepad.Quit(form);

                form = Notepad.Start();
                // After a restart the saved values come back under CustomTheme, not under the
                // theme's own name.
                Assert.Equal(Themes.CustomTheme, form.MainTheme);
                SameColor(Color.DarkGray, form.BackgroundColor);
                SameColor(Color.Black, form.textnotepad.ForeColor);
                Assert.Equal(33, form.ControlBoxHeight);
                Assert.Equal(35, form.notepadMenu.Height);
                Notepad.Quit(form);
            });
        }

        [Fact]
        public void AnUnreadableSettingsFileLeavesFullScreenDefaultCancelAndTheControlBoxHeightWorking()
        {
            WithSettingsFile(path =>
            {
                // Text the settings reader cannot parse is written first, so the start, full
                // screen toggling and the dialog must all work without valid saved settings.
                File.WriteAllText(path, "not settings");
                StNotepadForm form = Notepad.Start();
                Notepad.Call(form, "toggleFullscreen", null, EventArgs.Empty);
                Notepad.Call(form, "toggleFullscreen", null, EventArgs.Empty);
                // Toggling full screen on and off must restore the control box height of 28.
                Assert.Equal(28, form.ControlBoxHeight);

                StForm_Features settings = OpenSettings(form);
                Set(settings, "CtlControlBoxHeight").Value = 35;
                // Closing the dialog directly keeps the new value, and reopening shows 35 both in
                // the control and on the form.
                settings.Close();
                settings = OpenSettings(form);
                Assert.Equal(35, Set(settings, "CtlControlBoxHeight").Value);
                Assert.Equal(35, form.ControlBoxHeight);

                settings.cbTheme.SelectedIndex = (int)Themes.WhitishTheme;
                Notepad.Call(settings, "btnDefault_Click", null, EventArgs.Empty);
                settings = OpenSettings(form);
                settings.cbTheme.SelectedIndex = (int)Themes.MultitouchGlass;
                // Cancel goes back to the look saved by Default, so WhitishTheme is kept over the
                // MultitouchGlass pick.
                Notepad.Call(settings, "btnCancel_Click", null, EventArgs.Empty);
                Assert.Equal(Themes.WhitishTheme, form.MainTheme);
                Notepad.Quit(form);
            });
        }

        [Fact]
        public void ControlSetKeepsItsTrackBarAndNumberInStep()
        {
            StNotepadForm form = Notepad.Start();
            StForm_Features settings = OpenSettings(form);
            ControlSet height = Set(settings, "CtlControlBoxHeight");
            int changes = 0;
            height.ValueChanged += delegate { changes++; };

            // Setting the number moves the track bar and applies the value to the form.
            height.numericUpDown.Value = 31;
            Assert.Equal(31, height.trackBar.Value);
            Assert.Equal(31, form.ControlBoxHeight);
            height.trackBar.Value = 37;
            Assert.Equal(37m, height.numericUpDown.Value);
            Assert.Equal(37, height.Value);
            // Two user edits raise exactly two ValueChanged events, so mirroring a change into the
            // other control raises none.
            Assert.Equal(2, changes);
            // 99 is above the range and is held at 40 in both controls.
            height.Value = 99;
            Assert.Equal(40, height.trackBar.Value);
            Assert.Equal(40m, height.numericUpDown.Value);
            Notepad.Call(settings, "btnCancel_Click", null, EventArgs.Empty);
            Notepad.Quit(form);
        }

        [Fact]
        public void ZoomChangesTheFactorAndTheStatusLabelAndStopsAtTheLowestStep()
        {
            StNotepadForm form = Notepad.Start();
            ToolStripStatusLabel label = Notepad.Get<ToolStripStatusLabel>(form, "slbZoomFactor");
            Notepad.Call(form, "menuItemZoomIn_Click", null, EventArgs.Empty);
            Notepad.Call(form, "menuItemZoomIn_Click", null, EventArgs.Empty);
            Notepad.Pump();
            // Two steps up from 1.0 reach 1.4, so each step is 0.2, and the label shows the factor
            // as a percentage.
            Assert.Equal(1.4f, form.textnotepad.ZoomFactor, 3);
            Assert.Equal("Zoom : 140%", label.Text);
            Notepad.Call(form, "menuItemZoomOut_Click", null, EventArgs.Empty);
            Notepad.Pump();
            Assert.Equal("Zoom : 120%", label.Text);
            Notepad.Call(form, "menuItemZoom100_Click", null, EventArgs.Empty);
            Notepad.Pump();
            Assert.Equal(1.0f, form.textnotepad.ZoomFactor, 3);
            Assert.Equal("Zoom : 100%", label.Text);
            // From 100%, ten steps down would go below zero; the label is expected to stop at 20%,
            // reached after four steps.
            for (int i = 0; i < 10; i++)
                Notepad.Call(form, "menuItemZoomOut_Click", null, EventArgs.Empty);
            Notepad.Pump();
            Assert.Equal("Zoom : 20%", label.Text);
            Notepad.Quit(form);
        }
    }
}
