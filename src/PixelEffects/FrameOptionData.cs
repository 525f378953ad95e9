/*
 * One option inside a frame: the option's bitmap and the pixel position of its centre, relative to
 * the centre of the menu. Frame modifiers hand back new instances rather than changing this one.
 */
using System;
using System.Drawing;

namespace PixelEffects
{
    /// <summary>
    /// Represents the bitmap of one option and where its centre lies in a frame.
    /// </summary>
    public class FrameOptionData
    {
        // The option's bitmap (FrameCollection.UpdateImages replaces it)
        public Bitmap m_option;

        public FrameOptionData(Point centerPixelPosition, Bitmap option)
        {
            CenterPixelPosition = centerPixelPosition;
            m_option = option;
        }

        public bool HasBitmap => m_option != null;

        public Bitmap OptionBitmap => m_option;

        // The centre of the option, relative to the centre of the menu
        public Point CenterPixelPosition { get; }
    }
}
