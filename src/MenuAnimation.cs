/*
 * Base of the circular menu's animations: how many frames to render, the layout manager that places
 * the options in each frame and the image effect applied to them. Derived classes say which frame
 * collection plays the animation (GetUncachedAnimation) and create their own instance for Clone.
 */
using System;

using PixelEffects;

namespace StNotepad
{
    /// <summary>
    /// Represents an animation of a circular menu.
    /// </summary>
    [Serializable]
    public abstract class MenuAnimation : ICloneable
    {
        public int FramesToRender = 10;

        public CircularLayoutManager LayoutAnimator = new CircularLayoutManager();

        public IFrameModifier FrameImageEffect;

        // Builds the frames of this animation for the visible options
        public abstract FrameCollection GetUncachedAnimation(MenuOptionCollection menuOptions, int radius);

        // Creates a new instance of the derived class
        protected abstract MenuAnimation GetClone();

        // Implementation of ICloneable: the derived instance with this one's settings
        public object Clone()
        {
            MenuAnimation clone = GetClone();
            clone.FramesToRender = FramesToRender;
            clone.LayoutAnimator = LayoutAnimator == null ? null : (CircularLayoutManager) LayoutAnimator.Clone();
            clone.FrameImageEffect = FrameImageEffect is ICloneable ? (IFrameModifier) ((ICloneable) FrameImageEffect).Clone() : FrameImageEffect;
            return clone;
        }
    }
}
