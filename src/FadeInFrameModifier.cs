/*
 * Fades menu options in by returning, for each frame, a new option that holds a copy of the bitmap
 * with lowered opacity, leaving the source bitmap unchanged.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;

using PixelEffects;

namespace StNotepad
{
	/// <summary>
	/// Represents a frame modifier that fades in the menu.
	/// </summary>
	[Serializable]
	public class FadeInFrameModifier : IFrameModifier, ICloneable
	{
		// Implementation of IFrameModifier
		public FrameOptionData ModifyFrame(FrameOptionData originalOption, int frameIndex, int frameCount)
		{
			// Can this option modify the frame?
			if (originalOption != null && originalOption.HasBitmap)
			{
				// Modifies the opacity
				byte newOpacity = (byte) (255d * (float) Math.Sqrt((float) frameIndex / frameCount));

				// Creates a copy of the source bitmap
				Bitmap modified = new Bitmap(originalOption.OptionBitmap);

				// Sets the new opacity
				PixelEffects.Effects.SetImageOpacity(modified, newOpacity);

				// Opacity is 255 * sqrt(frameIndex / frameCount), so frame 1 of 4 gives 127.5,
				// truncated to 127. The center position is kept.
				return new FrameOptionData(originalOption.CenterPixelPosition, modified);
			}
			else
			{
				// A null option, or one without a bitmap, passes through as the same instance.
				return originalOption;
			}
		}

		// Implementation of ICloneable
		public object Clone()
		{
			return new FadeInFrameModifier();
		}
	}
}
