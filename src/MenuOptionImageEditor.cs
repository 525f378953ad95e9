/*
 * Edits MenuOptionImage values at design time in a modal dialog and previews them in the property
 * grid. The dialog works on a clone, so the original value stays untouched until the user confirms
 * with OK. The preview draws the image's cached bitmap.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.CodeDom;
using System.Windows.Forms;

namespace StNotepad
{
    /// <summary>
    /// Defines a custom UI type editor for a MenuOptionImage.
    /// </summary>
    public class MenuOptionImageEditor : UITypeEditor
    {
        #region Public methods

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Null values and values of any other type come back unchanged, and no dialog is
            // shown.
            if (value != null && value is MenuOptionImage)
            {
                // The clone takes the dialog's edits, so Cancel returns the original instance as
                // it was.
                using (MenuOptionImageEditorUI optionEditorUI = new MenuOptionImageEditorUI((MenuOptionImage)((ICloneable)value).Clone()))
                {
                    if (optionEditorUI.ShowDialog() == DialogResult.OK)
                        return optionEditorUI.OptionImage;
                    else
                        return value;
                }
            }

            return value;
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override void PaintValue(PaintValueEventArgs e)
        {
            // The cached image is stretched to fill the preview rectangle the grid supplies.
            if (e.Value != null && e.Value is MenuOptionImage)
                e.Graphics.DrawImage(((MenuOptionImage)e.Value).CachedImage, e.Bounds);
        }

        #endregion

    }
}
