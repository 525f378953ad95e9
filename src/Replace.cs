/*
 * Searches and edits the main notepad's text box directly from a replace dialog. The constructor
 * captures the owner's textnotepad. Every search starts at the end of that box's current
 * selection, so the selection itself carries state between Find Next, Replace and Replace All, and
 * repeated calls walk forward through the text. Replace substitutes only when the current
 * selection already matches the search text; otherwise it just finds the next match. Replace All
 * rewinds to the start and loops FindText until it returns an empty string. Keyboard shortcuts and
 * the find box's contents route into the same handlers.
 */
namespace StNotepad
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using SemitransparentForm;

    /// <summary>
    /// The notepad replace.
    /// </summary>
    internal class Replace : StForm
    {
        /// <summary>
        /// The components.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The tb find what.
        /// </summary>
        private TextBox tbFindWhat;

        /// <summary>
        /// The lb find what.
        /// </summary>
        private StLabel lbFindWhat;

        /// <summary>
        /// The btn find.
        /// </summary>
        private StButton btnFind;

        /// <summary>
        /// The btn cancel.
        /// </summary>
        private StButton btnCancel;

        /// <summary>
        /// The cb match case.
        /// </summary>
        private StCheckBox cbMatchCase;

        /// <summary>
        /// The tb replace with.
        /// </summary>
        private TextBox tbReplaceWith;

        /// <summary>
        /// The label1.
        /// </summary>
        private StLabel label1;

        /// <summary>
        /// The btn replace all.
        /// </summary>
        private StButton btnReplaceAll;

        /// <summary>
        /// The btn replace.
        /// </summary>
        private StButton btnReplace;

        /// <summary>
        /// The notepad form.
        /// </summary>
        private StNotepadForm notepadForm;

        /// <summary>
        /// The text box.
        /// </summary>
        private StTextBox textBox;

        /// <summary>
        /// The find position.
        /// </summary>
        private int findPosition;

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
            this.btnFind = new StButton();
            this.btnCancel = new StButton();
            this.label1 = new StLabel();
            this.btnReplace = new StButton();
            this.btnReplaceAll = new StButton();
            this.tbReplaceWith = new TextBox();
            this.cbMatchCase = new StCheckBox();
            this.tbFindWhat = new TextBox();
            this.lbFindWhat = new StLabel();
            this.TPanel.SuspendLayout();
            this.SuspendLayout();

            // 
            // TPanel
            // 
            this.TPanel.AutoScroll = false;
            this.TPanel.BackColor = Color.FromArgb(61, 62, 63);
            this.TPanel.Controls.Add(this.btnReplaceAll);
            this.TPanel.Controls.Add(this.btnReplace);
            this.TPanel.Controls.Add(this.tbReplaceWith);
            this.TPanel.Controls.Add(this.label1);
            this.TPanel.Controls.Add(this.cbMatchCase);
            this.TPanel.Controls.Add(this.btnCancel);
            this.TPanel.Controls.Add(this.btnFind);
            this.TPanel.Controls.Add(this.tbFindWhat);
            this.TPanel.Controls.Add(this.lbFindWhat);
            this.TPanel.Size = new Size(380, 153);

            // 
            // CloseButton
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
            // MaximizeButton
            // 
            this.MaximizeButton.CornerRadius = 0;
            this.MaximizeButton.Location = new Point(-25, 3);
            this.MaximizeButton.Size = new Size(22, 22);

            // 
            // MinimizeButton
            // 
            this.MinimizeButton.CornerRadius = 0;
            this.MinimizeButton.Location = new Point(-25, 3);
            this.MinimizeButton.Size = new Size(22, 22);

            // 
            // HelpStButton
            // 
            this.HelpStButton.CornerRadius = 0;
            this.HelpStButton.Location = new Point(-25, 3);
            this.HelpStButton.Size = new Size(22, 22);

            // 
            // btnFind
            // 
            this.btnFind.BackColor = Color.Transparent;
            this.btnFind.ButtonText = "Find Next";
            this.btnFind.CornerRadius = 0;
            this.btnFind.Enabled = false;
            this.btnFind.HighlightColor = Color.Transparent;
            this.btnFind.Location = new Point(281, 16);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new Size(83, 23);
            this.btnFind.TabIndex = 5;
            this.btnFind.Click += this.BtnFind_Click;

            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.ButtonText = "Cancel";
            this.btnCancel.CornerRadius = 0;
            this.btnCancel.HighlightColor = Color.Transparent;
            this.btnCancel.Location = new Point(281, 106);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(83, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Click += this.BtnCancel_Click;

            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = Color.WhiteSmoke;
            this.label1.Location = new Point(15, 46);
            this.label1.Name = "label1";
            this.label1.Size = new Size(85, 16);
            this.label1.TabIndex = 2;
            this.label1.Text = "Re&place with";

            // 
            // btnReplace
            // 
            this.btnReplace.BackColor = Color.Transparent;
            this.btnReplace.ButtonText = "Replace";
            this.btnReplace.CornerRadius = 0;
            this.btnReplace.Enabled = false;
            this.btnReplace.HighlightColor = Color.Transparent;
            this.btnReplace.Location = new Point(281, 46);
            this.btnReplace.Name = "btnReplace";
            this.btnReplace.Size = new Size(83, 23);
            this.btnReplace.TabIndex = 6;
            this.btnReplace.Click += this.BtnReplace_Click;

            // 
            // btnReplaceAll
            // 
            this.btnReplaceAll.BackColor = Color.Transparent;
            this.btnReplaceAll.ButtonText = "Replace All";
            this.btnReplaceAll.CornerRadius = 0;
            this.btnReplaceAll.Enabled = false;
            this.btnReplaceAll.HighlightColor = Color.Transparent;
            this.btnReplaceAll.Location = new Point(281, 76);
            this.btnReplaceAll.Name = "btnReplaceAll";
            this.btnReplaceAll.Size = new Size(83, 23);
            this.btnReplaceAll.TabIndex = 7;
            this.btnReplaceAll.Click += this.BtnReplaceAll_Click;

            // 
            // tbReplaceWith
            // 
            this.tbReplaceWith.Location = new Point(102, 44);
            this.tbReplaceWith.Name = "tbReplaceWith";
            this.tbReplaceWith.Size = new Size(164, 22);
            this.tbReplaceWith.TabIndex = 3;

            // 
            // cbMatchCase
            // 
            this.cbMatchCase.AutoSize = true;
            this.cbMatchCase.ForeColor = Color.WhiteSmoke;
            this.cbMatchCase.Location = new Point(18, 103);
            this.cbMatchCase.Name = "cbMatchCase";
            this.cbMatchCase.Size = new Size(96, 20);
            this.cbMatchCase.TabIndex = 4;
            this.cbMatchCase.Text = "Match &case";
            this.cbMatchCase.UseVisualStyleBackColor = true;

            // 
            // tbFindWhat
            // 
            this.tbFindWhat.Location = new Point(103, 17);
            this.tbFindWhat.Name = "tbFindWhat";
            this.tbFindWhat.Size = new Size(164, 22);
            this.tbFindWhat.TabIndex = 1;
            this.tbFindWhat.TextChanged += this.TbFindWhat_TextChanged;

            // 
            // lbFindWhat
            // 
            this.lbFindWhat.AutoSize = true;
            this.lbFindWhat.ForeColor = Color.WhiteSmoke;
            this.lbFindWhat.Location = new Point(15, 20);
            this.lbFindWhat.Name = "lbFindWhat";
            this.lbFindWhat.Size = new Size(64, 16);
            this.lbFindWhat.TabIndex = 0;
            this.lbFindWhat.Text = "Fi&nd what";

            // 
            // Replace
            // 
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoScroll = false;
            this.ClientSize = new Size(380, 182);
            this.ControlBoxHeight = 28;
            this.CornerRadius = 0;
            this.FormBorderStyle = FormStyle.FixedSingle;
            this.Location = new Point(0, 0);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Replace";
            this.OverlayKey = Color.FromArgb(61, 62, 63);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StickyWindow = true;
            this.Text = "Replace";
            this.TransparencyKey = Color.FromArgb(129, 130, 131);
            this.TPanel.ResumeLayout(false);
            this.TPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Replace"/> class.
        /// </summary>
        /// <param name="owner">
        /// The owner.
        /// </param>
        public Replace(StForm owner)
        {
            // This must run before the fields below are used, because it creates every control.
            this.InitializeComponent();
            // The direct cast throws InvalidCastException for any owner that is not a
            // StNotepadForm.
            this.notepadForm = (StNotepadForm)owner;
            // The text box is captured once, and every later search and edit targets this
            // instance.
            this.textBox = this.notepadForm.textnotepad;
            this.Shown += this.Replace_Shown;
            this.KeyDown += this.Replace_KeyDown;
            this.Closing += this.Replace_Closing;
        }

        /// <summary>
        /// The frm replace_ shown.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Replace_Shown(object sender, EventArgs e)
        {
            // The find box gets focus so the user can type at once.
            this.tbFindWhat.Focus();
            this.Refresh();
        }

        /// <summary>
        /// The btn find_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnFind_Click(object sender, EventArgs e)
        {
            // The returned text is ignored here; showMessage is true, so a miss is reported to the
            // user.
            this.FindText(true);
        }

        /// <summary>
        /// Gets the find string.
        /// </summary>
        /// <param name="showMessage">
        /// Whether to show a message when nothing is found.
        /// </param>
        /// <returns>
        /// Returns the find string.
        /// </returns>
        private string FindText(bool showMessage)
        {
            // This checks the untrimmed text, so an all-space entry passes here but trims to an
            // empty string, which IndexOf matches at the start position, giving an empty
            // selection.
            if (this.tbFindWhat.Text != string.Empty)
            {
                try
                {
                    string text = this.tbFindWhat.Text.Trim();
                    // The search starts after the current selection, so a match that was just
                    // selected is skipped: a selection at 10 with length 3 searches from 13.
                    this.findPosition = this.textBox.SelectionStart + this.textBox.SelectionLength;

                    if (this.cbMatchCase.Checked)
                    {
                        // Without a comparison argument, IndexOf(string, int) uses a
                        // case-sensitive current-culture comparison.
                        this.findPosition = this.textBox.Text.IndexOf(text, this.findPosition);
                    }
                    else
                    {
                        this.findPosition = this.textBox.Text.IndexOf(text, this.findPosition, StringComparison.CurrentCultureIgnoreCase);
                    }

                    // The search does not wrap: after the last match it returns -1 even if earlier
                    // matches exist.
                    if (this.findPosition > -1)
                    {
                        this.textBox.Select(this.findPosition, text.Length);
                        this.textBox.ScrollToCaret();
                        // Turning HideSelection off keeps the match highlighted while focus stays
                        // in this dialog.
                        this.textBox.HideSelection = false;
                        // The selected text is returned because BtnReplaceAll uses a non-empty
                        // result as its signal to keep looping.
                        return this.textBox.SelectedText;
                    }

                    if (showMessage)
                    {
                        MessageBox.Show(this, "The text was not found", this.notepadForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                catch
                {
                    // Any exception from the search is reported the same way as a miss.
                    if (showMessage)
                    {
                        MessageBox.Show(this, "The text was not found", this.notepadForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            else if (showMessage)
            {
                MessageBox.Show(this, "Type text to look for", this.notepadForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // An empty string means either no match or an empty query.
            return string.Empty;
        }

        /// <summary>
        /// The replace_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnReplace_Click(object sender, EventArgs e)
        {
            // The third argument is ignoreCase, so this compares case-insensitively unless Match
            // case is checked. A non-matching selection turns Replace into Find Next: on a fresh
            // dialog, the first press selects a match and the second press replaces it.
            if (string.Compare(this.tbFindWhat.Text.Trim(), this.textBox.SelectedText, !this.cbMatchCase.Checked) != 0)
            {
                this.FindText(true);
                return;
            }

            int selectionStart = this.textBox.SelectionStart;
            // The replacement is trimmed too, so its leading and trailing spaces are dropped.
            this.textBox.SelectedText = this.tbReplaceWith.Text.Trim();
            // The main form's text-changed handler is called directly so that its change handling
            // runs for this programmatic edit.
            this.notepadForm.textnotepad_TextChanged(null, null);
            this.textBox.HideSelection = false;
            this.textBox.SelectionStart = selectionStart;
            // The inserted text is reselected so the next search starts after it; replacing "cat"
            // at 5 with "catalog" searches from 12, so the inserted "cat" is not matched again.
            this.textBox.SelectionLength = this.tbReplaceWith.Text.Trim().Length;
            this.FindText(true);
        }

        /// <summary>
        /// The replace all_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnReplaceAll_Click(object sender, EventArgs e)
        {
            // An empty selection at 0 makes the first FindText scan the whole text.
            this.textBox.Select(0, 0);
            // Only the first call reports a miss; later calls are silent, so the loop ends quietly
            // once every match has been replaced.
            for (string text = this.FindText(true); text != string.Empty; text = this.FindText(false))
            {
                if (text != string.Empty)
                {
                    this.textBox.SelectedText = this.tbReplaceWith.Text.Trim();
                }
            }

            // The caret returns to the start of the text after the loop.
            this.textBox.SelectionStart = 0;
        }

        /// <summary>
        /// Reverses the string.
        /// </summary>
        /// <param name="s">
        /// The s.
        /// </param>
        /// <returns>
        /// Returns the string reverse.
        /// </returns>
        public string StringReverse(string s)
        {
            char[] array = s.ToCharArray();
            int i = 0;
            int j = array.Length - 1;
            // Characters are read from the original s and swapped from both ends inward, so "abcd"
            // becomes "dcba"; for an odd length the middle character stays in place.
            while (i < j)
            {
                array[j] = s[i];
                array[i] = s[j];
                i++;
                j--;
            }

            return new string(array);
        }

        /// <summary>
        /// The cancel_ click.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void BtnCancel_Click(object sender, EventArgs e)
        {
            // Closing the dialog raises Closing, which returns focus to the editor.
            this.Close();
        }

        /// <summary>
        /// The frm replace_ key down.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Replace_KeyDown(object sender, KeyEventArgs e)
        {
            // Alt+F, Alt+R and Alt+A map to the three action buttons, Enter finds, and Escape
            // cancels; the handlers ignore their null arguments.
            if (e.Alt)
            {
                if (e.KeyCode == Keys.F)
                {
                    this.BtnFind_Click(null, null);
                }
                else if (e.KeyCode == Keys.R)
                {
                    this.BtnReplace_Click(null, null);
                }
                else if (e.KeyCode == Keys.A)
                {
                    this.BtnReplaceAll_Click(null, null);
                }
            }
            else if (e.KeyCode == Keys.Return)
            {
                this.BtnFind_Click(null, null);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                this.BtnCancel_Click(null, null);
            }
        }

        /// <summary>
        /// The frm replace_ closing.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void Replace_Closing(object sender, CancelEventArgs e)
        {
            try
            {
                // Focus returns to the editor; any exception is swallowed so that closing still
                // goes ahead.
                this.textBox.Focus();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The tb find what_ text changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void TbFindWhat_TextChanged(object sender, EventArgs e)
        {
            // The three action buttons are enabled only when the find box is non-empty, and
            // whitespace alone counts as non-empty here.
            if (this.tbFindWhat.Text != string.Empty)
            {
                this.btnFind.Enabled = true;
                this.btnReplace.Enabled = true;
                this.btnReplaceAll.Enabled = true;
            }
            else
            {
                this.btnFind.Enabled = false;
                this.btnReplace.Enabled = false;
                this.btnReplaceAll.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the Corner Radius.
        /// </summary>
        /// <param name="value">sets the new value.</param>
        internal void SetCornerRadius(int value)
        {
            // The form, the close button and all four action buttons follow the radius.
            this.CornerRadius = value;
            this.CloseButton.CornerRadius = value;
            this.btnCancel.CornerRadius = value;
            this.btnReplace.CornerRadius = value;
            this.btnReplaceAll.CornerRadius = value;
            this.btnFind.CornerRadius = value;
        }

        /// <summary>
        /// Sets the Font Color.
        /// </summary>
        /// <param name="value">sets the new value.</param>
        internal void SetFontColor(Color value)
        {
            this.ForeColor = value;

            // Only labels, check boxes and radio buttons directly on TPanel, or one level inside a
            // group box, take the color; the two text boxes keep theirs.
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
        /// Sets the ControlBox Height.
        /// </summary>
        /// <param name="value">sets the new value.</param>
        internal void SetControlBoxHeight(int value)
        {
            this.ControlBoxHeight = value;
            // Integer division: a value of 28 gives 9x9 icons, and the maximize and minimize
            // buttons share that size.
            this.CloseButton.ImageSize = new Size(value / 3, value / 3);
            this.MaximizeButton.ImageSize = this.CloseButton.ImageSize;
            this.MinimizeButton.ImageSize = this.CloseButton.ImageSize;
        }
    }
}
