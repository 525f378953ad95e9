/*
 * The dialog of MenuOptionImageEditor: shows a MenuOptionImage as the menu draws it and lets the
 * user pick its image file, transparency key and shadow colour. It edits the instance it is given
 * (OptionImage); OK and Cancel close it with that DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace StNotepad
{
    /// <summary>
    /// Represents the dialog that edits a MenuOptionImage.
    /// </summary>
    public class MenuOptionImageEditorUI : Form
    {
        /// <summary>
        /// The dialog writes each choice straight into this instance, so a change is already made
        /// whichever button later closes the dialog.
        /// </summary>
        private MenuOptionImage m_optionImage;
        private PictureBox preview = new PictureBox();

        public MenuOptionImageEditorUI(MenuOptionImage optionImage)
        {
            m_optionImage = optionImage;

            Text = "Menu Option Image";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(300, 150);

            // CenterImage shows the rendered image at its own size in the middle of the 96-pixel
            // box, which already includes the image's shadow padding.
            preview.SetBounds(12, 12, 96, 96);
            preview.BorderStyle = BorderStyle.FixedSingle;
            preview.SizeMode = PictureBoxSizeMode.CenterImage;
            Controls.Add(preview);

            AddButton("Image...", 120, 12, ImageButton_Click);
            AddButton("Transparency Key...", 120, 44, KeyButton_Click);
            AddButton("Shadow Color...", 120, 76, ShadowButton_Click);

            // OK and Cancel get no Click handler: their DialogResult closes the modal dialog, and
            // AcceptButton and CancelButton bind them to Enter and Esc.
            Button ok = AddButton("OK", 120, 116, null);
            ok.DialogResult = DialogResult.OK;
            Button cancel = AddButton("Cancel", 210, 116, null);
            cancel.DialogResult = DialogResult.Cancel;
            AcceptButton = ok;
            CancelButton = cancel;

            UpdatePreview();
        }

        // The image being edited
        public MenuOptionImage OptionImage => m_optionImage;

        private Button AddButton(string text, int x, int y, EventHandler click)
        {
            Button button = new Button();
            button.Text = text;
            // Captions over eight characters get the wide size: "Image..." has eight and gets 80
            // pixels, "Shadow Color..." has fifteen and gets 168.
            button.SetBounds(x, y, text.Length > 8 ? 168 : 80, 26);
            if (click != null)
                button.Click += click;
            Controls.Add(button);
            return button;
        }

        private void UpdatePreview()
        {
            // CachedImage renders again only when the bitmap, key or shadow colour differs from
            // the last render, and is null without an image, which empties the preview.
            preview.Image = m_optionImage.CachedImage;
        }

        private void ImageButton_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Images|*.png;*.bmp;*.gif;*.jpg;*.jpeg|All files|*.*";
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    // A new bitmap fails CachedImage's reference check, so the preview shows it
                    // rendered with the current key and shadow.
                    m_optionImage.Image = new Bitmap(dialog.FileName);
                    UpdatePreview();
                }
            }
        }

        private void KeyButton_Click(object sender, EventArgs e)
        {
            // When the user cancels, the old key comes back, so CachedImage finds nothing changed
            // and returns its cached bitmap.
            m_optionImage.TransparencyKey = PickColor(m_optionImage.TransparencyKey);
            UpdatePreview();
        }

        private void ShadowButton_Click(object sender, EventArgs e)
        {
            m_optionImage.DropShadow.ShadowColor = PickColor(m_optionImage.DropShadow.ShadowColor);
            UpdatePreview();
        }

        // The colour the user picks, or color when the user cancels
        private Color PickColor(Color color)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                // The picker opens on the current colour, which is also what a cancel returns.
                dialog.Color = color;
                return dialog.ShowDialog(this) == DialogResult.OK ? dialog.Color : color;
            }
        }
    }
}
