// TEMPORARY compile skeleton for the controls; replaced by the real files.
using System;
using System.Drawing;
using System.Windows.Forms;
namespace SemitransparentForm {
 public class StButton : Control { public string ButtonText; public int CornerRadius; public Color BaseColor, HighlightColor; public Image Image; public ContentAlignment ImageAlign, TextAlign; public Size ImageSize; }
 public class StMenuStrip : MenuStrip { public bool ClickThrough, SuppressHighlighting; }
 public class StRenderer : ToolStripProfessionalRenderer { public int ToolStripRadius, ButtonRadius; }
 public class CustomizedToolTip : ToolTip { public Color BackColor, ForeColor, BorderColor; }
}
namespace StNotepad {
 internal class StLabel : Label {} internal class StRadioButton : RadioButton {} internal class StGroupBox : GroupBox {}
 internal class StStatusStrip : StatusStrip { public SemitransparentForm.StForm mainForm; }
 internal class StColorPicker : Control { public Color Color; public event EventHandler ColorChanged; }
 internal class ControlSet : UserControl { public TrackBar trackBar = new TrackBar(); public NumericUpDown numericUpDown = new NumericUpDown(); public int Value; public event EventHandler ValueChanged; }
}
