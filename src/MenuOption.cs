/*
 * One option of the circular menu: its state (Enabled, Visible), its place in the edit menu
 * (MergeIndex), its tool tip, its four images and the Click event raised when the user clicks it
 * while it is enabled. CachedPrimaryImage is the image the animation frames show for its state.
 */
using System;
using System.Drawing;

namespace StNotepad
{
    /// <summary>
    /// Represents an option of a CircularMenuPopup.
    /// </summary>
    [Serializable]
    public class MenuOption
    {
        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;

        public int MergeIndex { get; set; }

        public string ToolTip { get; set; }

        [field: NonSerialized]
        public event EventHandler Click;

        public MenuOptionImage Image { get; set; } = new MenuOptionImage();

        public MenuOptionImage HoverImage { get; set; } = new MenuOptionImage();

        public MenuOptionImage PressedImage { get; set; } = new MenuOptionImage();

        public MenuOptionImage DisabledImage { get; set; } = new MenuOptionImage();

        // The image for the option's state: Image when enabled, DisabledImage when not
        public Bitmap CachedPrimaryImage => (Enabled ? Image : DisabledImage).CachedImage;

        // Raises Click
        internal void PerformClick()
        {
            if (Click != null)
                Click(this, EventArgs.Empty);
        }
    }
}
