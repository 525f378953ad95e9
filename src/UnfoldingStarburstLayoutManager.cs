/*
 * Makes a circular layout unfold by scaling each option's radius and angle by the square root of
 * the frame's progress, so options leave the center quickly and slow near the end.
 */
using System;

using PixelEffects;

namespace StNotepad
{
	/// <summary>
	/// Represents a layout manager for starburst menu layouts that unfolds.
	/// </summary>
	[Serializable]
	public class UnfoldingStarburstLayoutManager : CircularLayoutManager
	{
		protected override float ModifyRadius(float radius, float optionIndex, float optionCount, float frameIndex, float frameCount)
		{
			// Frame 1 of 4 gives sqrt(0.25) = 0.5, which halves both.
			float fractionComplete = (float) Math.Sqrt(frameIndex / frameCount);

			return radius * fractionComplete;
		}

		protected override float ModifyTheta(float theta, float optionIndex, float optionCount, float frameIndex, float frameCount)
		{
			float fractionComplete = (float) Math.Sqrt(frameIndex / frameCount);

			return theta * fractionComplete;
		}

		// Implementation of ICloneable
		public override object Clone()
		{
			return new UnfoldingStarburstLayoutManager();
		}
	}
}
