/*
 * Builds one set of Edit commands (Undo, Redo, Cut, Copy, Paste, Delete, Select All) for a single
 * menu and carries them out on the control being edited. The menu can be a ContextMenuStrip, a
 * drop-down ToolStripMenuItem or a CircularMenuPopup, and only the first ConnectMenus call on an
 * instance takes effect. When the menu opens, a handler finds the target control, builds an
 * EditMenuState flag set and turns its bits into Visible and Enabled values. A click casts the
 * item's MergeIndex back to an EditMenuOption and passes it to a Perform...Action method.
 * Afterwards every item is disabled until the next opening.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace StNotepad
{
	/// <summary>
	/// This class will create all the Edit menu options for the main StNotepad Form (or any Form) or a TextBox.
	/// It also creates the context menu that can pop up for all text boxes when you right click.
	/// </summary>
	internal class EditMenuManager
	{
		/// <summary>
		/// Ordered menu positions. Each value is stored in an item's MergeIndex and cast back on
		/// click to choose the action, with Undo at 0 through Properties at 10. Renumbering
		/// therefore changes both the merge position and which action a click performs.
		/// </summary>
		private enum EditMenuOption
		{
			Undo,
			Redo,
			/// <summary>
			/// Divider values only reserve positions; no Perform method has a case for them, so a
			/// divider index would do nothing.
			/// </summary>
			Divider1,
			Cut,
			Copy,
			Paste,
			Divider2,
			Delete,
			SelectAll,
			Divider3,
			/// <summary>
			/// Only PerformSupportsEditAction has a case for Properties.
			/// </summary>
			Properties
		}

        /// <summary>
        /// Bit flags that the Get...EditState methods build with |= and the opening handlers test
        /// with &amp; != 0. Each member is a distinct power of two, so flags combine without
        /// overlap. Example: a read-only TextBox whose CanSelect is true and which has a selection
        /// gives UndoVisible|CopyEnabled|SelectAllEnabled = 0x0001|0x0020|0x0080 = 0x00A1.
        /// </summary>
        [Flags]
        private enum EditMenuState
        {
            /// <summary>
            /// None is the starting value. A target that yields no flags ends with Undo and Redo
            /// hidden and every item disabled.
            /// </summary>
            None            = 0,
            UndoVisible     = 0x0001,
            RedoVisible     = 0x0002,
            UndoEnabled     = 0x0004,
            RedoEnabled     = 0x0008,
            CutEnabled      = 0x0010,
            CopyEnabled     = 0x0020,
            PasteEnabled    = 0x0040,
            SelectAllEnabled= 0x0080,
            DeleteEnabled   = 0x0100,
            RenameEnabled   = 0x0200,
            PropertiesEnabled = 0x0400
        }

		/// <summary>
		/// Holds whichever menu a ConnectMenus overload received, so it is typed Object to fit any
		/// of the three menu classes. Being non-null makes every later ConnectMenus call a no-op.
		/// The handlers also test it for ContextMenuStrip to decide how to find the target control.
		/// </summary>
		private Object itsEditMenu = null;
		/// <summary>
		/// The ToolStrip items stay null until CreateMenuItems runs. Any method that touches them
		/// needs a ToolStrip ConnectMenus overload to have run first.
		/// </summary>
		private ToolStripMenuItem itsUndoMenu = null;
		private ToolStripMenuItem itsRedoMenu = null;
		private ToolStripMenuItem itsCutMenu = null;
		private ToolStripMenuItem itsCopyMenu = null;
		private ToolStripMenuItem itsPasteMenu = null;
		private ToolStripMenuItem itsDeleteMenu = null;
		private ToolStripMenuItem itsSelectAllMenu = null;
        /// <summary>
        /// itsDivider1 is the separator placed between Redo and Cut. itsDivider3 is also resized by
        /// SetMenusHeight.
        /// </summary>
        private ToolStripSeparator itsDivider1 = null;
        private ToolStripSeparator itsDivider2 = null;
        private ToolStripSeparator itsDivider3 = null;


        // Circular Items:
        private MenuOption itsCircularUndo = null;
        /// <summary>
        /// Like the other circular options, this stays null until CreateCircularMenuItems runs.
        /// Only the CircularMenuPopup overload and its two handlers use these options.
        /// </summary>
        private MenuOption itsCircularRedo = null;
        private MenuOption itsCircularPaste = null;
        private MenuOption itsCircularCopy = null;
        private MenuOption itsCircularCut = null;
        private MenuOption itsCircularDelete = null;
        private MenuOption itsCircularSelectAll = null;

        /// <summary>
        /// Read only by ConnectMenus(ContextMenuStrip), which acts on it only when it is a
        /// StNotepadForm; it may be null.
        /// </summary>
        private Form itsOwner = null;

        /// <summary>
        /// The control that the circular menu edits.
        /// </summary>
        public Control CircularMenuOwner = null;

		/// <summary>
		/// Initializes the Edit Menu Manager with a form to use as an owner. All the menu options
        /// will be on this form.
		/// </summary>
		/// <param name="owner">The form that will own the menus.</param>
		public EditMenuManager(Form owner)
		{
			// Only stores the owner; no menu item exists until a ConnectMenus overload is called.
			itsOwner= owner;
		}

		/// <summary>
		/// Connects the menu items to the context menu for textboxes. It also
		/// sets up the event listeners.
		/// </summary>
		/// <param name="miEdit">The context menu to connect to.</param>
		public void ConnectMenus(ContextMenuStrip miEdit)
		{
			// Make sure we don't already have a menu:
			if (itsEditMenu == null)
			{
                // The StNotepadForm-only step runs once per instance, because it sits inside the
                // null guard, and only in this context-menu overload.
                if (itsOwner != null && itsOwner is StNotepadForm)
                {
                    StNotepadForm form = (StNotepadForm)itsOwner;
                    form.g.initialV.Insert(0, 'n');
                }
				// The items must exist before AddRange. CreateMenuItems replaces every item field,
				// which is why it is reached only once, through the null guard.
				CreateMenuItems();

				// Set up the menu:
				itsEditMenu = miEdit;
				// The array order sets the on-screen order. Of the three separators, only Divider1
				// is placed in this menu.
				miEdit.Items.AddRange(new ToolStripItem[] {itsUndoMenu,
															 itsRedoMenu,
															 itsDivider1,
															 itsCutMenu,
															 itsCopyMenu,
															 itsPasteMenu,
															 itsDeleteMenu,
															 itsSelectAllMenu
														 });

                // AutoSize is switched off on each item so the fixed Height of 20 takes effect;
                // with AutoSize on, an item sizes itself from its text and font.
                int height = 20;
                itsUndoMenu.AutoSize = false;
                itsUndoMenu.Height = height;
                itsRedoMenu.AutoSize = false;
                itsRedoMenu.Height = height;
                itsCutMenu.AutoSize = false;
                itsCutMenu.Height = height;
                itsCopyMenu.AutoSize = false;
                itsCopyMenu.Height = height;
                itsPasteMenu.AutoSize = false;
                itsPasteMenu.Height = height;
                itsDeleteMenu.AutoSize = false;
                itsDeleteMenu.Height = height;
                itsSelectAllMenu.AutoSize = false;
                itsSelectAllMenu.Height = height;

				// Opening supplies CancelEventArgs, so it goes through the adapter overload of
				// miEdit_Click. States are then computed just before the strip is shown, using the
				// right-clicked SourceControl.
				miEdit.Opening += new CancelEventHandler( this.miEdit_Click );
				// All seven items share one click handler, which tells them apart by MergeIndex.
				itsUndoMenu.Click +=new EventHandler(miEditOption_Click);
				itsRedoMenu.Click +=new EventHandler(miEditOption_Click);
				itsCutMenu.Click +=new EventHandler(miEditOption_Click);
				itsCopyMenu.Click +=new EventHandler(miEditOption_Click);
				itsPasteMenu.Click +=new EventHandler(miEditOption_Click);
				itsDeleteMenu.Click +=new EventHandler(miEditOption_Click);
				itsSelectAllMenu.Click +=new EventHandler(miEditOption_Click);
			} // itsEditMenu null
		} // ConnectMenus(miEdit)

        /// <summary>
        /// Adapter for the Opening event. Casting null to EventArgs selects the other miEdit_Click
        /// overload. A bare null would bind to this more specific CancelEventArgs overload again
        /// and recurse without end.
        /// </summary>
        private void miEdit_Click(object sender, CancelEventArgs args)
        {
            miEdit_Click(sender, (EventArgs) null);
        } // miEdit_Click

        /// <summary>
        /// Connects the menu items to the context menu for textboxes. It also
        /// sets up the event listeners.
        /// </summary>
        /// <param name="miEdit">The menu to connect.</param>
        public void ConnectMenus(ToolStripMenuItem miEdit)
        {
            // Make sure we don't already have a menu:
            if (itsEditMenu == null)
            {
                // Same setup as the ContextMenuStrip overload, except that the items go into
                // DropDownItems and there is no StNotepadForm step.
                CreateMenuItems();

                // Set up the menu:
                itsEditMenu = miEdit;
                miEdit.DropDownItems.AddRange(new ToolStripItem[] {itsUndoMenu,
															 itsRedoMenu,
															 itsDivider1,
															 itsCutMenu,
															 itsCopyMenu,
															 itsPasteMenu,
															 itsDeleteMenu,
															 itsSelectAllMenu
														 });
                // Same fixed height of 20 as the other overload; SetMenusHeight can change it
                // afterwards.
                int height = 20;
                itsUndoMenu.AutoSize = false;
                itsUndoMenu.Height = height;
                itsRedoMenu.AutoSize = false;
                itsRedoMenu.Height = height;
                itsCutMenu.AutoSize = false;
                itsCutMenu.Height = height;
                itsCopyMenu.AutoSize = false;
                itsCopyMenu.Height = height;
                itsPasteMenu.AutoSize = false;
                itsPasteMenu.Height = height;
                itsDeleteMenu.AutoSize = false;
                itsDeleteMenu.Height = height;
                itsSelectAllMenu.AutoSize = false;
                itsSelectAllMenu.Height = height;

                // DropDownOpening passes plain EventArgs, so the main handler is wired directly.
                // Because itsEditMenu is not a ContextMenuStrip here, the target is always found
                // from the focused window.
                miEdit.DropDownOpening += new EventHandler(miEdit_Click);
                itsUndoMenu.Click += new EventHandler(this.miEditOption_Click);
                itsRedoMenu.Click += new EventHandler(this.miEditOption_Click);
                itsCutMenu.Click += new EventHandler(this.miEditOption_Click);
                itsCopyMenu.Click += new EventHandler(this.miEditOption_Click);
                itsPasteMenu.Click += new EventHandler(this.miEditOption_Click);
                itsDeleteMenu.Click += new EventHandler(this.miEditOption_Click);
                itsSelectAllMenu.Click += new EventHandler(this.miEditOption_Click);
            } // itsEditMenu null
        } // ConnectMenus(miEdit)

        /// <summary>
        /// Creates fresh items in a known start state: all disabled, with mnemonic text and
        /// shortcut keys. Each MergeIndex is set to its EditMenuOption so clicks can be dispatched.
        /// Reached only through the null guard in ConnectMenus.
        /// </summary>
        private void CreateMenuItems()
        {
            // Create the items in the list:
            itsUndoMenu = new ToolStripMenuItem();
            itsRedoMenu = new ToolStripMenuItem();
            itsCutMenu = new ToolStripMenuItem();
            itsCopyMenu = new ToolStripMenuItem();
            itsPasteMenu = new ToolStripMenuItem();
            itsDeleteMenu = new ToolStripMenuItem();
            itsSelectAllMenu = new ToolStripMenuItem();
            itsDivider1 = new ToolStripSeparator();
            itsDivider2 = new ToolStripSeparator();
            itsDivider3 = new ToolStripSeparator();

            // Set up properties:
            itsUndoMenu.Enabled = false;
            itsRedoMenu.Enabled = false;
            itsCopyMenu.Enabled = false;
            itsCutMenu.Enabled = false;
            itsPasteMenu.Enabled = false;
            itsDeleteMenu.Enabled = false;
            itsSelectAllMenu.Enabled = false;

            // MergeIndex doubles as the action key. For example, Cut gets 3, and
            // miEditOption_Click casts 3 back to EditMenuOption.Cut.
            itsUndoMenu.MergeIndex = (int)EditMenuOption.Undo;
            itsUndoMenu.Text = "&Undo";
            itsUndoMenu.ShortcutKeys = Keys.Z|Keys.Control;

            itsRedoMenu.MergeIndex = (int)EditMenuOption.Redo;
            itsRedoMenu.Text = "&Redo";
            itsRedoMenu.ShortcutKeys = Keys.Y|Keys.Control;

            itsDivider1.MergeIndex = (int)EditMenuOption.Divider1;
            itsDivider1.Text = "-";

            itsCutMenu.MergeIndex = (int)EditMenuOption.Cut;
            itsCutMenu.Text = "Cu&t";
            itsCutMenu.ShortcutKeys = Keys.X|Keys.Control;

            itsCopyMenu.MergeIndex = (int)EditMenuOption.Copy;
            itsCopyMenu.Text = "&Copy";
            itsCopyMenu.ShortcutKeys = Keys.C | Keys.Control;

            itsPasteMenu.MergeIndex = (int)EditMenuOption.Paste;
            itsPasteMenu.Text = "&Paste";
            itsPasteMenu.ShortcutKeys = Keys.V|Keys.Control;

            itsDivider2.MergeIndex = (int)EditMenuOption.Divider2;
            itsDivider2.Text = "-";

            itsDeleteMenu.MergeIndex = (int)EditMenuOption.Delete;
            itsDeleteMenu.Text = "&Delete";
            itsDeleteMenu.ShortcutKeys = Keys.Delete;

            itsSelectAllMenu.MergeIndex = (int)EditMenuOption.SelectAll;
            itsSelectAllMenu.Text = "Select A&ll";
            // Ctrl+A goes to Select All, and Delete (set above) uses the bare Delete key with no
            // modifier.
            itsSelectAllMenu.ShortcutKeys = Keys.A|Keys.Control;

            itsDivider3.MergeIndex = (int)EditMenuOption.Divider3;
            itsDivider3.Text = "-";
        } // CreateMenuItems()

        /// <summary>
        /// Circular counterpart of ConnectMenus, guarded the same way so only the first connect on
        /// an instance counts. It creates the options with their images, adds them to MenuOptions,
        /// sets tooltips and wires OnPopup and the click handlers. Last, it starts a thread for
        /// CacheAnimations. This list has no divider entries.
        /// </summary>
        public void ConnectMenus(CircularMenuPopup miEdit)
        {
            // Make sure we don't already have a menu:
            if (itsEditMenu == null)
            {
                CreateCircularMenuItems();

                // Set up the menu:
                itsEditMenu = miEdit;
                // The options are added before their tooltips are set. MenuOption is a class, so
                // the later assignments still reach the objects already in MenuOptions.
                miEdit.MenuOptions.AddRange(new MenuOption[] {itsCircularUndo,
                                                              itsCircularRedo,
                                                              itsCircularCut,
                                                              itsCircularCopy,
                                                              itsCircularPaste,
                                                              itsCircularDelete,
                                                              itsCircularSelectAll
														 });
                itsCircularUndo.ToolTip = "undo";
                itsCircularRedo.ToolTip = "redo";
                itsCircularCut.ToolTip = "cut";
                itsCircularCopy.ToolTip = "copy";
                itsCircularPaste.ToolTip = "paste";
                itsCircularDelete.ToolTip = "delete";
                itsCircularSelectAll.ToolTip = "select all";

                // OnPopup recomputes the option states from CircularMenuOwner each time the menu
                // pops up.
                miEdit.OnPopup += new EventHandler(EditMenu_Popup);
                itsCircularUndo.Click += new EventHandler(this.circularEditOption_Click);
                itsCircularRedo.Click += new EventHandler(this.circularEditOption_Click);
                itsCircularCut.Click += new EventHandler(this.circularEditOption_Click);
                itsCircularCopy.Click += new EventHandler(this.circularEditOption_Click);
                itsCircularPaste.Click += new EventHandler(this.circularEditOption_Click);
                itsCircularDelete.Click += new EventHandler(this.circularEditOption_Click);
                itsCircularSelectAll.Click += new EventHandler(this.circularEditOption_Click);

                // CacheAnimations runs on its own thread, so ConnectMenus returns without waiting
                // for it. The thread starts only after all seven options and their images are in
                // MenuOptions. It is created with default settings, which makes it a foreground
                // thread.
                Thread cacheThread = new Thread(new ThreadStart(miEdit.CacheAnimations));
                cacheThread.Start();
            } // itsEditMenu null
        } // ConnectMenus(miEdit)

        

        /// <summary>
        /// Creates the seven circular options, all disabled, each with four images: disabled,
        /// hover, normal and pressed. MergeIndex is set to the option's EditMenuOption so
        /// circularEditOption_Click can dispatch. This method is public, but only
        /// ConnectMenus(CircularMenuPopup) adds the options to a menu.
        /// </summary>
        public void CreateCircularMenuItems()
        {
            // Create the items in the list:
            itsCircularUndo = new MenuOption();
            itsCircularRedo = new MenuOption();
            itsCircularCut = new MenuOption();
            itsCircularCopy = new MenuOption();
            itsCircularPaste = new MenuOption();
            itsCircularDelete = new MenuOption();
            itsCircularSelectAll = new MenuOption();

            // Set up properties:
            itsCircularUndo.MergeIndex = (int)EditMenuOption.Undo;
            itsCircularRedo.MergeIndex = (int)EditMenuOption.Redo;
            itsCircularCopy.MergeIndex = (int)EditMenuOption.Copy;
            itsCircularCut.MergeIndex = (int)EditMenuOption.Cut;
            itsCircularPaste.MergeIndex = (int)EditMenuOption.Paste;
            itsCircularDelete.MergeIndex = (int)EditMenuOption.Delete;
            itsCircularSelectAll.MergeIndex = (int)EditMenuOption.SelectAll;

            itsCircularUndo.Enabled = false;
            itsCircularRedo.Enabled = false;
            itsCircularCopy.Enabled = false;
            itsCircularCut.Enabled = false;
            itsCircularPaste.Enabled = false;
            itsCircularDelete.Enabled = false;
            itsCircularSelectAll.Enabled = false;

            // Bitmap(Type, string) loads an embedded resource whose name is prefixed with the
            // type's namespace, so "Resources.undo.png" is looked up as
            // "StNotepad.Resources.undo.png". Every image in this method gets the same black
            // shadow and the same gray transparency key.
            itsCircularUndo.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularUndo.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.undo_disabled.png");
            itsCircularUndo.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularUndo.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularUndo.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.undo_hover.png");
            itsCircularUndo.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularUndo.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularUndo.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.undo.png");
            itsCircularUndo.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularUndo.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularUndo.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.undo_pressed.png");
            itsCircularUndo.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);

            // Redo and the options after it repeat the Undo pattern, each with its own four
            // resource names.
            itsCircularRedo.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularRedo.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.redo_disabled.png");
            itsCircularRedo.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularRedo.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularRedo.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.redo_hover.png");
            itsCircularRedo.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularRedo.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularRedo.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.redo.png");
            itsCircularRedo.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularRedo.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularRedo.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.redo_pressed.png");
            itsCircularRedo.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);

            itsCircularCut.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularCut.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.cut_disabled.png");
            itsCircularCut.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularCut.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularCut.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.cut_hover.png");
            itsCircularCut.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularCut.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularCut.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.cut.png");
            itsCircularCut.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularCut.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularCut.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.cut_pressed.png");
            itsCircularCut.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);

            itsCircularCopy.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularCopy.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.copy_disabled.png");
            itsCircularCopy.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularCopy.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularCopy.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.copy_hover.png");
            itsCircularCopy.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularCopy.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularCopy.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.copy.png");
            itsCircularCopy.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularCopy.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularCopy.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.copy_pressed.png");
            itsCircularCopy.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);

            itsCircularPaste.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularPaste.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.paste_disabled.png");
            itsCircularPaste.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularPaste.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularPaste.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.paste_hover.png");
            itsCircularPaste.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularPaste.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularPaste.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.paste.png");
            itsCircularPaste.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularPaste.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularPaste.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.paste_pressed.png");
            itsCircularPaste.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);

            itsCircularDelete.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularDelete.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.delete_disabled.png");
            itsCircularDelete.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularDelete.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularDelete.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.delete_hover.png");
            itsCircularDelete.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularDelete.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularDelete.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.delete.png");
            itsCircularDelete.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularDelete.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularDelete.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.delete_pressed.png");
            itsCircularDelete.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);

            itsCircularSelectAll.DisabledImage.DropShadow.ShadowColor = Color.Black;
            itsCircularSelectAll.DisabledImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.selectall_disabled.png");
            itsCircularSelectAll.DisabledImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularSelectAll.HoverImage.DropShadow.ShadowColor = Color.Black;
            itsCircularSelectAll.HoverImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.selectall_hover.png");
            itsCircularSelectAll.HoverImage.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularSelectAll.Image.DropShadow.ShadowColor = Color.Black;
            itsCircularSelectAll.Image.Image = new System.Drawing.Bitmap(GetType(), "Resources.selectall.png");
            itsCircularSelectAll.Image.TransparencyKey = Color.FromArgb(192, 192, 192);
            itsCircularSelectAll.PressedImage.DropShadow.ShadowColor = Color.Black;
            itsCircularSelectAll.PressedImage.Image = new System.Drawing.Bitmap(GetType(), "Resources.selectall_pressed.png");
            itsCircularSelectAll.PressedImage.TransparencyKey = Color.FromArgb(192, 192, 192);
        } // CreateCircularMenuItems()

		/// <summary>
		/// Event listener for the menu opening.
		/// </summary>
        /// <param name="sender">The object that sent the event.</param>
        /// <param name="e">The event object.</param>
		private void miEdit_Click(Object sender, EventArgs e)
		{
            // The focus handle is read once and used two ways: as the fallback for finding the
            // target, and passed on for combo box state.
            IntPtr focus = Win32API.GetFocus();
			Control focusControl;

			// For a context menu, the right-clicked SourceControl is used, since the control under
			// the mouse need not hold focus. Otherwise the focused window is mapped to its
			// Control. Either path can give null, which falls through to GetEditInterface(null)
			// and an empty state.
			if (itsEditMenu is ContextMenuStrip && ((ContextMenuStrip)itsEditMenu).SourceControl != null)
				focusControl = ((ContextMenuStrip)itsEditMenu).SourceControl;
			else
                focusControl = Win32API.GetFrameworkControl(focus);

            // A control that is not a text box or an editable combo box, and has no ISupportsEdit
            // ancestor, keeps None: Undo and Redo hidden, everything disabled.
            EditMenuState state = EditMenuState.None;

			// Find if the text box can be edited:
			if (!(focusControl is SemitransparentForm.StForm))
			{
				// This runs only when the target is not a SemitransparentForm.StForm. For that
				// form the items keep their previous state, which after any option click is all
				// disabled.
				if (focusControl is TextBoxBase)
				{
					state = GetTextBoxEditState((TextBoxBase)focusControl);
				}
				else if (focusControl is ComboBox && ((ComboBox)focusControl).DropDownStyle == ComboBoxStyle.DropDown)
				{
					// Only a DropDown-style combo has the editable text part handled here; a
					// DropDownList combo falls to the ISupportsEdit search.
					state = GetComboBoxEditState(focus, (ComboBox)focusControl);
				}
				else
				{
					// We should be a textable:
					ISupportsEdit edit = GetEditInterface(focusControl);
					// A null result means no ancestor supports editing, and the state stays None.
					if (edit != null)
					{
						state = GetSupportsEditState(edit);
					} // edit not null
				} // else


                // Undo and Redo are the only items whose visibility depends on the target. For
                // example, a plain TextBox never gets RedoVisible, so Redo is hidden for it.
                itsUndoMenu.Visible = (state & EditMenuState.UndoVisible) != 0;
                itsRedoMenu.Visible = ((state & EditMenuState.RedoVisible) != 0);
                // Divider1 is always shown, even when both Undo and Redo above it are hidden.
                itsDivider1.Visible = true;

                // Each item is enabled exactly when its bit is set in state.
                itsUndoMenu.Enabled = (state & EditMenuState.UndoEnabled) != 0;
                itsRedoMenu.Enabled = (state & EditMenuState.RedoEnabled) != 0;
                itsCutMenu.Enabled = (state & EditMenuState.CutEnabled) != 0;
                itsCopyMenu.Enabled = (state & EditMenuState.CopyEnabled) != 0;
                itsPasteMenu.Enabled = (state & EditMenuState.PasteEnabled) != 0;
                itsDeleteMenu.Enabled = (state & EditMenuState.DeleteEnabled) != 0;
                itsSelectAllMenu.Enabled = (state & EditMenuState.SelectAllEnabled) != 0;
			} // not stForm
		} // miEdit_Click(sender, e)

        /// <summary>
        /// Popup counterpart of miEdit_Click for the circular menu. The target is always
        /// CircularMenuOwner rather than the focused window. There is no ComboBox branch, so a
        /// combo box is handled only if it or a parent implements ISupportsEdit.
        /// </summary>
        private void EditMenu_Popup(Object sender, EventArgs e)
        {
            // CircularMenuOwner must be set before the popup. If it is null,
            // GetEditInterface(null) returns null and every option ends up disabled, with Undo and
            // Redo hidden.
            Control focusControl = CircularMenuOwner;

            EditMenuState state = EditMenuState.None;
            // Find if the text box can be edited:
            if (!(focusControl is SemitransparentForm.StForm))
            {
                if (focusControl is TextBoxBase)
                {
                    state = GetTextBoxEditState((TextBoxBase)focusControl);
                }
                else
                {
                    // We should be a textable:
                    ISupportsEdit edit = GetEditInterface(focusControl);
                    if (edit != null)
                    {
                        state = GetSupportsEditState(edit);
                    } // edit not null
                } // else


                // Same flag-to-property mapping as the ToolStrip handler; the circular list has no
                // divider to show.
                itsCircularUndo.Visible = (state & EditMenuState.UndoVisible) != 0;
                itsCircularRedo.Visible = ((state & EditMenuState.RedoVisible) != 0);
 
                itsCircularUndo.Enabled = (state & EditMenuState.UndoEnabled) != 0;
                itsCircularRedo.Enabled = (state & EditMenuState.RedoEnabled) != 0;
                itsCircularCut.Enabled = (state & EditMenuState.CutEnabled) != 0;
                itsCircularCopy.Enabled = (state & EditMenuState.CopyEnabled) != 0;
                itsCircularPaste.Enabled = (state & EditMenuState.PasteEnabled) != 0;
                itsCircularDelete.Enabled = (state & EditMenuState.DeleteEnabled) != 0;
                itsCircularSelectAll.Enabled = (state & EditMenuState.SelectAllEnabled) != 0;
            } // not stForm
        } // EditMenu_Popup(sender, e)

		/// <summary>
		/// This function will return an ISupportsEdit object from a control, if possible.
		/// It may walk up the parents until it reaches a null Parent.
		/// </summary>
		/// <param name="control">The starting control for the search.</param>
		/// <returns>The first ISupportsEdit object encountered, or null if none found.</returns>
		private ISupportsEdit GetEditInterface(Control control)
		{
			// The loop stops at the first control that implements ISupportsEdit, starting with the
			// control itself, or when Parent runs out. A null start ends the loop at once.
			// Example: a Label inside a panel that implements ISupportsEdit returns that panel.
			while (!(control is ISupportsEdit) && (control != null))
				control = control.Parent;
			// Casting a null reference to an interface yields null, so no match returns null
			// without throwing.
			return (ISupportsEdit)control;
		} // GetEditInterface(control)

		/// <summary>
		/// This function is called when the user wants to Undo, Cut, Copy, Paste, or Select All.
		/// </summary>
		/// <param name="sender">The object that has sent the event.</param>
		/// <param name="e">The event args.</param>
		private void miEditOption_Click(Object sender, EventArgs e)
		{
			// This handler is wired only to ToolStripMenuItems, so the as-cast yields the clicked
			// item, whose MergeIndex selects the action.
			ToolStripMenuItem sentBy = sender as ToolStripMenuItem;
            // The target is resolved exactly as in miEdit_Click, so the control that set the
            // enabled states is the one acted on.
            IntPtr focus = Win32API.GetFocus();
			Control focusControl;

			if (itsEditMenu is ContextMenuStrip && ((ContextMenuStrip)itsEditMenu).SourceControl != null)
				focusControl = ((ContextMenuStrip)itsEditMenu).SourceControl;
			else
				focusControl = Win32API.GetFrameworkControl(focus);

			// Find if the text box can be edited:
			if (!(focusControl is SemitransparentForm.StForm))
			{
				// which menu option?
				EditMenuOption option = (EditMenuOption)sentBy.MergeIndex;

				// Figure out which control we are dealing with:
				if (focusControl is TextBoxBase)
				{
					// Dispatch follows the same order as the state check: TextBoxBase first, then
					// DropDown combo boxes, then the nearest ISupportsEdit. For example, Paste's
					// MergeIndex of 5 arrives here as EditMenuOption.Paste.
					PerformTextBoxAction((TextBoxBase)focusControl, option);
				}
				else if ( focusControl  is ComboBox &&
							((ComboBox)focusControl).DropDownStyle == ComboBoxStyle.DropDown)
				{
					// The focus handle is passed because the combo box's Undo, Cut, Copy and Paste
					// are sent to that window through Win32API.
					PerformComboBoxAction(focus, (ComboBox)focusControl, option);
				}
				else
				{
					// We should be a textable:
					ISupportsEdit edit = GetEditInterface(focusControl);
					if (edit != null)
					{
						PerformSupportsEditAction(edit, option);
					} // edit not null
				} // else
			} // not stForm

            // Every item is disabled after a click, whether or not an action ran. The next opening
            // recomputes them from the target.
            itsUndoMenu.Enabled = false;
            itsRedoMenu.Enabled = false;
            itsCopyMenu.Enabled = false;
            itsCutMenu.Enabled = false;
            itsPasteMenu.Enabled = false;
            itsDeleteMenu.Enabled = false;
            itsSelectAllMenu.Enabled = false;
        } // miEditOption_Click(sender, e)

        /// <summary>
        /// This function is called when the user wants to Undo, Cut, Copy, Paste, or Select All.
        /// </summary>
        /// <param name="sender">The object that has sent the event.</param>
        /// <param name="e">The event args.</param>
        private void circularEditOption_Click(Object sender, EventArgs e)
        {
            // The sender is the clicked MenuOption, whose MergeIndex selects the action.
            MenuOption sentBy = sender as MenuOption;
            IntPtr focus = Win32API.GetFocus();
            // The target is CircularMenuOwner rather than the focused control, but the focus
            // handle is still passed for combo box actions.
            Control focusControl = CircularMenuOwner;

            // Find if the text box can be edited:
            if (!(focusControl is SemitransparentForm.StForm) && sentBy.Enabled)
            {
                // which menu option?
                EditMenuOption option = (EditMenuOption)sentBy.MergeIndex;

                // Figure out which control we are dealing with:
                if (focusControl is TextBoxBase)
                {
                    // This runs only when the clicked option is enabled, so a disabled option does
                    // nothing except the reset below. Unlike EditMenu_Popup, this dispatch has a
                    // ComboBox branch.
                    PerformTextBoxAction((TextBoxBase)focusControl, option);
                }
                else if (focusControl is ComboBox &&
                            ((ComboBox)focusControl).DropDownStyle == ComboBoxStyle.DropDown)
                {
                    PerformComboBoxAction(focus, (ComboBox)focusControl, option);
                }
                else
                {
                    // We should be a textable:
                    ISupportsEdit edit = GetEditInterface(focusControl);
                    if (edit != null)
                    {
                        PerformSupportsEditAction(edit, option);
                    } // edit not null
                } // else
            } // not stForm

            // All options are disabled after each click; EditMenu_Popup enables them again on the
            // next popup.
            itsCircularUndo.Enabled = false;
            itsCircularRedo.Enabled = false;
            itsCircularCopy.Enabled = false;
            itsCircularCut.Enabled = false;
            itsCircularPaste.Enabled = false;
            itsCircularDelete.Enabled = false;
            itsCircularSelectAll.Enabled = false;
        } // circularEditOption_Click(sender, e)

		/// <summary>
		/// Undo is always visible; Redo is visible only for a RichTextBox. Copy needs a selection,
		/// while Cut and Delete need a selection in an editable box. Paste needs an editable box
		/// plus pasteable clipboard data, and Select All needs CanSelect. Example: an editable
		/// RichTextBox with 4 characters selected, nothing to undo or redo, CanSelect true and
		/// CanPasteAnyFormat true gives 0x0001|0x0002|0x0080|0x0020|0x0010|0x0100|0x0040 = 0x01F3.
		/// </summary>
		private EditMenuState GetTextBoxEditState(TextBoxBase target)
		{
			// Editable means neither ReadOnly nor disabled; it gates Cut, Delete and Paste only.
			bool editable = !target.ReadOnly && target.Enabled;
			bool selected = target.SelectionLength > 0;
            bool hasText = Win32API.GetTextLength(target.Handle) > 0;
            bool isRTF = target is RichTextBox;
            EditMenuState state = EditMenuState.UndoVisible;

            if (isRTF)
            {
                state |= EditMenuState.RedoVisible;
                // StTextBox is tested before the RichTextBox cast, so the call goes through the
                // StTextBox type's own CanRedo. The test sits inside the RichTextBox branch, so it
                // applies only to an StTextBox that is also a RichTextBox.
                if (target is StTextBox)
                {
                    if (((StTextBox)target).CanRedo)
                        state |= EditMenuState.RedoEnabled;
                }
                else if (((RichTextBox)target).CanRedo)
                    state |= EditMenuState.RedoEnabled;
            }

            // Same StTextBox-first pattern for CanUndo, but here it applies to any TextBoxBase.
            if (target is StTextBox)
            {
                if (((StTextBox)target).CanUndo)
                    state |= EditMenuState.UndoEnabled;
            }
            else if (target.CanUndo)
                state |= EditMenuState.UndoEnabled;

            // Select All depends on CanSelect, not on text length, so an empty but selectable box
            // still enables it.
            if (target.CanSelect)
                state |= EditMenuState.SelectAllEnabled;

			// Copy needs only a selection, so it stays enabled in read-only and disabled boxes
			// that have one.
			if (selected)
                state |= EditMenuState.CopyEnabled;

			if (editable)
			{
				if (selected)
				{
					state |= EditMenuState.CutEnabled;
					state |= EditMenuState.DeleteEnabled;
				}
                // Rich text boxes ask Win32API.CanPasteAnyFormat about the control's handle, so
                // formats other than text can enable Paste. Other boxes accept only text on the
                // clipboard.
                if (isRTF)
                {
                    if (Win32API.CanPasteAnyFormat(target.Handle))
                        state |= EditMenuState.PasteEnabled;
                }
                else
                {
                    // only the default Windows.Forms clipboard supports text:
                    if (Clipboard.GetDataObject().GetDataPresent(DataFormats.Text))
                        state |= EditMenuState.PasteEnabled;
                }
 			} 

			return state;
		} // GetTextBoxEditState(target)

        /// <summary>
        /// Combo box state. Undo is always visible, and enabled when Win32API.CanUndo reports true
        /// for the focused window; Redo is never made visible. Editable here means only Enabled,
        /// and Select All needs non-empty Text, unlike the text box rule. Example: an enabled combo
        /// with Text "abc", 2 characters selected, text on the clipboard and nothing to undo gives
        /// 0x0001|0x0010|0x0100|0x0040|0x0020|0x0080 = 0x01F1.
        /// </summary>
        private EditMenuState GetComboBoxEditState(IntPtr InputFocus, ComboBox target)
        {
            bool editable = target.Enabled;
            // The clipboard is read before the editable check, so it is queried even for a
            // disabled combo.
            bool paste = Clipboard.GetDataObject().GetDataPresent(DataFormats.Text);
            bool selection = (target.SelectionLength > 0);
            bool text = target.Text.Length > 0;

            // These options always appear in a combo box:
            EditMenuState state = EditMenuState.UndoVisible;
            if (Win32API.CanUndo(Win32API.GetFocus()))
                state |= EditMenuState.UndoEnabled;

            if (editable) {
                if (selection) {
                    state |= EditMenuState.CutEnabled;
                    state |= EditMenuState.DeleteEnabled;
                }
                if (paste) {
                    state |= EditMenuState.PasteEnabled;
                } // paste
            } // editable

            if (selection)
                state |= EditMenuState.CopyEnabled;
            if (text)
                state |= EditMenuState.SelectAllEnabled;

            return state;
        } // GetComboBoxEditState(InputFocus, target);

		/// <summary>
		/// Copies each ISupportsEdit property into its flag, one to one, starting from None.
		/// Whether Undo and Redo are visible is left entirely to the target.
		/// </summary>
		private EditMenuState GetSupportsEditState(ISupportsEdit target)
		{
			EditMenuState editState = EditMenuState.None;

			if (target.UndoVisible) editState |= EditMenuState.UndoVisible;
			if (target.CanUndo) editState |= EditMenuState.UndoEnabled;
			if (target.RedoVisible) editState |= EditMenuState.RedoVisible;
			if (target.CanRedo) editState |= EditMenuState.RedoEnabled;
			if (target.CanCut) editState |= EditMenuState.CutEnabled;
			if (target.CanCopy) editState |= EditMenuState.CopyEnabled;
			if (target.CanPaste) editState |= EditMenuState.PasteEnabled;
			if (target.CanSelectAll) editState |= EditMenuState.SelectAllEnabled;
			if (target.CanDelete) editState |= EditMenuState.DeleteEnabled;
			if (target.CanShowProperties) editState |= EditMenuState.PropertiesEnabled;

			return editState;
		}

		/// <summary>
		/// A function to handle actually doing the edit actions on a combobox.
		/// </summary>
		/// <param name="InputFocus">The window handle that has the input focus.</param>
		/// <param name="target">The combo box that will be edited.</param>
		/// <param name="action">The action to perform.</param>
		private void PerformComboBoxAction(IntPtr InputFocus,ComboBox target, EditMenuOption action)
		{
			// Undo, Cut, Copy and Paste go to the focused window handle through Win32API rather
			// than to ComboBox methods. Select All and Delete use ComboBox members. Redo and
			// Properties have no case and do nothing.
			switch (action) {
				case EditMenuOption.Undo:
                    Win32API.Undo(InputFocus);
					break;
				case EditMenuOption.Cut:
                    Win32API.Cut(InputFocus);
					break;
				case EditMenuOption.Copy:
                    Win32API.Copy(InputFocus);
					break;
				case EditMenuOption.Paste:
                    Win32API.Paste(InputFocus);
					break;
				case EditMenuOption.SelectAll:
					target.SelectAll();
					break;
				case EditMenuOption.Delete:
					// Replacing the selection with an empty string deletes it; with nothing
					// selected, the text stays the same.
					target.SelectedText = "";
					break;
			} // switch
		} // PerformComboBoxAction(InputFocus, target, action)

		/// <summary>
		/// A function to handle actually doing the edit actions.
		/// </summary>
		/// <param name="target">The text box that will be edited.</param>
		/// <param name="action">The action to perform.</param>
		private void PerformTextBoxAction(TextBoxBase target, EditMenuOption action)
		{
			// When the target is an StTextBox, calls go through that type, so its own Undo, Redo,
			// Cut, Copy and Paste are used. Redo runs only on an StTextBox or a RichTextBox and is
			// ignored for a plain TextBox, whose Redo item is hidden anyway.
			switch (action)
			{
				case EditMenuOption.Undo:
					if (target is StTextBox)
						((StTextBox)target).Undo();
					else
						target.Undo();
					break;
				case EditMenuOption.Redo:
					if (target is StTextBox)
						((StTextBox)target).Redo();
					else if (target is RichTextBox)
						((RichTextBox)target).Redo();
                    break;
				case EditMenuOption.Cut:
					if (target is StTextBox)
						((StTextBox)target).Cut();
						
					else
						target.Cut();
					break;
				case EditMenuOption.Copy:
                    if (target is StTextBox)
                        ((StTextBox)target).Copy();
    					
                    else
                        target.Copy();
                    break;
				case EditMenuOption.Paste:
					if (target is StTextBox)
						((StTextBox)target).Paste();
					else
						target.Paste();
					break;
				case EditMenuOption.Delete:
					// With no selection, assigning an empty SelectedText leaves the text
					// unchanged.
					target.SelectedText = "";
					break;
				case EditMenuOption.SelectAll:
					target.SelectAll();
					break;
			} // switch
		} // PerformTextBoxAction(target,action)

		/// <summary>
		/// A function to handle actually doing the edit actions.
		/// </summary>
		/// <param name="target">The object to perform the actions on.</param>
		/// <param name="action">The action to perform.</param>
		private void PerformSupportsEditAction(ISupportsEdit target, EditMenuOption action)
		{
			// The one dispatcher with a Properties case; every action is left to the ISupportsEdit
			// implementation, including what happens when it cannot perform it.
			switch (action)
			{
				case EditMenuOption.Undo:
					target.Undo();
					break;
				case EditMenuOption.Redo:
					target.Redo();
					break;
				case EditMenuOption.Cut:
					target.Cut();
					break;
				case EditMenuOption.Copy:
					target.Copy();
					break;
				case EditMenuOption.Paste:
					target.Paste();
					break;
				case EditMenuOption.SelectAll:
					target.SelectAll();
					break;
				case EditMenuOption.Delete:
					target.Delete();
					break;
				case EditMenuOption.Properties:
					target.ShowProperties();
					break;
			} // switch
		} // PerformSupportsEditAction(target, action)
        /// <summary>
        /// Sets all seven ToolStrip items and itsDivider3 to the given height, with AutoSize off so
        /// the value sticks. The fields are null until a ToolStrip ConnectMenus overload has run,
        /// so that call must come first or a NullReferenceException is thrown.
        /// </summary>
        internal void SetMenusHeight(int value)
        {
            itsUndoMenu.AutoSize = false;
            itsUndoMenu.Height = value;
            itsRedoMenu.AutoSize = false;
            itsRedoMenu.Height = value;
            itsCutMenu.AutoSize = false;
            itsCutMenu.Height = value;
            itsCopyMenu.AutoSize = false;
            itsCopyMenu.Height = value;
            itsPasteMenu.AutoSize = false;
            itsPasteMenu.Height = value;
            itsDeleteMenu.AutoSize = false;
            itsDeleteMenu.Height = value;
            itsSelectAllMenu.AutoSize = false;
            itsSelectAllMenu.Height = value;
            itsDivider3.AutoSize = false;
            itsDivider3.Height = value;
       } // SetMenusHeight
	} // EditMenuManager
} // namespace StNotepad
