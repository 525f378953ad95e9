/*
 * Edits the owning notepad window's appearance live and previews each change on this dialog as
 * well. Load copies the main form's current state into the controls. Each change handler then
 * applies the new value to this dialog and to the main form, and switches the theme combo to index
 * 0 ("Custom Theme") unless isLoading is set. Picking a preset feeds one of the SettingsClass
 * objects built by InitializeThemes through Set, which drives the same handlers. OK saves the main
 * form's state into MainSettings. Cancel and closing replay MainSettings through Set, which puts
 * the main form back to the saved look.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using StNotepad.Properties;
namespace StNotepad {
    internal partial class StForm_Features : SemitransparentForm.StForm {

        /// <summary>
        /// The owner passed to the constructor, cast to StNotepadForm. Every change made in this
        /// dialog is forwarded to it, and its state is read back on Load and on OK.
        /// </summary>
        StNotepadForm mainform;
        /// <summary>
        /// While true, change handlers still apply values but leave cbTheme alone. Without it,
        /// every programmatic assignment in Load or Set would flip the theme combo to Custom.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// Style codes read by SetBackgroundRadios and SetControlBoxRadios: 0 is Normal, 1 is
        /// Gradient and 2 is Hatch. Any other value leaves the radios as they are.
        /// </summary>
        internal int BackStyle, ControlStyle;

        /// <summary>
        /// Preset settings objects, one per built-in theme, filled by InitializeThemes in the
        /// constructor and applied through Set when cbTheme selects them.
        /// </summary>
        SettingsClass classicTheme = new SettingsClass();
        SettingsClass roundedGlass = new SettingsClass();
        SettingsClass groundedGlass = new SettingsClass();
        SettingsClass serpentineSkin = new SettingsClass();
        SettingsClass whitishTheme = new SettingsClass();
        SettingsClass multitouchGlass = new SettingsClass();

        /// <summary>
        /// The owner must be a StNotepadForm; any other StForm makes the cast throw before the form
        /// is built.
        /// </summary>
        public StForm_Features(SemitransparentForm.StForm owner) {
            mainform = (StNotepadForm)owner;
            InitializeComponent();
            // Starts the dialog square-cornered. This runs before ctlCornerRadius.Value is read
            // from CornerRadius, so the slider begins at 0.
            CornerRadius = 0;
            ctlOpacity.Text = "Opacity";
            ctlCornerRadius.Text = "Corner Radius";
            CtlControlBoxHeight.Text = "ControlBox Height";
            CtlMenuHeight.Text = "Menu Height";

            // Ranges are set on both the track bar and the numeric box of each ControlSet so the
            // two stay consistent. Opacity is edited as a percentage, so 100 here maps to an
            // Opacity of 1.0.
            ctlOpacity.trackBar.Maximum = 100;
            ctlOpacity.numericUpDown.Maximum = new decimal(100);

            ctlCornerRadius.trackBar.Maximum = 10;
            ctlCornerRadius.numericUpDown.Maximum = new decimal(10);

            // Minimum is set before Maximum for the height controls; these bounds keep the control
            // box between 25 and 40 and the menu between 22 and 40.
            CtlControlBoxHeight.trackBar.Minimum = 25;
            CtlControlBoxHeight.numericUpDown.Minimum = new decimal(25);
            CtlControlBoxHeight.trackBar.Maximum = 40;
            CtlControlBoxHeight.numericUpDown.Maximum = new decimal(40);

            CtlMenuHeight.trackBar.Minimum = 22;
            CtlMenuHeight.numericUpDown.Minimum = new decimal(22);
            CtlMenuHeight.trackBar.Maximum = 40;
            CtlMenuHeight.numericUpDown.Maximum = new decimal(40);

            // The designer gives this dialog an Opacity of 0.6, so the slider starts at 60.
            // Convert.ToInt32 rounds to the nearest integer instead of truncating.
            ctlOpacity.Value = Convert.ToInt32(Opacity * 100);
            ctlCornerRadius.Value = CornerRadius;

            // Handlers are attached only after the initial values above, so those assignments do
            // not reach the main form. Later assignments in Load and Set do pass through these
            // handlers.
            ctlOpacity.ValueChanged += new EventHandler(ctlOpacity_ValueChanged);
            ctlCornerRadius.ValueChanged += new EventHandler(ctlCornerRadius_ValueChanged);
            CtlControlBoxHeight.ValueChanged += new EventHandler(CtlControlBoxHeight_ValueChanged);
            CtlMenuHeight.ValueChanged += new EventHandler(CtlMenuHeight_ValueChanged);
            // These colors are set before their ColorChanged handlers are attached in Load, so
            // they change only the pickers.
            cpBgColor.Color = Color.FromArgb(45, 45, 45);
            cpCtrlBoxColor.Color = Color.DarkSlateGray;

            cbBgHatchPattern.SelectedItem = HatchStyle.Percent25;
            cbCtrlBHatchPattern.SelectedItem = HatchStyle.Percent25;
            // Load fills the combos and attaches most handlers. Shown runs after the dialog is
            // visible. Closing reverts to the saved settings.
            Load += new EventHandler(StForm_Features_Load);

            Shown += new EventHandler(StForm_Features_Shown);
            Closing += new System.ComponentModel.CancelEventHandler(StForm_Features_Closing);
            // The presets must exist before the user can pick a theme, because
            // cbTheme_SelectedIndexChanged passes them straight to Set.
            InitializeThemes();
            // Follows the main form's TopMost so the dialog is not hidden behind a topmost main
            // window.
            TopMost = mainform.TopMost;
        }

        /// <summary>
        /// Runs once the dialog is visible. With an invalid license it starts the main form's
        /// registration flow through the main form's own menu handler.
        /// </summary>
        private void StForm_Features_Shown(object sender, EventArgs e) {
            if (mainform.isInValidLicense) {
                mainform.registerToolStripMenuItem_Click(this, e);
            }
        }
        private void StForm_Features_Load(object sender, EventArgs e) {
            // Set first so the handlers fired by the copies below apply values without switching
            // the theme combo to Custom.
            isLoading = true;
            // These three are attached here, before the copies below, so copying the main form's
            // colors also applies them to this dialog's own colors.
            cpBackgroundColor.ColorChanged += new EventHandler(cpBackgroundColor_ColorChanged);
            cpActiveColor.ColorChanged += new EventHandler(cpActiveColor_ColorChanged);
            cpInactiveColor.ColorChanged += new EventHandler(cpInactiveColor_ColorChanged);


            // The combo items are in the same order as the Themes values, so the enum's integer is
            // used as the index. Its SelectedIndexChanged handler is attached further down, so
            // this does not apply a preset.
            cbTheme.SelectedIndex = Convert.ToInt32(mainform.MainTheme);
            // The ValueChanged handlers are already attached, so each of these assignments also
            // calls the matching setter on the main form with the value it already has.
            ctlOpacity.Value = Convert.ToInt32(mainform.Opacity * 100);
            ctlCornerRadius.Value = mainform.CornerRadius;
            // full screen hides the main form's control box (height 0): then the settings' height stands
            CtlControlBoxHeight.Value = mainform.ControlBox ? mainform.ControlBoxHeight : ControlBoxHeight;
            CtlMenuHeight.Value = mainform.notepadMenu.Height;

            // Font and URL colors come from the main form's text control, and the border color
            // from the main form itself.
            cpFontColor.Color = mainform.textnotepad.ForeColor;
            cpUrl.Color = mainform.textnotepad.UrlColor;
            cpBorder.Color = mainform.BorderColor;

            cpBackgroundColor.Color = mainform.BackgroundColor;
            cpBgColor.Color = mainform.newColor2;
            cpActiveColor.Color = mainform.ActiveFormColor;
            cpInactiveColor.Color = mainform.InactiveFormColor;

            cpCtrlBoxColor.Color = mainform.newControlColor2;

            #region RadioButton
            // The main form's style codes use 0 for Normal, 1 for Gradient and 2 for Hatch. Any
            // other value leaves the designer default, Normal, checked.
            if (mainform.style == 0)
                rbBgNormalStyle.Checked = true;
            else if (mainform.style == 1)
                rbBgGradient.Checked = true;
            else if (mainform.style == 2)
                rbBgHatchStyle.Checked = true;
            if (mainform.controlStyle == 0)
                rbCtrlBNormalStyle.Checked = true;

            else if (mainform.controlStyle == 1)
                rbCtrlBGradient.Checked = true;
            else if (mainform.controlStyle == 2)
                rbCtrlBHatchStyle.Checked = true;
            #endregion

            #region ComboBox
            // The hatch and gradient combos are filled with the enum values themselves.
            // SelectedItem can then match the main form's boxed enum value, and the handlers can
            // cast SelectedItem straight back to the enum.
            Array hatchStyles = Enum.GetValues(typeof(HatchStyle));
            for (int n = 0; n < hatchStyles.Length; n++) {
                cbBgHatchPattern.Items.Add(hatchStyles.GetValue(n));
                cbCtrlBHatchPattern.Items.Add(hatchStyles.GetValue(n));
            }
            cbBgHatchPattern.SelectedItem = mainform.hatchStyle;
            cbCtrlBHatchPattern.SelectedItem = mainform.cHatchStyle;

            Array gradientModes = Enum.GetValues(typeof(LinearGradientMode));
            for (int n = 0; n < gradientModes.Length; n++) {
                cbBgGradientType.Items.Add(gradientModes.GetValue(n));
                cbCtrlBGradientType.Items.Add(gradientModes.GetValue(n));
            }

            // Selecting by value only works after the items exist. The same selections made in the
            // constructor came before the items were added.
            cbBgGradientType.SelectedItem = mainform.linearGradientMode;
            cbCtrlBGradientType.SelectedItem = mainform.cLinearGradientMode;
            #endregion

            // Attached only after every value above is in place, so filling and selecting items
            // during load does not trigger a brush rebuild or a theme switch.
            cbTheme.SelectedIndexChanged += new EventHandler(cbTheme_SelectedIndexChanged);
            cpBgColor.ColorChanged += new EventHandler(cpBgColor_ColorChanged);
            cpCtrlBoxColor.ColorChanged += new EventHandler(cpControlBackColor_ColorChanged);

            // Only the Normal and Hatch radios are wired up. Because radios in a group uncheck
            // each other, moving to Gradient still raises CheckedChanged on whichever of those two
            // was checked before.
            rbBgNormalStyle.CheckedChanged += new EventHandler(BackgroundStyleChanged);
            rbBgHatchStyle.CheckedChanged += new EventHandler(BackgroundStyleChanged);

            rbCtrlBNormalStyle.CheckedChanged += new EventHandler(ControlBoxStyleChanged);
            rbCtrlBHatchStyle.CheckedChanged += new EventHandler(ControlBoxStyleChanged);

            cbBgHatchPattern.SelectedIndexChanged += new EventHandler(BackgroundChanged);
            cbCtrlBHatchPattern.SelectedIndexChanged += new EventHandler(ControlBackgroundChanged);

            cbBgGradientType.SelectedIndexChanged += new EventHandler(BackgroundChanged);
            cbCtrlBGradientType.SelectedIndexChanged += new EventHandler(ControlBackgroundChanged);

            // Called by hand to set the enabled and visible state of the style controls and push
            // the current brushes once. isLoading is still true, so the theme stays as loaded.
            BackgroundStyleChanged(null, null);
            ControlBoxStyleChanged(null, null);
            isLoading = false;
        }
        /// <summary>
        /// Every close path ends here. When saved settings exist, the dialog moves far off-screen,
        /// so the replay through Set is not seen. It then restores the saved theme index and
        /// replays the saved values, which reverts the main form through the change handlers. After
        /// OK this replays the values just saved, so nothing visibly changes.
        /// </summary>
        private void StForm_Features_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (mainform.MainSettings != null) {
                Location = new Point(32000, 32000);
                // Changing the index can first apply a preset through
                // cbTheme_SelectedIndexChanged; Set then overwrites it with the saved values.
                cbTheme.SelectedIndex = Convert.ToInt32(mainform.MainSettings.Theme);
                Set(mainform.MainSettings);
            }
            // Returns keyboard focus to the main text control once the dialog goes away.
            mainform.textnotepad.Focus();
        }
        /// <summary>
        /// Fills the six preset objects. Opacity is a fraction, so 80 * 0.01 is 0.8. All heights
        /// lie inside the ranges set on the sliders in the constructor.
        /// </summary>
        private void InitializeThemes() {
            classicTheme.Theme = Themes.ClassicTheme;
            classicTheme.Opacity = 80 * 0.01;
            classicTheme.ControlBoxHeight = 28;
            classicTheme.MenuHeight = 23;
            classicTheme.CornerRadius = 0;
            classicTheme.FontColor = Color.White;
            classicTheme.UrlColor = Color.Aqua;
            classicTheme.BorderColor = Color.Gray;
            classicTheme.BackColor = Color.Black;
            classicTheme.ActiveColor = Color.FromArgb(60, 61, 62);
            classicTheme.InactiveColor = Color.Black;
            classicTheme.NewBackColor2 = Color.FromArgb(10, 11, 12);
            classicTheme.BackStyle = 0;
            classicTheme.BackHatchStyle = HatchStyle.Percent25;
            classicTheme.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            classicTheme.NewControlColor2 = Color.FromArgb(10, 11, 12);
            classicTheme.ControlStyle = 0;
            classicTheme.ControlHatchStyle = HatchStyle.Percent25;
            classicTheme.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            roundedGlass.Theme = Themes.RoundedGlass;
            roundedGlass.Opacity = 0.7;
            roundedGlass.CornerRadius = 10;
            roundedGlass.ControlBoxHeight = 28;
            roundedGlass.MenuHeight = 23;
            roundedGlass.FontColor = Color.WhiteSmoke;
            roundedGlass.UrlColor = Color.Aqua;
            roundedGlass.BorderColor = Color.Transparent;
            roundedGlass.BackColor = Color.FromArgb(40, 39, 41);
            roundedGlass.ActiveColor = roundedGlass.BackColor;
            roundedGlass.InactiveColor = Color.FromArgb(80, 81, 82);
            roundedGlass.NewBackColor2 = Color.FromArgb(10, 11, 12);
            roundedGlass.BackStyle = 0;
            roundedGlass.BackHatchStyle = HatchStyle.Percent25;
            roundedGlass.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            roundedGlass.NewControlColor2 = Color.FromArgb(10, 11, 12);
            roundedGlass.ControlStyle = 0;
            roundedGlass.ControlHatchStyle = HatchStyle.Percent25;
            roundedGlass.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            groundedGlass.Theme = Themes.GroundedGlass;
            groundedGlass.Opacity = 80 * 0.01;
            groundedGlass.CornerRadius = 10;
            groundedGlass.ControlBoxHeight = 28;
            groundedGlass.MenuHeight = 23;
            groundedGlass.FontColor = Color.WhiteSmoke;
            groundedGlass.UrlColor = Color.Aqua;
            groundedGlass.BorderColor = Color.Transparent;
            groundedGlass.BackColor = Color.FromArgb(40, 39, 41);
            // Reads roundedGlass, so the rounded glass block must stay above this one.
            // multitouchGlass reuses the same color further down.
            groundedGlass.ActiveColor = roundedGlass.BackColor;
            groundedGlass.InactiveColor = Color.FromArgb(80, 81, 82);
            groundedGlass.NewBackColor2 = Color.FromArgb(10, 11, 12);
            groundedGlass.BackStyle = 2;
            groundedGlass.BackHatchStyle = HatchStyle.LargeConfetti;
            groundedGlass.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            groundedGlass.NewControlColor2 = Color.FromArgb(10, 11, 12);
            groundedGlass.ControlStyle = 2;
            groundedGlass.ControlHatchStyle = HatchStyle.LargeConfetti;
            groundedGlass.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            serpentineSkin.Theme = Themes.SerpentineSkin;
            serpentineSkin.Opacity = 80 * 0.01;
            serpentineSkin.CornerRadius = 10;
            serpentineSkin.ControlBoxHeight = 28;
            serpentineSkin.MenuHeight = 23;
            serpentineSkin.FontColor = Color.WhiteSmoke;
            serpentineSkin.UrlColor = Color.Aqua;
            serpentineSkin.BorderColor = Color.Transparent;
            serpentineSkin.BackColor = Color.FromArgb(40, 39, 41);
            serpentineSkin.ActiveColor = serpentineSkin.BackColor;
            serpentineSkin.InactiveColor = Color.FromArgb(80, 81, 82);
            serpentineSkin.NewBackColor2 = Color.FromArgb(10, 11, 12);
            serpentineSkin.BackStyle = 2;
            serpentineSkin.BackHatchStyle = HatchStyle.Shingle;
            serpentineSkin.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            serpentineSkin.NewControlColor2 = Color.FromArgb(10, 11, 12);
            serpentineSkin.ControlStyle = 2;
            serpentineSkin.ControlHatchStyle = HatchStyle.Shingle;
            serpentineSkin.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            whitishTheme.Theme = Themes.WhitishTheme;
            whitishTheme.Opacity = 80 * 0.01;
            whitishTheme.CornerRadius = 10;
            whitishTheme.ControlBoxHeight = 28;
            whitishTheme.MenuHeight = 23;
            whitishTheme.FontColor = Color.Black;
            whitishTheme.UrlColor = Color.MediumBlue;
            whitishTheme.BorderColor = Color.Transparent;
            whitishTheme.BackColor = Color.DarkGray;
            whitishTheme.ActiveColor = Color.White;
            whitishTheme.InactiveColor = Color.Silver;
            whitishTheme.NewBackColor2 = Color.FromArgb(10, 11, 12);
            whitishTheme.BackStyle = 0;
            whitishTheme.BackHatchStyle = HatchStyle.Percent25;
            whitishTheme.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            whitishTheme.NewControlColor2 = Color.FromArgb(10, 11, 12);
            whitishTheme.ControlStyle = 0;
            whitishTheme.ControlHatchStyle = HatchStyle.Percent25;
            whitishTheme.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            // Sets no UrlColor, so this preset carries whatever UrlColor a new SettingsClass
            // holds.
            multitouchGlass.Theme = Themes.MultitouchGlass;
            multitouchGlass.Opacity = 0.7;
            multitouchGlass.CornerRadius = 10;
            multitouchGlass.ControlBoxHeight = 40;
            multitouchGlass.MenuHeight = 35;
            multitouchGlass.FontColor = Color.WhiteSmoke;
            multitouchGlass.BorderColor = Color.Transparent;
            multitouchGlass.BackColor = Color.FromArgb(40, 39, 41);
            multitouchGlass.ActiveColor = roundedGlass.BackColor;
            multitouchGlass.InactiveColor = Color.FromArgb(80, 81, 82);
            multitouchGlass.NewBackColor2 = Color.FromArgb(10, 11, 12);
            multitouchGlass.BackStyle = 0;
            multitouchGlass.BackHatchStyle = HatchStyle.Percent25;
            multitouchGlass.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            multitouchGlass.NewControlColor2 = Color.FromArgb(10, 11, 12);
            multitouchGlass.ControlStyle = 0;
            multitouchGlass.ControlHatchStyle = HatchStyle.Percent25;
            multitouchGlass.ControlGradientMode = LinearGradientMode.BackwardDiagonal;
        }
        /// <summary>
        /// Pushes a whole SettingsClass into the controls. Each assignment that changes a value
        /// fires its handler, which applies it to this dialog and the main form. isLoading is held
        /// true, with a finally block, so none of this switches the theme to Custom, even if a step
        /// throws.
        /// </summary>
        private void Set(SettingsClass Values) {

            isLoading = true;
            try {
                #region
                // Radios come first. Switching style rebuilds the brush with the combo and color
                // values still present, and the later assignments to those controls rebuild it
                // again with the new values.
                if (Values.BackStyle == 0)
                    rbBgNormalStyle.Checked = true;
                else if (Values.BackStyle == 1)
                    rbBgGradient.Checked = true;
                else if (Values.BackStyle == 2)
                    rbBgHatchStyle.Checked = true;
                if (Values.ControlStyle == 0)
                    rbCtrlBNormalStyle.Checked = true;
                else if (Values.ControlStyle == 1)
                    rbCtrlBGradient.Checked = true;
                else if (Values.ControlStyle == 2)
                    rbCtrlBHatchStyle.Checked = true;
                #endregion


                cbCtrlBHatchPattern.SelectedItem = Values.ControlHatchStyle;
                cbCtrlBGradientType.SelectedItem = Values.ControlGradientMode;

                // Opacity is stored as a fraction and the slider works in percent, so 0.7 becomes
                // 70.
                ctlOpacity.Value = Convert.ToInt32(Values.Opacity * 100);
                ctlCornerRadius.Value = Values.CornerRadius;

                CtlControlBoxHeight.Value = Values.ControlBoxHeight;
                CtlMenuHeight.Value = Values.MenuHeight;
                cpFontColor.Color = Values.FontColor;
                cpUrl.Color = Values.UrlColor;
                cpBorder.Color = Values.BorderColor;
                cpBackgroundColor.Color = Values.BackColor;
                cpActiveColor.Color = Values.ActiveColor;
                cpInactiveColor.Color = Values.InactiveColor;
                cpBgColor.Color = Values.NewBackColor2;
                cbBgHatchPattern.SelectedItem = Values.BackHatchStyle;
                cbBgGradientType.SelectedItem = Values.BackGradientMode;
                cpCtrlBoxColor.Color = Values.NewControlColor2;
            } finally {
                isLoading = false;
            }

        }
        /// <summary>
        /// Applies the preset whose Themes value equals the chosen index. An index matching no
        /// preset, such as "Custom Theme", only records the choice in MainTheme. TPanel is disabled
        /// while Set runs. The finally block enables it again only when the license is valid, so
        /// with an invalid license a preset leaves the panel locked.
        /// </summary>
        private void cbTheme_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.ClassicTheme)) {
                    TPanel.Enabled = false;
                    Set(classicTheme);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.RoundedGlass)) {
                    TPanel.Enabled = false;
                    Set(roundedGlass);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.GroundedGlass)) {
                    TPanel.Enabled = false;
                    Set(groundedGlass);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.SerpentineSkin)) {
                    TPanel.Enabled = false;
                    Set(serpentineSkin);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.WhitishTheme)) {
                    TPanel.Enabled = false;
                    Set(whitishTheme);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.MultitouchGlass)) {
                    TPanel.Enabled = false;
                    Set(multitouchGlass);
                }
                mainform.MainTheme = (Themes)cbTheme.SelectedIndex;
            } finally {
                if (!mainform.isInValidLicense)
                    TPanel.Enabled = true;
            }
        }
        /// <summary>
        /// Transparent is refused for the second brush color: the picker is put back to the main
        /// form's current value and a message is shown. System.Drawing compares named colors by
        /// name as well as ARGB, so only the named Transparent color takes this path.
        /// </summary>
        private void cpBgColor_ColorChanged(object sender, EventArgs e) {
            if (cpBgColor.Color != Color.Transparent)
                BackgroundChanged(cpBgColor, e);
            else {
                cpBgColor.Color = mainform.newColor2;
                MessageBox.Show("Transparent color is not supported for Color2");
            }
        }
        /// <summary>
        /// Same rule as cpBgColor_ColorChanged, for the control box's second color.
        /// </summary>
        private void cpControlBackColor_ColorChanged(object sender, EventArgs e) {
            if (cpCtrlBoxColor.Color != Color.Transparent)
                ControlBackgroundChanged(cpCtrlBoxColor, e);
            else {
                cpCtrlBoxColor.Color = mainform.newControlColor2;
                MessageBox.Show("Transparent color is not supported for Color2");
            }
        }
        /// <summary>
        /// Rebuilds the background brush from the checked radio. Normal uses the plain overloads,
        /// Gradient uses the second color with the gradient mode, and Hatch uses the pattern with
        /// the second color. The same arguments go to this dialog and to the main form so both show
        /// the same fill. The enum casts need an item selected in the matching combo.
        /// </summary>
        private void BackgroundChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            if (rbBgNormalStyle.Checked) {
                SetBackGroundBrush();
                mainform.SetBackBrush();
            } else if (rbBgGradient.Checked) {
                SetBackGroundBrush(cpBgColor.Color, (LinearGradientMode)cbBgGradientType.SelectedItem);
                mainform.SetBackBrush(cpBgColor.Color, (LinearGradientMode)cbBgGradientType.SelectedItem);
            } else {
                SetBackGroundBrush((HatchStyle)cbBgHatchPattern.SelectedItem, cpBgColor.Color);
                mainform.SetBackBrush((HatchStyle)cbBgHatchPattern.SelectedItem, cpBgColor.Color);
            }
            Refresh();
        }
        /// <summary>
        /// Control box version of BackgroundChanged, using the control box radios, combos and
        /// second color.
        /// </summary>
        private void ControlBackgroundChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            if (rbCtrlBNormalStyle.Checked) {
                SetControlBoxBrush();
                mainform.SetControlBrush();
            } else if (rbCtrlBGradient.Checked) {
                SetControlBoxBrush(cpCtrlBoxColor.Color, (LinearGradientMode)cbCtrlBGradientType.SelectedItem);
                mainform.SetControlBrush(cpCtrlBoxColor.Color, (LinearGradientMode)cbCtrlBGradientType.SelectedItem);
            } else {
                SetControlBoxBrush((HatchStyle)cbCtrlBHatchPattern.SelectedItem, cpCtrlBoxColor.Color);
                mainform.SetControlBrush((HatchStyle)cbCtrlBHatchPattern.SelectedItem, cpCtrlBoxColor.Color);
            }
            Refresh();
        }
        /// <summary>
        /// Applies a new background color to this dialog, then to the main form. It copies the main
        /// form's OverlayKey afterwards so both forms use the same key after the change.
        /// Transparent is refused, and the picker goes back to this dialog's current
        /// BackgroundColor.
        /// </summary>
        private void cpBackgroundColor_ColorChanged(object sender, EventArgs e) {
            if (cpBackgroundColor.Color != Color.Transparent) {
                if (!isLoading)
                    cbTheme.SelectedIndex = 0;
                BackgroundColor = cpBackgroundColor.Color;
                Refresh();
                mainform.SetBackColor(BackColor);
                OverlayKey = mainform.OverlayKey;
            } else {
                cpBackgroundColor.Color = BackgroundColor;
                MessageBox.Show("Transparent color is not supported for Background");
            }
        }
        /// <summary>
        /// Active title color: applied here and on the main form. A Transparent pick is undone by
        /// restoring this dialog's ActiveFormColor.
        /// </summary>
        private void cpActiveColor_ColorChanged(object sender, EventArgs e) {
            if (cpActiveColor.Color != Color.Transparent) {
                if (!isLoading)
                    cbTheme.SelectedIndex = 0;
                ActiveFormColor = cpActiveColor.Color;
                mainform.SetActiveColor(ActiveFormColor);
                Refresh();
            } else {
                cpActiveColor.Color = ActiveFormColor;
                MessageBox.Show("Transparent color is not supported for Active Color");
            }
        }
        /// <summary>
        /// Inactive title color, handled the same way as the active color.
        /// </summary>
        private void cpInactiveColor_ColorChanged(object sender, EventArgs e) {
            if (cpInactiveColor.Color != Color.Transparent) {
                if (!isLoading)
                    cbTheme.SelectedIndex = 0;
                InactiveFormColor = cpInactiveColor.Color;
                mainform.SetInactiveColor(InactiveFormColor);
                Refresh();
            } else {
                cpInactiveColor.Color = InactiveFormColor;
                MessageBox.Show("Transparent color is not supported for Inactive Color");
            }
        }
        private void ctlOpacity_ValueChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            // Slider percent to fraction, for example 65 / 100d = 0.65. The d suffix forces
            // floating-point division; integer division would give 0 for every value below 100.
            Opacity = ctlOpacity.trackBar.Value / 100d;
            mainform.SetOpacity(Opacity);
        }
        private void ctlCornerRadius_ValueChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            // Rounds this dialog and its buttons first, then hands the resulting CornerRadius to
            // the main form.
            SetCornerRadius(ctlCornerRadius.trackBar.Value);
            mainform.SetCornerRadius(CornerRadius);
        }

        /// <summary>
        /// Only the main form changes, because this dialog has no menu to resize.
        /// </summary>
        private void CtlMenuHeight_ValueChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            mainform.SetMenuHeight(CtlMenuHeight.trackBar.Value);
        }

        private void CtlControlBoxHeight_ValueChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            // Resizes this dialog's own control box first, then passes that height to the main
            // form. SetSettings later saves this dialog's height.
            SetControlBoxHeight(CtlControlBoxHeight.trackBar.Value);
            mainform.SetControlboxHeight(ControlBoxHeight);
        }
        /// <summary>
        /// Shows the controls that belong to the chosen style, then rebuilds the brush. Normal only
        /// disables the inputs and keeps their visibility. The gradient and hatch combos share one
        /// spot, so exactly one of them is shown for the other two styles. When not loading, a
        /// style change also switches the theme to Custom through BackgroundChanged.
        /// </summary>
        private void BackgroundStyleChanged(object sender, EventArgs e) {
            if (rbBgNormalStyle.Checked) {
                cbBgGradientType.Enabled = false;
                cbBgHatchPattern.Enabled = false;
                cpBgColor.Enabled = false;
            } else if (rbBgGradient.Checked) {
                cbBgGradientType.Enabled = true;
                cbBgHatchPattern.Enabled = true;
                cpBgColor.Enabled = true;
                lbBgGradientType.Visible = true;
                cbBgGradientType.Visible = true;
                lbBgHatchPattern.Visible = false;
                cbBgHatchPattern.Visible = false;
            } else {
                cbBgGradientType.Enabled = true;
                cbBgHatchPattern.Enabled = true;
                cpBgColor.Enabled = true;
                lbBgGradientType.Visible = false;
                cbBgGradientType.Visible = false;
                lbBgHatchPattern.Visible = true;
                cbBgHatchPattern.Visible = true;
            }
            BackgroundChanged(sender, e);
        }
        /// <summary>
        /// Control box version of BackgroundStyleChanged, with the same enable and visibility
        /// rules.
        /// </summary>
        private void ControlBoxStyleChanged(object sender, EventArgs e) {
            if (rbCtrlBNormalStyle.Checked) {
                cbCtrlBGradientType.Enabled = false;
                cbCtrlBHatchPattern.Enabled = false;
                cpCtrlBoxColor.Enabled = false;
            } else if (rbCtrlBGradient.Checked) {
                cbCtrlBGradientType.Enabled = true;
                cbCtrlBHatchPattern.Enabled = true;
                cpCtrlBoxColor.Enabled = true;
                lbCtrlBGradientType.Visible = true;
                cbCtrlBGradientType.Visible = true;
                lbCtrlBHatchPattern.Visible = false;
                cbCtrlBHatchPattern.Visible = false;
            } else {
                cbCtrlBGradientType.Enabled = true;
                cbCtrlBHatchPattern.Enabled = true;
                cpCtrlBoxColor.Enabled = true;
                lbCtrlBGradientType.Visible = false;
                cbCtrlBGradientType.Visible = false;
                lbCtrlBHatchPattern.Visible = true;
                cbCtrlBHatchPattern.Visible = true;
            }
            ControlBackgroundChanged(sender, e);
        }

        /// <summary>
        /// Recolors this dialog's labels and the main form's text together.
        /// </summary>
        private void cpFontColor_ColorChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            SetFontColor(cpFontColor.Color);
            mainform.SetFontColor(cpFontColor.Color);
        }
        /// <summary>
        /// The main form is updated first, then this dialog's own border, which is repainted.
        /// </summary>
        private void cpBorder_ColorChanged(object sender, EventArgs e) {
            if (!isLoading)
                cbTheme.SelectedIndex = 0;
            mainform.SetBorderColor(cpBorder.Color);
            BorderColor = cpBorder.Color;
            Refresh();
        }
        /// <summary>
        /// Keeps the close, OK and Cancel buttons rounded to match the window corners.
        /// </summary>
        internal void SetCornerRadius(int value) {
            CornerRadius = value;
            CloseButton.CornerRadius = value;
            btnDefault.CornerRadius = value;
            btnCancel.CornerRadius = value;
        }
        /// <summary>
        /// Scales the caption button icons to a third of the bar height with integer division, for
        /// example 28 gives 9 by 9 and 40 gives 13 by 13.
        /// </summary>
        internal void SetControlBoxHeight(int value) {
            ControlBoxHeight = value;
            CloseButton.ImageSize = new Size(value / 3, value / 3);
            MaximizeButton.ImageSize = CloseButton.ImageSize;
            MinimizeButton.ImageSize = CloseButton.ImageSize;
        }
        /// <summary>
        /// Recolors labels, check boxes and radio buttons in TPanel and one level down inside group
        /// boxes and ControlSets. Deeper controls, combo boxes and color pickers keep their colors.
        /// </summary>
        internal void SetFontColor(Color value) {
            this.ForeColor = value;
            foreach (Control ctl in TPanel.Controls) {
                if (ctl is StLabel || ctl is StCheckBox || ctl is StRadioButton) {
                    ctl.ForeColor = value;
                } else if (ctl is StGroupBox || ctl is ControlSet) {
                    ctl.ForeColor = value;
                    foreach (Control child in ctl.Controls)
                        if (child is StLabel || child is StCheckBox || child is StRadioButton) {
                            child.ForeColor = value;
                        }
                }
            }
        }
        /// <summary>
        /// Maps the BackStyle field onto the background radios using the same 0, 1, 2 codes as Load
        /// and Set.
        /// </summary>
        private void SetBackgroundRadios() {
            if (BackStyle == 0)
                rbBgNormalStyle.Checked = true;
            else if (BackStyle == 1)
                rbBgGradient.Checked = true;
            else if (BackStyle == 2)
                rbBgHatchStyle.Checked = true;
        }
        /// <summary>
        /// Maps the ControlStyle field onto the control box radios in the same way.
        /// </summary>
        private void SetControlBoxRadios() {
            if (ControlStyle == 0)
                rbCtrlBNormalStyle.Checked = true;
            else if (ControlStyle == 1)
                rbCtrlBGradient.Checked = true;
            else if (ControlStyle == 2)
                rbCtrlBHatchStyle.Checked = true;
        }
        /// <summary>
        /// OK: stores the main form's current look in MainSettings and lets the main form pick up
        /// the stored values before closing. Closing then replays these same values, so nothing
        /// visibly changes.
        /// </summary>
        private void btnDefault_Click(object sender, EventArgs e) {
            SetSettings(mainform.MainSettings);
            mainform.SetSettingsVariables();
            this.Close();
        }
        /// <summary>
        /// Reverts the main form to MainSettings off-screen before closing. Closing runs the same
        /// replay again and also restores the theme index. With no saved settings, the live changes
        /// remain.
        /// </summary>
        internal void btnCancel_Click(object sender, EventArgs e) {
            if (mainform.MainSettings != null) {
                Location = new Point(32000, 32000);
                Set(mainform.MainSettings);
            }
            this.Close();
        }
        /// <summary>
        /// Creates MainSettings when it is missing, so the Closing handler that follows finds saved
        /// values. Everything is read from the main form except ControlBoxHeight, which comes from
        /// this dialog because the main form can report 0 while its control box is hidden in full
        /// screen.
        /// </summary>
        private void SetSettings(SettingsClass Settings) {
            if (Settings == null)
                Settings = mainform.MainSettings = new SettingsClass();
            Settings.Theme = mainform.MainTheme;
            Settings.Opacity = mainform.Opacity;
            Settings.CornerRadius = mainform.CornerRadius;
            Settings.ControlBoxHeight = ControlBoxHeight;
            Settings.MenuHeight = mainform.notepadMenu.Height;
            Settings.FontColor = mainform.textnotepad.ForeColor;
            Settings.UrlColor = mainform.textnotepad.UrlColor;
            Settings.BorderColor = mainform.BorderColor;
            Settings.BackColor = mainform.BackgroundColor;
            Settings.NewBackColor2 = mainform.newColor2;
            Settings.ActiveColor = mainform.ActiveFormColor;
            Settings.InactiveColor = mainform.InactiveFormColor;
            Settings.NewControlColor2 = mainform.newControlColor2;
            Settings.BackStyle = mainform.style;
            Settings.ControlStyle = mainform.controlStyle;
            Settings.BackHatchStyle = mainform.hatchStyle;
            Settings.ControlHatchStyle = mainform.cHatchStyle;
            Settings.BackGradientMode = mainform.linearGradientMode;
            Settings.ControlGradientMode = mainform.cLinearGradientMode;
        }

        /// <summary>
        /// Writes straight to the main text control. Unlike the other handlers it neither checks
        /// isLoading nor switches the theme to Custom.
        /// </summary>
        private void cpUrl_ColorChanged(object sender, EventArgs e) {
            mainform.textnotepad.UrlColor = cpUrl.Color;
        }
    }
}
