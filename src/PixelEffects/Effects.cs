/*
 * Pixel operations on bitmaps used by the menu animations.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace PixelEffects
{
    /// <summary>
    /// Provides pixel effects for bitmaps.
    /// </summary>
    public static class Effects
    {
        // Scales the alpha of every pixel by opacity / 255 (255 leaves the bitmap as it is)
        public static void SetImageOpacity(Bitmap bitmap, byte opacity)
        {
            Rectangle rect = new Rectangle(0, 0, bitmap.Width, bitmap.Height);
            BitmapData data = bitmap.LockBits(rect, ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
            try
            {
                int length = data.Stride * data.Height;
                byte[] pixels = new byte[length];
                Marshal.Copy(data.Scan0, pixels, 0, length);

                // The alpha byte is the fourth of each BGRA pixel
                for (int y = 0; y < data.Height; y++)
                    for (int x = 0; x < data.Width; x++)
                    {
                        int alpha = y * data.Stride + x * 4 + 3;
                        pixels[alpha] = (byte) (pixels[alpha] * opacity / 255);
                    }

                Marshal.Copy(pixels, 0, data.Scan0, length);
            }
            finally
            {
                bitmap.UnlockBits(data);
            }
        }
    }
}
