/*
 * The frames of a closing animation: the opening frames played backwards, frame n of n (the menu
 * open) first down to frame 1, which is the FinalFrame.
 */
using System;
using System.Drawing;

using PixelEffects;

namespace StNotepad
{
    /// <summary>
    /// Represents the frames of a menu animation played backwards.
    /// </summary>
    public class ReverseFrameCollection : FrameCollection
    {
        public ReverseFrameCollection(MenuOptionCollection options, int radius, int frames, CircularLayoutManager layout, IFrameModifier effect)
        {
            Bitmap[] images = ForwardFrameCollection.GetImages(options);
            if (layout == null)
                layout = new CircularLayoutManager();

            for (int i = frames; i >= 1; i--)
            {
                if (i == 1)
                    m_frames.Add(m_finalFrame = new FinalFrame(images, radius, layout, effect, i, frames));
                else
                    m_frames.Add(new Frame(images, radius, layout, effect, i, frames));
            }
        }
    }
}
