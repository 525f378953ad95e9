/*
 * Sets ClearType grid-fit text rendering on each paint, then lets the standard CheckBox drawing
 * run.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Drawing.Text;


namespace StNotepad
{
	internal class StCheckBox : CheckBox 
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			// Set before base painting so the label text drawn there uses this hint.
			e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
			base.OnPaint(e);
		}
	}
}
