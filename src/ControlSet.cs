/*
 * ControlSet: a captioned slider for one whole number. Text is the caption; trackBar and
 * numericUpDown show the same Value and either one changes it (the other follows). Value
 * stays inside the track bar's Minimum..Maximum; each change raises ValueChanged once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace StNotepad
{
    internal class ControlSet : UserControl
    {
        public TrackBar trackBar;
        public NumericUpDown numericUpDown;
        private StLabel caption;

        public event EventHandler ValueChanged;

        public ControlSet()
        {
            caption = new StLabel();
            trackBar = new TrackBar();
            numericUpDown = new NumericUpDown();
            SuspendLayout();

            caption.AutoSize = true;
            caption.BackColor = Color.Transparent;
            caption.Location = new Point(3, 0);

            trackBar.AutoSize = false;
            trackBar.TickStyle = TickStyle.None;
            trackBar.Location = new Point(0, 18);
            trackBar.Size = new Size(170, 26);
            trackBar.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            numericUpDown.Location = new Point(174, 18);
            numericUpDown.Size = new Size(54, 22);
            numericUpDown.Anchor = AnchorStyles.Top | AnchorStyles.Right;

            trackBar.ValueChanged += new EventHandler(trackBar_ValueChanged);
            numericUpDown.ValueChanged += new EventHandler(numericUpDown_ValueChanged);

            Controls.Add(caption);
            Controls.Add(trackBar);
            Controls.Add(numericUpDown);
            Size = new Size(236, 47);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>The caption shown above the slider.</summary>
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public override string Text
        {
            get { return base.Text; }
            set
            {
                base.Text = value;
                caption.Text = value;
            }
        }

        public int Value
        {
            get { return trackBar.Value; }
            set { trackBar.Value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, value)); }
        }

        /// <summary>
        /// The track bar cannot be transparent: it takes the window's background colour whenever
        /// the set is repainted, so that it does not stand out from the window.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            SemitransparentForm.StForm form = FindForm() as SemitransparentForm.StForm;
            if (form != null && trackBar.BackColor != form.BackColor)
                trackBar.BackColor = form.BackColor;
        }

        private void trackBar_ValueChanged(object sender, EventArgs e)
        {
            decimal value = Math.Max(numericUpDown.Minimum, Math.Min(numericUpDown.Maximum, trackBar.Value));
            if (numericUpDown.Value != value)
                numericUpDown.Value = value;
            if (ValueChanged != null)
                ValueChanged(this, EventArgs.Empty);
        }

        private void numericUpDown_ValueChanged(object sender, EventArgs e)
        {
            int value = Math.Max(trackBar.Minimum, Math.Min(trackBar.Maximum, (int)numericUpDown.Value));
            if (trackBar.Value != value)
                trackBar.Value = value;
        }
    }
}
