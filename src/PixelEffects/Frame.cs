/*
 * One frame of a menu animation: the options laid out for this frame (m_options, FrameOptionData in
 * visible-option order) with the frame's index and count. The frame image effect is not baked in:
 * GetRenderedOptions applies it when the frame is drawn, so FrameCollection.UpdateImages can swap
 * the option images without rendering the frames again.
 */
using System;
using System.Collections;
using System.Drawing;

namespace PixelEffects
{
    /// <summary>
    /// Represents one frame of a circular menu animation.
    /// </summary>
    public class Frame
    {
        // The options of this frame (FrameOptionData)
        protected internal ArrayList m_options = new ArrayList();

        private IFrameModifier m_effect;

        // Lays out the images on the layout's circle for frame frameIndex of frameCount
        public Frame(Bitmap[] images, int radius, CircularLayoutManager layout, IFrameModifier effect, int frameIndex, int frameCount)
        {
            m_effect = effect;
            FrameIndex = frameIndex;
            FrameCount = frameCount;

            for (int i = 0; i < images.Length; i++)
                m_options.Add(new FrameOptionData(layout.GetOptionPosition(i, images.Length, radius, frameIndex, frameCount), images[i]));
        }

        public int FrameIndex { get; }

        public int FrameCount { get; }

        // Gets the options as they are drawn: with the frame image effect applied
        public FrameOptionData[] GetRenderedOptions()
        {
            FrameOptionData[] rendered = new FrameOptionData[m_options.Count];
            for (int i = 0; i < rendered.Length; i++)
            {
                FrameOptionData option = (FrameOptionData) m_options[i];
                rendered[i] = m_effect == null ? option : m_effect.ModifyFrame(option, FrameIndex, FrameCount);
            }
            return rendered;
        }

        // Draws the options centred on their positions around center
        public void Draw(Graphics g, Point center)
        {
            FrameOptionData[] rendered = GetRenderedOptions();
            for (int i = 0; i < rendered.Length; i++)
            {
                if (rendered[i] == null || !rendered[i].HasBitmap)
                    continue;

                Bitmap bitmap = rendered[i].OptionBitmap;
                Point p = rendered[i].CenterPixelPosition;
                g.DrawImage(bitmap, center.X + p.X - bitmap.Width / 2, center.Y + p.Y - bitmap.Height / 2, bitmap.Width, bitmap.Height);

                // Copies made by the effect are only needed for this drawing
                if (bitmap != ((FrameOptionData) m_options[i]).m_option)
                    bitmap.Dispose();
            }
        }
    }
}
