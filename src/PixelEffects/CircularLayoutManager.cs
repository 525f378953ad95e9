/*
 * Lays the options of a menu out on a circle around its centre, the first option at the top and
 * the others clockwise at equal angles. Derived classes animate the layout by changing the radius
 * and the angle per frame (ModifyRadius, ModifyTheta); this base class keeps every frame the same.
 */
using System;
using System.Drawing;

namespace PixelEffects
{
    /// <summary>
    /// Represents a layout manager that places menu options on a circle.
    /// </summary>
    [Serializable]
    public class CircularLayoutManager : ICloneable
    {
        // Gets the centre of an option, relative to the menu centre, in the given frame
        public Point GetOptionPosition(int optionIndex, int optionCount, int radius, int frameIndex, int frameCount)
        {
            float theta = (float) (2 * Math.PI * optionIndex / optionCount);

            float r = ModifyRadius(radius, optionIndex, optionCount, frameIndex, frameCount);
            float t = ModifyTheta(theta, optionIndex, optionCount, frameIndex, frameCount);

            // Angles start at the top and run clockwise (screen y grows downwards)
            double angle = t - Math.PI / 2;
            return new Point((int) Math.Round(r * Math.Cos(angle)), (int) Math.Round(r * Math.Sin(angle)));
        }

        protected virtual float ModifyRadius(float radius, float optionIndex, float optionCount, float frameIndex, float frameCount)
        {
            return radius;
        }

        protected virtual float ModifyTheta(float theta, float optionIndex, float optionCount, float frameIndex, float frameCount)
        {
            return theta;
        }

        // Implementation of ICloneable
        public virtual object Clone()
        {
            return new CircularLayoutManager();
        }
    }
}
