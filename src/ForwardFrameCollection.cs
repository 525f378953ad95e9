/*
 * The frames of an opening animation: frame i of n (i = 1..n) lays the visible options out as the
 * layout manager places them for that frame, holding each option's CachedPrimaryImage; the effect
 * is applied when a frame is drawn. The last frame, the menu fully open, is the FinalFrame.
 */
using System;
using System.Drawing;

using PixelEffects;

namespace StNotepad
{
    /// <summary>
    /// Represents the frames of a menu animation played forwards.
    /// </summary>
    public class ForwardFrameCollection : FrameCollection
    {
        public ForwardFrameCollection(MenuOptionCollection options, int radius, int frames, CircularLayoutManager layout, IFrameModifier effect)
        {
            Bitmap[] images = GetImages(options);
            if (layout == null)
                layout = new CircularLayoutManager();

            for (int i = 1; i <= frames; i++)
            {
                if (i == frames)
                    m_frames.Add(m_finalFrame = new FinalFrame(images, radius, layout, effect, i, frames));
                else
                    m_frames.Add(new Frame(images, radius, layout, effect, i, frames));
            }
        }

        // The primary images of the visible options, in order
        internal static Bitmap[] GetImages(MenuOptionCollection options)
        {
            MenuOptionCollection visible = options.GetVisibleOptions();
            Bitmap[] images = new Bitmap[visible.Count];
            for (int i = 0; i < images.Length; i++)
                images[i] = visible[i].CachedPrimaryImage;
            return images;
        }
    }
}
