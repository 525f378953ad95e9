/*
 * Plays the menu in reverse by building a ReverseFrameCollection from the options, the radius and
 * the base class's frame count, layout animator and frame image effect.
 */
using StNotepad;
using System;
using SemitransparentForm;
using PixelEffects;

namespace StNotepad
{
	[Serializable]
	public class ReverseMenuAnimation : MenuAnimation
	{
		// Implementation of MenuAnimation
		public override FrameCollection GetUncachedAnimation(MenuOptionCollection menuOptions, int radius)
		{
			return new ReverseFrameCollection(menuOptions, radius, this.FramesToRender, this.LayoutAnimator, this.FrameImageEffect);
		}

		// Implementation of ICloneable
		protected override MenuAnimation GetClone()
		{
			return new ReverseMenuAnimation();
		}
	}
}
