/*
 * Runs the editor's find dialog, bound to the owning notepad form and its text box when it is
 * built. Find Next, Enter and Alt+F all pass the typed text, the match-case flag and the Up choice
 * to the owner's FindString, and Escape or Cancel close the dialog. The Find Next button stays
 * disabled while the box is empty. Closing the dialog moves focus back to the notepad text box.
 * Three internal setters restyle the dialog's corner radius, text colour and title bar height.
 */
using System;
using System.Resources;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using SemitransparentForm;

namespace StNotepad
{
	/// <summary>
	/// Summary description for Find.
	/// </summary>
	internal class Find : StForm
	{
		private IContainer components = null;
		internal TextBox tbFindWhat;
		private StLabel lbFindWhat;
		private StButton btnFind;
		private StGroupBox gbDirection;
		private StButton btnCancel;
		private StRadioButton rbDown;
		internal StRadioButton rbUp;
		internal StCheckBox cbMatchCase;

		// Fields
		private StNotepadForm stNotepadForm;
		private StTextBox textnotepad;

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();

			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnFind = new SemitransparentForm.StButton();
			this.btnCancel = new SemitransparentForm.StButton();
			this.cbMatchCase = new StCheckBox();
			this.gbDirection = new StGroupBox();
			this.rbDown = new StRadioButton();
			this.rbUp = new StRadioButton();
			this.tbFindWhat = new System.Windows.Forms.TextBox();
			this.lbFindWhat = new StLabel();
			this.TPanel.SuspendLayout();
			this.gbDirection.SuspendLayout();
			this.SuspendLayout();
			// 
			// TPanel
			// 
			this.TPanel.AutoScroll = false;
			this.TPanel.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(62)), ((System.Byte)(63)));
			this.TPanel.Controls.Add(this.cbMatchCase);
			this.TPanel.Controls.Add(this.btnCancel);
			this.TPanel.Controls.Add(this.gbDirection);
			this.TPanel.Controls.Add(this.btnFind);
			this.TPanel.Controls.Add(this.tbFindWhat);
			this.TPanel.Controls.Add(this.lbFindWhat);
			this.TPanel.Size = new System.Drawing.Size(351, 126);
			// 
			// CloseButton
			// 
			this.CloseButton.BaseColor = System.Drawing.Color.Black;
			this.CloseButton.ButtonText = "";
			this.CloseButton.CornerRadius = 0;
			this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CloseButton.HighlightColor = System.Drawing.Color.Transparent;
			this.CloseButton.Image = StNotepad.Properties.Resources.close;
			this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.CloseButton.ImageSize = new System.Drawing.Size(10, 10);
			this.CloseButton.Location = new System.Drawing.Point(0, 3);
			this.CloseButton.Size = new System.Drawing.Size(22, 22);
			this.CloseButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// MaximizeButton
			// 
			this.MaximizeButton.CornerRadius = 0;
			this.MaximizeButton.Location = new System.Drawing.Point(-25, 3);
			this.MaximizeButton.Size = new System.Drawing.Size(22, 22);
			// 
			// MinimizeButton
			// 
			this.MinimizeButton.CornerRadius = 0;
			this.MinimizeButton.Location = new System.Drawing.Point(-25, 3);
			this.MinimizeButton.Size = new System.Drawing.Size(22, 22);
			// 
			// HelpStButton
			// 
			this.HelpStButton.CornerRadius = 0;
			this.HelpStButton.Location = new System.Drawing.Point(-25, 3);
			this.HelpStButton.Size = new System.Drawing.Size(22, 22);
			// 
			// btnFind
			// 
			this.btnFind.BackColor = System.Drawing.Color.Transparent;
			this.btnFind.ButtonText = "Find Next";
			this.btnFind.CornerRadius = 0;
			this.btnFind.Enabled = false;
			this.btnFind.HighlightColor = System.Drawing.Color.Transparent;
			this.btnFind.Location = new System.Drawing.Point(255, 16);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(83, 23);
			this.btnFind.TabIndex = 2;
			this.btnFind.Click += new EventHandler(this.btnFind_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.BackColor = System.Drawing.Color.Transparent;
			this.btnCancel.ButtonText = "Cancel";
			this.btnCancel.CornerRadius = 0;
			this.btnCancel.HighlightColor = System.Drawing.Color.Transparent;
			this.btnCancel.Location = new System.Drawing.Point(255, 46);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(83, 23);
			this.btnCancel.TabIndex = 5;
			this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
			// 
			// cbMatchCase
			// 
			this.cbMatchCase.AutoSize = true;
			this.cbMatchCase.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.cbMatchCase.Location = new System.Drawing.Point(18, 79);
			this.cbMatchCase.Name = "cbMatchCase";
			this.cbMatchCase.Size = new System.Drawing.Size(96, 20);
			this.cbMatchCase.TabIndex = 3;
			this.cbMatchCase.Text = "Match &case";
			this.cbMatchCase.UseVisualStyleBackColor = true;
			// 
			// gbDirection
			// 
			this.gbDirection.Controls.Add(this.rbDown);
			this.gbDirection.Controls.Add(this.rbUp);
			this.gbDirection.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.gbDirection.Location = new System.Drawing.Point(138, 56);
			this.gbDirection.Name = "gbDirection";
			this.gbDirection.Size = new System.Drawing.Size(109, 45);
			this.gbDirection.TabIndex = 4;
			this.gbDirection.TabStop = false;
			this.gbDirection.Text = "Direction";
			// 
			// rbDown
			// 
			this.rbDown.AutoSize = true;
			this.rbDown.Checked = true;
			this.rbDown.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.rbDown.Location = new System.Drawing.Point(49, 22);
			this.rbDown.Name = "rbDown";
			this.rbDown.Size = new System.Drawing.Size(60, 20);
			this.rbDown.TabIndex = 1;
			this.rbDown.TabStop = true;
			this.rbDown.Text = "&Down";
			this.rbDown.UseVisualStyleBackColor = true;
			// 
			// rbUp
			// 
			this.rbUp.AutoSize = true;
			this.rbUp.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.rbUp.Location = new System.Drawing.Point(6, 22);
			this.rbUp.Name = "rbUp";
			this.rbUp.Size = new System.Drawing.Size(44, 20);
			this.rbUp.TabIndex = 0;
			this.rbUp.Text = "&Up";
			this.rbUp.UseVisualStyleBackColor = true;
			// 
			// tbFindWhat
			// 
			this.tbFindWhat.Location = new System.Drawing.Point(83, 17);
			this.tbFindWhat.Name = "tbFindWhat";
			this.tbFindWhat.Size = new System.Drawing.Size(164, 22);
			this.tbFindWhat.TabIndex = 1;
			this.tbFindWhat.TextChanged += new EventHandler(this.tbFindWhat_TextChanged);
			// 
			// lbFindWhat
			// 
			this.lbFindWhat.AutoSize = true;
			this.lbFindWhat.ForeColor = System.Drawing.Color.WhiteSmoke;
			this.lbFindWhat.Location = new System.Drawing.Point(15, 20);
			this.lbFindWhat.Name = "lbFindWhat";
			this.lbFindWhat.Size = new System.Drawing.Size(64, 16);
			this.lbFindWhat.TabIndex = 0;
			this.lbFindWhat.Text = "Fi&nd what";
			// 
			// Find
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoScroll = false;
			this.ClientSize = new System.Drawing.Size(351, 155);
			this.ControlBoxHeight = 28;
			this.CornerRadius = 0;
			this.FormBorderStyle = SemitransparentForm.StForm.FormStyle.FixedDialog;
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Find";
			this.OverlayKey = System.Drawing.Color.FromArgb(((System.Byte)(61)), ((System.Byte)(62)), ((System.Byte)(63)));
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StickyWindow = true;
			this.Text = "Find";
			this.TransparencyKey = System.Drawing.Color.FromArgb(((System.Byte)(129)), ((System.Byte)(130)), ((System.Byte)(131)));
			this.TPanel.ResumeLayout(false);
			this.TPanel.PerformLayout();
			this.gbDirection.ResumeLayout(false);
			this.gbDirection.PerformLayout();
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The owner must be an StNotepadForm, because any other form makes the cast throw. The
		/// notepad text box is read once here and reused when the dialog closes.
		/// </summary>
		public Find(StForm owner):base()
		{
			this.InitializeComponent();
			this.stNotepadForm = (StNotepadForm) owner;
			this.textnotepad = this.stNotepadForm.textnotepad;
			this.Shown += new EventHandler(this.Find_Shown);
			this.KeyDown += new KeyEventHandler(this.Find_KeyDown);
			this.Closing += new CancelEventHandler(this.Find_Closing);
		}

		// Event handlers
		#region Find_Shown
		private void Find_Shown(object source, EventArgs e)
		{
			this.tbFindWhat.Focus();
			this.Refresh();
		}
		#endregion
		#region btnFind_Click
		private void btnFind_Click(object source, EventArgs e)
		{
			// Down starts checked, so a search runs downward (Up flag false) unless the user picks
			// Up.
			this.stNotepadForm.FindString(this.tbFindWhat.Text, this.cbMatchCase.Checked, this.rbUp.Checked);
		}
		#endregion
		#region btnCancel_Click
		private void btnCancel_Click(object source, EventArgs e)
		{
			this.Close();
		}
		#endregion
		#region Find_KeyDown
		private void Find_KeyDown(object source, KeyEventArgs e)
		{
			// Alt is tested first, so Alt+Enter and Alt+Escape do nothing, and Alt+F alone
			// triggers a search.
			if (e.Alt)
			{
				if (e.KeyCode == Keys.F)
					this.btnFind_Click(null, null);
			}
			else if (e.KeyCode == Keys.Enter)
				this.btnFind_Click(null, null);
			else if (e.KeyCode == Keys.Escape)
				this.btnCancel_Click(null, null);
		}

		#endregion
		#region Find_Closing
		private void Find_Closing(object source, CancelEventArgs e)
		{
			try
			{
				// Any exception from focusing is swallowed so that it cannot interrupt closing.
				this.textnotepad.Focus();
			}
			catch { ; }
		}
		#endregion
		#region tbFindWhat_TextChanged
		private void tbFindWhat_TextChanged(object source, EventArgs e)
		{
			// The button starts disabled, and this keeps it in step with the box: any non-empty
			// text, even a single space, enables it, and clearing the box disables it again.
			if (this.tbFindWhat.Text != string.Empty)
				this.btnFind.Enabled = true;
			else
				this.btnFind.Enabled = false;
		}
		#endregion

        #region Overriding methods

        #region internal void SetCornerRadius(int value)
        /// <summary>
        /// Sets the CornerRadius and child stButtons the corner radius.
        /// </summary>
        /// <param name="value">The corner radius.</param>
        internal void SetCornerRadius(int value)
        {
            this.CornerRadius = value;

            // Only the close, find and cancel buttons get the new radius; the maximize, minimize
            // and help buttons keep theirs.
            this.CloseButton.CornerRadius = value;
            this.btnFind.CornerRadius = value;
            this.btnCancel.CornerRadius = value;

        }
        #endregion

        #region internal void SetFontColor(Color value)
        /// <summary>
        /// Sets Font ForeColor, and all related label's font color.
        /// </summary>
        /// <param name="value">The ForeColor value.</param>
        internal void SetFontColor(Color value)
        {
            this.ForeColor = value;
            // Enumerate controls and set custom forecolor on stLabels.
            foreach (Control C in this.TPanel.Controls)
                if (C is StLabel || C is StCheckBox || C is StRadioButton)
                    C.ForeColor = value;
                else if (C is StGroupBox)
                {
                    C.ForeColor = value;
                    foreach (Control C1 in C.Controls)
                        if (C1 is StLabel || C1 is StCheckBox || C1 is StRadioButton)
                            C1.ForeColor = value;
                }
        }
        #endregion

        #region internal void SetControlBoxHeight(int value)
        /// <summary>
        /// Sets the Height of ControlBox and accommodates other controls to new height.
        /// </summary>
        /// <param name="value">The ControlBoxHeight value.</param>
        internal void SetControlBoxHeight(int value)
        {

            this.ControlBoxHeight = value;
            // The icons are a third of the bar height, using integer division: a height of 28
            // gives 9×9. The help button's icon is not resized.
            this.CloseButton.ImageSize = new Size(value / 3, value / 3);
            this.MaximizeButton.ImageSize = this.CloseButton.ImageSize;
            this.MinimizeButton.ImageSize = this.CloseButton.ImageSize;

        }
        #endregion

        #endregion


    }
}
