/*
 * The Edit > Go To dialog. It asks for a line number (tbLineNumber, whose Maximum the notepad form
 * keeps at its line count) and, on OK or Enter, puts the caret of the notepad's text box at the
 * start of that line and closes. It opens on the caret's current line. Escape or Cancel close it.
 * Three internal setters restyle its corner radius, text colour and title bar height as Find's do.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SemitransparentForm;

namespace StNotepad
{
    internal class Goto : StForm
    {
        internal NumericUpDown tbLineNumber;
        private StLabel lbLineNumber;
        private StButton btnOK;
        private StButton btnCancel;

        private StNotepadForm stNotepadForm;

        /// <summary>The owner is the notepad form whose text box the dialog moves in.</summary>
        public Goto(StForm owner)
        {
            this.InitializeComponent();
            this.stNotepadForm = (StNotepadForm)owner;
            this.Shown += new EventHandler(this.Goto_Shown);
            this.KeyDown += new KeyEventHandler(this.Goto_KeyDown);
            this.Closing += new CancelEventHandler(this.Goto_Closing);
        }

        private void InitializeComponent()
        {
            this.lbLineNumber = new StLabel();
            this.tbLineNumber = new NumericUpDown();
            this.btnOK = new StButton();
            this.btnCancel = new StButton();
            ((ISupportInitialize)(this.tbLineNumber)).BeginInit();
            this.TPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TPanel
            // 
            this.TPanel.AutoScroll = false;
            this.TPanel.BackColor = Color.FromArgb(61, 62, 63);
            this.TPanel.Controls.Add(this.btnCancel);
            this.TPanel.Controls.Add(this.btnOK);
            this.TPanel.Controls.Add(this.tbLineNumber);
            this.TPanel.Controls.Add(this.lbLineNumber);
            this.TPanel.Size = new Size(260, 104);
            // 
            // CloseButton
            // 
            this.CloseButton.BaseColor = Color.Black;
            this.CloseButton.ButtonText = "";
            this.CloseButton.CornerRadius = 0;
            this.CloseButton.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.CloseButton.HighlightColor = Color.Transparent;
            this.CloseButton.Image = StNotepad.Properties.Resources.close;
            this.CloseButton.ImageAlign = ContentAlignment.MiddleCenter;
            this.CloseButton.ImageSize = new Size(10, 10);
            this.CloseButton.Location = new Point(0, 3);
            this.CloseButton.Size = new Size(22, 22);
            this.CloseButton.TextAlign = ContentAlignment.MiddleRight;
            // 
            // MaximizeButton, MinimizeButton, HelpStButton: not shown
            // 
            this.MaximizeButton.CornerRadius = 0;
            this.MaximizeButton.Location = new Point(-25, 3);
            this.MaximizeButton.Size = new Size(22, 22);
            this.MinimizeButton.CornerRadius = 0;
            this.MinimizeButton.Location = new Point(-25, 3);
            this.MinimizeButton.Size = new Size(22, 22);
            this.HelpStButton.CornerRadius = 0;
            this.HelpStButton.Location = new Point(-25, 3);
            this.HelpStButton.Size = new Size(22, 22);
            // 
            // lbLineNumber
            // 
            this.lbLineNumber.AutoSize = true;
            this.lbLineNumber.ForeColor = Color.WhiteSmoke;
            this.lbLineNumber.Location = new Point(15, 20);
            this.lbLineNumber.Name = "lbLineNumber";
            this.lbLineNumber.TabIndex = 0;
            this.lbLineNumber.Text = "&Line number:";
            // 
            // tbLineNumber
            // 
            this.tbLineNumber.Location = new Point(115, 17);
            this.tbLineNumber.Minimum = 1;
            this.tbLineNumber.Maximum = 1;
            this.tbLineNumber.Name = "tbLineNumber";
            this.tbLineNumber.Size = new Size(130, 22);
            this.tbLineNumber.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = Color.Transparent;
            this.btnOK.ButtonText = "OK";
            this.btnOK.CornerRadius = 0;
            this.btnOK.HighlightColor = Color.Transparent;
            this.btnOK.Location = new Point(89, 55);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.ButtonText = "Cancel";
            this.btnCancel.CornerRadius = 0;
            this.btnCancel.HighlightColor = Color.Transparent;
            this.btnCancel.Location = new Point(170, 55);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // Goto
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new Size(260, 135);
            this.ControlBoxHeight = 28;
            this.CornerRadius = 0;
            this.FormBorderStyle = FormStyle.FixedDialog;
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Goto";
            this.OverlayKey = Color.FromArgb(61, 62, 63);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StickyWindow = true;
            this.Text = "Go To Line";
            this.TransparencyKey = Color.FromArgb(129, 130, 131);
            ((ISupportInitialize)(this.tbLineNumber)).EndInit();
            this.TPanel.ResumeLayout(false);
            this.TPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        private void Goto_Shown(object sender, EventArgs e)
        {
            // Start from the caret's line, selected so that typing replaces it.
            StTextBox textBox = this.stNotepadForm.textnotepad;
            int line = textBox.GetLineFromCharIndex(textBox.SelectionStart) + 1;
            this.tbLineNumber.Value = Math.Max(this.tbLineNumber.Minimum, Math.Min(this.tbLineNumber.Maximum, line));
            this.tbLineNumber.Focus();
            this.tbLineNumber.Select(0, this.tbLineNumber.Text.Length);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            StTextBox textBox = this.stNotepadForm.textnotepad;
            int index = textBox.GetFirstCharIndexFromLine(Math.Max(0, (int)this.tbLineNumber.Value - 1));
            if (index >= 0)
            {
                textBox.Select(index, 0);
                textBox.ScrollToCaret();
            }
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Goto_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.Handled = true;
                this.btnOK_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.Handled = true;
                this.btnCancel_Click(null, null);
            }
        }

        private void Goto_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                this.stNotepadForm.textnotepad.Focus();
            }
            catch { }
        }

        internal void SetCornerRadius(int value)
        {
            this.CornerRadius = value;
            this.CloseButton.CornerRadius = value;
            this.btnOK.CornerRadius = value;
            this.btnCancel.CornerRadius = value;
        }

        internal void SetFontColor(Color value)
        {
            this.ForeColor = value;
            foreach (Control control in this.TPanel.Controls)
                if (control is StLabel)
                    control.ForeColor = value;
        }

        internal void SetControlBoxHeight(int value)
        {
            this.ControlBoxHeight = value;
            this.CloseButton.ImageSize = new Size(value / 3, value / 3);
            this.MaximizeButton.ImageSize = this.CloseButton.ImageSize;
            this.MinimizeButton.ImageSize = this.CloseButton.ImageSize;
        }
    }
}
