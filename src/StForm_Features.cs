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

        StNotepadForm mainform;
        private bool IsEnable;
        internal int BackStyle, ControlStyle;

        SettingsClass Default = new SettingsClass();
        SettingsClass Classic = new SettingsClass();
        SettingsClass Rounded1 = new SettingsClass();
        SettingsClass Rounded2 = new SettingsClass();
        SettingsClass Rounded3 = new SettingsClass();
        SettingsClass Rounded4 = new SettingsClass();

        public StForm_Features(SemitransparentForm.StForm owner) {
            mainform = (StNotepadForm)owner;
            InitializeComponent();
            CornerRadius = 0;
            ctlOpacity.Text = "Opacity";
            ctlCornerRadius.Text = "Corner Radius";
            CtlControlBoxHeight.Text = "ControlBox Height";
            CtlMenuHeight.Text = "Menu Height";

            ctlOpacity.trackBar.Maximum = 100;
            ctlOpacity.numericUpDown.Maximum = new decimal(100);

            ctlCornerRadius.trackBar.Maximum = 10;
            ctlCornerRadius.numericUpDown.Maximum = new decimal(10);

            CtlControlBoxHeight.trackBar.Minimum = 25;
            CtlControlBoxHeight.numericUpDown.Minimum = new decimal(25);
            CtlControlBoxHeight.trackBar.Maximum = 40;
            CtlControlBoxHeight.numericUpDown.Maximum = new decimal(40);

            CtlMenuHeight.trackBar.Minimum = 22;
            CtlMenuHeight.numericUpDown.Minimum = new decimal(22);
            CtlMenuHeight.trackBar.Maximum = 40;
            CtlMenuHeight.numericUpDown.Maximum = new decimal(40);

            ctlOpacity.Value = Convert.ToInt32(Opacity * 100);
            ctlCornerRadius.Value = CornerRadius;

            ctlOpacity.ValueChanged += new EventHandler(ctlOpacity_ValueChanged);
            ctlCornerRadius.ValueChanged += new EventHandler(ctlCornerRadius_ValueChanged);
            CtlControlBoxHeight.ValueChanged += new EventHandler(CtlControlBoxHeight_ValueChanged);
            CtlMenuHeight.ValueChanged += new EventHandler(CtlMenuHeight_ValueChanged);
            cpBgColor.Color = Color.FromArgb(45, 45, 45);
            cpCtrlBoxColor.Color = Color.DarkSlateGray;

            cbBgHatchPattern.SelectedItem = HatchStyle.Percent25;
            cbCtrlBHatchPattern.SelectedItem = HatchStyle.Percent25;
            Load += new EventHandler(StForm_Features_Load);

            Shown += new EventHandler(StForm_Features_Shown);
            Closing += new System.ComponentModel.CancelEventHandler(StForm_Features_Closing);
            Var();
            TopMost = mainform.TopMost;
        }

        private void StForm_Features_Shown(object sender, EventArgs e) {
            if (mainform.isInValidLicense) {
                mainform.registerToolStripMenuItem_Click(this, e);
            }
        }
        private void StForm_Features_Load(object sender, EventArgs e) {
            IsEnable = true;
            cpBackgroundColor.ColorChanged += new EventHandler(cpBackgroundColor_ColorChanged);
            cpActiveColor.ColorChanged += new EventHandler(cpActiveColor_ColorChanged);
            cpInactiveColor.ColorChanged += new EventHandler(cpInactiveColor_ColorChanged);


            cbTheme.SelectedIndex = Convert.ToInt32(mainform.MainTheme);
            ctlOpacity.Value = Convert.ToInt32(mainform.Opacity * 100);
            ctlCornerRadius.Value = mainform.CornerRadius;
            // full screen hides the main form's control box (height 0): then the settings' height stands
            CtlControlBoxHeight.Value = mainform.ControlBox ? mainform.ControlBoxHeight : ControlBoxHeight;
            CtlMenuHeight.Value = mainform.notepadMenu.Height;

            cpFontColor.Color = mainform.textnotepad.ForeColor;
            cpUrl.Color = mainform.textnotepad.UrlColor;
            cpBorder.Color = mainform.BorderColor;

            cpBackgroundColor.Color = mainform.BackgroundColor;
            cpBgColor.Color = mainform.newColor2;
            cpActiveColor.Color = mainform.ActiveFormColor;
            cpInactiveColor.Color = mainform.InactiveFormColor;

            cpCtrlBoxColor.Color = mainform.newControlColor2;

            #region RadioButton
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
            Array values = Enum.GetValues(typeof(HatchStyle));
            for (int n = 0; n < values.Length; n++) {
                cbBgHatchPattern.Items.Add(values.GetValue(n));
                cbCtrlBHatchPattern.Items.Add(values.GetValue(n));
            }
            cbBgHatchPattern.SelectedItem = mainform.hatchStyle;
            cbCtrlBHatchPattern.SelectedItem = mainform.cHatchStyle;

            Array values2 = Enum.GetValues(typeof(LinearGradientMode));
            for (int n = 0; n < values2.Length; n++) {
                cbBgGradientType.Items.Add(values2.GetValue(n));
                cbCtrlBGradientType.Items.Add(values2.GetValue(n));
            }

            cbBgGradientType.SelectedItem = mainform.linearGradientMode;
            cbCtrlBGradientType.SelectedItem = mainform.cLinearGradientMode;
            #endregion

            cbTheme.SelectedIndexChanged += new EventHandler(cbTheme_SelectedIndexChanged);
            cpBgColor.ColorChanged += new EventHandler(cpBgColor_ColorChanged);
            cpCtrlBoxColor.ColorChanged += new EventHandler(cpControlBackColor_ColorChanged);

            rbBgNormalStyle.CheckedChanged += new EventHandler(DesignChanged);
            rbBgHatchStyle.CheckedChanged += new EventHandler(DesignChanged);

            rbCtrlBNormalStyle.CheckedChanged += new EventHandler(DesignChanged2);
            rbCtrlBHatchStyle.CheckedChanged += new EventHandler(DesignChanged2);

            cbBgHatchPattern.SelectedIndexChanged += new EventHandler(BackgroundChanged);
            cbCtrlBHatchPattern.SelectedIndexChanged += new EventHandler(ControlBackgroundChanged);

            cbBgGradientType.SelectedIndexChanged += new EventHandler(BackgroundChanged);
            cbCtrlBGradientType.SelectedIndexChanged += new EventHandler(ControlBackgroundChanged);

            DesignChanged(null, null);
            DesignChanged2(null, null);
            IsEnable = false;
        }
        private void StForm_Features_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            if (mainform.MainSettings != null) {
                Location = new Point(32000, 32000);
                cbTheme.SelectedIndex = Convert.ToInt32(mainform.MainSettings.Theme);
                Set(mainform.MainSettings);
            }
            mainform.textnotepad.Focus();
        }
        private void Var() {
            Default.Theme = Themes.ClassicTheme;
            Default.Opacity = 80 * 0.01;
            Default.ControlBoxHeight = 28;
            Default.MenuHeight = 23;
            Default.CornerRadius = 0;
            Default.FontColor = Color.White;
            Default.UrlColor = Color.Aqua;
            Default.BorderColor = Color.Gray;
            Default.BackColor = Color.Black;
            Default.ActiveColor = Color.FromArgb(60, 61, 62);
            Default.InactiveColor = Color.Black;
            Default.NewBackColor2 = Color.FromArgb(10, 11, 12);
            Default.BackStyle = 0;
            Default.BackHatchStyle = HatchStyle.Percent25;
            Default.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            Default.NewControlColor2 = Color.FromArgb(10, 11, 12);
            Default.ControlStyle = 0;
            Default.ControlHatchStyle = HatchStyle.Percent25;
            Default.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            Classic.Theme = Themes.RoundedGlass;
            Classic.Opacity = 0.7;
            Classic.CornerRadius = 10;
            Classic.ControlBoxHeight = 28;
            Classic.MenuHeight = 23;
            Classic.FontColor = Color.WhiteSmoke;
            Classic.UrlColor = Color.Aqua;
            Classic.BorderColor = Color.Transparent;
            Classic.BackColor = Color.FromArgb(40, 39, 41);
            Classic.ActiveColor = Classic.BackColor;
            Classic.InactiveColor = Color.FromArgb(80, 81, 82);
            Classic.NewBackColor2 = Color.FromArgb(10, 11, 12);
            Classic.BackStyle = 0;
            Classic.BackHatchStyle = HatchStyle.Percent25;
            Classic.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            Classic.NewControlColor2 = Color.FromArgb(10, 11, 12);
            Classic.ControlStyle = 0;
            Classic.ControlHatchStyle = HatchStyle.Percent25;
            Classic.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            Rounded1.Theme = Themes.GroundedGlass;
            Rounded1.Opacity = 80 * 0.01;
            Rounded1.CornerRadius = 10;
            Rounded1.ControlBoxHeight = 28;
            Rounded1.MenuHeight = 23;
            Rounded1.FontColor = Color.WhiteSmoke;
            Rounded1.UrlColor = Color.Aqua;
            Rounded1.BorderColor = Color.Transparent;
            Rounded1.BackColor = Color.FromArgb(40, 39, 41);
            Rounded1.ActiveColor = Classic.BackColor;
            Rounded1.InactiveColor = Color.FromArgb(80, 81, 82);
            Rounded1.NewBackColor2 = Color.FromArgb(10, 11, 12);
            Rounded1.BackStyle = 2;
            Rounded1.BackHatchStyle = HatchStyle.LargeConfetti;
            Rounded1.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            Rounded1.NewControlColor2 = Color.FromArgb(10, 11, 12);
            Rounded1.ControlStyle = 2;
            Rounded1.ControlHatchStyle = HatchStyle.LargeConfetti;
            Rounded1.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            Rounded2.Theme = Themes.SerpentineSkin;
            Rounded2.Opacity = 80 * 0.01;
            Rounded2.CornerRadius = 10;
            Rounded2.ControlBoxHeight = 28;
            Rounded2.MenuHeight = 23;
            Rounded2.FontColor = Color.WhiteSmoke;
            Rounded2.UrlColor = Color.Aqua;
            Rounded2.BorderColor = Color.Transparent;
            Rounded2.BackColor = Color.FromArgb(40, 39, 41);
            Rounded2.ActiveColor = Rounded2.BackColor;
            Rounded2.InactiveColor = Color.FromArgb(80, 81, 82);
            Rounded2.NewBackColor2 = Color.FromArgb(10, 11, 12);
            Rounded2.BackStyle = 2;
            Rounded2.BackHatchStyle = HatchStyle.Shingle;
            Rounded2.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            Rounded2.NewControlColor2 = Color.FromArgb(10, 11, 12);
            Rounded2.ControlStyle = 2;
            Rounded2.ControlHatchStyle = HatchStyle.Shingle;
            Rounded2.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            Rounded3.Theme = Themes.WhitishTheme;
            Rounded3.Opacity = 80 * 0.01;
            Rounded3.CornerRadius = 10;
            Rounded3.ControlBoxHeight = 28;
            Rounded3.MenuHeight = 23;
            Rounded3.FontColor = Color.Black;
            Rounded3.UrlColor = Color.MediumBlue;
            Rounded3.BorderColor = Color.Transparent;
            Rounded3.BackColor = Color.DarkGray;
            Rounded3.ActiveColor = Color.White;
            Rounded3.InactiveColor = Color.Silver;
            Rounded3.NewBackColor2 = Color.FromArgb(10, 11, 12);
            Rounded3.BackStyle = 0;
            Rounded3.BackHatchStyle = HatchStyle.Percent25;
            Rounded3.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            Rounded3.NewControlColor2 = Color.FromArgb(10, 11, 12);
            Rounded3.ControlStyle = 0;
            Rounded3.ControlHatchStyle = HatchStyle.Percent25;
            Rounded3.ControlGradientMode = LinearGradientMode.BackwardDiagonal;

            Rounded4.Theme = Themes.MultitouchGlass;
            Rounded4.Opacity = 0.7;
            Rounded4.CornerRadius = 10;
            Rounded4.ControlBoxHeight = 40;
            Rounded4.MenuHeight = 35;
            Rounded4.FontColor = Color.WhiteSmoke;
            Rounded4.BorderColor = Color.Transparent;
            Rounded4.BackColor = Color.FromArgb(40, 39, 41);
            Rounded4.ActiveColor = Classic.BackColor;
            Rounded4.InactiveColor = Color.FromArgb(80, 81, 82);
            Rounded4.NewBackColor2 = Color.FromArgb(10, 11, 12);
            Rounded4.BackStyle = 0;
            Rounded4.BackHatchStyle = HatchStyle.Percent25;
            Rounded4.BackGradientMode = LinearGradientMode.BackwardDiagonal;
            Rounded4.NewControlColor2 = Color.FromArgb(10, 11, 12);
            Rounded4.ControlStyle = 0;
            Rounded4.ControlHatchStyle = HatchStyle.Percent25;
            Rounded4.ControlGradientMode = LinearGradientMode.BackwardDiagonal;
        }
        private void Set(SettingsClass Values) {

            IsEnable = true;
            try {
                #region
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
                IsEnable = false;
            }

        }
        private void cbTheme_SelectedIndexChanged(object sender, EventArgs e) {
            try {
                if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.ClassicTheme)) {
                    TPanel.Enabled = false;
                    Set(Default);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.RoundedGlass)) {
                    TPanel.Enabled = false;
                    Set(Classic);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.GroundedGlass)) {
                    TPanel.Enabled = false;
                    Set(Rounded1);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.SerpentineSkin)) {
                    TPanel.Enabled = false;
                    Set(Rounded2);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.WhitishTheme)) {
                    TPanel.Enabled = false;
                    Set(Rounded3);
                } else if (cbTheme.SelectedIndex == Convert.ToInt32(Themes.MultitouchGlass)) {
                    TPanel.Enabled = false;
                    Set(Rounded4);
                }
                mainform.MainTheme = (Themes)cbTheme.SelectedIndex;
            } finally {
                if (!mainform.isInValidLicense)
                    TPanel.Enabled = true;
            }
        }
        private void cpBgColor_ColorChanged(object sender, EventArgs e) {
            if (cpBgColor.Color != Color.Transparent)
                BackgroundChanged(cpBgColor, e);
            else {
                cpBgColor.Color = mainform.newColor2;
                MessageBox.Show("Transparent color is not supported for Color2");
            }
        }
        private void cpControlBackColor_ColorChanged(object sender, EventArgs e) {
            if (cpCtrlBoxColor.Color != Color.Transparent)
                ControlBackgroundChanged(cpCtrlBoxColor, e);
            else {
                cpCtrlBoxColor.Color = mainform.newControlColor2;
                MessageBox.Show("Transparent color is not supported for Color2");
            }
        }
        private void BackgroundChanged(object sender, EventArgs e) {
            if (!IsEnable)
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
        private void ControlBackgroundChanged(object sender, EventArgs e) {
            if (!IsEnable)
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
        private void cpBackgroundColor_ColorChanged(object sender, EventArgs e) {
            if (cpBackgroundColor.Color != Color.Transparent) {
                if (!IsEnable)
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
        private void cpActiveColor_ColorChanged(object sender, EventArgs e) {
            if (cpActiveColor.Color != Color.Transparent) {
                if (!IsEnable)
                    cbTheme.SelectedIndex = 0;
                ActiveFormColor = cpActiveColor.Color;
                mainform.SetActiveColor(ActiveFormColor);
                Refresh();
            } else {
                cpActiveColor.Color = ActiveFormColor;
                MessageBox.Show("Transparent color is not supported for Active Color");
            }
        }
        private void cpInactiveColor_ColorChanged(object sender, EventArgs e) {
            if (cpInactiveColor.Color != Color.Transparent) {
                if (!IsEnable)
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
            if (!IsEnable)
                cbTheme.SelectedIndex = 0;
            Opacity = ctlOpacity.trackBar.Value / 100d;
            mainform.SetOpacity(Opacity);
        }
        private void ctlCornerRadius_ValueChanged(object sender, EventArgs e) {
            if (!IsEnable)
                cbTheme.SelectedIndex = 0;
            SetCornerRadius(ctlCornerRadius.trackBar.Value);
            mainform.SetCornerRadius(CornerRadius);
        }

        private void CtlMenuHeight_ValueChanged(object sender, EventArgs e) {
            if (!IsEnable)
                cbTheme.SelectedIndex = 0;
            mainform.SetMenuHeight(CtlMenuHeight.trackBar.Value);
        }

        private void CtlControlBoxHeight_ValueChanged(object sender, EventArgs e) {
            if (!IsEnable)
                cbTheme.SelectedIndex = 0;
            SetControlBoxHeight(CtlControlBoxHeight.trackBar.Value);
            mainform.SetControlboxHeight(ControlBoxHeight);
        }
        private void DesignChanged(object sender, EventArgs e) {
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
        private void DesignChanged2(object sender, EventArgs e) {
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

        private void cpFontColor_ColorChanged(object sender, EventArgs e) {
            if (!IsEnable)
                cbTheme.SelectedIndex = 0;
            SetFontColor(cpFontColor.Color);
            mainform.SetFontColor(cpFontColor.Color);
        }
        private void cpBorder_ColorChanged(object sender, EventArgs e) {
            if (!IsEnable)
                cbTheme.SelectedIndex = 0;
            mainform.SetBorderColor(cpBorder.Color);
            BorderColor = cpBorder.Color;
            Refresh();
        }
        internal void SetCornerRadius(int value) {
            CornerRadius = value;
            CloseButton.CornerRadius = value;
            btnDefault.CornerRadius = value;
            btnCancel.CornerRadius = value;
        }
        internal void SetControlBoxHeight(int value) {
            ControlBoxHeight = value;
            CloseButton.ImageSize = new Size(value / 3, value / 3);
            MaximizeButton.ImageSize = CloseButton.ImageSize;
            MinimizeButton.ImageSize = CloseButton.ImageSize;
        }
        internal void SetFontColor(Color value) {
            this.ForeColor = value;
            foreach (Control ctl in TPanel.Controls) {
                if (ctl is StLabel || ctl is StCheckBox || ctl is StRadioButton) {
                    ctl.ForeColor = value;
                } else if (ctl is StGroupBox || ctl is ControlSet) {
                    ctl.ForeColor = value;
                    foreach (Control ctl2 in ctl.Controls)
                        if (ctl2 is StLabel || ctl2 is StCheckBox || ctl2 is StRadioButton) {
                            ctl2.ForeColor = value;
                        }
                }
            }
        }
        private void SetRadios() {
            if (BackStyle == 0)
                rbBgNormalStyle.Checked = true;
            else if (BackStyle == 1)
                rbBgGradient.Checked = true;
            else if (BackStyle == 2)
                rbBgHatchStyle.Checked = true;
        }
        private void SetRadios2() {
            if (ControlStyle == 0)
                rbCtrlBNormalStyle.Checked = true;
            else if (ControlStyle == 1)
                rbCtrlBGradient.Checked = true;
            else if (ControlStyle == 2)
                rbCtrlBHatchStyle.Checked = true;
        }
        private void btnDefault_Click(object sender, EventArgs e) {
            SetSettings(mainform.MainSettings);
            mainform.SetSettingsVariables();
            this.Close();
        }
        internal void btnCancel_Click(object sender, EventArgs e) {
            if (mainform.MainSettings != null) {
                Location = new Point(32000, 32000);
                Set(mainform.MainSettings);
            }
            this.Close();
        }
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

        private void cpUrl_ColorChanged(object sender, EventArgs e) {
            mainform.textnotepad.UrlColor = cpUrl.Color;
        }
    }
}
