/*
 * Builds and caches the bitmap used as a pick-list button background: a rounded panel with a
 * bottom band in the border colour, a faint top tint and an optional corner pin or icon. GetImage
 * first turns the drawing inputs into an integer key with GetImageKey and returns a cached bitmap
 * when one exists. Otherwise it calls GenerateImage and stores the result. The static dictionary
 * is shared by every caller and locked on each read and write. If anything throws, a fresh
 * uncached bitmap is drawn and returned.
 */
using DortaRex.GalsaNex.Controls.Util;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DortaRex.GalsaNex.Controls.MedPass
{
    internal class PickListImageManager
    {
        /// <summary>
        /// Shared across all instances and threads, keyed by the hash from GetImageKey. Entries are
        /// never removed, so every distinct key keeps its bitmap for the life of the process.
        /// </summary>
        private static Dictionary<int, Image> _cache = new Dictionary<int, Image>();

        public static Image GetImage(int btnHeight, Color backColor, Color borderColor, Color titleColor, Image cornerIcon, bool isPreSelected, bool isPreSelectedCurrentUser,DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum treatmentType, bool isSelfAdmin)
        {
            try
            {
                // treatmentType and isSelfAdmin take part in the key but are not passed to
                // GenerateImage. cornerIcon is drawn but is not part of the key.
                int imageKey = GetImageKey(btnHeight, backColor, borderColor, titleColor,isPreSelected,isPreSelectedCurrentUser, treatmentType, isSelfAdmin);
                lock (_cache)
                {
                    if (_cache.ContainsKey(imageKey))
                    {
                        return _cache[imageKey];
                    }
                }

                //No Image Found
                Image img = GenerateImage(btnHeight, backColor, borderColor, titleColor, cornerIcon, isPreSelected, isPreSelectedCurrentUser);
                lock (_cache)
                {
                    if (!_cache.ContainsKey(imageKey))
                    {
                        _cache.Add(imageKey, img);
                    }
                }

                return img;
            }
            catch (Exception)
            {
                return GenerateImage(btnHeight, backColor, borderColor, titleColor, cornerIcon, isPreSelected, isPreSelectedCurrentUser);
            }
        }

        private static Image GenerateImage(int btnHeight, Color backColor, Color borderColor, Color titleColor, Image cornerIcon, bool isPreSelected, bool isPreSelectedCurrentUser)
        {
            // The width always comes from the gradient resource and the height from btnHeight, so
            // only the height varies between buttons.
            Bitmap bitmap = new Bitmap(DortaRex.GalsaNex.Controls.Properties.Resources.medpasspanel_bottomgradient.Width, btnHeight);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                ExtendedGraphics graphics = new ExtendedGraphics(g);

                #region Draw backgrounds for this control
                int radius = 4;
                using (Brush b = new SolidBrush(backColor))
                {
                    // The rectangle is inset by 1 and shrunk by 3 so the 3-pixel border pen drawn
                    // next stays inside the bitmap.
                    graphics.FillRoundRectangle(b, 1, 1, bitmap.Width - 3, bitmap.Height - 3, radius);
                }

                using (Pen pen = new Pen(borderColor, 3))
                {
                    graphics.DrawRoundRectangle(pen, 1, 1, bitmap.Width - 3, bitmap.Height - 3, radius);
                }

                //Draw bottom header rect
                using (Brush b = new SolidBrush(borderColor))
                {
                    // Bottom band is 32 pixels tall and starts at btnHeight - 32. For btnHeight 80
                    // it covers y 48 to 80.
                    graphics.FillRoundRectangle(b, 1, btnHeight - 32, bitmap.Width - 3, 32, radius);
                }

                // Alpha 10 out of 255 gives a very faint tint of the border colour over the top 30
                // pixels.
                using (Brush b = new SolidBrush(Color.FromArgb(10, borderColor)))
                {
                    graphics.FillRoundRectangle(b, 1, 1, bitmap.Width - 3, 30, radius);
                }
                // The pre-selection pin takes precedence, so cornerIcon is ignored whenever
                // isPreSelected is true.
                if (isPreSelected)
                {
                    var icon = isPreSelectedCurrentUser ? Properties.Resources.pin_icon2 : DortaRex.GalsaNex.Controls.Properties.Resources.pin_icon_gray;

                    g.DrawImage(icon, new Rectangle(1, 1, 20, 22));
                }
                else if (cornerIcon != null)
                {
                    // The corner icon is recoloured to titleColor and drawn at its own size, 5
                    // pixels in from the top-left.
                    g.DrawImageUnscaled(ControlsCommon.ConvertIconToColor(cornerIcon, titleColor), 5, 5);
                }
            }
            #endregion

            return bitmap;
        }

        private static int GetImageKey(int btnHeight, Color backColor, Color borderColor, Color titleColor, bool isPreSelected, bool isPreSelectedCurrentUser,DortaRex.GalsaNex.Objects.Business.PickListItem.PickListTypeEnum treatmentType, bool isSelfAdmin)
        {
            // Concatenates the inputs as text with no separators and hashes the string. For
            // example, height 60, white back colour (ARGB -1) and black border and title (ARGB
            // -16777216 each) give "60-1-16777216-16777216", then the enum name, then three
            // "True"/"False" values.
            return (btnHeight.ToString() + backColor.ToArgb().ToString() + borderColor.ToArgb().ToString() + titleColor.ToArgb().ToString() + treatmentType.ToString() + isPreSelected.ToString() + isPreSelectedCurrentUser.ToString() + isSelfAdmin.ToString()).GetHashCode();
        }
    }
}
