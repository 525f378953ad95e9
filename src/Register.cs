/*
 * Shows a registration dialog over the notepad's main form and reads and updates that form's
 * license state. The constructor sets the unregistered message and appends the remaining trial
 * days when the main form reports a trial. EnableControls then picks the layout from the main
 * form's LicensedTo value. Register sends the Windows user name and the typed key to the main
 * form's checker object; on acceptance it stores both under a current-user registry subkey and
 * switches the main form's flags, title and menu items. The Set methods restyle this dialog to
 * match the owner's theme.
 */
namespace StNotepad
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;
    using SemitransparentForm;

    /// <summary>
    /// The notepad register.
    /// </summary>
    internal class Register : StForm
    {
        /// <summary>
        /// The main form.
        /// </summary>
        private StNotepadForm mainForm;

        /// <summary>
        /// The components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The lbl registration.
        /// </summary>
        private StLabel lblRegister;

        /// <summary>
        /// The lbl registration 2.
        /// </summary>
        private StLabel lblRegister2;

        /// <summary>
        /// The lnk website.
        /// </summary>
        private StLinkLabel lnkWebsite;

        /// <summary>
        /// The lb key.
        /// </summary>
        private StLabel lbKey;

        /// <summary>
        /// The tb key.
        /// </summary>
        private TextBox tbKey;

        /// <summary>
        /// The btn register.
        /// </summary>
        private StButton btnRegister;

        /// <summary>
        /// The lb user name.
        /// </summary>
        private StLabel lbUserName;

        /// <summary>
        /// The tb user name.
        /// </summary>
        private TextBox tbUserName;

        /// <summary>
        /// Initializes a new instance of the <see cref="Register"/> class.
        /// </summary>
        /// <param name="mainPage">
        /// The main page.
        /// </param>
        public Register(StForm mainPage)
        {
            // This must run first, because the statements below write to labels that
            // InitializeComponent creates.
            this.InitializeComponent();
            this.lblRegister.Text = "This copy of StNotepad is not Registered. ";
            this.lnkWebsite.Text = "http://notepad-vendor.example/buy/";
            // The `as` cast yields null for any other form type, and the next line reads mainForm,
            // so callers must pass the notepad's main form.
            this.mainForm = mainPage as StNotepadForm;

            if (this.mainForm.isTrialVersion)
            {
                // With 12 days left, the label reads the base text, whose trailing space meets the
                // leading space of " 12 days trial remaining.", giving two spaces.
                this.lblRegister.Text = this.lblRegister.Text + string.Format(" {0} days trial remaining.", this.mainForm.trialDaysRemaining);
            }

            // This runs after the trial text is set, so a licensed state replaces that text
            // entirely.
            this.EnableControls();

            this.Shown += this.Register_Shown;
        }

        /// <summary>
        /// The frm register_ shown.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Register_Shown(object sender, EventArgs e)
        {
            // Focus gives the dialog keyboard focus once it is visible, and Refresh repaints it at
            // once.
            this.Focus();
            this.Refresh();
        }

        /// <summary>
        /// The enable controls.
        /// </summary>
        private void EnableControls()
        {
            // Any LicensedTo value other than these two strings counts as registered, including
            // the user name that BtnRegister_Click stores.
            if (this.mainForm.LicensedTo != "Trial Version" && this.mainForm.LicensedTo != "InvalidLicense")
            {
                this.lblRegister.Text = "This copy has registered to";
                this.lblRegister2.Text = this.mainForm.LicensedTo;
                this.lnkWebsite.Visible = false;
                this.lbKey.Visible = false;
                this.tbKey.Visible = false;
                this.lbUserName.Visible = false;
                this.tbUserName.Visible = false;
                // A height of 170 is well below the designed client height of 275, so the Register
                // button at y 195 falls outside the form.
                this.Height = 170;
            }
            else
            {
                // This box is read-only and only shows the name; BtnRegister_Click reads
                // Environment.UserName again and ignores this box.
                this.tbUserName.Text = Environment.UserName;
            }
        }

        /// <summary>
        /// Sets the Corner Radius.
        /// </summary>
        /// <param name="value">sets the new value.</param>
        internal void SetCornerRadius(int value)
        {
            // Only the form, the close button and the Register button follow the radius.
            this.CornerRadius = value;
            this.CloseButton.CornerRadius = value;
            this.btnRegister.CornerRadius = value;
        }

        /// <summary>
        /// Sets the Font Color.
        /// </summary>
        /// <param name="value">sets the new value.</param>
        internal void SetFontColor(Color value)
        {
            this.ForeColor = value;

            // Only labels, check boxes and radio buttons directly on TPanel, or one level inside a
            // group box, take the color; deeper nesting is not walked.
            foreach (Control control in this.TPanel.Controls)
            {
                if (control is StLabel || control is StCheckBox || control is StRadioButton)
                {
                    control.ForeColor = value;
                }
                else if (control is StGroupBox)
                {
                    control.ForeColor = value;
                    foreach (Control item in control.Controls)
                    {
                        if (item is StLabel || item is StCheckBox || item is StRadioButton)
                        {
                            item.ForeColor = value;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The lnk website_ link clicked.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void LnkWebsite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // This opens the same address shown in lnkWebsite with the shell's default handler;
            // the address is repeated here rather than read from the label.
            System.Diagnostics.Process.Start("http://notepad-vendor.example/buy/");
        }

        /// <summary>
        /// The btn register_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnRegister_Click(object sender, EventArgs e)
        {
            // An empty key does nothing and shows no message.
            if (this.tbKey.Text != string.Empty && this.mainForm != null)
            {
                try
                {
                    SymmetricEncryption encryption = this.mainForm.g;
                    string userName = Environment.UserName;
                    // Guptapada returns a nullable bool; the branch below registers on null or
                    // true, and only false reports failure.
                    bool? labelTestPass = encryption.Guptapada(userName, this.tbKey.Text);

                    if (!labelTestPass.HasValue || labelTestPass == true)
                    {
                        const string SubKey = @"Software\SemitransNotepad3";
                        string msg = "StNotepad Registered.";
                        // CreateSubKey opens the subkey if it already exists, so registering again
                        // overwrites both values.
                        RegistryKey rk = Registry.CurrentUser.CreateSubKey(SubKey);
                        rk.SetValue("User Name", userName);
                        rk.SetValue("License Key", this.tbKey.Text);

                        // On true, LicensedTo becomes the user name in double quotes; on null, the
                        // block below uses the bare name and a message without the period. Either
                        // value differs from both strings that EnableControls checks.
                        this.mainForm.LicensedTo = '"' + userName + '"';
                        if (!labelTestPass.HasValue)
                        {
                            msg = "StNotepad Registered";
                            this.mainForm.LicensedTo = userName;
                        }

                        MessageBox.Show(msg);
                        this.mainForm.isTrialVersion = false;
                        this.mainForm.isInValidLicense = false;
                        this.mainForm.notepadTitle = " - StNotepad";
                        this.mainForm.FileUpdated = this.mainForm.textnotepad.Modified;

                        // Enable Options menu controls
                        if (this.mainForm.settings != null && !this.mainForm.settings.IsDisposed)
                        {
                            // The settings form may be null or already disposed if Options was
                            // never opened or was closed, so it is touched only when it is still
                            // alive.
                            this.mainForm.settings.TPanel.Enabled = true;
                        }

                        // LicensedTo has changed by this point, so this hides the key rows and
                        // shows the licensed name.
                        this.EnableControls();

                        // Enable Disabled menu controls
                        this.mainForm.menuItemDetectUrl.Checked = true;
                        this.mainForm.menuItemDetectUrl.Enabled = true;
                        this.mainForm.statusBarToolStripMenuItem.Checked = true;
                        this.mainForm.statusBarToolStripMenuItem.Enabled = true;
                        this.mainForm.symbolsToolStripMenuItem.Enabled = true;
                        this.mainForm.OnTopItem.Enabled = true;
                        this.mainForm.menuItemZoomIn.Enabled = true;
                        this.mainForm.menuItemZoomOut.Enabled = true;
                        this.mainForm.menuItemZoom100.Enabled = true;
                        this.Refresh();
                    }
                    else
                    {
                        MessageBox.Show("StNotepad Registration Failed");
                    }
                }
                catch (Exception ex)
                {
                    // Any exception from the check, the registry writes or the menu updates lands
                    // here, and the steps that ran before it stay applied.
                    MessageBox.Show(string.Format("Error occured while registering {0}", ex.ToString()));
                }
            }
        }

        /// <summary>
        /// Sets the ControlBox Height.
        /// </summary>
        /// <param name="value">sets the new value.</param>
        internal void SetControlBoxHeight(int value)
        {
            this.ControlBoxHeight = value;
            // Integer division: a value of 28 gives 9x9 icons, close to the designed 10x10, and
            // the maximize and minimize buttons share that size.
            this.CloseButton.ImageSize = new Size(value / 3, value / 3);
            this.MaximizeButton.ImageSize = this.CloseButton.ImageSize;
            this.MinimizeButton.ImageSize = this.CloseButton.ImageSize;
        }

        /// <summary>
        /// The dispose.
        /// </summary>
        /// <param name="disposing">
        /// The disposing.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose; StForm then releases
            // its own resources.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Initializes the components.
        /// </summary>
        private void InitializeComponent()
        {
            this.lnkWebsite = new StLinkLabel();
            this.lblRegister2 = new StLabel();
            this.lblRegister = new StLabel();
            this.lbKey = new StLabel();
            this.tbKey = new TextBox();
            this.btnRegister = new StButton();
            this.lbUserName = new StLabel();
            this.tbUserName = new TextBox();
            this.TPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // pnlMain
            // 
            this.TPanel.AutoScroll = false;
            this.TPanel.BackColor = Color.FromArgb(61, 62, 63);
            this.TPanel.Controls.Add(this.tbUserName);
            this.TPanel.Controls.Add(this.lbUserName);
            this.TPanel.Controls.Add(this.btnRegister);
            this.TPanel.Controls.Add(this.tbKey);
            this.TPanel.Controls.Add(this.lbKey);
            this.TPanel.Controls.Add(this.lnkWebsite);
            this.TPanel.Controls.Add(this.lblRegister2);
            this.TPanel.Controls.Add(this.lblRegister);
            this.TPanel.Size = new Size(333, 246);

            // 
            // btnClose
            // 
            this.CloseButton.BaseColor = Color.Black;
            this.CloseButton.ButtonText = string.Empty;
            this.CloseButton.CornerRadius = 0;
            this.CloseButton.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.HighlightColor = Color.Transparent;
            this.CloseButton.Image = global::StNotepad.Properties.Resources.close;
            this.CloseButton.ImageAlign = ContentAlignment.MiddleCenter;
            this.CloseButton.ImageSize = new Size(10, 10);
            this.CloseButton.Location = new Point(0, 3);
            this.CloseButton.Size = new Size(22, 22);
            this.CloseButton.TextAlign = ContentAlignment.MiddleRight;

            // 
            // btnMaximize
            // 
            this.MaximizeButton.Location = new Point(-25, 3);
            this.MaximizeButton.Size = new Size(22, 22);

            // 
            // btnMinimize
            // 
            this.MinimizeButton.Location = new Point(-25, 3);
            this.MinimizeButton.Size = new Size(22, 22);

            // 
            // btnHelp
            // 
            this.HelpStButton.Location = new Point(-25, 3);
            this.HelpStButton.Size = new Size(22, 22);

            // 
            // lnkWebsite
            // 
            this.lnkWebsite.ActiveLinkColor = Color.LightCoral;
            this.lnkWebsite.ForeColor = Color.Silver;
            this.lnkWebsite.LinkColor = Color.Silver;
            this.lnkWebsite.Location = new Point(32, 90);
            this.lnkWebsite.Name = "lnkWebsite";
            this.lnkWebsite.Size = new Size(268, 27);
            this.lnkWebsite.TabIndex = 10;
            this.lnkWebsite.TextAlign = ContentAlignment.MiddleCenter;
            this.lnkWebsite.LinkClicked += this.LnkWebsite_LinkClicked;

            // 
            // lblRegister2
            // 
            this.lblRegister2.ForeColor = Color.WhiteSmoke;
            this.lblRegister2.Location = new Point(31, 67);
            this.lblRegister2.Name = "lblRegister2";
            this.lblRegister2.Size = new Size(271, 23);
            this.lblRegister2.TabIndex = 1;
            this.lblRegister2.Text = "Please visit:";
            this.lblRegister2.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // lblRegister
            // 
            this.lblRegister.ForeColor = Color.WhiteSmoke;
            this.lblRegister.Location = new Point(31, 25);
            this.lblRegister.Name = "lblRegister";
            this.lblRegister.Size = new Size(271, 42);
            this.lblRegister.TabIndex = 0;
            this.lblRegister.Text = "This copy of StNotepad is not Registered. ";
            this.lblRegister.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // lbKey
            // 
            this.lbKey.ForeColor = Color.WhiteSmoke;
            this.lbKey.Location = new Point(80, 157);
            this.lbKey.Name = "lbKey";
            this.lbKey.Size = new Size(46, 23);
            this.lbKey.TabIndex = 11;
            this.lbKey.Text = "Key:";
            this.lbKey.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // tbKey
            // 
            this.tbKey.Location = new Point(128, 157);
            this.tbKey.Name = "tbKey";
            this.tbKey.Size = new Size(168, 22);
            this.tbKey.TabIndex = 12;

            // 
            // btnRegister
            // 
            this.btnRegister.BackColor = Color.Transparent;
            this.btnRegister.ButtonText = "Register";
            this.btnRegister.CornerRadius = 0;
            this.btnRegister.HighlightColor = Color.Transparent;
            this.btnRegister.Location = new Point(129, 195);
            this.btnRegister.Name = "btnRegister";
            this.btnRegister.Size = new Size(75, 23);
            this.btnRegister.TabIndex = 13;
            this.btnRegister.Click += this.BtnRegister_Click;

            // 
            // lbUserName
            // 
            this.lbUserName.ForeColor = Color.WhiteSmoke;
            this.lbUserName.Location = new Point(37, 127);
            this.lbUserName.Name = "lbUserName";
            this.lbUserName.Size = new Size(88, 23);
            this.lbUserName.TabIndex = 14;
            this.lbUserName.Text = "User Name:";
            this.lbUserName.TextAlign = ContentAlignment.MiddleCenter;

            // 
            // tbUserName
            // 
            this.tbUserName.Location = new Point(128, 127);
            this.tbUserName.Name = "tbUserName";
            this.tbUserName.ReadOnly = true;
            this.tbUserName.Size = new Size(168, 22);
            this.tbUserName.TabIndex = 16;

            // 
            // Register
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new Size(333, 275);
            this.ControlBoxHeight = 28;
            this.FormBorderStyle = FormStyle.FixedSingle;
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Register";
            this.OverlayKey = Color.FromArgb(61, 62, 63);
            this.ShowIcon = false;
            this.StickyWindow = true;
            this.Text = "Register";
            this.TransparencyKey = Color.FromArgb(129, 130, 131);
            this.TPanel.ResumeLayout(false);
            this.TPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
