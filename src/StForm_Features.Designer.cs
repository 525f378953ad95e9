using System;
namespace StNotepad {
    partial class StForm_Features {

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private ControlSet ctlOpacity;
        private ControlSet ctlCornerRadius;
        private StGroupBox gBoxBgStyle;
        internal StRadioButton rbBgHatchStyle;
        internal StRadioButton rbBgGradient;
        internal System.Windows.Forms.ComboBox cbBgHatchPattern;
        internal StColorPicker cpBgColor;
        private StLabel lbBgHatchPattern;
        private StLabel lbBgColor;
        internal System.Windows.Forms.ComboBox cbBgGradientType;
        private StLabel lbBgGradientType;
        internal StColorPicker cpBackgroundColor;
        private StLabel lbBackgroundColor;
        private StGroupBox gBoxControlBoxStyle;
        internal StColorPicker cpActiveColor;
        private StLabel lbActiveColor;
        internal System.Windows.Forms.ComboBox cbCtrlBGradientType;
        private StLabel lbCtrlBGradientType;
        internal System.Windows.Forms.ComboBox cbCtrlBHatchPattern;
        internal StColorPicker cpCtrlBoxColor;
        private StLabel lbCtrlBHatchPattern;
        private StLabel lbCtrlBoxColor;
        internal StRadioButton rbCtrlBGradient;
        internal StRadioButton rbCtrlBHatchStyle;
        private StColorPicker cpInactiveColor;
        private StLabel lbInactiveColor;
        private StLabel lbFontColor;
        internal StColorPicker cpFontColor;
        internal StRadioButton rbBgNormalStyle;
        internal StRadioButton rbCtrlBNormalStyle;
        private SemitransparentForm.StButton btnDefault;
        internal StColorPicker cpBorder;
        private StLabel lbBorderColor;
        private StLabel lbTheme;
        internal System.Windows.Forms.ComboBox cbTheme;
        private SemitransparentForm.StButton btnCancel;
        private ControlSet CtlControlBoxHeight;
        private ControlSet CtlMenuHeight;
        internal StColorPicker cpUrl;
        private StLabel lbUrl;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StForm_Features));
            this.btnDefault = new SemitransparentForm.StButton();
            this.btnCancel = new SemitransparentForm.StButton();
            this.cbTheme = new System.Windows.Forms.ComboBox();
            this.cpUrl = new StColorPicker();
            this.lbUrl = new StLabel();
            this.CtlMenuHeight = new ControlSet();
            this.CtlControlBoxHeight = new ControlSet();
            this.lbTheme = new StLabel();
            this.cpBorder = new StColorPicker();
            this.lbBorderColor = new StLabel();
            this.cpFontColor = new StColorPicker();
            this.lbFontColor = new StLabel();
            this.gBoxControlBoxStyle = new StGroupBox();
            this.rbCtrlBNormalStyle = new StRadioButton();
            this.cpInactiveColor = new StColorPicker();
            this.lbInactiveColor = new StLabel();
            this.cpActiveColor = new StColorPicker();
            this.lbActiveColor = new StLabel();
            this.cbCtrlBGradientType = new System.Windows.Forms.ComboBox();
            this.lbCtrlBGradientType = new StLabel();
            this.cbCtrlBHatchPattern = new System.Windows.Forms.ComboBox();
            this.cpCtrlBoxColor = new StColorPicker();
            this.lbCtrlBHatchPattern = new StLabel();
            this.lbCtrlBoxColor = new StLabel();
            this.rbCtrlBGradient = new StRadioButton();
            this.rbCtrlBHatchStyle = new StRadioButton();
            this.gBoxBgStyle = new StGroupBox();
            this.rbBgNormalStyle = new StRadioButton();
            this.cpBackgroundColor = new StColorPicker();
            this.lbBackgroundColor = new StLabel();
            this.cbBgGradientType = new System.Windows.Forms.ComboBox();
            this.lbBgGradientType = new StLabel();
            this.cbBgHatchPattern = new System.Windows.Forms.ComboBox();
            this.cpBgColor = new StColorPicker();
            this.lbBgHatchPattern = new StLabel();
            this.lbBgColor = new StLabel();
            this.rbBgGradient = new StRadioButton();
            this.rbBgHatchStyle = new StRadioButton();
            this.ctlCornerRadius = new ControlSet();
            this.ctlOpacity = new ControlSet();
            this.TPanel.SuspendLayout();
            this.gBoxControlBoxStyle.SuspendLayout();
            this.gBoxBgStyle.SuspendLayout();
            this.SuspendLayout();
            // 
            // TPanel
            // 
            this.TPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(62)))), ((int)(((byte)(63)))));
            this.TPanel.Controls.Add(this.cpUrl);
            this.TPanel.Controls.Add(this.lbUrl);
            this.TPanel.Controls.Add(this.CtlMenuHeight);
            this.TPanel.Controls.Add(this.CtlControlBoxHeight);
            this.TPanel.Controls.Add(this.cbTheme);
            this.TPanel.Controls.Add(this.btnCancel);
            this.TPanel.Controls.Add(this.lbTheme);
            this.TPanel.Controls.Add(this.cpBorder);
            this.TPanel.Controls.Add(this.lbBorderColor);
            this.TPanel.Controls.Add(this.btnDefault);
            this.TPanel.Controls.Add(this.cpFontColor);
            this.TPanel.Controls.Add(this.lbFontColor);
            this.TPanel.Controls.Add(this.gBoxControlBoxStyle);
            this.TPanel.Controls.Add(this.gBoxBgStyle);
            this.TPanel.Controls.Add(this.ctlCornerRadius);
            this.TPanel.Controls.Add(this.ctlOpacity);
            this.TPanel.Size = new System.Drawing.Size(512, 440);
            // 
            // CloseButton
            // 
            this.CloseButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.CloseButton.BaseColor = System.Drawing.Color.Black;
            this.CloseButton.ButtonText = "";
            this.CloseButton.CornerRadius = 0;
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.HighlightColor = System.Drawing.Color.Transparent;
            this.CloseButton.Image = global::StNotepad.Properties.Resources.close;
            this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CloseButton.ImageSize = new System.Drawing.Size(10, 10);
            this.CloseButton.Location = new System.Drawing.Point(0, 3);
            this.CloseButton.Size = new System.Drawing.Size(22, 22);
            this.CloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MaximizeButton.BaseColor = System.Drawing.Color.Transparent;
            this.MaximizeButton.Location = new System.Drawing.Point(-25, 3);
            this.MaximizeButton.Size = new System.Drawing.Size(22, 22);
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.MinimizeButton.BaseColor = System.Drawing.Color.Transparent;
            this.MinimizeButton.Location = new System.Drawing.Point(-25, 3);
            this.MinimizeButton.Size = new System.Drawing.Size(22, 22);
            // 
            // HelpStButton
            // 
            this.HelpStButton.Location = new System.Drawing.Point(-25, 3);
            this.HelpStButton.Size = new System.Drawing.Size(22, 22);
            // 
            // btnDefault
            // 
            this.btnDefault.BackColor = System.Drawing.Color.Transparent;
            this.btnDefault.ButtonText = "OK";
            this.btnDefault.CornerRadius = 0;
            this.btnDefault.HighlightColor = System.Drawing.Color.Transparent;
            this.btnDefault.Location = new System.Drawing.Point(60, 393);
            this.btnDefault.Name = "btnDefault";
            this.btnDefault.Size = new System.Drawing.Size(120, 23);
            this.btnDefault.TabIndex = 13;
            this.btnDefault.Click += new System.EventHandler(this.btnDefault_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.ButtonText = "Cancel";
            this.btnCancel.CornerRadius = 0;
            this.btnCancel.HighlightColor = System.Drawing.Color.Transparent;
            this.btnCancel.Location = new System.Drawing.Point(320, 393);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(120, 23);
            this.btnCancel.TabIndex = 17;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // cbTheme
            // 
            this.cbTheme.FormattingEnabled = true;
            this.cbTheme.Items.AddRange(new object[] {
            "Custom Theme",
            "Classic Theme",
            "Rounded Glass",
            "Grounded Glass",
            "Serpentine Skin",
            "Whitish Theme",
            "Multitouch Glass"});
            this.cbTheme.Location = new System.Drawing.Point(129, 29);
            this.cbTheme.Name = "cbTheme";
            this.cbTheme.Size = new System.Drawing.Size(121, 24);
            this.cbTheme.TabIndex = 13;
            // 
            // cpUrl
            // 
            this.cpUrl.Color = System.Drawing.Color.White;
            this.cpUrl.Location = new System.Drawing.Point(128, 170);
            this.cpUrl.Name = "cpUrl";
            this.cpUrl.Size = new System.Drawing.Size(121, 24);
            this.cpUrl.TabIndex = 21;
            this.cpUrl.ColorChanged += new System.EventHandler(this.cpUrl_ColorChanged);
            // 
            // lbUrl
            // 
            this.lbUrl.AutoSize = true;
            this.lbUrl.ForeColor = System.Drawing.Color.LightGray;
            this.lbUrl.Location = new System.Drawing.Point(20, 174);
            this.lbUrl.Name = "lbUrl";
            this.lbUrl.Size = new System.Drawing.Size(60, 16);
            this.lbUrl.TabIndex = 20;
            this.lbUrl.Text = "Url Color";
            // 
            // CtlMenuHeight
            // 
            this.CtlMenuHeight.BackColor = System.Drawing.Color.Transparent;
            this.CtlMenuHeight.Location = new System.Drawing.Point(268, 103);
            this.CtlMenuHeight.Margin = new System.Windows.Forms.Padding(4);
            this.CtlMenuHeight.Name = "CtlMenuHeight";
            this.CtlMenuHeight.Size = new System.Drawing.Size(231, 52);
            this.CtlMenuHeight.TabIndex = 19;
            this.CtlMenuHeight.Value = 0;
            // 
            // CtlControlBoxHeight
            // 
            this.CtlControlBoxHeight.BackColor = System.Drawing.Color.Transparent;
            this.CtlControlBoxHeight.Location = new System.Drawing.Point(268, 151);
            this.CtlControlBoxHeight.Margin = new System.Windows.Forms.Padding(4);
            this.CtlControlBoxHeight.Name = "CtlControlBoxHeight";
            this.CtlControlBoxHeight.Size = new System.Drawing.Size(240, 47);
            this.CtlControlBoxHeight.TabIndex = 18;
            this.CtlControlBoxHeight.Value = 0;
            // 
            // lbTheme
            // 
            this.lbTheme.AutoSize = true;
            this.lbTheme.ForeColor = System.Drawing.Color.LightGray;
            this.lbTheme.Location = new System.Drawing.Point(20, 32);
            this.lbTheme.Name = "lbTheme";
            this.lbTheme.Size = new System.Drawing.Size(51, 16);
            this.lbTheme.TabIndex = 16;
            this.lbTheme.Text = "Theme";
            // 
            // cpBorder
            // 
            this.cpBorder.Color = System.Drawing.Color.White;
            this.cpBorder.Location = new System.Drawing.Point(129, 124);
            this.cpBorder.Name = "cpBorder";
            this.cpBorder.Size = new System.Drawing.Size(121, 24);
            this.cpBorder.TabIndex = 15;
            this.cpBorder.ColorChanged += new System.EventHandler(this.cpBorder_ColorChanged);
            // 
            // lbBorderColor
            // 
            this.lbBorderColor.AutoSize = true;
            this.lbBorderColor.ForeColor = System.Drawing.Color.LightGray;
            this.lbBorderColor.Location = new System.Drawing.Point(21, 128);
            this.lbBorderColor.Name = "lbBorderColor";
            this.lbBorderColor.Size = new System.Drawing.Size(84, 16);
            this.lbBorderColor.TabIndex = 14;
            this.lbBorderColor.Text = "Border Color";
            // 
            // cpFontColor
            // 
            this.cpFontColor.Color = System.Drawing.Color.White;
            this.cpFontColor.Location = new System.Drawing.Point(129, 76);
            this.cpFontColor.Name = "cpFontColor";
            this.cpFontColor.Size = new System.Drawing.Size(121, 24);
            this.cpFontColor.TabIndex = 12;
            this.cpFontColor.ColorChanged += new System.EventHandler(this.cpFontColor_ColorChanged);
            // 
            // lbFontColor
            // 
            this.lbFontColor.AutoSize = true;
            this.lbFontColor.ForeColor = System.Drawing.Color.LightGray;
            this.lbFontColor.Location = new System.Drawing.Point(21, 80);
            this.lbFontColor.Name = "lbFontColor";
            this.lbFontColor.Size = new System.Drawing.Size(69, 16);
            this.lbFontColor.TabIndex = 5;
            this.lbFontColor.Text = "Font Color";
            // 
            // gBoxControlBoxStyle
            // 
            this.gBoxControlBoxStyle.Controls.Add(this.rbCtrlBNormalStyle);
            this.gBoxControlBoxStyle.Controls.Add(this.cpInactiveColor);
            this.gBoxControlBoxStyle.Controls.Add(this.lbInactiveColor);
            this.gBoxControlBoxStyle.Controls.Add(this.cpActiveColor);
            this.gBoxControlBoxStyle.Controls.Add(this.lbActiveColor);
            this.gBoxControlBoxStyle.Controls.Add(this.cbCtrlBGradientType);
            this.gBoxControlBoxStyle.Controls.Add(this.lbCtrlBGradientType);
            this.gBoxControlBoxStyle.Controls.Add(this.cbCtrlBHatchPattern);
            this.gBoxControlBoxStyle.Controls.Add(this.cpCtrlBoxColor);
            this.gBoxControlBoxStyle.Controls.Add(this.lbCtrlBHatchPattern);
            this.gBoxControlBoxStyle.Controls.Add(this.lbCtrlBoxColor);
            this.gBoxControlBoxStyle.Controls.Add(this.rbCtrlBGradient);
            this.gBoxControlBoxStyle.Controls.Add(this.rbCtrlBHatchStyle);
            this.gBoxControlBoxStyle.ForeColor = System.Drawing.Color.LightGray;
            this.gBoxControlBoxStyle.Location = new System.Drawing.Point(266, 207);
            this.gBoxControlBoxStyle.Name = "gBoxControlBoxStyle";
            this.gBoxControlBoxStyle.Size = new System.Drawing.Size(236, 172);
            this.gBoxControlBoxStyle.TabIndex = 4;
            this.gBoxControlBoxStyle.TabStop = false;
            this.gBoxControlBoxStyle.Text = "ControlBox Style";
            // 
            // rbCtrlBNormalStyle
            // 
            this.rbCtrlBNormalStyle.AutoSize = true;
            this.rbCtrlBNormalStyle.Checked = true;
            this.rbCtrlBNormalStyle.Location = new System.Drawing.Point(11, 23);
            this.rbCtrlBNormalStyle.Name = "rbCtrlBNormalStyle";
            this.rbCtrlBNormalStyle.Size = new System.Drawing.Size(70, 20);
            this.rbCtrlBNormalStyle.TabIndex = 14;
            this.rbCtrlBNormalStyle.TabStop = true;
            this.rbCtrlBNormalStyle.Text = "Normal";
            this.rbCtrlBNormalStyle.UseVisualStyleBackColor = true;
            // 
            // cpInactiveColor
            // 
            this.cpInactiveColor.Location = new System.Drawing.Point(105, 80);
            this.cpInactiveColor.Name = "cpInactiveColor";
            this.cpInactiveColor.Size = new System.Drawing.Size(121, 24);
            this.cpInactiveColor.TabIndex = 13;
            // 
            // lbInactiveColor
            // 
            this.lbInactiveColor.AutoSize = true;
            this.lbInactiveColor.Location = new System.Drawing.Point(8, 84);
            this.lbInactiveColor.Name = "lbInactiveColor";
            this.lbInactiveColor.Size = new System.Drawing.Size(89, 16);
            this.lbInactiveColor.TabIndex = 12;
            this.lbInactiveColor.Text = "Inactive Color";
            // 
            // cpActiveColor
            // 
            this.cpActiveColor.Location = new System.Drawing.Point(105, 50);
            this.cpActiveColor.Name = "cpActiveColor";
            this.cpActiveColor.Size = new System.Drawing.Size(121, 24);
            this.cpActiveColor.TabIndex = 11;
            // 
            // lbActiveColor
            // 
            this.lbActiveColor.AutoSize = true;
            this.lbActiveColor.Location = new System.Drawing.Point(8, 54);
            this.lbActiveColor.Name = "lbActiveColor";
            this.lbActiveColor.Size = new System.Drawing.Size(80, 16);
            this.lbActiveColor.TabIndex = 10;
            this.lbActiveColor.Text = "Active Color";
            // 
            // cbCtrlBGradientType
            // 
            this.cbCtrlBGradientType.FormattingEnabled = true;
            this.cbCtrlBGradientType.Location = new System.Drawing.Point(105, 140);
            this.cbCtrlBGradientType.Name = "cbCtrlBGradientType";
            this.cbCtrlBGradientType.Size = new System.Drawing.Size(121, 24);
            this.cbCtrlBGradientType.TabIndex = 9;
            // 
            // lbCtrlBGradientType
            // 
            this.lbCtrlBGradientType.AutoSize = true;
            this.lbCtrlBGradientType.Location = new System.Drawing.Point(8, 144);
            this.lbCtrlBGradientType.Name = "lbCtrlBGradientType";
            this.lbCtrlBGradientType.Size = new System.Drawing.Size(91, 16);
            this.lbCtrlBGradientType.TabIndex = 8;
            this.lbCtrlBGradientType.Text = "GradientType";
            // 
            // cbCtrlBHatchPattern
            // 
            this.cbCtrlBHatchPattern.FormattingEnabled = true;
            this.cbCtrlBHatchPattern.Location = new System.Drawing.Point(105, 140);
            this.cbCtrlBHatchPattern.Name = "cbCtrlBHatchPattern";
            this.cbCtrlBHatchPattern.Size = new System.Drawing.Size(121, 24);
            this.cbCtrlBHatchPattern.TabIndex = 7;
            this.cbCtrlBHatchPattern.Visible = false;
            // 
            // cpCtrlBoxColor
            // 
            this.cpCtrlBoxColor.Location = new System.Drawing.Point(105, 110);
            this.cpCtrlBoxColor.Name = "cpCtrlBoxColor";
            this.cpCtrlBoxColor.Size = new System.Drawing.Size(121, 24);
            this.cpCtrlBoxColor.TabIndex = 6;
            // 
            // lbCtrlBHatchPattern
            // 
            this.lbCtrlBHatchPattern.AutoSize = true;
            this.lbCtrlBHatchPattern.Location = new System.Drawing.Point(8, 145);
            this.lbCtrlBHatchPattern.Name = "lbCtrlBHatchPattern";
            this.lbCtrlBHatchPattern.Size = new System.Drawing.Size(88, 16);
            this.lbCtrlBHatchPattern.TabIndex = 5;
            this.lbCtrlBHatchPattern.Text = "Hatch Pattern";
            this.lbCtrlBHatchPattern.Visible = false;
            // 
            // lbCtrlBoxColor
            // 
            this.lbCtrlBoxColor.AutoSize = true;
            this.lbCtrlBoxColor.Location = new System.Drawing.Point(8, 114);
            this.lbCtrlBoxColor.Name = "lbCtrlBoxColor";
            this.lbCtrlBoxColor.Size = new System.Drawing.Size(50, 16);
            this.lbCtrlBoxColor.TabIndex = 4;
            this.lbCtrlBoxColor.Text = "Color 2";
            // 
            // rbCtrlBGradient
            // 
            this.rbCtrlBGradient.AutoSize = true;
            this.rbCtrlBGradient.Location = new System.Drawing.Point(146, 23);
            this.rbCtrlBGradient.Name = "rbCtrlBGradient";
            this.rbCtrlBGradient.Size = new System.Drawing.Size(77, 20);
            this.rbCtrlBGradient.TabIndex = 1;
            this.rbCtrlBGradient.Text = "Gradient";
            this.rbCtrlBGradient.UseVisualStyleBackColor = true;
            // 
            // rbCtrlBHatchStyle
            // 
            this.rbCtrlBHatchStyle.AutoSize = true;
            this.rbCtrlBHatchStyle.Location = new System.Drawing.Point(82, 23);
            this.rbCtrlBHatchStyle.Name = "rbCtrlBHatchStyle";
            this.rbCtrlBHatchStyle.Size = new System.Drawing.Size(61, 20);
            this.rbCtrlBHatchStyle.TabIndex = 0;
            this.rbCtrlBHatchStyle.Text = "Hatch";
            this.rbCtrlBHatchStyle.UseVisualStyleBackColor = true;
            // 
            // gBoxBgStyle
            // 
            this.gBoxBgStyle.Controls.Add(this.rbBgNormalStyle);
            this.gBoxBgStyle.Controls.Add(this.cpBackgroundColor);
            this.gBoxBgStyle.Controls.Add(this.lbBackgroundColor);
            this.gBoxBgStyle.Controls.Add(this.cbBgGradientType);
            this.gBoxBgStyle.Controls.Add(this.lbBgGradientType);
            this.gBoxBgStyle.Controls.Add(this.cbBgHatchPattern);
            this.gBoxBgStyle.Controls.Add(this.cpBgColor);
            this.gBoxBgStyle.Controls.Add(this.lbBgHatchPattern);
            this.gBoxBgStyle.Controls.Add(this.lbBgColor);
            this.gBoxBgStyle.Controls.Add(this.rbBgGradient);
            this.gBoxBgStyle.Controls.Add(this.rbBgHatchStyle);
            this.gBoxBgStyle.ForeColor = System.Drawing.Color.LightGray;
            this.gBoxBgStyle.Location = new System.Drawing.Point(12, 207);
            this.gBoxBgStyle.Name = "gBoxBgStyle";
            this.gBoxBgStyle.Size = new System.Drawing.Size(236, 172);
            this.gBoxBgStyle.TabIndex = 3;
            this.gBoxBgStyle.TabStop = false;
            this.gBoxBgStyle.Text = "Background Style";
            // 
            // rbBgNormalStyle
            // 
            this.rbBgNormalStyle.AutoSize = true;
            this.rbBgNormalStyle.Checked = true;
            this.rbBgNormalStyle.Location = new System.Drawing.Point(11, 33);
            this.rbBgNormalStyle.Name = "rbBgNormalStyle";
            this.rbBgNormalStyle.Size = new System.Drawing.Size(70, 20);
            this.rbBgNormalStyle.TabIndex = 12;
            this.rbBgNormalStyle.TabStop = true;
            this.rbBgNormalStyle.Text = "Normal";
            this.rbBgNormalStyle.UseVisualStyleBackColor = true;
            // 
            // cpBackgroundColor
            // 
            this.cpBackgroundColor.Location = new System.Drawing.Point(105, 60);
            this.cpBackgroundColor.Name = "cpBackgroundColor";
            this.cpBackgroundColor.Size = new System.Drawing.Size(121, 24);
            this.cpBackgroundColor.TabIndex = 11;
            // 
            // lbBackgroundColor
            // 
            this.lbBackgroundColor.AutoSize = true;
            this.lbBackgroundColor.Location = new System.Drawing.Point(8, 64);
            this.lbBackgroundColor.Name = "lbBackgroundColor";
            this.lbBackgroundColor.Size = new System.Drawing.Size(60, 16);
            this.lbBackgroundColor.TabIndex = 10;
            this.lbBackgroundColor.Text = "Bg Color";
            // 
            // cbBgGradientType
            // 
            this.cbBgGradientType.FormattingEnabled = true;
            this.cbBgGradientType.Location = new System.Drawing.Point(105, 120);
            this.cbBgGradientType.Name = "cbBgGradientType";
            this.cbBgGradientType.Size = new System.Drawing.Size(121, 24);
            this.cbBgGradientType.TabIndex = 9;
            this.cbBgGradientType.Visible = false;
            // 
            // lbBgGradientType
            // 
            this.lbBgGradientType.AutoSize = true;
            this.lbBgGradientType.Location = new System.Drawing.Point(8, 124);
            this.lbBgGradientType.Name = "lbBgGradientType";
            this.lbBgGradientType.Size = new System.Drawing.Size(91, 16);
            this.lbBgGradientType.TabIndex = 8;
            this.lbBgGradientType.Text = "GradientType";
            this.lbBgGradientType.Visible = false;
            // 
            // cbBgHatchPattern
            // 
            this.cbBgHatchPattern.FormattingEnabled = true;
            this.cbBgHatchPattern.Location = new System.Drawing.Point(105, 120);
            this.cbBgHatchPattern.Name = "cbBgHatchPattern";
            this.cbBgHatchPattern.Size = new System.Drawing.Size(121, 24);
            this.cbBgHatchPattern.TabIndex = 7;
            // 
            // cpBgColor
            // 
            this.cpBgColor.Location = new System.Drawing.Point(105, 90);
            this.cpBgColor.Name = "cpBgColor";
            this.cpBgColor.Size = new System.Drawing.Size(121, 24);
            this.cpBgColor.TabIndex = 6;
            // 
            // lbBgHatchPattern
            // 
            this.lbBgHatchPattern.AutoSize = true;
            this.lbBgHatchPattern.Location = new System.Drawing.Point(8, 125);
            this.lbBgHatchPattern.Name = "lbBgHatchPattern";
            this.lbBgHatchPattern.Size = new System.Drawing.Size(88, 16);
            this.lbBgHatchPattern.TabIndex = 5;
            this.lbBgHatchPattern.Text = "Hatch Pattern";
            // 
            // lbBgColor
            // 
            this.lbBgColor.AutoSize = true;
            this.lbBgColor.Location = new System.Drawing.Point(8, 94);
            this.lbBgColor.Name = "lbBgColor";
            this.lbBgColor.Size = new System.Drawing.Size(50, 16);
            this.lbBgColor.TabIndex = 4;
            this.lbBgColor.Text = "Color 2";
            // 
            // rbBgGradient
            // 
            this.rbBgGradient.AutoSize = true;
            this.rbBgGradient.Location = new System.Drawing.Point(150, 33);
            this.rbBgGradient.Name = "rbBgGradient";
            this.rbBgGradient.Size = new System.Drawing.Size(77, 20);
            this.rbBgGradient.TabIndex = 1;
            this.rbBgGradient.Text = "Gradient";
            this.rbBgGradient.UseVisualStyleBackColor = true;
            // 
            // rbBgHatchStyle
            // 
            this.rbBgHatchStyle.AutoSize = true;
            this.rbBgHatchStyle.Location = new System.Drawing.Point(82, 33);
            this.rbBgHatchStyle.Name = "rbBgHatchStyle";
            this.rbBgHatchStyle.Size = new System.Drawing.Size(61, 20);
            this.rbBgHatchStyle.TabIndex = 0;
            this.rbBgHatchStyle.Text = "Hatch";
            this.rbBgHatchStyle.UseVisualStyleBackColor = true;
            // 
            // ctlCornerRadius
            // 
            this.ctlCornerRadius.BackColor = System.Drawing.Color.Transparent;
            this.ctlCornerRadius.Location = new System.Drawing.Point(268, 55);
            this.ctlCornerRadius.Name = "CtlCornerRadius";
            this.ctlCornerRadius.Size = new System.Drawing.Size(236, 47);
            this.ctlCornerRadius.TabIndex = 1;
            this.ctlCornerRadius.Value = 0;
            // 
            // ctlOpacity
            // 
            this.ctlOpacity.BackColor = System.Drawing.Color.Transparent;
            this.ctlOpacity.Location = new System.Drawing.Point(268, 9);
            this.ctlOpacity.Name = "CtlOpacity";
            this.ctlOpacity.Size = new System.Drawing.Size(236, 60);
            this.ctlOpacity.TabIndex = 0;
            this.ctlOpacity.Value = 0;
            // 
            // StForm_Features
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(512, 469);
            this.ControlBoxHeight = 28;
            this.FormBorderStyle = SemitransparentForm.StForm.FormStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "StForm_Features";
            this.Opacity = 0.6D;
            this.OverlayKey = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(62)))), ((int)(((byte)(63)))));
            this.StickyWindow = true;
            this.Text = "Settings";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(130)))), ((int)(((byte)(131)))));
            this.TPanel.ResumeLayout(false);
            this.TPanel.PerformLayout();
            this.gBoxControlBoxStyle.ResumeLayout(false);
            this.gBoxControlBoxStyle.PerformLayout();
            this.gBoxBgStyle.ResumeLayout(false);
            this.gBoxBgStyle.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
