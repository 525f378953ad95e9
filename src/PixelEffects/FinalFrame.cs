/*
 * The last frame of an animation: for an opening animation the menu fully open (its option
 * positions are where the options are clicked), for a closing one the last step before it goes.
 */
using System;
using System.Drawing;

namespace PixelEffects
{
    /// <summary>
    /// Represents the last frame of a circular menu animation.
    /// </summary>
    public class FinalFrame : Frame
    {
        public FinalFrame(Bitmap[] images, int radius, CircularLayoutManager layout, IFrameModifier effect, int frameIndex, int frameCount)
            : base(images, radius, layout, effect, frameIndex, frameCount)
        {
        }
    }
}
