/*
 * Extension methods for System.Drawing images. One draws a grayscale copy through a color matrix;
 * the other turns an image in place to match its EXIF orientation tag.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Utils
{
    public static class ImageConverter
    {
        public static Image MakeGrayscale(this Image original)
        {
            if (original == null) return null;
            Image newBitmap = new Bitmap(original.Width, original.Height);
            Graphics g = Graphics.FromImage(newBitmap);
            ImageAttributes atts = null;
            try
            {
                // Each output red, green and blue gets 0.299R + 0.587G + 0.114B, the Rec. 601 luma
                // weights, while alpha passes through. Pure red (255,0,0) becomes about
                // (76,76,76).
                ColorMatrix colorMatrix = new ColorMatrix(new[]
                  {
                    new[] {0.299f, 0.299f, 0.299f, 0, 0},
                    new[] {0.587f, 0.587f, 0.587f, 0, 0},
                    new[] {0.114f, 0.114f, 0.114f, 0, 0},
                    new float[] {0, 0, 0, 1, 0},
                    new float[] {0, 0, 0, 0, 1}
                  });
                atts = new ImageAttributes();
                atts.SetColorMatrix(colorMatrix);
                g.DrawImage(original, new Rectangle(0, 0, original.Width, original.Height), 0, 0, original.Width, original.Height, GraphicsUnit.Pixel, atts);
            }
            finally
            {
                if (atts != null) atts.Dispose();
                g.Dispose();
            }
            // The caller owns the returned bitmap; the original is only read.
            return newBitmap;
        }

        public static void ExifRotate(this Image img)
        {
            if (!img.PropertyIdList.Contains(0x0112)) return;

            // Tag 0x0112 is the EXIF Orientation value, 1 to 8. Rotations and flips combine by OR:
            // orientation 5 gives Rotate90FlipNone | RotateNoneFlipX, which is Rotate90FlipX. A
            // value of 1, or any value outside 2 to 8, leaves the image alone.
            int orientation = (int)BitConverter.ToUInt16(img.GetPropertyItem(0x0112).Value, 0);
            RotateFlipType rotateFlipMode = RotateFlipType.RotateNoneFlipNone;

            if (orientation == 3 || orientation == 4)
                rotateFlipMode = RotateFlipType.Rotate180FlipNone;
            else if (orientation == 5 || orientation == 6)
                rotateFlipMode = RotateFlipType.Rotate90FlipNone;
            else if (orientation == 7 || orientation == 8)
                rotateFlipMode = RotateFlipType.Rotate270FlipNone;

            if (orientation == 2 || orientation == 4 || orientation == 5 || orientation == 7)
                rotateFlipMode |= RotateFlipType.RotateNoneFlipX;

            if (rotateFlipMode != RotateFlipType.RotateNoneFlipNone)
                img.RotateFlip(rotateFlipMode);
        }
    }
}
