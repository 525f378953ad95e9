/*
 * An effect applied to each option of a frame when the frame is drawn (for example a fade). It
 * returns the option to draw, a new FrameOptionData when it changes anything.
 */
using System;

namespace PixelEffects
{
    /// <summary>
    /// Defines an image effect applied to the options of an animation frame.
    /// </summary>
    public interface IFrameModifier
    {
        FrameOptionData ModifyFrame(FrameOptionData originalOption, int frameIndex, int frameCount);
    }
}
