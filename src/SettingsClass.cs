/*
 * Holds a snapshot of the notepad window's appearance and behaviour so it can be serialized and
 * restored. The parameterless constructor keeps the field initializer defaults. The other
 * constructor overwrites most fields from a live notepad form.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SemitransparentForm;

namespace StNotepad
{
    /// <summary>
    /// Marks the class for serializers that require the attribute; those persist all of its fields,
    /// public or not.
    /// </summary>
    [Serializable]
    internal class SettingsClass
    {
        public FormWindowState WindowState;

        public Font TextFont;

        public int BackStyle;

        public LinearGradientMode BackGradientMode;

        public int ControlStyle;

        public LinearGradientMode ControlGradientMode;

        public bool AlwaysOnTop;

        /// <summary>
        /// These initial values are what a settings object gets from the parameterless constructor.
        /// </summary>
        public Point Location = new Point(100, 100);

        public Size WindowSize = new Size(600, 350);

        public bool WordWrap = true;

        public Themes Theme = Themes.RoundedGlass;

        /// <summary>
        /// Form opacity uses the range 0.0 to 1.0, so 0.7 is 70 percent opaque.
        /// </summary>
        public double Opacity = 0.7;

        public int CornerRadius = 10;

        public int ControlBoxHeight = 28;

        public int MenuHeight = 23;

        public Color FontColor = Color.WhiteSmoke;

        public Color UrlColor = Color.Aqua;

        public Color BorderColor = Color.Transparent;

        public Color BackColor = Color.FromArgb(40, 39, 41);

        public Color ActiveColor = Color.FromArgb(40, 39, 41);

        public Color InactiveColor = Color.FromArgb(80, 81, 82);

        public Color NewBackColor2 = Color.FromArgb(10, 11, 12);

        public HatchStyle BackHatchStyle = HatchStyle.Percent25;

        public Color NewControlColor2 = Color.DarkSlateGray;

        public HatchStyle ControlHatchStyle = HatchStyle.SmallConfetti;

        public bool DetectUrls = true;

        public bool StatusBarVisible = true;

        public bool GestureTip = true;

        public bool CircularMenu = true;

        /// <summary>
        /// Fields without initializers stay at their type defaults: TextFont is null, the ints and
        /// enums are 0, and the bools are false.
        /// </summary>
        public SettingsClass()
        {
            //for serialization
        }

        public SettingsClass(StForm mainForm)
        {
            // The form must be a StNotepadForm: otherwise the cast yields null and the next line
            // throws NullReferenceException.
            StNotepadForm f = mainForm as StNotepadForm;
            WindowState = f.WindowState;
            Location = f.Location;
            WindowSize = f.Size;
            WordWrap = f.textnotepad.WordWrap;
            TextFont = f.MainFont;
            Theme = f.MainTheme;
            Opacity = f.Opacity;
            // Copied from the form's current settings object rather than from a control, so the
            // earlier value carries forward.
            ControlBoxHeight = f.MainSettings.ControlBoxHeight;
            MenuHeight = f.notepadMenu.Height;
            CornerRadius = f.CornerRadius;
            FontColor = f.MainFontColor;
            UrlColor = f.textnotepad.UrlColor;
            BorderColor = f.BorderColor;
            BackColor = f.BackgroundColor;
            ActiveColor = f.ActiveFormColor;
            InactiveColor = f.InactiveFormColor;
            NewBackColor2 = f.newColor2;
            BackStyle = f.style;
            BackHatchStyle = f.hatchStyle;
            BackGradientMode = f.linearGradientMode;
            NewControlColor2 = f.newControlColor2;
            ControlStyle = f.controlStyle;
            ControlHatchStyle = f.cHatchStyle;
            ControlGradientMode = f.cLinearGradientMode;
            AlwaysOnTop = f.TopMost;
            DetectUrls = f.menuItemDetectUrl.Checked;
            // GestureTip and CircularMenu are not assigned here, so they keep their initializer
            // values.
            StatusBarVisible = f.statusBarToolStripMenuItem.Checked;
        }
    }
}
