using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    /// <summary>
    /// Rich text helpers for the pick list item's instructions box.
    /// </summary>
    public static class RTF
    {
        /// <summary>
        /// An RTF picture group holding the image as PNG, at its pixel size on a 96 dpi screen
        /// (1 pixel = 15 twips), to put inline into rich text. A zero-width space goes first, set down by a
        /// no-op control word: Mono's RichTextBox puts a picture only on a line it has already made, and
        /// makes a line only when text is set down on it, so a second picture (a held order's tag beside
        /// another, or its "Suspension ends" mark) threw NullReferenceException and the med pass showed an
        /// Application Error.
        /// </summary>
        public static string GetRtfImage(Image image)
        {
            byte[] png;
            using (var stream = new MemoryStream())
            {
                image.Save(stream, ImageFormat.Png);
                png = stream.ToArray();
            }

            var rtf = new StringBuilder(@"\u8203?\i0 ");
            rtf.AppendFormat(@"{{\pict\pngblip\picw{0}\pich{1}\picwgoal{2}\pichgoal{3} ",
                image.Width, image.Height, image.Width * 15, image.Height * 15);
            rtf.Append(BitConverter.ToString(png).Replace("-", string.Empty));
            rtf.Append("}");
            return rtf.ToString();
        }
    }
}
