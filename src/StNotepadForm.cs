/*
 * Implements a single-document text editor on top of StForm: a rich text box (textnotepad) sits
 * between a menu strip and a status strip, and the form handles open, save, print, find, replace,
 * go-to and appearance settings around it. Main builds the form, calls the load handler itself,
 * shows the form and runs a message loop that ends when the form is disposed. Document state lives
 * in fileNameNew (through FileName), defENCODING and textnotepad.Modified. The FileUpdated setter
 * rebuilds the caption from that state. A FileWatcherClass callback only raises a flag, and the
 * next Activated event turns that flag into a reload prompt. Appearance changes go through the
 * Set* methods, which style this form and pass the change on to any open Find, Replace, Goto,
 * Register or settings window, and settings are kept in a binary file under the local application
 * data folder.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text.RegularExpressions;
using SemitransparentForm;
using SemitransparentForm.Multitouch;
using SemitransparentForm.Multitouch.Manipulation;

namespace StNotepad
{
    /// <summary>
    /// LicenseManager.Validate in the constructor uses the provider named here. The LicenseKey of
    /// the license it returns picks the caption suffix and whether the restricted mode is used.
    /// </summary>
    [LicenseProvider(typeof(StNotepadLP))]
    internal class StNotepadForm : StForm
    {
        #region Variables and Properties

        #region Control Variables

        internal StMenuStrip notepadMenu;
        /// <summary>
        /// The editing surface. Its Modified flag is the only test for unsaved changes used by New,
        /// Open, file drop and close. It gets a reference back to this form in SetMainForm.
        /// </summary>
        public StTextBox textnotepad;
        private System.ComponentModel.IContainer components;
        private OpenFileDialogWithEncoding odFile;
        private ToolStripMenuItem fileItem;
        private ToolStripMenuItem newItem;
        private ToolStripMenuItem openItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem saveItem;
        private ToolStripMenuItem saveAsItem;
        private SaveFileDialogWithEncoding sdFile;
        /// <summary>
        /// Holds the current file name without its extension, as shown in the caption.
        /// </summary>
        private string fileTitle;
        private ToolStripMenuItem pagesetupItem;
        private ToolStripMenuItem printItem;
        private ToolStripMenuItem exitItem;
        private PrintDialog pdPrint;
        private PageSetupDialog pageSetupDlg;
        private PrintPreviewDialog previewDlg;
        private ToolStripMenuItem editItem;
        private ToolStripMenuItem findItem;
        private ToolStripMenuItem timedateItem;
        private ToolStripMenuItem formatItem;
        private ToolStripMenuItem wardwrapItem;
        private ToolStripMenuItem fontItem;
        private FontDialog fdFontDlg;
        private ToolStripMenuItem helpItem;
        private ToolStripMenuItem aboutItem;
        /// <summary>
        /// Backing field of FileName. Null or empty means the document is untitled.
        /// </summary>
        private string fileNameNew;
        /// <summary>
        /// Holds the full path of the current file, or "Untitled". It is placed into the save and
        /// reload prompts.
        /// </summary>
        private string filesavedInfo;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// Worker thread made for each confirmed reload. Its only job is to invoke
        /// handleFilesChange back on the UI thread.
        /// </summary>
        private System.Threading.Thread threadFileChange;
        private ToolStripMenuItem replaceItem;
        private ToolStripMenuItem findNextItem;
        private ToolStripMenuItem goToItem;
        private ToolStripMenuItem settingsToolStripMenuItem;
        internal ToolStripMenuItem OnTopItem;
        /// <summary>
        /// Watches the current file. It is disposed and replaced on every open and save-as. It is
        /// paused while saveItem_Click writes, so the editor's own write does not raise the change
        /// flag.
        /// </summary>
        private FileWatcherClass filewatcherobj;
        private System.ComponentModel.License license;
        /// <summary>
        /// Set when the license key reads as the trial key. It changes the caption suffix.
        /// </summary>
        internal bool isTrialVersion;
        private ToolStripMenuItem registerToolStripMenuItem;
        /// <summary>
        /// Set by an expired key or a failed ValidateProductAuthenticity. It disables features in
        /// the load handler, turns a reload into the Register dialog, and stops settings from being
        /// read or written.
        /// </summary>
        internal bool isInValidLicense;
        private ContextMenuStrip cMenuText;
        private CircularMenuPopup circularPopup;
        private EditMenuManager editMenuManager1;
        private StStatusStrip statusStrip;
        private ToolStripStatusLabel slbCharacters;
        private ToolStripStatusLabel slbWord;
        private ToolStripStatusLabel slbLine;
        private ToolStripMenuItem viewToolStripMenuItem;
        internal ToolStripMenuItem statusBarToolStripMenuItem;
        private ToolStripStatusLabel slbColomn;
        private ToolStripMenuItem printpreviewItem;
        internal ToolStripMenuItem symbolsToolStripMenuItem;
        internal ToolStripMenuItem menuItemDetectUrl;
        internal ToolStripMenuItem menuItemZoomIn;
        internal ToolStripMenuItem menuItemZoomOut;
        internal ToolStripMenuItem menuItemZoom100;
        private ToolStripStatusLabel slbZoomFactor;
        private EditMenuManager editMenuManager2;
        private EditMenuManager editMenuManager3;
        private ToolStripMenuItem menuItemGestureTip;
        private ToolStripMenuItem menuItemCircularMenu;
        private ToolStripMenuItem fullScreenAltEnterToolStripMenuItem;
        /// <summary>
        /// Reference timestamp that ValidateProductAuthenticity compares against the executable's
        /// last-write time. It is assigned in SetMainForm, which runs before that check.
        /// </summary>
        private DateTime dtkv;
        private TouchHandler touchHandler;
        private ManipulationInertiaProcessor inertiaProcessor;
        /// <summary>
        /// Window state read from the settings file and applied in Form1_Shown. It is never
        /// Minimized; a stored Minimized becomes Normal.
        /// </summary>
        private FormWindowState myWindowState;
        internal int maxTouchCount;
        internal CurrentManipulation currentManipulation;
        /// <summary>
        /// Set after a left button press has been forwarded to the text box. Mouse moves that
        /// follow are then forwarded too, which makes drag selection work. It is cleared on button
        /// up or mouse leave.
        /// </summary>
        private bool blockMouseMove;
        /// <summary>
        /// True from WM_LBUTTONDOWN until WM_LBUTTONUP or WM_MOUSELEAVE, anywhere on the form.
        /// </summary>
        private bool blockCaptureEvent;
        internal bool gestureHandled;
        /// <summary>
        /// Raised by FileHasChanged and consumed by StNotepadForm_Activated, so the reload question
        /// waits until the window is next activated.
        /// </summary>
        private bool isFileModifed;
        private Aboutme desc;
        /// <summary>
        /// Last window state seen by StForm_VisibleChanged. The maximize button image is replaced
        /// only when the state differs from it.
        /// </summary>
        private FormWindowState cMyWindowState;
        /// <summary>
        /// matchOperation, isUp and findTxt keep the last search options. Find Next reuses them,
        /// and a newly opened Find dialog is prefilled from them.
        /// </summary>
        private bool matchOperation;
        private bool isUp;
        private int findFrom;
        private Find findMy;
        private Replace replaceMy;
        private Goto goTo;
        /// <summary>
        /// Backing field of MaxLineNumber, the line count shown in the status bar and used as the
        /// Go To maximum.
        /// </summary>
        private int maxLineNumber;
        private Register register;
        /// <summary>
        /// The settings window, if one is open. Appearance changes, selection changes and closing
        /// reach it through this field.
        /// </summary>
        internal StForm_Features settings;
        public Font MainFont;
        public Color MainFontColor;
        public Themes MainTheme;
        public SettingsClass MainSettings;
        /// <summary>
        /// Background brush kind, shared with child dialogs: 0 is plain, 1 is a gradient using
        /// newColor2 and linearGradientMode, 2 is a hatch using hatchStyle and newColor2.
        /// SetFormBackBrush replays it on new dialogs.
        /// </summary>
        internal int style;
        internal LinearGradientMode linearGradientMode;
        internal HatchStyle hatchStyle;
        /// <summary>
        /// Same 0/1/2 coding as style, for the control box brush. It uses newControlColor2,
        /// cLinearGradientMode and cHatchStyle.
        /// </summary>
        internal int controlStyle;
        internal LinearGradientMode cLinearGradientMode;
        internal HatchStyle cHatchStyle;
        public bool DroppingText;
        /// <summary>
        /// Window state from just before full screen was entered. Leaving full screen restores it,
        /// and SetSettingsInFile stores it instead of the forced Maximized state.
        /// </summary>
        private FormWindowState savedWindowState;
        /// <summary>
        /// True while in full screen. It turns on the extra keyboard shortcuts in
        /// StNotepadForm_KeyDown, and it stops SetControlboxHeight from changing this form's
        /// caption height.
        /// </summary>
        private bool isFormFullScreenmode;
        /// <summary>
        /// Used only in StNotepadForm_Closing, to animate the hiding of the base form and its
        /// owner.
        /// </summary>
        [DllImport("user32")]
        static extern bool AnimateWindow(IntPtr hwnd, int dwTime, int dwFlags);

        /// <summary>
        /// Mouse message codes that Win32API does not supply here. WndProcCustom forwards them to
        /// the text box.
        /// </summary>
        private const int WM_LBUTTONDBLCLK = 0x0203;
        private const int WM_RBUTTONDOWN = 0x0204;

        #endregion
        #region Properties

        #region Caption 'filesave' Properties

        /// <summary>
        /// Its UpdateRegistation result decides, in ValidateProductAuthenticity, whether the
        /// license is marked invalid.
        /// </summary>
        internal SymmetricEncryption g = new SymmetricEncryption(EncryptionType.Syvirio);
        public string LicensedTo = string.Empty;
        internal int trialDaysRemaining = -1;
        /// <summary>
        /// Suffix appended to every caption. The constructor swaps it for the trial or expired text
        /// after SetMainForm has already built the first caption with the default suffix.
        /// </summary>
        internal string notepadTitle = " - StNotepad";
        /// <summary>
        /// Tooltip whose back, fore and border colors follow SetBackColor, SetFontColor and
        /// SetBorderColor, and are first set in Form1_Shown.
        /// </summary>
        CustomizedToolTip tp = new CustomizedToolTip();
        /// <summary>
        /// Get the Path and Filename 
        /// </summary>
        private string FileName
        {
            get { return fileNameNew; }

            set
            {

                // Acts only when the path actually changes, so assigning the same path twice
                // rebuilds nothing. The file drop path relies on this: it sets FileName and then
                // openFile(string) sets it again.
                if (fileNameNew != value)
                {
                    fileNameNew = value;

                    // The first and third checks test the same empty string. Together they treat
                    // null or empty as an untitled document.
                    if (value == "" || value == null || value == String.Empty)
                    {
                        filesavedInfo = "Untitled";
                        this.Text = filesavedInfo + notepadTitle;
                    }
                    else
                    {
                        filesavedInfo = value;
                        // For a file named "notes.txt" the title is "notes", and the caption
                        // becomes "notes - StNotepad" under the default suffix.
                        fileTitle = Path.GetFileNameWithoutExtension(fileNameNew);
                        this.Text = fileTitle + notepadTitle;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the caption as modified or not
        /// </summary>
        internal bool FileUpdated
        {
            // Write-only. true gives "notes* - StNotepad" and false gives "notes - StNotepad".
            // Both are rebuilt from fileNameNew rather than the current caption, so repeated calls
            // do not stack asterisks.
            set
            {
                string filename;
                if (value)
                {
                    if (fileNameNew == "" || fileNameNew == null || fileNameNew == String.Empty)
                    {
                        filename = "Untitled";
                    }
                    else
                    {
                        filename = Path.GetFileNameWithoutExtension(this.FileName);
                    }
                    this.Text = filename + "*" + notepadTitle;
                }
                else
                {
                    if (fileNameNew == "" || fileNameNew == null || fileNameNew == String.Empty)
                    {
                        filename = "Untitled";
                    }
                    else
                    {
                        filename = Path.GetFileNameWithoutExtension(this.FileName);
                    }
                    this.Text = filename + notepadTitle;
                }
            }
        } 
        #endregion

        /// <summary>
        /// Encoding used by saveItem_Click and by a reload. It comes from the dialog on Open and
        /// Save As, is detected for dropped and command-line files, and is reset to Default by New.
        /// </summary>
        System.Text.Encoding defENCODING = System.Text.Encoding.Default;
        /// <summary>
        /// Print Document
        /// </summary>
        MultipadPrintDocument MyDoc = new MultipadPrintDocument();
        /// <summary>
        /// Flags combined in StNotepadForm_Closing when the windows are hidden with AnimateWindow.
        /// </summary>
        private const int AW_CENTER = 0x00000010;
        private const int AW_HIDE = 0x00010000;
        /// <summary>
        /// Find a text in textbox
        /// </summary>
        string findTxt = string.Empty;
        /// <summary>
        /// Default second colors for the brushes. SetBackBrush() and SetControlBrush() restore
        /// these values.
        /// </summary>
        internal Color newColor2 = Color.FromArgb(45, 45, 45);
        internal Color newControlColor2 = Color.DarkSlateGray;
        #endregion
        #endregion
        #region Constructor for main notepad

        /// <summary>
        /// Constructor for Notepad Form
        /// </summary>
        private StNotepadForm(string[] args)
        {
            // Must come first: SetMainForm and everything after it use controls that are created
            // here.
            InitializeComponent();

            menuItemGestureTip.Visible = false;
            // Runs before the license check, so the caption it sets carries the default suffix.
            // Form1_Shown later sets FileUpdated = false, which rebuilds the caption with the
            // final suffix.
            SetMainForm();

            // LicenseManager.Validate throws a LicenseException if no license can be granted, so
            // construction fails in that case.
            license = LicenseManager.Validate(typeof(StNotepadForm), this);
            LicensedTo = license.LicenseKey;

            // Only these two exact key strings change the mode. Any other key leaves full mode
            // with the default suffix.
            if (LicensedTo == "Trial Version")
            {
                this.isTrialVersion = true;
                notepadTitle = " - StNotepad(Trial)";
            }
            else if (LicensedTo == "InvalidLicense")
            {
                this.isInValidLicense = true;
                notepadTitle = " - StNotepad(Trial Expired)";
            }

            ValidateProductAuthenticity();

            // Only the first argument is used, and only if that file exists. Here it just sets
            // FileName; the content is read later in StNotepadForm_Load.
            if (args.Length > 0 && System.IO.File.Exists(args[0]))
            {
                FileName = args[0];
            }
        }

        /// <summary>
        /// Compares the date and the hour of the executable's last-write time with dtkv; minutes
        /// are ignored. On a mismatch it calls g.UpdateRegistation, and a false result switches to
        /// the expired caption and restricted mode.
        /// </summary>
        private void ValidateProductAuthenticity()
        {
            DateTime licTest = System.IO.File.GetLastWriteTime(Application.StartupPath + "\\StNotepad.exe");
            if (licTest.Date != dtkv.Date || licTest.Hour != dtkv.Hour)
            {
                if (!g.UpdateRegistation())
                {
                    this.isInValidLicense = true;
                    notepadTitle = " - StNotepad(Trial Expired)";
                }
            }
        }

        private void SetMainForm()
        {
            // Must be assigned here, because the constructor calls ValidateProductAuthenticity
            // only after SetMainForm returns.
            dtkv = new DateTime(2011, 2, 3, 22, 0, 0);

            // Turn on WM_TOUCH messages for the client area of the form.
            TouchEnabled = true;

            // Gives the text box and the status strip a reference back to this form.
            textnotepad.notepadForm = this;
            statusStrip.mainForm = this;

            this.Text = ("Untitled" + notepadTitle);
            // Raises the length limit of the text box to the largest int, so large files are not
            // cut short.
            textnotepad.MaxLength = Int32.MaxValue;
            this.DoubleBuffered = true;
            textnotepad.Text = String.Empty;

            // Temporary value. SetOverlayKeyFromBackColor, called from the load handler, replaces
            // it with BaseForm.TransparencyKey.
            textnotepad.BackColor = Color.Black;

            // One renderer with square corners is shared by the menu strip and the status strip,
            // so both strips draw alike.
            StRenderer renderer1 = new StRenderer();
            renderer1.ToolStripRadius = 0;
            renderer1.ButtonRadius = 0;
            notepadMenu.Renderer = renderer1;
            this.notepadMenu.Height = 23;
            this.statusStrip.Renderer = renderer1;
            this.statusStrip.Height = 23;

            this.Shown += new EventHandler(Form1_Shown);
            this.VisibleChanged += new EventHandler(StForm_VisibleChanged);

            // Drops on the form are accepted. StNotepadForm_DragEnter and StNotepadForm_DragDrop
            // tell dropped files apart from dropped text.
            this.AllowDrop = true;
            this.DragEnter += new DragEventHandler(StNotepadForm_DragEnter);
            this.DragDrop += new DragEventHandler(StNotepadForm_DragDrop);
            this.Activated += new EventHandler(StNotepadForm_Activated);
            this.BaseForm.GotFocus += new EventHandler(BaseForm_GotFocus);
            this.Closing += new CancelEventHandler(StNotepadForm_Closing);
            // Lets Find, Replace, Goto, Register, settings and About be attached with MdiParent =
            // this.
            this.IsMdiContainer = true;

            //-----------------------------------
            //Code for set the edit menu functions in the mainform.
            //-----------------------------------

            editMenuManager1 = new EditMenuManager(this);
            // editMenuManager1 fills the Edit menu first. The search and time items added next are
            // appended after its entries.
            editMenuManager1.ConnectMenus(editItem);

            // These items are created in InitializeComponent but attached to no menu there; this
            // AddRange is what puts them in Edit.
            this.editItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { toolStripSeparator5, findItem, findNextItem, replaceItem, goToItem, toolStripSeparator6, timedateItem });

            // Fixed 20-pixel item heights. SetMenuHeight overrides them when a stored menu height
            // is applied.
            this.findItem.AutoSize = false;
            this.findItem.Height = 20;
            this.findNextItem.AutoSize = false;
            this.findNextItem.Height = 20;
            this.replaceItem.AutoSize = false;
            this.replaceItem.Height = 20;
            this.goToItem.AutoSize = false;
            this.goToItem.Height = 20;
            this.timedateItem.AutoSize = false;
            this.timedateItem.Height = 20;
            this.fullScreenAltEnterToolStripMenuItem.AutoSize = false;
            this.fullScreenAltEnterToolStripMenuItem.Height = 20;

            //-----------------------------------
            //Code to add context menu strip item with edit menu items
            //-----------------------------------
            cMenuText.Renderer = new StRenderer();
            cMenuText.AutoSize = true;
            // A second manager fills the right-click context menu with the same edit commands as
            // the Edit menu.
            editMenuManager2 = new EditMenuManager(this);
            editMenuManager2.ConnectMenus(cMenuText);

            // Right button release on the text shows either the circular popup or the ordinary
            // context menu.
            textnotepad.MouseUp += new MouseEventHandler(textnotepad_MouseUp);
            // Keeps the zoom label in step when the text box changes its zoom itself.
            textnotepad.EventSetZoom += new EventHandler(SettingZoom);
        }

        private void textnotepad_MouseUp(object sender, MouseEventArgs mouse)
        {
            if (mouse.Button == MouseButtons.Right)
            {
                // circularPopup exists only after SetCircularMenuOnBackThread has run with this
                // item checked, which happens in Form1_Shown or when the item is checked later.
                if (menuItemCircularMenu.Checked)
                {
                    circularPopup.Popup(textnotepad, new Point(mouse.Location.X, mouse.Location.Y));
                }
                else
                {
                    cMenuText.Show(textnotepad, mouse.Location.X, mouse.Location.Y);
                }
            }
        }

        /// <summary>
        /// Called directly from Main before Show. It wires the remaining events, applies either the
        /// restricted mode or the stored settings, derives the color keys, and then loads a file
        /// given on the command line.
        /// </summary>
        private void StNotepadForm_Load(object o, EventArgs e)
        {
            // A new window starts empty, so Save and Save As stay off until the first TextChanged
            // turns them on.
            if (textnotepad.Text == String.Empty)
            {
                saveItem.Enabled = false;
                saveAsItem.Enabled = false;
            }

            // Starts from the designer's checked state. SetPropertiesFromSettings below may
            // replace it with the stored value.
            textnotepad.WordWrap = wardwrapItem.Checked;

            textnotepad.SelectionChanged += new EventHandler(this.textnotepad_SelectionChanged);
            this.KeyDown += new KeyEventHandler(StNotepadForm_KeyDown);

            textnotepad.ForeColor = Color.WhiteSmoke;
            MainFontColor = textnotepad.ForeColor;
            MainFont = textnotepad.Font;

            // Restricted mode: the settings file is not read, so designer defaults stay, and the
            // listed features are switched off and unchecked.
            if (this.isInValidLicense)
            {
                this.Opacity = 0.98;
                this.OnTopItem.Enabled = false;
                textnotepad.EnableAutoDragDrop = false;
                statusBarToolStripMenuItem.Checked = false;
                statusBarToolStripMenuItem.Enabled = false;
                this.fullScreenAltEnterToolStripMenuItem.Enabled = false;
                menuItemDetectUrl.Checked = false;
                menuItemDetectUrl.Enabled = false;
                symbolsToolStripMenuItem.Enabled = false;
                menuItemZoom100.Enabled = false;
                menuItemZoomIn.Enabled = false;
                menuItemZoomOut.Enabled = false;
                menuItemCircularMenu.Checked = false;
                menuItemCircularMenu.Enabled = false;
                menuItemGestureTip.Checked = false;
                menuItemGestureTip.Enabled = false;
            }
            else
            {
                SetPropertiesFromSettings();
            }
            // Both key calculations read BackgroundColor, BorderColor and ActiveFormColor, which
            // SetPropertiesFromSettings may just have changed, so they must run after it.
            SetOverlayKeyFromBackColor();
            SetTransparencyKeyFromBorderColor();

            textnotepad.Initialiazing = false;

            // Go To is offered only without word wrap. wardwrapItem_Click keeps the same rule.
            goToItem.Enabled = !textnotepad.WordWrap;

            // Command-line file: the encoding is detected from the file, the whole text is read,
            // the caption is set directly and a watcher is attached.
            if (FileName != String.Empty && FileName != null)
            {
                defENCODING = OpenFileDialogWithEncoding.GetFileEncoding(FileName);
                TextReader tr = new StreamReader(FileName, defENCODING);
                textnotepad.Text = tr.ReadToEnd();

                tr.Close();

                fileTitle = Path.GetFileNameWithoutExtension(FileName);
                this.Text = fileTitle + notepadTitle;
                textnotepad.SelectionStart = 0;

                // The old watcher is disposed before it is replaced, so it stops raising change
                // flags for a file that is no longer shown.
                if (filewatcherobj != null)
                {
                    filewatcherobj.Dispose();
                }

                filewatcherobj = new FileWatcherClass(FileName);
                filewatcherobj.OnFileChange += new FileWatcherClass.FileChange(FileHasChanged);
            }

        }

        /// <summary>
        /// Alt+Enter always toggles full screen. Every other key here is handled only in full
        /// screen, where the menu strip is hidden; those keys call the same handlers as the menu
        /// items.
        /// </summary>
        private void StNotepadForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt && !e.Handled)
            {
                if (e.KeyCode == Keys.Return)
                {
                    toggleFullscreen(null, null);
                    e.Handled = true;
                    SendKeys.Send("%");
                }
                // Any Alt combination ends here, so Alt+letter never reaches the full-screen
                // shortcuts below.
                return;
            }

            if(!isFormFullScreenmode)
                return;

            if (e.KeyCode == Keys.Escape && !e.Handled)
            {
                toggleFullscreen(null, null);
                e.Handled = true;
                return;
            }

            // The Ctrl shortcuts return without setting Handled. F3, F5 and F1 below do set it.
            if (e.Control && !e.Handled)
            {
                if (e.KeyCode == Keys.N)
                {
                    newItem_Click(null, null);
                    return;
                }
                if (e.KeyCode == Keys.O)
                {
                    openItem_Click(null, null);
                    return;
                }
                if (e.KeyCode == Keys.S)
                {
                    saveItem_Click(null, null);
                    return;
                }
                if (e.KeyCode == Keys.P)
                {
                    printItem_Click(null, null);
                    return;
                }
                //Select All
                if (e.KeyCode == Keys.A)
                {
                    textnotepad.SelectAll();
                    return;
                }
                if (e.KeyCode == Keys.F)
                {
                    findItem_Click(null, null);
                    return;
                }
                if (e.KeyCode == Keys.H)
                {
                    replaceItem_Click(null, null);
                    return;
                }
                if (e.KeyCode == Keys.G)
                {
                    goToItem_Click(null, null);
                    return;
                }
                if (e.KeyCode == Keys.T)
                {
                    settingsToolStripMenuItem_Click(null, null);
                    return;
                }

            }
            else if (e.KeyCode == Keys.F3 && !e.Handled)
            {
                findNextItem_Click(null, null);
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F5 && !e.Handled)
            {
                timedateItem_Click(null, null);
                e.Handled = true;
                return;
            }
            else if (e.KeyCode == Keys.F1 && !e.Handled)
            {
                aboutItem_Click(null, null);
                e.Handled = true;
                return;
            }
        }

        /// <summary>
        /// Applies the stored window state, puts the caret at the start, and clears undo history
        /// and the modified flag, so the loaded file counts as unchanged and cannot be undone to
        /// empty.
        /// </summary>
        private void Form1_Shown(object o, EventArgs e)
        {
            this.WindowState = myWindowState;
            textnotepad.Focus();

            textnotepad.SelectionStart = 0;

            textnotepad.ClearUndo();

            textnotepad.Modified = false;
            // Rebuilds the caption with the final license suffix, which the constructor chose
            // after SetMainForm had written the first caption.
            FileUpdated = false;
            // Also listens to the owner window's Closing, so closing through the owner still asks
            // to save.
            BaseForm.Owner.Closing += new CancelEventHandler(this.StNotepadForm_Closing);

            tp.BackColor = this.BackColor;
            tp.ForeColor = this.ForeColor;
            tp.BorderColor = this.BorderColor;

            this.Refresh();

            // Builds the circular menu only now, after the window has been shown.
            SetCircularMenuOnBackThread();
            GC.Collect();
        }
        /// <summary>
        /// Builds the popup and its edit manager at most once: the editMenuManager3 null check
        /// blocks a second build. It builds nothing while the menu item is unchecked.
        /// </summary>
        private void SetCircularMenuOnBackThread()
        {
            if (editMenuManager3 == null && menuItemCircularMenu.Checked)
            {
                circularPopup = new CircularMenuPopup();
                circularPopup.OpeningAnimation.FramesToRender = 30;
                circularPopup.ToolTip.BackgroundColor = Color.Black;
                // Opacity values on the tooltip are out of 255, so 75 gives a mostly transparent
                // background and 255 an opaque foreground.
                circularPopup.ToolTip.BackgroundOpacity = 75;
                circularPopup.ToolTip.BorderColor = Color.DarkGray;
                circularPopup.ToolTip.BorderOpacity = 155;
                circularPopup.ToolTip.Font = new Font("Verdana", 10);
                circularPopup.ToolTip.ForegroundColor = Color.White;
                circularPopup.ToolTip.ForegroundOpacity = 255;
                circularPopup.ToolTipOverride = null;
                editMenuManager3 = new EditMenuManager(this);
                editMenuManager3.ConnectMenus(circularPopup);
                editMenuManager3.CircularMenuOwner = textnotepad;
            }

        }

        /// <summary>
        /// Runs on CheckedChanged. Unchecking does nothing here, because the builder requires
        /// Checked; the MouseUp handler then just uses the normal context menu.
        /// </summary>
        private void EventHandlerCircularMenuOnBackThread(object sender, EventArgs e)
        {
            this.SetCircularMenuOnBackThread();
        }
        #endregion
        #region Window procedures

        /// <summary>
        /// Mouse messages that reach the form are tested against the text box area and sent again
        /// to the text box in its own client coordinates. isControlProcessed decides whether the
        /// base class also sees the message, and WM_CLOSE is routed through the save prompt.
        /// </summary>
        protected override void WndProcCustom(ref Message m)
        {
            bool isControlProcessed = false;

            if (m.Msg == Win32API.WM_LBUTTONDOWN)
            {
                blockCaptureEvent = true;
            }

            if (m.Msg == Win32API.WM_LBUTTONDOWN || m.Msg == WM_RBUTTONDOWN || m.Msg == WM_LBUTTONDBLCLK || m.Msg == Win32API.WM_MOUSEMOVE)
            {
                bool istouch = Win32API.IsTouchInput();

                // While a touch gesture is being handled, touch-made mouse messages are dropped
                // completely; not even the base class receives them.
                if (istouch && gestureHandled)
                    return;

                // The point comes from the message's LParam.
                Point screenPoint = Win32API.MakeLParmToPoint(m.LParam);
                Rectangle rectText = textnotepad.ClientRectangle;
                // Rebuilds the text box area in the same coordinates as the message. With Indent
                // 5, text box Y 25 and ControlBoxHeight 28, its top-left is (5, 60).
                rectText.Location = new Point(this.Indent, textnotepad.Location.Y + this.ControlBoxHeight + this.Indent + 2);
                if (istouch)
                {
                    // For touch input the area shrinks by 20 pixels on the left and right, so
                    // touches near the edges go to the base class.
                    rectText.Inflate(-20, 0);
                }
                if (rectText.Contains(screenPoint))
                {

                    // A touch with more than one contact point is never forwarded to the text box.
                    if (!istouch || maxTouchCount <= 1)
                    {
                        // Reverses the offset above. Point (105, 80) with Indent 5, Y 25 and
                        // ControlBoxHeight 28 becomes client point (100, 20).
                        Point clientPoint = new Point(screenPoint.X - this.Indent, screenPoint.Y - textnotepad.Location.Y - this.ControlBoxHeight - this.Indent - 2);
                        IntPtr lParam = Win32API.MakeLParam(clientPoint);
                        Cursor cursor = this.BaseForm.Owner.Cursor;
                        // A resize cursor means the base class is sizing the window, so moves stay
                        // with it.
                        if (m.Msg == Win32API.WM_MOUSEMOVE &&
                            (cursor == Cursors.SizeNESW || cursor == Cursors.SizeNS || cursor == Cursors.SizeNWSE || cursor == Cursors.SizeWE))
                        {
                            isControlProcessed = false;
                        }
                        else if (m.Msg == Win32API.WM_MOUSEMOVE && blockCaptureEvent && !blockMouseMove)
                        {
                            isControlProcessed = false;
                        }
                        else if (m.Msg == Win32API.WM_MOUSEMOVE && !blockCaptureEvent && cursor != Cursors.Arrow && !menuItemDetectUrl.Checked)
                        {
                            isControlProcessed = false;

                        }
                        else
                        {
                            try
                            {
                                // RestrictDraw is held only while the forwarded message runs. The
                                // finally block clears it even if SendMessage throws.
                                textnotepad.RestrictDraw = true;
                                Win32API.SendMessage(textnotepad.Handle, (uint)m.Msg, m.WParam, lParam);

                                // After a forwarded press, later moves pass the test above, which
                                // makes drag selection work.
                                if (m.Msg == Win32API.WM_LBUTTONDOWN)
                                    blockMouseMove = true;
                                isControlProcessed = true;
                                if (m.Msg == WM_LBUTTONDBLCLK)
                                {
                                    textnotepad.Invalidate();
                                    textnotepad.Focus();
                                }

                                if (m.Msg == Win32API.WM_MOUSEMOVE)
                                {
                                    // Shows the text cursor over the text area. The branch below
                                    // puts the arrow back once the pointer leaves the area.
                                    this.Cursor = Cursors.IBeam;
                                }
                            }
                            finally
                            {
                                textnotepad.RestrictDraw = false;
                            }
                        }
                    }
                }
                else if (m.Msg == Win32API.WM_MOUSEMOVE)
                {
                    if (this.Cursor == Cursors.IBeam)
                    {
                        this.Cursor = Cursors.Arrow;
                    }

                }
            }

            // Both flags are cleared on release or leave, wherever the pointer is.
            if (m.Msg == Win32API.WM_LBUTTONUP || m.Msg == Win32API.WM_MOUSELEAVE)
            {
                blockCaptureEvent = false;
                blockMouseMove = false;
            }

            // Runs the save prompt before the base class acts on WM_CLOSE. If the user cancels,
            // the message is swallowed so the window stays open.
            if (m.Msg == Win32API.WM_CLOSE)
            {
                CancelEventArgs e = new CancelEventArgs();
                StNotepadForm_Closing(this, e);

                if (e.Cancel)
                {
                    isControlProcessed = true;
                }
            }

            if (!isControlProcessed)
            {
                base.WndProcCustom(ref m);
            }
        }

        /// <summary>
        /// Aborts the circular popup's two worker threads if they are still running, then disposes
        /// the designer components and the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (circularPopup != null && circularPopup.m_currentPopup != null)
            {
                if (circularPopup.m_currentPopup.thread1 != null &&
                    circularPopup.m_currentPopup.thread1.ThreadState != ThreadState.Stopped)
                {
                    circularPopup.m_currentPopup.thread1.Abort();
                }
                if (circularPopup.m_currentPopup.thread2 != null &&
                circularPopup.m_currentPopup.thread2.ThreadState != ThreadState.Stopped)
                {
                    circularPopup.m_currentPopup.thread2.Abort();
                }
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
        #region File saving and opening
        /// <summary>
        /// Creates every control and sets its position, text, shortcut and handler. Find, Find Next
        /// and Replace start disabled, the status strip starts hidden, and Word Wrap, Status Bar
        /// and Circular Menu start checked.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StNotepadForm));
            this.notepadMenu = new SemitransparentForm.StMenuStrip();
            this.fileItem = new System.Windows.Forms.ToolStripMenuItem();
            this.newItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.pagesetupItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printpreviewItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.exitItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editItem = new System.Windows.Forms.ToolStripMenuItem();
            this.formatItem = new System.Windows.Forms.ToolStripMenuItem();
            this.wardwrapItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemDetectUrl = new System.Windows.Forms.ToolStripMenuItem();
            this.OnTopItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fontItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemCircularMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemGestureTip = new System.Windows.Forms.ToolStripMenuItem();
            this.symbolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemZoom100 = new System.Windows.Forms.ToolStripMenuItem();
            this.fullScreenAltEnterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutItem = new System.Windows.Forms.ToolStripMenuItem();
            this.registerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new StStatusStrip();
            this.slbCharacters = new System.Windows.Forms.ToolStripStatusLabel();
            this.slbWord = new System.Windows.Forms.ToolStripStatusLabel();
            this.slbLine = new System.Windows.Forms.ToolStripStatusLabel();
            this.slbColomn = new System.Windows.Forms.ToolStripStatusLabel();
            this.slbZoomFactor = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.findItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findNextItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceItem = new System.Windows.Forms.ToolStripMenuItem();
            this.goToItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.timedateItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cMenuText = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.textnotepad = new StTextBox();
            this.TPanel.SuspendLayout();
            this.notepadMenu.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // TPanel
            // 
            this.TPanel.AutoScroll = false;
            this.TPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(62)))), ((int)(((byte)(63)))));
            this.TPanel.Controls.Add(this.textnotepad);
            this.TPanel.Controls.Add(this.notepadMenu);
            this.TPanel.Controls.Add(this.statusStrip);
            this.TPanel.Padding = new System.Windows.Forms.Padding(2, 1, 2, 2);
            this.TPanel.Size = new System.Drawing.Size(600, 321);
            // 
            // CloseButton
            // 
            this.CloseButton.BaseColor = System.Drawing.Color.Black;
            this.CloseButton.ButtonText = "";
            this.CloseButton.CornerRadius = 0;
            this.CloseButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F);
            this.CloseButton.HighlightColor = System.Drawing.Color.Transparent;
            this.CloseButton.Image = global::StNotepad.Properties.Resources.close;
            this.CloseButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.CloseButton.ImageSize = new System.Drawing.Size(10, 10);
            this.CloseButton.Location = new System.Drawing.Point(50, 3);
            this.CloseButton.Size = new System.Drawing.Size(22, 22);
            this.CloseButton.TabIndex = 6;
            // 
            // MaximizeButton
            // 
            this.MaximizeButton.BaseColor = System.Drawing.Color.Black;
            this.MaximizeButton.CornerRadius = 0;
            this.MaximizeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.25F);
            this.MaximizeButton.HighlightColor = System.Drawing.Color.Transparent;
            this.MaximizeButton.Image = global::StNotepad.Properties.Resources.maximize1;
            this.MaximizeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MaximizeButton.ImageSize = new System.Drawing.Size(9, 9);
            this.MaximizeButton.Location = new System.Drawing.Point(25, 3);
            this.MaximizeButton.Size = new System.Drawing.Size(22, 22);
            this.MaximizeButton.TabIndex = 5;
            // 
            // MinimizeButton
            // 
            this.MinimizeButton.BaseColor = System.Drawing.Color.Black;
            this.MinimizeButton.ButtonText = "";
            this.MinimizeButton.CornerRadius = 0;
            this.MinimizeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimizeButton.HighlightColor = System.Drawing.Color.Transparent;
            this.MinimizeButton.Image = global::StNotepad.Properties.Resources.minimize;
            this.MinimizeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.MinimizeButton.ImageSize = new System.Drawing.Size(10, 10);
            this.MinimizeButton.Location = new System.Drawing.Point(0, 3);
            this.MinimizeButton.Size = new System.Drawing.Size(22, 22);
            this.MinimizeButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            // 
            // HelpStButton
            // 
            this.HelpStButton.CornerRadius = 0;
            this.HelpStButton.Location = new System.Drawing.Point(-25, 3);
            this.HelpStButton.Size = new System.Drawing.Size(22, 22);
            // 
            // notepadMenu
            // 
            this.notepadMenu.ClickThrough = true;
            this.notepadMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileItem,
            this.editItem,
            this.formatItem,
            this.viewToolStripMenuItem,
            this.helpItem});
            this.notepadMenu.Location = new System.Drawing.Point(2, 1);
            this.notepadMenu.Name = "notepadMenu";
            this.notepadMenu.Size = new System.Drawing.Size(596, 24);
            this.notepadMenu.SuppressHighlighting = true;
            this.notepadMenu.TabIndex = 5;
            // 
            // fileItem
            // 
            this.fileItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newItem,
            this.openItem,
            this.toolStripSeparator1,
            this.saveItem,
            this.saveAsItem,
            this.toolStripSeparator2,
            this.pagesetupItem,
            this.printpreviewItem,
            this.printItem,
            this.toolStripSeparator3,
            this.exitItem});
            this.fileItem.Name = "fileItem";
            this.fileItem.Size = new System.Drawing.Size(37, 20);
            this.fileItem.Text = "&File";
            // 
            // newItem
            // 
            this.newItem.Name = "newItem";
            this.newItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newItem.Size = new System.Drawing.Size(155, 22);
            this.newItem.Text = "&New";
            this.newItem.Click += new System.EventHandler(this.newItem_Click);
            // 
            // openItem
            // 
            this.openItem.Name = "openItem";
            this.openItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openItem.Size = new System.Drawing.Size(155, 22);
            this.openItem.Text = "&Open...";
            this.openItem.Click += new System.EventHandler(this.openItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(152, 6);
            // 
            // saveItem
            // 
            this.saveItem.Name = "saveItem";
            this.saveItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveItem.Size = new System.Drawing.Size(155, 22);
            this.saveItem.Text = "&Save";
            this.saveItem.Click += new System.EventHandler(this.saveItem_Click);
            // 
            // saveAsItem
            // 
            this.saveAsItem.Name = "saveAsItem";
            this.saveAsItem.Size = new System.Drawing.Size(155, 22);
            this.saveAsItem.Text = "Save &As... ";
            this.saveAsItem.Click += new System.EventHandler(this.saveAsItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(152, 6);
            // 
            // pagesetupItem
            // 
            this.pagesetupItem.Name = "pagesetupItem";
            this.pagesetupItem.Size = new System.Drawing.Size(155, 22);
            this.pagesetupItem.Text = "Page Set&up ...";
            this.pagesetupItem.Click += new System.EventHandler(this.pagesetupItem_Click);
            // 
            // printpreviewItem
            // 
            this.printpreviewItem.Name = "printpreviewItem";
            this.printpreviewItem.Size = new System.Drawing.Size(155, 22);
            this.printpreviewItem.Text = "Print Pre&view";
            this.printpreviewItem.Click += new System.EventHandler(this.printpreviewItem_Click);
            // 
            // printItem
            // 
            this.printItem.Name = "printItem";
            this.printItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P)));
            this.printItem.Size = new System.Drawing.Size(155, 22);
            this.printItem.Text = "&Print...";
            this.printItem.Click += new System.EventHandler(this.printItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(152, 6);
            // 
            // exitItem
            // 
            this.exitItem.Name = "exitItem";
            this.exitItem.Size = new System.Drawing.Size(155, 22);
            this.exitItem.Text = "E&xit";
            this.exitItem.Click += new System.EventHandler(this.exitItem_Click);
            // 
            // editItem
            // 
            this.editItem.Name = "editItem";
            this.editItem.Size = new System.Drawing.Size(39, 20);
            this.editItem.Text = "&Edit";
            // 
            // formatItem
            // 
            this.formatItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wardwrapItem,
            this.menuItemDetectUrl,
            this.OnTopItem,
            this.fontItem,
            this.settingsToolStripMenuItem});
            this.formatItem.Name = "formatItem";
            this.formatItem.Size = new System.Drawing.Size(57, 20);
            this.formatItem.Text = "F&ormat";
            // 
            // wardwrapItem
            // 
            this.wardwrapItem.Checked = true;
            this.wardwrapItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.wardwrapItem.Name = "wardwrapItem";
            this.wardwrapItem.Size = new System.Drawing.Size(157, 22);
            this.wardwrapItem.Text = "&Word Wrap";
            this.wardwrapItem.Click += new System.EventHandler(this.wardwrapItem_Click);
            // 
            // menuItemDetectUrl
            // 
            this.menuItemDetectUrl.CheckOnClick = true;
            this.menuItemDetectUrl.Name = "menuItemDetectUrl";
            this.menuItemDetectUrl.Size = new System.Drawing.Size(157, 22);
            this.menuItemDetectUrl.Text = "&Detect Urls";
            this.menuItemDetectUrl.CheckStateChanged += new System.EventHandler(this.menuItemDetectUrl_CheckStateChanged);
            // 
            // OnTopItem
            // 
            this.OnTopItem.CheckOnClick = true;
            this.OnTopItem.Name = "OnTopItem";
            this.OnTopItem.Size = new System.Drawing.Size(157, 22);
            this.OnTopItem.Text = "Always on T&op";
            this.OnTopItem.CheckStateChanged += new System.EventHandler(this.OnTopItem_CheckStateChanged);
            // 
            // fontItem
            // 
            this.fontItem.Name = "fontItem";
            this.fontItem.Size = new System.Drawing.Size(157, 22);
            this.fontItem.Text = "&Font...";
            this.fontItem.Click += new System.EventHandler(this.fontItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.T)));
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.settingsToolStripMenuItem.Text = "Se&ttings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statusBarToolStripMenuItem,
            this.menuItemCircularMenu,
            this.menuItemGestureTip,
            this.symbolsToolStripMenuItem,
            this.menuItemZoomIn,
            this.menuItemZoomOut,
            this.menuItemZoom100,
            this.fullScreenAltEnterToolStripMenuItem});
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "&View";
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Checked = true;
            this.statusBarToolStripMenuItem.CheckOnClick = true;
            this.statusBarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.statusBarToolStripMenuItem.Text = "Status Bar";
            this.statusBarToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.statusBarToolStripMenuItem_CheckStateChanged);
            // 
            // menuItemCircularMenu
            // 
            this.menuItemCircularMenu.Checked = true;
            this.menuItemCircularMenu.CheckOnClick = true;
            this.menuItemCircularMenu.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemCircularMenu.Name = "menuItemCircularMenu";
            this.menuItemCircularMenu.Size = new System.Drawing.Size(188, 22);
            this.menuItemCircularMenu.Text = "Circular Menu";
            this.menuItemCircularMenu.CheckedChanged += new System.EventHandler(this.EventHandlerCircularMenuOnBackThread);
            // 
            // menuItemGestureTip
            // 
            this.menuItemGestureTip.Checked = true;
            this.menuItemGestureTip.CheckOnClick = true;
            this.menuItemGestureTip.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuItemGestureTip.Name = "menuItemGestureTip";
            this.menuItemGestureTip.Size = new System.Drawing.Size(188, 22);
            this.menuItemGestureTip.Text = "Gesture Tip";
            // 
            // symbolsToolStripMenuItem
            // 
            this.symbolsToolStripMenuItem.Name = "symbolsToolStripMenuItem";
            this.symbolsToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.symbolsToolStripMenuItem.Text = "Symbols";
            this.symbolsToolStripMenuItem.Click += new System.EventHandler(this.symbolsToolStripMenuItem_Click);
            // 
            // menuItemZoomIn
            // 
            this.menuItemZoomIn.Name = "menuItemZoomIn";
            this.menuItemZoomIn.Size = new System.Drawing.Size(188, 22);
            this.menuItemZoomIn.Text = "Zoom in";
            this.menuItemZoomIn.Click += new System.EventHandler(this.menuItemZoomIn_Click);
            // 
            // menuItemZoomOut
            // 
            this.menuItemZoomOut.Name = "menuItemZoomOut";
            this.menuItemZoomOut.Size = new System.Drawing.Size(188, 22);
            this.menuItemZoomOut.Text = "Zoom out";
            this.menuItemZoomOut.Click += new System.EventHandler(this.menuItemZoomOut_Click);
            // 
            // menuItemZoom100
            // 
            this.menuItemZoom100.Name = "menuItemZoom100";
            this.menuItemZoom100.Size = new System.Drawing.Size(188, 22);
            this.menuItemZoom100.Text = "Zoom 100%";
            this.menuItemZoom100.Click += new System.EventHandler(this.menuItemZoom100_Click);
            // 
            // fullScreenAltEnterToolStripMenuItem
            // 
            this.fullScreenAltEnterToolStripMenuItem.Name = "fullScreenAltEnterToolStripMenuItem";
            this.fullScreenAltEnterToolStripMenuItem.ShortcutKeyDisplayString = "Alt+Enter";
            this.fullScreenAltEnterToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.fullScreenAltEnterToolStripMenuItem.Text = "Full Screen";
            this.fullScreenAltEnterToolStripMenuItem.Click += new System.EventHandler(this.toggleFullscreen);
            // 
            // helpItem
            // 
            this.helpItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutItem,
            this.registerToolStripMenuItem});
            this.helpItem.Name = "helpItem";
            this.helpItem.Size = new System.Drawing.Size(44, 20);
            this.helpItem.Text = "&Help";
            // 
            // aboutItem
            // 
            this.aboutItem.Name = "aboutItem";
            this.aboutItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.aboutItem.Size = new System.Drawing.Size(185, 22);
            this.aboutItem.Text = "&About StNotepad";
            this.aboutItem.Click += new System.EventHandler(this.aboutItem_Click);
            // 
            // registerToolStripMenuItem
            // 
            this.registerToolStripMenuItem.Name = "registerToolStripMenuItem";
            this.registerToolStripMenuItem.Size = new System.Drawing.Size(185, 22);
            this.registerToolStripMenuItem.Text = "Register";
            this.registerToolStripMenuItem.Click += new System.EventHandler(this.registerToolStripMenuItem_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.slbCharacters,
            this.slbWord,
            this.slbLine,
            this.slbColomn,
            this.slbZoomFactor});
            this.statusStrip.Location = new System.Drawing.Point(2, 297);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(596, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 6;
            this.statusStrip.Visible = false;
            this.statusStrip.VisibleChanged += new System.EventHandler(this.statusStrip_VisibleChanged);
            // 
            // slbCharacters
            // 
            this.slbCharacters.Name = "slbCharacters";
            this.slbCharacters.Size = new System.Drawing.Size(49, 17);
            this.slbCharacters.Text = "Chars: 0";
            // 
            // slbWord
            // 
            this.slbWord.Name = "slbWord";
            this.slbWord.Size = new System.Drawing.Size(53, 17);
            this.slbWord.Text = "Words: 0";
            // 
            // slbLine
            // 
            this.slbLine.Name = "slbLine";
            this.slbLine.Size = new System.Drawing.Size(52, 17);
            this.slbLine.Text = "Line: 1/1";
            // 
            // slbColomn
            // 
            this.slbColomn.Name = "slbColomn";
            this.slbColomn.Size = new System.Drawing.Size(62, 17);
            this.slbColomn.Text = "Column: 1";
            // 
            // slbZoomFactor
            // 
            this.slbZoomFactor.Name = "slbZoomFactor";
            this.slbZoomFactor.Size = new System.Drawing.Size(76, 17);
            this.slbZoomFactor.Text = "Zoom : 100%";
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(161, 6);
            // 
            // findItem
            // 
            this.findItem.Enabled = false;
            this.findItem.Name = "findItem";
            this.findItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.F)));
            this.findItem.Size = new System.Drawing.Size(164, 12);
            this.findItem.Text = "&Find...";
            this.findItem.Click += new System.EventHandler(this.findItem_Click);
            // 
            // findNextItem
            // 
            this.findNextItem.Enabled = false;
            this.findNextItem.Name = "findNextItem";
            this.findNextItem.ShortcutKeys = System.Windows.Forms.Keys.F3;
            this.findNextItem.Size = new System.Drawing.Size(164, 22);
            this.findNextItem.Text = "Find &Next";
            this.findNextItem.Click += new System.EventHandler(this.findNextItem_Click);
            // 
            // replaceItem
            // 
            this.replaceItem.Enabled = false;
            this.replaceItem.Name = "replaceItem";
            this.replaceItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.H)));
            this.replaceItem.Size = new System.Drawing.Size(164, 22);
            this.replaceItem.Text = "&Replace";
            this.replaceItem.Click += new System.EventHandler(this.replaceItem_Click);
            // 
            // goToItem
            // 
            this.goToItem.Name = "goToItem";
            this.goToItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.G)));
            this.goToItem.Size = new System.Drawing.Size(164, 22);
            this.goToItem.Text = "&Go To...";
            this.goToItem.Click += new System.EventHandler(this.goToItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(161, 6);
            // 
            // timedateItem
            // 
            this.timedateItem.Name = "timedateItem";
            this.timedateItem.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.timedateItem.Size = new System.Drawing.Size(164, 22);
            this.timedateItem.Text = "Time/&Date";
            this.timedateItem.Click += new System.EventHandler(this.timedateItem_Click);
            // 
            // cMenuText
            // 
            this.cMenuText.Name = "cMenuText";
            this.cMenuText.Size = new System.Drawing.Size(61, 4);
            // 
            // textnotepad
            // 
            this.textnotepad.AcceptsTab = true;
            this.textnotepad.AllowDrop = true;
            this.textnotepad.BackColor = System.Drawing.Color.White;
            this.textnotepad.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.textnotepad.DetectUrls = false;
            this.textnotepad.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textnotepad.EnableAutoDragDrop = true;
            this.textnotepad.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.textnotepad.ForeColor = System.Drawing.Color.WhiteSmoke;
            this.textnotepad.HideSelection = false;
            this.textnotepad.Location = new System.Drawing.Point(2, 25);
            this.textnotepad.Name = "textnotepad";
            this.textnotepad.ShortcutsEnabled = false;
            this.textnotepad.Size = new System.Drawing.Size(596, 294);
            this.textnotepad.TabIndex = 0;
            this.textnotepad.Text = "";
            this.textnotepad.UrlColor = System.Drawing.Color.Aqua;
            this.textnotepad.LinkClicked += new System.Windows.Forms.LinkClickedEventHandler(this.textnotepad_LinkClicked);
            this.textnotepad.TextChanged += new System.EventHandler(this.textnotepad_TextChanged);
            // 
            // StNotepadForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScroll = false;
            this.ClientSize = new System.Drawing.Size(600, 350);
            this.ControlBoxHeight = 28;
            this.CornerRadius = 0;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 0);
            this.Minimumsize = new System.Drawing.Size(200, 150);
            this.Name = "StNotepadForm";
            this.OverlayKey = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(62)))), ((int)(((byte)(63)))));
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Untitled - StNotepad";
            this.TransparencyKey = System.Drawing.Color.FromArgb(((int)(((byte)(129)))), ((int)(((byte)(130)))), ((int)(((byte)(131)))));
            this.TPanel.ResumeLayout(false);
            this.TPanel.PerformLayout();
            this.notepadMenu.ResumeLayout(false);
            this.notepadMenu.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        //Code for close event
        private void exitItem_Click(object sender, System.EventArgs e)
        {
            // Goes through the Closing handler, so unsaved text still gets a prompt.
            this.Close();
        }

        //Code for New,Open Click
        private void newItem_Click(object Sender, System.EventArgs e)
        {
            // Clears at once if nothing is unsaved, or if the document is untitled and empty.
            // Otherwise it asks Yes/No/Cancel: Yes saves and stops if the text is still modified
            // afterwards, No discards, and Cancel keeps everything.
            if (
                textnotepad.Modified == false ||
                (((FileName == null || FileName == "")) && (textnotepad.Text == "")))
            {
                this.textnotepad.Modified = false;
                this.textnotepad.Clear();
                // Zoom goes back to 100% for the new document.
                textnotepad.ZoomFactor = 1.0f;
                // Empties the path, so the setter shows "Untitled" in the caption.
                FileName = String.Empty;
                // Current Encoding Format to Default
                defENCODING = System.Text.Encoding.Default;

                FileUpdated = false;
            }
            else
            {
                // filesavedInfo is the full path, or "Untitled" for a new document.
                string sWork = String.Format("The text in the {0} file has changed. Do you want to save the changes? ", filesavedInfo);
                DialogResult result = MessageBox.Show(this, sWork, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

                if (result == DialogResult.Yes)
                {
                    this.saveItem_Click(Sender, e);
                    // saveItem_Click leaves Modified true when the Save As dialog was cancelled or
                    // the write failed. Returning here keeps the user's text.
                    if (textnotepad.Modified)
                        return;
                    this.textnotepad.Clear();
                    textnotepad.ZoomFactor = 1.0f;
                    FileName = String.Empty;
                    // Current Encoding Format to Default
                    defENCODING = System.Text.Encoding.Default;
                }
                else if (result == DialogResult.No)
                {
                    this.textnotepad.Clear();
                    textnotepad.ZoomFactor = 1.0f;
                    FileName = String.Empty;
                    // Current Encoding Format to Default
                    defENCODING = System.Text.Encoding.Default;
                }
            }
            // Runs on every path, including Cancel.
            this.textnotepad.SelectionStart = 0;
        }

        /// <summary>
        /// Shows the save dialog; any result other than Cancel writes the file. The old watcher is
        /// dropped before the write and a new one is made for the new path afterwards, and the
        /// encoding picked in the dialog becomes the one used by later saves.
        /// </summary>
        private void saveAsItem_Click(object Sender, System.EventArgs e)
        {
            try
            {
                // The dialog is created once and reused on later calls.
                if (sdFile == null)
                {
                    sdFile = new SaveFileDialogWithEncoding();
                    sdFile.DefaultExt = "txt";
                    sdFile.Filter = "Text File| *.txt|All Files|*.*";
                }

                DialogResult result = sdFile.ShowDialog();

                if (result != DialogResult.Cancel)
                {
                    if (filewatcherobj != null)
                    {
                        filewatcherobj.Dispose();
                        filewatcherobj = null;
                    }
                    // Assigning FileName here also updates the caption through the property
                    // setter.
                    FileName = sdFile.FileName;
                    defENCODING = sdFile.EncodingType;
                    //Instantiate and write
                    using (FileStream Outputfile = new FileStream(FileName, FileMode.Create, FileAccess.Write))
                    {
                        // The writer is not disposed; only the FileStream is. That is why the
                        // Flush below is needed to get the buffered text into the file.
                        StreamWriter SourceFile = new StreamWriter(Outputfile, sdFile.EncodingType);

                        // The text box separates lines with "\n". This turns "a\nb" into "a\r\nb"
                        // for the file.
                        string str = textnotepad.Text.Replace("\n", System.Environment.NewLine);
                        SourceFile.Write(str);

                        SourceFile.Flush();
                    }
                    // The document is marked clean only after the write succeeded. An exception
                    // skips this and goes to the catch.
                    textnotepad.Modified = false;

                    filewatcherobj = new FileWatcherClass(FileName);
                    filewatcherobj.OnFileChange += new FileWatcherClass.FileChange(FileHasChanged);

                    FileUpdated = false;
                }
            }
            catch
            {
                MessageBox.Show(this, "Error occured while saving file", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Uses the same rules as New: open at once when there is nothing to save, otherwise ask,
        /// and on Yes continue only if the save left the text unmodified.
        /// </summary>
        private void openItem_Click(object Sender, System.EventArgs e)
        {
            if (textnotepad.Modified == false)
            {
                openFile();
            }
            else
            {
                if (((FileName == null || FileName == "") && (textnotepad.Text == "")))
                {
                    openFile();
                }
                else
                {
                    string sWork = String.Format("The text in the {0} file has changed. Do you want to save the changes? ", filesavedInfo);
                    DialogResult result = MessageBox.Show(this, sWork, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

                    if (result == DialogResult.Yes)
                    {
                        this.saveItem_Click(Sender, e);
                        if (!textnotepad.Modified)
                            openFile();
                    }
                    else if (result == DialogResult.No)
                    {
                        openFile();
                    }
                }

            }
            this.textnotepad.SelectionStart = 0;
        }

        // Code to open file
        private void openFile()
        {
            // The open dialog is created once and reused on later calls.
            if (odFile == null)
            {
                odFile = new OpenFileDialogWithEncoding();
            }

            DialogResult result = odFile.ShowDialog(this);
            if (result != DialogResult.Cancel)
            {
                // The text is cleared and zoom reset only after the dialog returned something
                // other than Cancel.
                this.textnotepad.Clear();
                textnotepad.ZoomFactor = 1.0f;
                FileName = odFile.FileName;

                // FileShare.ReadWrite allows opening a file that another program currently has
                // open for writing.
                System.IO.Stream sr = new System.IO.FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
                // Remembers the encoding picked in the dialog, so Save writes the file back the
                // same way.
                defENCODING = odFile.EncodingType;
                StreamReader sourceFile = new StreamReader(sr, odFile.EncodingType);
                this.textnotepad.Text = sourceFile.ReadToEnd();

                sourceFile.Close();
                sr.Close();

                // The old watcher is disposed before the new one is made for the opened path.
                if (filewatcherobj != null)
                {
                    filewatcherobj.Dispose();
                }

                filewatcherobj = new FileWatcherClass(FileName);
                filewatcherobj.OnFileChange += new FileWatcherClass.FileChange(FileHasChanged);

                // Rebuilds the caption without an asterisk.
                FileUpdated = false;
            }

        }

        // Code to open file
        private void openFile(string fileToOpen)
        {
            // Opens a known path without any dialog, detecting the encoding from the file. The
            // drop handler uses it.
            FileName = fileToOpen;
            this.textnotepad.Clear();
            textnotepad.ZoomFactor = 1.0f;
            defENCODING = OpenFileDialogWithEncoding.GetFileEncoding(FileName);
            TextReader tr = new StreamReader(FileName, defENCODING);

            this.textnotepad.Text = tr.ReadToEnd();
            tr.Close();

            if ((filewatcherobj) != null)
                filewatcherobj.Dispose();
            filewatcherobj = new FileWatcherClass(FileName);
            filewatcherobj.OnFileChange += new FileWatcherClass.FileChange(FileHasChanged);

            FileUpdated = false;
        }
        #endregion
        #region Code to file changed and reload file
        // Check the window is opened and files changed
        private void StNotepadForm_Activated(object sender, System.EventArgs e)
        {
            // The flag is cleared before the prompt, so one outside change is asked about only
            // once.
            if (isFileModifed == true)
            {
                isFileModifed = false;
                DisplayFileReLoadMethod();
            }
        }

        private void BaseForm_GotFocus(object sender, System.EventArgs e)
        {
            // Focus given to the base form is passed on to the text box.
            this.textnotepad.Select();
        }

        /// <summary>
        /// Method to confirm wheater to reload the changed file
        /// </summary>
        private void DisplayFileReLoadMethod()
        {
            // Only Yes reloads. No keeps the editor's text and also leaves the flag cleared.
            DialogResult resultOfDialogYNC;
            resultOfDialogYNC = MessageBox.Show(filesavedInfo + "\n" + "\n" + "\n" + " This file has been modified outside this editor, do you want to reload it?", "StNotepad", MessageBoxButtons.YesNo);
            if (resultOfDialogYNC == DialogResult.Yes)
            {
                // A new thread is made for each reload. It only marshals back to the UI thread.
                threadFileChange = new Thread(new ThreadStart(ExecuteHandleFilesChange));
                threadFileChange.Start();
            }
        }

        private delegate void textnotepadInvoke();

        //Executable Method
        private void ExecuteHandleFilesChange()
        {
            // On the worker thread InvokeRequired is true, so Invoke runs handleFilesChange on the
            // UI thread and blocks the worker until it returns.
            if (textnotepad.InvokeRequired)
            {
                //Defining a delegate
                textnotepadInvoke myDelg = new textnotepadInvoke(handleFilesChange);
                //delegating into a method
                this.Invoke(myDelg);
            }
        }

        //Method to reload the file changed
        private void handleFilesChange()
        {
            // In restricted mode the reload is replaced by the Register dialog.
            if (isInValidLicense)
            {
                this.registerToolStripMenuItem_Click(this, null); return;
            }
            this.textnotepad.Text = "";
            // Reads the file with the stored encoding, then marks the document clean and the
            // caption plain.
            TextReader tr = new StreamReader(FileName, defENCODING);
            this.textnotepad.Text = tr.ReadToEnd();
            textnotepad.Modified = false;
            FileUpdated = false;
            tr.Close();
        }

        /// <summary>
        /// After watchout the changed file it always goes here
        /// </summary>
        public void FileHasChanged(object sender, FileSystemEventArgs e)
        {
            // Only raises the flag. The Activated handler on the UI thread reads it, so no control
            // is touched from this callback.
            this.isFileModifed = true;
        }
        #endregion
        #region Save File

        /// <summary>
        /// In case if the file has been opened in the graphics file ,Save will accepts the same file name and Extension
        /// </summary>
        private void saveItem_Click(object Sender, System.EventArgs e)
        {
            // An untitled document goes to Save As. Otherwise the file is rewritten in defENCODING
            // while its watcher is paused, and the watcher is turned back on both after success
            // and in the catch.
            try
            {
                if (FileName == null || FileName == String.Empty)
                {
                    saveAsItem_Click(Sender, e);
                }
                else
                {
                    if (filewatcherobj != null)
                        filewatcherobj.EnableWatcher = false;
                    // FileMode.Create truncates the existing file before the text is written.
                    using (FileStream Outputfile = new FileStream(FileName, FileMode.Create, FileAccess.Write))
                    {
                        // Not disposed; the Flush below writes the buffered text before the stream
                        // closes.
                        StreamWriter SourceFile = new StreamWriter(Outputfile, defENCODING);

                        string str = textnotepad.Text.Replace("\n", System.Environment.NewLine);
                        SourceFile.Write(str);
                        SourceFile.Flush();
                    }
                    textnotepad.Modified = false;
                    FileUpdated = false;
                    if (filewatcherobj != null)
                        filewatcherobj.EnableWatcher = true;
                }
            }
            catch
            {
                // Modified stays true, and New, Open, drop and close read that as a failed save.
                if (filewatcherobj != null)
                    filewatcherobj.EnableWatcher = true;
                MessageBox.Show(this, "Error occured while saving file", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        #endregion
        #region Print
        /// <summary>
        /// Page Setup Dialog Box
        /// </summary>
        private void pagesetupItem_Click(object Sender, System.EventArgs e)
        {
            // The page setup dialog is created once. It edits the page settings of the shared
            // MyDoc.
            if (pageSetupDlg == null)
            {
                pageSetupDlg = new System.Windows.Forms.PageSetupDialog();
            }

            PrintDocument printDoc = new PrintDocument();

            // The document name is the file name with its extension, or "Untitled".
            if (FileName != null && FileName != "")
            {
                MyDoc.DocumentName = Path.GetFileName(FileName);
            }
            else
                MyDoc.DocumentName = "Untitled";

            // Re-formates the text into Windows' newline format and
            // passes the new text to the print function.
            string txtText = textnotepad.Text.Replace("\n", System.Environment.NewLine);
            // The text and font are copied into MyDoc on every call, so page setup, print and
            // preview always use the current text.
            MyDoc.Text = txtText;
            MyDoc.Font = textnotepad.Font;
            pageSetupDlg.Document = MyDoc;
            pageSetupDlg.ShowDialog();

        }

        /// <summary>
        /// Print Dialog Box
        /// </summary>
        private void printItem_Click(object Sender, System.EventArgs e)
        {
            if (pdPrint == null)
            {
                pdPrint = new PrintDialog();
            }

            if (FileName != null && FileName != "")
            {
                MyDoc.DocumentName = Path.GetFileName(FileName);
            }
            else
                MyDoc.DocumentName = "Untitled";

            // Re-formates the text into Windows' newline format and
            // passes the new text to the print function.
            string txtText = textnotepad.Text.Replace("\n", System.Environment.NewLine);
            MyDoc.Text = txtText;
            MyDoc.Font = textnotepad.Font;
            pdPrint.Document = MyDoc;
            // UseEXDialog shows the newer Windows print dialog in place of the older one.
            pdPrint.UseEXDialog = true;
            if (pdPrint.ShowDialog() == DialogResult.OK)
            {
                // An error while printing only shows a message; the document stays as it is.
                try
                {
                    pdPrint.Document.Print();
                }
                catch
                {
                    MessageBox.Show(this, "Error While Printing ", "Print Error", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }

        }

        /// <summary>
        /// To print the print preview between the application
        /// </summary>
        private void printpreviewItem_Click(object Sender, System.EventArgs e)
        {
            // The preview dialog is made once, at 800 by 600, without an icon.
            if (previewDlg == null)
            {
                previewDlg = new PrintPreviewDialog();
                previewDlg.ShowIcon = false;
                previewDlg.Height = 600;
                previewDlg.Width = 800;
            }

            if (FileName != null && FileName != "")
            {
                MyDoc.DocumentName = Path.GetFileName(FileName);
            }
            else
                MyDoc.DocumentName = "Untitled";


            //Re-formates the text into Windows' newline format and
            //passes the new text to the print function.
            string txtText = textnotepad.Text.Replace("\n", System.Environment.NewLine);
            MyDoc.Text = txtText;
            MyDoc.Font = textnotepad.Font;

            previewDlg.Document = MyDoc;
            previewDlg.ShowDialog();
            // From now on MyDoc prints through a StandardPrintController, which shows no progress
            // dialog. This applies only after a preview has been opened.
            MyDoc.PrintController = new StandardPrintController();
        }
        #endregion
        #region Time/Date

        //Code to Insert Time and Date Click
        private void timedateItem_Click(object Sender, System.EventArgs e)
        {
            // This line copies the system time into the Text box.
            string str;
            // Writes the short time, a space and the short date in the current culture, replacing
            // any selected text.
            DateTime time = DateTime.Now;
            str = time.ToShortTimeString() + " " + DateTime.Now.ToShortDateString();
            textnotepad.SelectedText = str;
        }
        #endregion
        #region Word Wrap Property

        // Word Wrap Property On/Off
        private void wardwrapItem_Click(object Sender, System.EventArgs e)
        {
            // Modified is saved and restored around the wrap toggle and the link refresh, so both
            // leave the document's unsaved state as it was.
            bool oldMod = textnotepad.Modified;
            wardwrapItem.Checked = !(wardwrapItem.Checked);
            textnotepad.WordWrap = wardwrapItem.Checked;
            if (textnotepad.detectUrls)
            {
                textnotepad.UpdateLinks();
            }
            textnotepad.Modified = oldMod;
            FileUpdated = textnotepad.Modified;
            // Go To is turned off whenever wrap is on, the same rule the load handler applies.
            goToItem.Enabled = !textnotepad.WordWrap;
        }
        #endregion
        #region Font

        // Font Dialog Box
        private void fontItem_Click(object Sender, System.EventArgs e)
        {
            //Set the font Dialog Box
            if (fdFontDlg == null)
                fdFontDlg = new FontDialog();

            // The dialog opens with the current main font selected.
            fdFontDlg.Font = MainFont;

            // To show the font dialog box 
            DialogResult result = fdFontDlg.ShowDialog();

            //To the set the font
            if (result == DialogResult.OK)
            {
                bool oldMod = textnotepad.Modified;
                // MainFont follows the choice. SetSettingsInFile later stores textnotepad.Font.
                MainFont = fdFontDlg.Font;

                // Sets the text Font property of Textbox=FontSelected
                textnotepad.Font = fdFontDlg.Font;
                textnotepad.Modified = oldMod;

                FileUpdated = textnotepad.Modified;
            }

        }

        #endregion
        #region URLs

        private void menuItemDetectUrl_CheckStateChanged(object sender, EventArgs e)
        {
            // Applies URL detection to the existing text with UpdateLinks, keeping the unsaved
            // state unchanged.
            bool oldMod = textnotepad.Modified;
            textnotepad.detectUrls = menuItemDetectUrl.Checked;
            textnotepad.UpdateLinks();
            textnotepad.Modified = oldMod;
            FileUpdated = textnotepad.Modified;
        }
        #endregion
        #region About Dialog

        //Code to Aboutme Click
        private void aboutItem_Click(object Sender, System.EventArgs e)
        {
            // A new About window is made each time and kept in desc, so
            // OnTopItem_CheckStateChanged can reach it while it is open.
            desc = new Aboutme();

            //Display About
            desc.MdiParent = this;
            desc.TopMost = TopMost;
            desc.ShowDialog(this);

        }
        #endregion
        #region Find
        /// <summary>
        /// Enables saving, enables searching only for non-empty text, refreshes the line count,
        /// adds the caption asterisk when modified, updates the status bar and asks for a new
        /// taskbar thumbnail.
        /// </summary>
        internal void textnotepad_TextChanged(object sender, EventArgs e)
        {
            saveItem.Enabled = true;
            saveAsItem.Enabled = true;

            if (textnotepad.Text != String.Empty)
            {
                findItem.Enabled = true;
                findNextItem.Enabled = true;
                replaceItem.Enabled = true;
            }
            else
            {
                findItem.Enabled = false;
                findNextItem.Enabled = false;
                replaceItem.Enabled = false;
            }
            // "a\nb" gives 2 lines. Empty text gives 0, which becomes 1, so Go To and the status
            // bar never show 0.
            MaxLineNumber = textnotepad.Lines.Length;
            if (MaxLineNumber == 0)
                MaxLineNumber = 1;

            // Only the dirty caption is set here. Loads that leave Modified false do not add an
            // asterisk.
            if (textnotepad.Modified)
            {
                FileUpdated = true;
            }

            if (statusStrip.Visible)
            {
                statusBarLabel_Update();
            }

            if (TaskBarThumbnail != null)
            {
                TaskBarThumbnail.OnThumbnailBitmapRequested();
            }
        }

        internal void SettingZoom(object sender, EventArgs e)
        {
            if (statusStrip.Visible)
            {
                // ZoomFactor 1.2 gives 120 and "Zoom : 120%". The label is updated only while the
                // strip is visible; statusBarLabel_Update refreshes it when the strip is shown.
                int factorValue = Convert.ToInt32(textnotepad.ZoomFactor * 100);
                slbZoomFactor.Text = "Zoom : " + factorValue.ToString() + "%";
            }
        }

        /// <summary>
        /// Swaps the maximize button image between the maximized and normal pictures, disposing the
        /// old image first. Errors from that dispose are ignored.
        /// </summary>
        private void StForm_VisibleChanged(object sender, EventArgs e)
        {
            if (cMyWindowState != this.WindowState)
            {
                if (this.WindowState == FormWindowState.Maximized)
                {
                    try
                    {
                        if (MaximizeButton.Image != null)
                        {
                            MaximizeButton.Image.Dispose();
                        }
                    }
                    catch { }
                    MaximizeButton.Image = global::StNotepad.Properties.Resources.maximize2;
                }
                else
                {
                    try
                    {
                        if (MaximizeButton.Image != null)
                        {
                            MaximizeButton.Image.Dispose();
                        }
                    }
                    catch { }
                    MaximizeButton.Image = global::StNotepad.Properties.Resources.maximize1;
                }

                cMyWindowState = this.WindowState;
            }
        }
        #endregion
        #region Drag and Drop Event to do

        public void StNotepadForm_DragEnter(object sender, DragEventArgs e)
        {
            // Files are accepted anywhere on the form. Text is accepted only over the text box
            // area and only while auto drag-drop is on; otherwise the effect stays None.
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                e.Effect = DragDropEffects.All;
            }
            else if (e.Data.GetDataPresent(DataFormats.Text, false) && textnotepad.EnableAutoDragDrop)
            {
                // Mouse position minus form location, tested against the same text box area that
                // WndProcCustom uses.
                Point screenPoint = new Point(Control.MousePosition.X - Location.X, Control.MousePosition.Y - Location.Y);
                Rectangle rectText = textnotepad.ClientRectangle;
                rectText.Location = new Point(this.Indent, textnotepad.Location.Y + this.ControlBoxHeight + this.Indent + 2);

                if (rectText.Contains(screenPoint))
                {
                    if (e.Data.GetDataPresent(DataFormats.Text, false))
                    {
                        e.Effect = DragDropEffects.Move;
                    }
                }
            }
        }

        public void StNotepadForm_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop, false))
            {
                // Only the first dropped file is opened. The save prompt follows the same rules as
                // New and Open.
                string[] FileList = (string[])e.Data.GetData(DataFormats.FileDrop);
                if (textnotepad.Modified == false)
                {
                    FileName = FileList[0];
                    openFile(FileName);
                }
                else
                {
                    if (((FileName == null || FileName == "") && (textnotepad.Text == "")))
                    {
                        FileName = FileList[0];
                        openFile(FileName);
                    }
                    else
                    {
                        string sWork = String.Format("The text in the {0} file has changed. Do you want to save the changes? ", filesavedInfo);
                        DialogResult result = MessageBox.Show(this, sWork, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);

                        if (result == DialogResult.Yes)
                        {
                            this.saveItem_Click(sender, e);
                            if (textnotepad.Modified)
                                return;
                            FileName = FileList[0];
                            openFile(FileName);
                        }
                        else if (result == DialogResult.No)
                        {
                            FileName = FileList[0];
                            openFile(FileName);
                        }
                    }

                }
                // Runs after any file drop, including a cancelled prompt.
                this.textnotepad.SelectionStart = 0;
                return;

            }
            else if (e.Data.GetDataPresent(DataFormats.Text, false) && textnotepad.EnableAutoDragDrop)
            {
                // Dropped text: a button press is sent at the drop point to move the caret there,
                // then the text is inserted in place of the selection and links are refreshed from
                // the insert start.
                Point screenPoint = new Point(Control.MousePosition.X - Location.X, Control.MousePosition.Y - Location.Y);
                Rectangle rectText = textnotepad.ClientRectangle;
                rectText.Location = new Point(this.Indent, textnotepad.Location.Y + this.ControlBoxHeight + this.Indent + 2);

                if (rectText.Contains(screenPoint))
                {

                    Point clientPoint = new Point(screenPoint.X - this.Indent, screenPoint.Y - textnotepad.Location.Y - this.ControlBoxHeight - this.Indent - 2);
                    IntPtr lParam = Win32API.MakeLParam(clientPoint);

                    Win32API.SendMessage(textnotepad.Handle, Win32API.WM_LBUTTONDOWN, new IntPtr(0), lParam);

                    int savestart = textnotepad.SelectionStart;
                    textnotepad.SelectedText = Convert.ToString(e.Data.GetData(DataFormats.Text));
                    textnotepad.UpdatePastedLinks(savestart);
                }
            }
        }

        #endregion
        #region Code to file save on form closing...

        /// <summary>
        /// When user try to close application it just asks the save confirmation and closes the form
        /// </summary>
        private void StNotepadForm_Closing(object sender, CancelEventArgs e)
        {
            // shouldCancel stays true unless this close is being cancelled. While true, the
            // cleanup below runs.
            bool shouldCancel = true;
            if (textnotepad.Modified == true)
            {
                // No prompt for an untitled empty document, or while the form is already being
                // disposed.
                if (!((FileName == null || FileName == "") && (textnotepad.Text == "")) && !base.Disposing)
                {
                    string sWork = String.Format("The text in the {0} file has changed. Do you want to save the changes? ", filesavedInfo);
                    DialogResult result = MessageBox.Show(this, sWork, this.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation);
                    if (result == DialogResult.Yes)
                    {
                        saveItem_Click(sender, e);
                    }
                    // Cancel, or Yes followed by a save that left the text modified, keeps the
                    // window open and skips the cleanup.
                    if (result == DialogResult.Cancel || (result == DialogResult.Yes && textnotepad.Modified))
                    {
                        shouldCancel = false;
                        e.Cancel = true;
                    }
                }
            }

            if (shouldCancel)
            {
                if (settings != null && !settings.IsDisposed)
                {
                    // An open settings window gets its cancel handler called before the settings
                    // file is written.
                    settings.btnCancel_Click(null, null);
                }
                if (!isInValidLicense)
                {
                    // Settings are written only outside restricted mode.
                    SetSettingsInFile();
                }

                // When there is an owner, the base form is hidden over 50 ms and the owner over
                // 250 ms, both collapsing toward the center.
                if (this.BaseForm.Owner != null)
                {
                    AnimateWindow(this.BaseForm.Handle, 50, AW_CENTER | AW_HIDE);
                    AnimateWindow(this.BaseForm.Owner.Handle, 250, AW_CENTER | AW_HIDE);
                }
            }
        }
        #endregion
        #region Settings

        /// <summary>
        /// Builds a SettingsClass from this form, then copies window geometry, on-top, URL
        /// detection, status bar, wrap and font back from the stored file. The file therefore keeps
        /// those values and takes the rest from the new object. It does nothing in restricted mode,
        /// and any error is ignored.
        /// </summary>
        internal void SetSettingsVariables()
        {
            try
            {
                if (!isInValidLicense)
                {
                    //store in a file
                    string path = Application.LocalUserAppDataPath + "\\setting.tmp";

                    SettingsClass filedata;
                    SettingsClass settingdata = new SettingsClass(this);
                    if (System.IO.File.Exists(path))
                    {
                        // The stored file is read with BinaryFormatter. A missing file gives a
                        // default SettingsClass instead.
                        BinaryFormatter formatter = new BinaryFormatter();
                        using (Stream sdf = System.IO.File.Open(path, FileMode.Open))
                            filedata = (SettingsClass)formatter.Deserialize(sdf);
                    }
                    else
                    {
                        filedata = new SettingsClass();
                    }
                    settingdata.WindowSize = filedata.WindowSize;
                    settingdata.WindowState = filedata.WindowState;
                    settingdata.Location = filedata.Location;
                    settingdata.AlwaysOnTop = filedata.AlwaysOnTop;
                    settingdata.DetectUrls = filedata.DetectUrls;
                    settingdata.StatusBarVisible = filedata.StatusBarVisible;
                    settingdata.WordWrap = filedata.WordWrap;
                    settingdata.TextFont = filedata.TextFont;
                    BinaryFormatter bf = new BinaryFormatter();
                    using (Stream stm = System.IO.File.Create(path))
                        bf.Serialize(stm, settingdata);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the stored settings (or defaults), overwrites window geometry, view toggles and
        /// font with current values, and writes the file back. Fields such as colors and theme keep
        /// what the file had. Any error is ignored.
        /// </summary>
        private void SetSettingsInFile()
        {
            try
            {
                //store in a file
                string path = Application.LocalUserAppDataPath + "\\setting.tmp";

                SettingsClass data;
                if (System.IO.File.Exists(path))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    using (Stream sdf = System.IO.File.Open(path, FileMode.Open))
                        data = (SettingsClass)formatter.Deserialize(sdf);
                }
                else
                {
                    data = new SettingsClass();
                }
                if (isFormFullScreenmode)
                {
                    // In full screen the normal bounds and the state from before full screen are
                    // saved, so the next start does not begin in full screen.
                    data.WindowState = savedWindowState;
                    data.Location = this.RestoreBounds.Location;
                    data.WindowSize = this.RestoreBounds.Size;
                }
                else
                {
                    data.WindowState = this.WindowState;
                    data.WindowSize = Size;
                    data.Location = Location;
                }
                data.AlwaysOnTop = TopMost;
                data.DetectUrls = menuItemDetectUrl.Checked;
                data.StatusBarVisible = statusBarToolStripMenuItem.Checked;
                data.GestureTip = menuItemGestureTip.Checked;
                data.CircularMenu = menuItemCircularMenu.Checked;
                data.WordWrap = wardwrapItem.Checked;
                data.TextFont = textnotepad.Font;
                BinaryFormatter bf = new BinaryFormatter();
                using (Stream stm = System.IO.File.Create(path))
                    bf.Serialize(stm, data);

            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the stored settings and applies geometry, font, colors, brushes and menu toggles,
        /// and picks myWindowState for Form1_Shown. An exception stops it partway: values already
        /// applied stay, and the rest keep their defaults.
        /// </summary>
        private void SetPropertiesFromSettings()
        {
            try
            {
                string path = Application.LocalUserAppDataPath + "\\setting.tmp";

                SettingsClass data;
                if (System.IO.File.Exists(path))
                {
                    BinaryFormatter formatter = new BinaryFormatter();
                    using (Stream sdf = System.IO.File.Open(path, FileMode.Open))
                        data = (SettingsClass)formatter.Deserialize(sdf);

                    if (data.WindowState == FormWindowState.Normal)
                    {
                        // Moves a window that starts past the virtual screen back on. With width
                        // 1920, X 2500 and form width 600, X becomes 1320. A window only partly
                        // off screen is not moved.
                        if (data.Location.X > SystemInformation.VirtualScreen.Width)
                        {
                            data.Location.X = SystemInformation.VirtualScreen.Width - this.Width;
                        }
                        if (data.Location.Y > SystemInformation.VirtualScreen.Height)
                        {
                            data.Location.Y = SystemInformation.VirtualScreen.Height - this.Height;
                        }
                        this.Location = data.Location;
                    }           
                }
                else
                    data = new SettingsClass();
                MainSettings = data;
                // Size and manual placement are used only for a Normal window. Otherwise the
                // designer's CenterScreen start position remains.
                if (data.WindowState == FormWindowState.Normal)
                {
                    this.Size = data.WindowSize;
                    this.StartPosition = FormStartPosition.Manual;
                }
                textnotepad.WordWrap = data.WordWrap;
                wardwrapItem.Checked = textnotepad.WordWrap;
                MainFont = data.TextFont;
                textnotepad.Font = data.TextFont;
                MainTheme = data.Theme;
                this.Opacity = data.Opacity;
                SetCornerRadius(data.CornerRadius);
                // Stored heights below 25 for the control box or below 22 for the menu are
                // ignored, keeping the current sizes.
                if (data.ControlBoxHeight >= 25)
                {
                    SetControlboxHeight(data.ControlBoxHeight);
                }
                if (data.MenuHeight >= 22)
                {
                    SetMenuHeight(data.MenuHeight);
                }
                SetFontColor(data.FontColor);
                textnotepad.UrlColor = data.UrlColor;
                // An empty stored border color keeps the designer's border color.
                if (data.BorderColor != Color.Empty)
                {
                    this.BorderColor = data.BorderColor;
                }
                this.BackgroundColor = data.BackColor;
                this.ActiveFormColor = data.ActiveColor;
                this.InactiveFormColor = data.InactiveColor;
                newColor2 = data.NewBackColor2;
                style = data.BackStyle;
                hatchStyle = data.BackHatchStyle;
                linearGradientMode = data.BackGradientMode;
                newControlColor2 = data.NewControlColor2;
                controlStyle = data.ControlStyle;
                cHatchStyle = data.ControlHatchStyle;
                cLinearGradientMode = data.ControlGradientMode;

                OnTopItem.Checked = data.AlwaysOnTop;
                this.TopMost = data.AlwaysOnTop;
                statusBarToolStripMenuItem.Checked = data.StatusBarVisible;
                menuItemGestureTip.Checked = data.GestureTip;
                menuItemCircularMenu.Checked = data.CircularMenu;
                menuItemDetectUrl.Checked = data.DetectUrls;
                // The strip follows the restored check state. Its VisibleChanged handler fills the
                // labels when it appears.
                statusStrip.Visible = statusBarToolStripMenuItem.Checked;

                SetFormBackBrush(this);
                SetFormControlBoxBrush(this);
                
                // A stored Minimized state becomes Normal, so the window never starts minimized.
                if(data.WindowState != FormWindowState.Minimized)
                {
                    myWindowState = data.WindowState;
                }
                else
                    myWindowState = FormWindowState.Normal;
            }
            catch
            { 

            }
        }
        #endregion
        #region Find,Replace,Goto...
        #region Find/Find Next
        /// <summary>
        /// Repeats the last search with its stored direction and case option. With no stored text
        /// it opens Find instead.
        /// </summary>
        private void findNextItem_Click(object sender, System.EventArgs e)
        {
            if (findTxt != String.Empty)
            {
                FindString(findTxt, matchOperation, isUp);
            }
            else
                findItem_Click(null, null);

        }

        //Code to Find Click
        private void findItem_Click(object sender, System.EventArgs e)
        {
            // Keeps at most one Find window. A new one is prefilled with the last search, centered
            // on this form, styled like it, and any open Replace window is closed.
            if (findMy == null || findMy.IsDisposed)
            {
                findMy = new Find(this);

                findMy.tbFindWhat.Text = findTxt;
                findMy.cbMatchCase.Checked = matchOperation;
                findMy.rbUp.Checked = isUp;

                findMy.MdiParent = this;
                findMy.StartPosition = FormStartPosition.Manual;
                // Centers on this form. A form at (100,100) sized 600x350 with a 300x150 dialog
                // puts the dialog at (350,200).
                findMy.Location = new Point(Location.X + Width / 2 - findMy.Width / 2, Location.Y + Height / 2 - findMy.Height / 2);

                SetFormBackBrush(findMy);
                SetFormControlBoxBrush(findMy);
                if (MainSettings != null)
                {
                    findMy.SetControlBoxHeight(MainSettings.ControlBoxHeight);
                }
                findMy.Opacity = this.Opacity;
                findMy.SetCornerRadius(this.CornerRadius);
                findMy.SetFontColor(MainFontColor);
                findMy.BackgroundColor = this.BackgroundColor;
                findMy.TransparencyKey = this.TransparencyKey;
                findMy.OverlayKey = this.OverlayKey;
                findMy.BorderColor = this.BorderColor;
                findMy.ActiveFormColor = this.ActiveFormColor;
                findMy.InactiveFormColor = this.InactiveFormColor;
                findMy.TopMost = TopMost;
                if (replaceMy != null && !replaceMy.IsDisposed)
                {
                    replaceMy.Close();
                }
                findMy.Show();

                findNextItem.Enabled = true;
            }
        }

        /// <summary>
        /// To search string in the text box
        /// </summary>
        public void FindString(string findText, bool matchCase, bool searchUp)
        {
            // Stores the options first, so Find Next repeats this search even when it fails.
            findTxt = findText;
            matchOperation = matchCase;
            isUp = searchUp;

            if (findTxt != "")
            {
                try
                {
                    // Searches run on the trimmed text. startIndex counts the leading characters
                    // before its first character and maps positions back; "  abc abc" gives a
                    // startIndex of 2. Text that is all whitespace makes text[0] throw, which ends
                    // in the "not found" message.
                    string text = textnotepad.Text.Trim();
                    string findString;

                    int startIndex = 0;
                    for (int itr = 0; itr < textnotepad.Text.Length; itr++)
                    {
                        if (textnotepad.Text[itr] == text[0])
                            break;
                        startIndex++;
                    }

                    if (!searchUp)
                    {
                        // The search text is trimmed as well, so " abc " looks for "abc".
                        findString = findText.Trim();

                        // Searches forward from the end of the selection, in trimmed coordinates.
                        // In "  abc abc" with the first "abc" selected (start 2, length 3),
                        // findFrom is 3, IndexOf finds 4, and adding 2 selects position 6.
                        findFrom = textnotepad.SelectionStart + textnotepad.SelectionLength - startIndex;
                        if (findFrom < 0)
                        {
                            findFrom = 0;
                        }

                        // Case-sensitive search uses the culture-sensitive IndexOf; the other
                        // branch ignores case under the current culture. Neither wraps round to
                        // the start.
                        if (matchCase)
                            findFrom = text.IndexOf(findString, findFrom);
                        else
                            findFrom = text.IndexOf(findString, findFrom, StringComparison.CurrentCultureIgnoreCase);

                        if (findFrom > -1)
                        {
                            findFrom += startIndex;

                            textnotepad.Select(findFrom, findString.Length);

                        }
                        else
                        {
                            MessageBox.Show(this, "The text was not found", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                    else
                    {
                        // Reversing both strings turns a backward search into a forward IndexOf
                        // over mirrored text.
                        text = StringReverse(textnotepad.Text.Trim());
                        findString = StringReverse(findText.Trim());
                        findFrom = textnotepad.SelectionStart;
                        // Mirrors the caret. In "  abc abc" with the caret at 6: 7 - 6 + 2 = 3,
                        // and IndexOf("cba", 3) in "cba cba" returns 4.
                        findFrom = text.Length - findFrom + startIndex;
                        if (findFrom < 0)
                        {
                            findFrom = 0;
                        }
                        if (matchCase)
                            findFrom = text.IndexOf(findString, findFrom);
                        else
                            findFrom = text.IndexOf(findString, findFrom, StringComparison.CurrentCultureIgnoreCase);

                        if (findFrom > -1)
                        {
                            findFrom -= startIndex;
                            int length = findString.Length;
                            // Maps back to the original text. Continuing the example: findFrom is
                            // 2 after subtracting, so start = 7 - 2 - 3 = 2, which selects the
                            // first "abc".
                            int start = text.Length - findFrom - length;
                            textnotepad.Select(start, length);
                        }
                        else
                        {
                            MessageBox.Show(this, "The text was not found", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }

                    // findFrom is -1 only when nothing was found. A match scrolls into view and
                    // stays highlighted.
                    if (findFrom != -1)
                    {
                        textnotepad.ScrollToCaret();
                        textnotepad.HideSelection = false;
                    }

                }
                catch
                {
                    MessageBox.Show(this, "The text was not found", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            else
            {
                MessageBox.Show(this, "Type text to look for", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Swaps characters from both ends toward the middle; the middle of an odd-length string
        /// stays put, and "abcd" becomes "dcba". The result is built from a copy, so s itself is
        /// unchanged.
        /// </summary>
        public string StringReverse(string s)
        {
            char[] charArray = s.ToCharArray();
            // first swap each character -
            // up to the middle position of the string.
            for (int ix = 0, rx = charArray.Length - 1;
                 ix < rx;
                 ix++, rx--)
            {
                charArray[rx] = s[ix];  // hold on this position
                charArray[ix] = s[rx]; // save this character
            }
            // then copy the swapped characters back
            return new string(charArray);
        }
        #endregion
        #region Replace
        private void replaceItem_Click(object sender, System.EventArgs e)
        {
            // Keeps at most one Replace window, styled like this form and centered on it. Opening
            // it closes an open Find window.
            if (replaceMy == null || replaceMy.IsDisposed)
            {
                replaceMy = new Replace(this);
                replaceMy.MdiParent = this;
                replaceMy.StartPosition = FormStartPosition.Manual;
                replaceMy.Location = new Point(Location.X + Width / 2 - replaceMy.Width / 2, Location.Y + Height / 2 - replaceMy.Height / 2);


                SetFormBackBrush(replaceMy);
                SetFormControlBoxBrush(replaceMy);
                if (MainSettings != null)
                {
                    replaceMy.SetControlBoxHeight(MainSettings.ControlBoxHeight);
                }
                replaceMy.Opacity = this.Opacity;
                replaceMy.SetCornerRadius(this.CornerRadius);
                replaceMy.SetFontColor(MainFontColor);
                replaceMy.BackgroundColor = this.BackgroundColor;
                replaceMy.TransparencyKey = this.TransparencyKey;
                replaceMy.OverlayKey = this.OverlayKey;
                replaceMy.BorderColor = this.BorderColor;
                replaceMy.ActiveFormColor = this.ActiveFormColor;
                replaceMy.InactiveFormColor = this.InactiveFormColor;
                replaceMy.TopMost = TopMost;
                if (findMy != null && !findMy.IsDisposed)
                {
                    findMy.Close();
                }
                replaceMy.Show();
            }
        }
        #endregion
        #region Goto
        /// <summary>
        /// Pushes a new line count into an open Goto window's number box, with a minimum of 1 once
        /// the count is positive.
        /// </summary>
        private int MaxLineNumber
        {
            get { return maxLineNumber; }
            set
            {
                if (maxLineNumber != value)
                {
                    maxLineNumber = value;
                    if (goTo != null)
                    {
                        goTo.tbLineNumber.Maximum = maxLineNumber;
                        if (maxLineNumber > 0)
                        {
                            goTo.tbLineNumber.Minimum = 1;
                        }
                    }
                }
            }
        }

        //Code for Goto Method
        private void goToItem_Click(object sender, System.EventArgs e)
        {
            // Go To is modal and limited to the current line count.
            if (goTo == null || goTo.IsDisposed)
            {
                goTo = new Goto(this);
                goTo.tbLineNumber.Maximum = maxLineNumber;
                goTo.MdiParent = this;
                goTo.StartPosition = FormStartPosition.Manual;
                goTo.Location = new Point(Location.X + Width / 2 - goTo.Width / 2, Location.Y + Height / 2 - goTo.Height / 2);

                SetFormBackBrush(goTo);
                SetFormControlBoxBrush(goTo);
                if (MainSettings != null)
                {
                    goTo.SetControlBoxHeight(MainSettings.ControlBoxHeight);
                }
                goTo.Opacity = this.Opacity;
                goTo.SetCornerRadius(this.CornerRadius);
                goTo.SetFontColor(MainFontColor);
                goTo.BackgroundColor = this.BackgroundColor;
                goTo.OverlayKey = this.OverlayKey;
                goTo.TransparencyKey = this.TransparencyKey;

                goTo.BorderColor = this.BorderColor;
                goTo.ActiveFormColor = this.ActiveFormColor;
                goTo.InactiveFormColor = this.InactiveFormColor;
                goTo.TopMost = TopMost;
                goTo.ShowDialog(this);
            }
        }
        #endregion
        #region Register
        //Code for register Method
        internal void registerToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Register opens modally with the main form's look. handleFilesChange also opens it in
            // restricted mode.
            if (register == null || register.IsDisposed)
            {
                register = new Register(this);
                register.MdiParent = this;
                register.StartPosition = FormStartPosition.Manual;
                register.Location = new Point(Location.X + Width / 2 - register.Width / 2, Location.Y + Height / 2 - register.Height / 2);

                SetFormBackBrush(register);
                SetFormControlBoxBrush(register);
                if (MainSettings != null)
                {
                    register.SetControlBoxHeight(MainSettings.ControlBoxHeight);
                }
                register.Opacity = this.Opacity;
                register.SetCornerRadius(this.CornerRadius);
                register.SetFontColor(MainFontColor);
                register.BackgroundColor = this.BackgroundColor;
                register.OverlayKey = this.OverlayKey;

                register.BorderColor = this.BorderColor;
                register.ActiveFormColor = this.ActiveFormColor;
                register.InactiveFormColor = this.InactiveFormColor;
                register.TopMost = TopMost;
                register.ShowDialog(this);
            }
        }
        #endregion
        #region Setting
        private void settingsToolStripMenuItem_Click(System.Object Sender, System.EventArgs e)
        {
            // Keeps at most one settings window. It is not modal, gets the current brush style
            // codes, and its panel is disabled in restricted mode.
            if (settings == null || settings.IsDisposed)
            {
                settings = new StForm_Features(this);
                settings.MdiParent = this;
                settings.StartPosition = FormStartPosition.Manual;
                settings.Location = new Point(Location.X + Width / 2 - settings.Width / 2, Location.Y + Height / 2 - settings.Height / 2);
                settings.Opacity = this.Opacity;
                settings.SetCornerRadius(this.CornerRadius);
                settings.BackgroundColor = BackgroundColor;
                settings.OverlayKey = OverlayKey;
                settings.SetFontColor(MainFontColor);
                settings.ActiveFormColor = this.ActiveFormColor;
                settings.InactiveFormColor = this.InactiveFormColor;
                settings.BorderColor = this.BorderColor;
                settings.BackStyle = this.style;
                settings.ControlStyle = this.controlStyle;
                if (MainSettings != null)
                {
                    settings.ControlBoxHeight = MainSettings.ControlBoxHeight;
                }
                settings.TopMost = TopMost;
                if (this.isInValidLicense)
                {
                    settings.TPanel.Enabled = false;
                }
                settings.Show();
            }
        }
        #endregion
        #region Changes

        /// <summary>
        /// Applies opacity to this form and to any open Find, Replace, Goto and Register windows.
        /// </summary>
        internal void SetOpacity(double value)
        {
            {
                this.Opacity = value;
                if(findMy!=null && !findMy.IsDisposed)
                {
                    findMy.Opacity = value;
                }
                if(replaceMy!=null && !replaceMy.IsDisposed)
                {
                    replaceMy.Opacity = value;
                }
                if(goTo!=null && !goTo.IsDisposed)
                {
                    goTo.Opacity = value;
                }
                if (register != null && !register.IsDisposed)
                {
                    register.Opacity = value;
                }
            }
        }

        /// <summary>
        /// Sets the corner radius of the form, its three caption buttons and any open dialogs.
        /// </summary>
        internal void SetCornerRadius(int value)
        {

            {
                this.CornerRadius = value;
                CloseButton.CornerRadius = value;
                MinimizeButton.CornerRadius = value;
                MaximizeButton.CornerRadius = value;
                if (findMy != null && !findMy.IsDisposed)
                {
                    findMy.SetCornerRadius(value);
                }
                if (replaceMy != null && !replaceMy.IsDisposed)
                {
                    replaceMy.SetCornerRadius(value);
                }
                if (goTo != null && !goTo.IsDisposed)
                {
                    goTo.SetCornerRadius(value);
                }
                if (register != null && !register.IsDisposed)
                {
                    register.SetCornerRadius(value);
                }
            }
        }

        /// <summary>
        /// In full screen the caption height stays at the 0 that toggleFullscreen set. Icons are a
        /// third of the height: 28 gives 9x9. Open dialogs are updated in either mode.
        /// </summary>
        internal void SetControlboxHeight(int value)
        {

            if (!isFormFullScreenmode)
            {
                this.ControlBoxHeight = value;
                CloseButton.ImageSize = new Size(value / 3, value / 3);
                MaximizeButton.ImageSize = CloseButton.ImageSize;
                MinimizeButton.ImageSize = CloseButton.ImageSize;
            }
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetControlBoxHeight(value);
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetControlBoxHeight(value);
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetControlBoxHeight(value);
            }
            if (register != null && !register.IsDisposed)
            {
                register.SetControlBoxHeight(value);
            }
        }

        /// <summary>
        /// Fixes the height of the menu strip and every item on it, then lets the two edit menu
        /// managers resize the items they added.
        /// </summary>
        internal void SetMenuHeight(int value)
        {
            this.notepadMenu.Height = value;
            this.newItem.AutoSize = false;
            this.newItem.Height = value;
            this.openItem.AutoSize = false;
            this.openItem.Height = value;
            this.saveItem.AutoSize = false;
            this.saveItem.Height = value;
            this.saveAsItem.AutoSize = false;
            this.saveAsItem.Height = value;
            this.fileItem.AutoSize = false;
            this.fileItem.Height = value;
            this.pagesetupItem.AutoSize = false;
            this.pagesetupItem.Height = value;
            this.exitItem.AutoSize = false;
            this.exitItem.Height = value;
            this.printItem.AutoSize = false;
            this.printItem.Height = value;
            this.editItem.AutoSize = false;
            this.editItem.Height = value;
            this.findItem.AutoSize = false;
            this.findItem.Height = value;
            this.timedateItem.AutoSize = false;
            this.timedateItem.Height = value;
            this.formatItem.AutoSize = false;
            this.formatItem.Height = value;
            this.wardwrapItem.AutoSize = false;
            this.wardwrapItem.Height = value;
            this.fontItem.AutoSize = false;
            this.fontItem.Height = value;
            this.helpItem.AutoSize = false;
            this.helpItem.Height = value;
            this.aboutItem.AutoSize = false;
            this.aboutItem.Height = value;
            this.replaceItem.AutoSize = false;
            this.replaceItem.Height = value;
            this.findNextItem.AutoSize = false;
            this.findNextItem.Height = value;
            this.goToItem.AutoSize = false;
            this.goToItem.Height = value;
            this.settingsToolStripMenuItem.AutoSize = false;
            this.settingsToolStripMenuItem.Height = value;
            this.OnTopItem.AutoSize = false;
            this.OnTopItem.Height = value;
            this.viewToolStripMenuItem.AutoSize = false;
            this.viewToolStripMenuItem.Height = value;
            this.statusBarToolStripMenuItem.AutoSize = false;
            this.statusBarToolStripMenuItem.Height = value;
            this.menuItemGestureTip.AutoSize = false;
            this.menuItemGestureTip.Height = value;
            this.menuItemCircularMenu.AutoSize = false;
            this.menuItemCircularMenu.Height = value;
            this.printpreviewItem.AutoSize = false;
            this.printpreviewItem.Height = value;
            this.symbolsToolStripMenuItem.AutoSize = false;
            this.symbolsToolStripMenuItem.Height = value;
            this.menuItemDetectUrl.AutoSize = false;
            this.menuItemDetectUrl.Height = value;
            this.registerToolStripMenuItem.AutoSize = false;
            this.registerToolStripMenuItem.Height = value;
            this.menuItemZoomIn.AutoSize = false;
            this.menuItemZoomIn.Height = value;
            this.menuItemZoomOut.AutoSize = false;
            this.menuItemZoomOut.Height = value;
            this.menuItemZoom100.AutoSize = false;
            this.menuItemZoom100.Height = value;
            this.fullScreenAltEnterToolStripMenuItem.AutoSize = false;
            this.fullScreenAltEnterToolStripMenuItem.Height = value;
            this.editMenuManager1.SetMenusHeight(value);
            this.editMenuManager2.SetMenusHeight(value);
        }

        /// <summary>
        /// Sets the background and tooltip colors, recomputes the overlay key from the new
        /// background, and passes both to open dialogs.
        /// </summary>
        internal void SetBackColor(Color value)
        {
            BackgroundColor = value;
            tp.BackColor = value;

            this.Invalidate();
           
            SetOverlayKeyFromBackColor();

            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.BackgroundColor = value;
                findMy.OverlayKey = this.OverlayKey;
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.BackgroundColor = value;
                replaceMy.OverlayKey = this.OverlayKey;
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.BackgroundColor = value;
                goTo.OverlayKey = this.OverlayKey;
                goTo.Invalidate();
            }
            if (register != null && !register.IsDisposed)
            {
                register.BackgroundColor = value;
                register.OverlayKey = this.OverlayKey;
                register.Invalidate();
            }
        }

        /// <summary>
        /// Derives an overlay key close to the background color. Backgrounds with every channel
        /// below 50 use (51,52,53). Otherwise each channel is nudged by +1, +2 or +3 and clamped to
        /// 75–180, 76–189 or 77–188. (61,62,63) becomes (62,64,66), and (200,100,40) becomes
        /// (180,102,77).
        /// </summary>
        private void SetOverlayKeyFromBackColor()
        {
            Color backColor = this.BackgroundColor;
            byte red, green, blue;
            if (backColor.R < 50 && backColor.G < 50 && backColor.B < 50)
            {
                red = 51;
                green = 52;
                blue = 53;
            }
            else
            {
                if (backColor.R >= 180)
                    red = 180;
                else if (backColor.R <= 75)
                    red = 75;
                else
                    red = (byte)(backColor.R + 1);

                if (backColor.G >= 189)
                    green = 189;
                else if (backColor.G <= 76)
                    green = 76;
                else
                    green = (byte)(backColor.G + 2);

                if (backColor.B >= 188)
                    blue = 188;
                else if (backColor.B <= 77)
                    blue = 77;
                else
                    blue = (byte)(backColor.B + 3);
            }
            this.OverlayKey = Color.FromArgb(red, green, blue);
            // The text box background is set to the base form's transparency key color.
            textnotepad.BackColor = this.BaseForm.TransparencyKey;
        }

        /// <summary>
        /// Derives this form's transparency key from the border color, or from ActiveFormColor when
        /// the border is almost transparent (alpha below 10). Each channel gets +60 and +1, +2 or
        /// +3, and the upper clamps keep the sum within a byte: (100,150,20) becomes (161,212,83),
        /// and a green of 250 becomes 193.
        /// </summary>
        private void SetTransparencyKeyFromBorderColor()
        {
            Color borderColor = this.BorderColor;
            byte red, green, blue;
            byte offset = 60;
            if (borderColor.A < 10)
            {
                borderColor = this.ActiveFormColor;
            }

            if (borderColor.R >= 255 - offset)
                red = (byte)(254 - offset);
            else if (borderColor.R <= 0)
                red = (byte)(1 + offset);
            else
                red = (byte)(borderColor.R + 1 + offset);

            if (borderColor.G >= 254 - offset)
                green = (byte)(253 - offset);
            else if (borderColor.G <= 0)
                green = (byte)(2 + offset);
            else
                green = (byte)(borderColor.G + 2 + offset);

            if (borderColor.B >= 253 - offset)
                blue = (byte)(252 - offset);
            else if (borderColor.B <= 0)
                blue = (byte)(3 + offset);
            else
                blue = (byte)(borderColor.B + 3 + offset);

            this.TransparencyKey = Color.FromArgb(red, green, blue);
        }

        /// <summary>
        /// Returns to the plain background brush (style 0) with the default second color, on this
        /// form and on open Find, Replace and Goto windows.
        /// </summary>
        internal void SetBackBrush()
        {
            newColor2 = Color.FromArgb(45, 45, 45);
            style = 0;
            this.SetBackGroundBrush();
            this.Invalidate();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetBackGroundBrush();
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetBackGroundBrush();
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetBackGroundBrush();
                goTo.Invalidate();
            }
        }

        /// <summary>
        /// Stores the gradient (style 1) so SetFormBackBrush can replay it on dialogs opened later,
        /// then applies it now.
        /// </summary>
        internal void SetBackBrush(Color color1, LinearGradientMode pLinearGradientMode)
        {
            newColor2 = color1;
            linearGradientMode = pLinearGradientMode;
            style = 1;
            this.SetBackGroundBrush(color1, linearGradientMode);
            this.Invalidate();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetBackGroundBrush(color1, linearGradientMode);
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetBackGroundBrush(color1, linearGradientMode);
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetBackGroundBrush(color1, linearGradientMode);
                goTo.Invalidate();
            }

        }

        /// <summary>
        /// Stores the hatch (style 2) and its fore color as newColor2, then applies it to this form
        /// and open dialogs.
        /// </summary>
        internal void SetBackBrush(HatchStyle pHatchStyle, Color foreColor)
        {
            newColor2 = foreColor;
            hatchStyle = pHatchStyle;
            style = 2;
            SetBackGroundBrush(hatchStyle, foreColor);
            this.Invalidate();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetBackGroundBrush(hatchStyle, foreColor);
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetBackGroundBrush(hatchStyle, foreColor);
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetBackGroundBrush(hatchStyle, foreColor);
                goTo.Invalidate();
            }
        }
        /// <summary>
        /// Replays the stored background style on another form. A style value outside 0–2 leaves
        /// that form unchanged.
        /// </summary>
        private void SetFormBackBrush(StForm form)
        {
            switch (style)
            {
                case 0:
                    {
                        form.SetBackGroundBrush();
                        break;
                    }
                case 1:
                    {

                        form.SetBackGroundBrush(newColor2, linearGradientMode);
                        break;
                    }
                case 2:
                    {

                        form.SetBackGroundBrush(hatchStyle, newColor2);
                        break;
                    }
            }
        }

        /// <summary>
        /// Returns to the plain control box brush and default second color, here and in open Find,
        /// Replace, Goto and Register windows.
        /// </summary>
        internal void SetControlBrush()
        {
            newControlColor2 = Color.DarkSlateGray;
            controlStyle = 0;
            SetControlBoxBrush();
            this.Invalidate();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetControlBoxBrush();
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetControlBoxBrush();
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetControlBoxBrush();
                goTo.Invalidate();
            }
            if (register != null && !register.IsDisposed)
            {
                register.SetControlBoxBrush();
                register.Invalidate();
            }
        }
        /// <summary>
        /// Stores the control box gradient (controlStyle 1) for later dialogs and applies it
        /// everywhere now.
        /// </summary>
        internal void SetControlBrush(Color color1, LinearGradientMode pLinearGradientMode)
        {
            newControlColor2 = color1;
            cLinearGradientMode = pLinearGradientMode;
            controlStyle = 1;
            SetControlBoxBrush(color1, pLinearGradientMode);
            this.Invalidate();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetControlBoxBrush(color1, pLinearGradientMode);
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetControlBoxBrush(color1, pLinearGradientMode);
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetControlBoxBrush(color1, pLinearGradientMode);
                goTo.Invalidate();
            }
            if (register != null && !register.IsDisposed)
            {
                register.SetControlBoxBrush(color1, pLinearGradientMode);
                register.Invalidate();
            }

        }

        /// <summary>
        /// Stores the control box hatch (controlStyle 2) and applies it to this form and open
        /// dialogs.
        /// </summary>
        internal void SetControlBrush(HatchStyle pHatchStyle, Color foreColor)
        {
            newControlColor2 = foreColor;
            cHatchStyle = pHatchStyle;
            controlStyle = 2;
            SetControlBoxBrush(pHatchStyle, foreColor);
            this.Invalidate();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.SetControlBoxBrush(pHatchStyle, foreColor);
                findMy.Invalidate();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.SetControlBoxBrush(pHatchStyle, foreColor);
                replaceMy.Invalidate();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.SetControlBoxBrush(pHatchStyle, foreColor);
                goTo.Invalidate();
            }
            if(register != null && !register.IsDisposed)
            {
                register.SetControlBoxBrush(pHatchStyle, foreColor);
                register.Invalidate();
            }
        }

        /// <summary>
        /// Replays the stored control box style on another form. A value outside 0–2 changes
        /// nothing.
        /// </summary>
        private void SetFormControlBoxBrush(StForm form)
        {
            switch (controlStyle)
            {
                case 0:
                    {
                        form.SetControlBoxBrush();
                        break;
                    }
                case 1:
                    {
                        form.SetControlBoxBrush(newControlColor2, cLinearGradientMode);
                        break;
                    }
                case 2:
                    {
                        form.SetControlBoxBrush(cHatchStyle, newControlColor2);
                        break;
                    }
            }
        }

        /// <summary>
        /// ActiveFormColor feeds the transparency key when the border is almost transparent, so the
        /// key is recomputed and copied to open dialogs and the settings window.
        /// </summary>
        internal void SetActiveColor(Color value)
        {
            ActiveFormColor = value;
            SetTransparencyKeyFromBorderColor();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.ActiveFormColor = value;
                findMy.TransparencyKey = this.TransparencyKey;
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.ActiveFormColor = value;
                replaceMy.TransparencyKey = this.TransparencyKey;
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.ActiveFormColor = value;
                goTo.TransparencyKey = this.TransparencyKey;
            }
            if (register != null && !register.IsDisposed)
            {
                register.ActiveFormColor = value;
                register.TransparencyKey = this.TransparencyKey;
            }
            if(settings != null && !settings.IsDisposed)
            {
                settings.TransparencyKey = this.TransparencyKey;
            }
        }

        /// <summary>
        /// Only passes the inactive color on; no key depends on it.
        /// </summary>
        internal void SetInactiveColor(Color value)
        {
            InactiveFormColor = value;
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.InactiveFormColor = value;
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.InactiveFormColor = value;
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.InactiveFormColor = value;
            }
            if (register != null && !register.IsDisposed)
            {
                register.InactiveFormColor = value;
            }
        }

        /// <summary>
        /// The border color drives the transparency key. The key is recomputed, and this form and
        /// the open dialogs are repainted at once with Refresh.
        /// </summary>
        internal void SetBorderColor(Color value)
        {
            BorderColor = value;
            tp.BorderColor = value;
            SetTransparencyKeyFromBorderColor();
            this.Refresh();
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.BorderColor = value;
                findMy.TransparencyKey = this.TransparencyKey;
                findMy.Refresh();
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.BorderColor = value;
                replaceMy.TransparencyKey = this.TransparencyKey;
                replaceMy.Refresh();
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.BorderColor = value;
                goTo.TransparencyKey = this.TransparencyKey;
                goTo.Refresh();
            }
            if (register != null && !register.IsDisposed)
            {
                register.BorderColor = value;
                register.TransparencyKey = this.TransparencyKey;
                register.Refresh();
            }
            if(settings != null && !settings.IsDisposed)
            {
                settings.TransparencyKey = this.TransparencyKey;
            }
        }

        /// <summary>
        /// Color.Empty is ignored, so a stored setting without a font color changes nothing.
        /// Modified is kept across the color change.
        /// </summary>
        internal void SetFontColor(Color value)
        {
            bool oldMod = textnotepad.Modified;
            if (value != Color.Empty)
            {
                MainFontColor = value;
                textnotepad.ForeColor = value;
                this.ForeColor = value;
                tp.ForeColor = value;
                textnotepad.Modified = oldMod;
                FileUpdated = textnotepad.Modified;
                if (findMy != null && !findMy.IsDisposed)
                {
                    findMy.SetFontColor(value);
                }
                if (replaceMy != null && !replaceMy.IsDisposed)
                {
                    replaceMy.SetFontColor(value);
                }
                if (goTo != null && !goTo.IsDisposed)
                {
                    goTo.SetFontColor(value);
                }
                if (register != null && !register.IsDisposed)
                {
                    register.SetFontColor(value);
                }
            }
        }

        /// <summary>
        /// Applies Always on Top to this form and to open Find, Replace, Goto, settings and About
        /// windows.
        /// </summary>
        private void OnTopItem_CheckStateChanged(object sender, EventArgs e)
        {
            this.TopMost = OnTopItem.Checked;
            if (findMy != null && !findMy.IsDisposed)
            {
                findMy.TopMost = TopMost;
            }
            if (replaceMy != null && !replaceMy.IsDisposed)
            {
                replaceMy.TopMost = TopMost;
            }
            if (goTo != null && !goTo.IsDisposed)
            {
                goTo.TopMost = TopMost;
            }
            if (settings != null && !settings.IsDisposed)
            {
                settings.TopMost = TopMost;
            }
            if (desc != null && !desc.IsDisposed)
            {
                desc.TopMost = TopMost;
            }
        }



        /// <summary>
        /// The settings window's font color picker follows the color at the selection, and the
        /// status bar's line and column follow the caret.
        /// </summary>
        internal void textnotepad_SelectionChanged(object sender, EventArgs e)
        {
            if (settings != null && !settings.IsDisposed)
            {
                if (settings.cpFontColor.Color != textnotepad.SelectionColor)
                    settings.cpFontColor.Color = textnotepad.SelectionColor;
            }
            if (statusStrip.Visible)
                statusBarLabel_Update(null, null);
        }



        private void textnotepad_LinkClicked(object sender, LinkClickedEventArgs e)
        {
            try 
            {
                Uri uri;
                if (!Uri.TryCreate(e.LinkText, UriKind.Absolute, out uri))
                {
                    if (!Uri.TryCreate("http://" + e.LinkText, UriKind.Absolute, out uri))
                        return;
                }
                if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps &&
                    uri.Scheme != Uri.UriSchemeFtp && uri.Scheme != Uri.UriSchemeMailto)
                    return;
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            catch{}
        }

        #endregion
        #endregion
        #region StatusBar

        /// <summary>
        /// Counts runs of non-whitespace, so "a  b\nc" gives 3.
        /// </summary>
        public int CountWords(string strText)
        {
            // Count out the number of words in the textbox text
            MatchCollection Words = Regex.Matches(strText, @"[\S]+");
            // Return the number of matches found in the textbox text
            return Words.Count;
        }

        /// <summary>
        /// Full status refresh: character and word counts, then line, column and zoom. TextChanged
        /// and showing the strip call it.
        /// </summary>
        private void statusBarLabel_Update()
        {
            // Counts characters of Text, where each line break is a single "\n".
            slbCharacters.Text = "Chars: " + textnotepad.Text.Length.ToString();
            slbWord.Text = "Words: " + Convert.ToString(CountWords(textnotepad.Text));
            statusBarLabel_Update(null, null);
            SettingZoom(textnotepad, null);
        }

        /// <summary>
        /// Without wrap the label shows the caret's line, 1-based, over the total ("Line: 3/10").
        /// With wrap it shows only the total. The column is the caret offset from the start of its
        /// line plus 1.
        /// </summary>
        private void statusBarLabel_Update(object sender, EventArgs e)
        {
            if (!textnotepad.WordWrap)
            {
                slbLine.Text = "Line: " + Convert.ToString(textnotepad.GetLineFromCharIndex(textnotepad.SelectionStart) + 1) + "/" + MaxLineNumber;
            }
            else
            {
                slbLine.Text = "Lines: " + MaxLineNumber;
            }
            slbColomn.Text = "Column: " + Convert.ToString(textnotepad.SelectionStart - textnotepad.GetFirstCharIndexOfCurrentLine() + 1);
        }

        private void statusStrip_VisibleChanged(object sender, EventArgs e)
        {
            if (statusStrip.Visible)
            {
                statusBarLabel_Update();
            }
        }

        private void statusBarToolStripMenuItem_CheckStateChanged(object sender, EventArgs e)
        {
            // Showing the strip raises statusStrip_VisibleChanged, which fills the labels.
            statusStrip.Visible = statusBarToolStripMenuItem.Checked;
        }
        #endregion
        #region Symbol
        private void symbolsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts the character map from a fixed system path. On success it unchecks Always
                // on Top, which through OnTopItem_CheckStateChanged clears TopMost here and in
                // open windows.
                System.Diagnostics.Process.Start(@"C:\WINDOWS\System32\charmap.exe");
                OnTopItem.Checked = false;
            }
            catch
            {
                MessageBox.Show("Install Character Map from Add/Remove Windows Components");
            }
        }  
        #endregion
        #region Zoom

        private void menuItemZoomIn_Click(Object sender, EventArgs e)
        {
            try
            {
                // Steps by 0.2, so 1.0 becomes 1.2. RichTextBox.ZoomFactor rejects values outside
                // its allowed range with an exception, which is ignored here, so the zoom simply
                // stays.
                textnotepad.ZoomFactor = textnotepad.ZoomFactor + .2f;
            }
            catch { }
        }

        private void menuItemZoomOut_Click(Object sender, EventArgs e)
        {
            try
            {
                textnotepad.ZoomFactor = textnotepad.ZoomFactor - .2f;
            }
            catch { }

        }

        private void menuItemZoom100_Click(Object sender, EventArgs e)
        {
            // Resets to 100%. EventSetZoom, if the text box raises it, updates the label.
            textnotepad.ZoomFactor = 1.0f;
        }
        #endregion
        #region Open
        /// <summary>
        /// Application.Run has no main form, so the loop ends only when Notepad_Disposed calls
        /// Application.Exit. The load handler is called directly before Show.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            StNotepadForm notepad = new StNotepadForm(args);
            notepad.Disposed += new EventHandler(Notepad_Disposed);
            notepad.StNotepadForm_Load(null, null);
            notepad.Show();
            Application.Run();
        }

        private static void Notepad_Disposed(object sender, EventArgs e)
        {
            Application.Exit();
        }
        #endregion

        /// <summary>
        /// Does nothing while the Full Screen item is disabled, as in restricted mode, which also
        /// blocks Alt+Enter. Entering hides the caption bar, menu and status strip and maximizes
        /// over the whole screen. Leaving restores the earlier state and chrome.
        /// </summary>
        private void toggleFullscreen(object s, System.EventArgs e)
        {
            //Check if full screen option is enabled
            if (fullScreenAltEnterToolStripMenuItem.Enabled)
            {
                if (!isFormFullScreenmode)
                {
                    ControlBox = false;
                    ControlBoxHeight = 0;
                    notepadMenu.Visible = false;
                    statusStrip.Visible = false;
                    // The bounds of the whole screen include the taskbar area, so the maximized
                    // window covers it.
                    MaximizedBounds = Screen.FromControl(this).Bounds;
                    savedWindowState = WindowState;
                    if (WindowState == FormWindowState.Maximized)
                    {
                        textnotepad.Visible = false;
                    }
                    WindowState = FormWindowState.Maximized;
                    textnotepad.Visible = true;
                    isFormFullScreenmode = true;

                    textnotepad.Focus();
                }
                else
                {
                    // Maximizing goes back to the working area, which leaves the taskbar visible.
                    MaximizedBounds = Screen.GetWorkingArea(this);
                    if (savedWindowState == FormWindowState.Maximized)
                    {
                        textnotepad.Visible = false;
                    }
                    WindowState = savedWindowState;
                    textnotepad.Visible = true;
                    ControlBox = true;
                    // Without loaded settings (restricted mode), a new SettingsClass supplies the
                    // caption height.
                    ControlBoxHeight = (MainSettings ?? new SettingsClass()).ControlBoxHeight;
                    notepadMenu.Visible = true;
                    // The status strip comes back only if its menu item is checked.
                    statusStrip.Visible = statusBarToolStripMenuItem.Checked;
                    isFormFullScreenmode = false;

                    textnotepad.Focus();
                }
            }
        }


        // CurrentManipulation indicates the current action of a touch gesture. 
        internal enum CurrentManipulation
        {
            /// <summary>
            /// As the first member, None is the enum's zero value, so an unassigned
            /// currentManipulation reads as None.
            /// </summary>
            None,
            Zoom,
            RotateLeft,
            RotateRight,
            TranslateX,
            TranslateY,
            SelectText,
            CtrlC,
            CtrlV,
            CtrlX,
            Enter,
            Space,
            BackSpace,
            Tab,
            Delete,
            RightClick,
            SelectAll
        }
    }
}
