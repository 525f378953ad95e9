/*
 * The Help > About box: the program's name, its version and the licence state read from the
 * notepad form that opens it (its MdiParent/Owner): the trial with the days left, the expired
 * trial, or the licensee. OK, Enter or Escape close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SemitransparentForm;

namespace StNotepad
{
    internal class Aboutme : StForm
    {
        private StLabel lbName;
        private StLabel lbVersion;
        internal StLabel lbLicense;
        private StButton btnOK;

        public Aboutme()
        {
            this.InitializeComponent();
            this.lbVersion.Text = "Version " + Application.ProductVersion;
            this.Load += new EventHandler(this.Aboutme_Load);
            this.KeyDown += new KeyEventHandler(this.Aboutme_KeyDown);
        }

        private void InitializeComponent()
        {
            this.lbName = new StLabel();
            this.lbVersion = new StLabel();
            this.lbLicense = new StLabel();
            this.btnOK = new StButton();
            this.TPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TPanel
            // 
            this.TPanel.AutoScroll = false;
            this.TPanel.BackColor = Color.FromArgb(61, 62, 63);
            this.TPanel.Controls.Add(this.btnOK);
            this.TPanel.Controls.Add(this.lbLicense);
            this.TPanel.Controls.Add(this.lbVersion);
            this.TPanel.Controls.Add(this.lbName);
            this.TPanel.Size = new Size(300, 164);
            // 
            // CloseButton
            // 
            this.CloseButton.BaseColor = Color.Black;
            this.CloseButton.ButtonText = "";
            this.CloseButton.CornerRadius = 0;
            this.CloseButton.HighlightColor = Color.Transparent;
            this.CloseButton.Image = StNotepad.Properties.Resources.close;
            this.CloseButton.ImageAlign = ContentAlignment.MiddleCenter;
            this.CloseButton.ImageSize = new Size(10, 10);
            this.CloseButton.Location = new Point(0, 3);
            this.CloseButton.Size = new Size(22, 22);
            // 
            // MaximizeButton, MinimizeButton, HelpStButton: not shown
            // 
            this.MaximizeButton.Location = new Point(-25, 3);
            this.MaximizeButton.Size = new Size(22, 22);
            this.MinimizeButton.Location = new Point(-25, 3);
            this.MinimizeButton.Size = new Size(22, 22);
            this.HelpStButton.Location = new Point(-25, 3);
            this.HelpStButton.Size = new Size(22, 22);
            // 
            // lbName
            // 
            this.lbName.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
            this.lbName.ForeColor = Color.WhiteSmoke;
            this.lbName.Location = new Point(15, 12);
            this.lbName.Name = "lbName";
            this.lbName.Size = new Size(270, 28);
            this.lbName.Text = "StNotepad";
            this.lbName.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbVersion
            // 
            this.lbVersion.ForeColor = Color.WhiteSmoke;
            this.lbVersion.Location = new Point(15, 45);
            this.lbVersion.Name = "lbVersion";
            this.lbVersion.Size = new Size(270, 20);
            this.lbVersion.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lbLicense
            // 
            this.lbLicense.ForeColor = Color.WhiteSmoke;
            this.lbLicense.Location = new Point(15, 70);
            this.lbLicense.Name = "lbLicense";
            this.lbLicense.Size = new Size(270, 38);
            this.lbLicense.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.ButtonText = "OK";
            this.btnOK.CornerRadius = 0;
            this.btnOK.HighlightColor = Color.Transparent;
            this.btnOK.Location = new Point(112, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // Aboutme
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new Size(300, 195);
            this.ControlBoxHeight = 28;
            this.FormBorderStyle = FormStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ForeColor = Color.WhiteSmoke;
            this.Name = "Aboutme";
            this.OverlayKey = Color.FromArgb(61, 62, 63);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About StNotepad";
            this.TPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private void Aboutme_Load(object sender, EventArgs e)
        {
            StNotepadForm mainForm = (this.MdiParent ?? this.Owner) as StNotepadForm;
            if (mainForm == null)
                return;
            if (mainForm.isInValidLicense)
                this.lbLicense.Text = "Trial expired. Please register StNotepad.";
            else if (mainForm.isTrialVersion)
                this.lbLicense.Text = string.Format("Trial version, {0} days remaining.", mainForm.trialDaysRemaining);
            else
                this.lbLicense.Text = "Licensed to " + mainForm.LicensedTo;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Aboutme_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.Close();
            }
        }
    }
}
