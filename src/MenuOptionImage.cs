/*
 * One image of a circular menu option (normal, hover, pressed or disabled): the bitmap, the colour
 * that is made transparent and the colour of the drop shadow. CachedImage is the bitmap as the menu
 * shows it, with the transparency key removed and the drop shadow drawn below and to the right; it
 * is built once and again only after one of the three settings changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace StNotepad
{
    /// <summary>
    /// The drop shadow of a MenuOptionImage.
    /// </summary>
    [Serializable]
    public class DropShadowStyle
    {
        public Color ShadowColor { get; set; } = Color.Black;
    }

    /// <summary>
    /// Represents an image of a menu option.
    /// </summary>
    [Serializable]
    [Editor(typeof(MenuOptionImageEditor), typeof(UITypeEditor))]
    public class MenuOptionImage : ICloneable
    {
        // Room around the image for the shadow; the image stays centred
        private const int Padding = 5;
        private const int ShadowOffset = 3;

        [NonSerialized] private Bitmap m_cached;
        [NonSerialized] private Bitmap m_cachedFrom;
        [NonSerialized] private Color m_cachedKey;
        [NonSerialized] private Color m_cachedShadow;

        public Bitmap Image { get; set; }

        public Color TransparencyKey { get; set; }

        public DropShadowStyle DropShadow { get; set; } = new DropShadowStyle();

        // The image as shown: transparency key removed, drop shadow drawn (null without an image)
        public Bitmap CachedImage
        {
            get
            {
                lock (this)
                {
                    if (Image == null)
                        return null;

                    if (m_cached == null || m_cachedFrom != Image || m_cachedKey != TransparencyKey || m_cachedShadow != DropShadow.ShadowColor)
                    {
                        m_cachedFrom = Image;
                        m_cachedKey = TransparencyKey;
                        m_cachedShadow = DropShadow.ShadowColor;
                        m_cached = Render();
                    }
                    return m_cached;
                }
            }
        }

        private Bitmap Render()
        {
            Bitmap clean = new Bitmap(Image);
            clean.MakeTransparent(TransparencyKey);

            // The shadow: the image's shape in the shadow colour at half its alpha, offset
            Color c = DropShadow.ShadowColor;
            ColorMatrix shadow = new ColorMatrix(new float[][] {
                new float[] { 0, 0, 0, 0, 0 }, new float[] { 0, 0, 0, 0, 0 }, new float[] { 0, 0, 0, 0, 0 },
                new float[] { 0, 0, 0, 0.5f, 0 }, new float[] { c.R / 255f, c.G / 255f, c.B / 255f, 0, 1 } });

            Bitmap bitmap = new Bitmap(clean.Width + 2 * Padding, clean.Height + 2 * Padding, PixelFormat.Format32bppArgb);
            using (ImageAttributes attributes = new ImageAttributes())
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                attributes.SetColorMatrix(shadow);
                Rectangle shadowRect = new Rectangle(Padding + ShadowOffset, Padding + ShadowOffset, clean.Width, clean.Height);
                g.DrawImage(clean, shadowRect, 0, 0, clean.Width, clean.Height, GraphicsUnit.Pixel, attributes);
                g.DrawImage(clean, Padding, Padding, clean.Width, clean.Height);
            }
            clean.Dispose();
            return bitmap;
        }

        // Implementation of ICloneable: the same bitmap and colours, a shadow of its own
        public object Clone()
        {
            MenuOptionImage clone = new MenuOptionImage();
            clone.Image = Image;
            clone.TransparencyKey = TransparencyKey;
            clone.DropShadow.ShadowColor = DropShadow.ShadowColor;
            return clone;
        }
    }
}
