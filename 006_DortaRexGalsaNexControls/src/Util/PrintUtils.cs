using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Collections.Generic;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Security;

namespace DortaRex.GalsaNex.Controls.Util
{
    class PrintUtils
    {
        /// <summary>
        /// Draws the footer: a rule one unit above footerTop, the logo at left, the page number
        /// centred and the print date at right.
        /// </summary>
        internal static void PrintFooter(Graphics graph, int pageNo, int footerTop, Rectangle marginBounds, Font footerFont)
        {
            graph.DrawLine(Pens.Black, marginBounds.Left, footerTop - 1, marginBounds.Right, footerTop - 1);

            PrintAligned("Printed " + DateTime.Now.ToString("dd-MMM-yyyy"),
                new PointF(marginBounds.Right, footerTop),
                graph, footerFont, ContentAlignment.TopRight, 200);

            PrintAligned("Page " + pageNo.ToString(),
                new PointF(marginBounds.Left + marginBounds.Width / 2, footerTop),
                graph, footerFont, ContentAlignment.TopCenter, 200);

            Size logoSize = EnvironmentInfo.FeatureList.ApplicationLogo.Size;
            // The logo is drawn at 30% of its size. For example, 200x100 becomes 60x30.
            graph.DrawImage(EnvironmentInfo.FeatureList.ApplicationLogo,
                marginBounds.Left, footerTop, (int)(logoSize.Width * .30F), (int)(logoSize.Height * .30F));
        }

        /// <summary>
        /// Prints any supplied text at the specified location, and returns its bounds
        /// </summary>
        /// <param name="sText"></param>
        /// <param name="location"></param>
        /// <param name="pGraphics"></param>
        /// <param name="pFont"></param>
        /// <param name="pAlign"></param>
        /// <param name="maxWidth"></param>
        /// <returns></returns>
        internal static Rectangle PrintAligned(string sText, PointF location, Graphics pGraphics, Font pFont,
            ContentAlignment pAlign, float maxWidth)
        {
            // Wrapping happens before measuring, so the returned bounds cover every wrapped line.
            sText = WrapTextIfNeeded(sText, pGraphics, pFont, maxWidth);
            SizeF size = pGraphics.MeasureString(sText, pFont);
            // The 10 units of padding also shift right and centre placement. For TopRight at x=500
            // with text measured 90 wide, the rectangle spans 400 to 500 and the left-aligned text
            // ends near 490.
            size.Width += 10;

            PointF point = new PointF();

            StringFormat format = new StringFormat();

            // location is the point named by pAlign. The offset moves the rectangle so that corner
            // or edge lands on it. Only the Center cases change StringFormat; every other case
            // draws left-aligned inside the rectangle.
            switch (pAlign)
            {
                case ContentAlignment.BottomCenter:
                    point = new PointF(-size.Width / 2, -size.Height);
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.BottomLeft:
                    point = new PointF(0, -size.Height);
                    break;
                case ContentAlignment.BottomRight:
                    point = new PointF(-size.Width, -size.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    point = new PointF(-size.Width / 2, -size.Height / 2);
                    format.Alignment = StringAlignment.Center;
                    format.LineAlignment = StringAlignment.Center;
                    break;
                case ContentAlignment.MiddleLeft:
                    point = new PointF(0, -size.Height / 2);
                    break;
                case ContentAlignment.MiddleRight:
                    point = new PointF(-size.Width, -size.Height / 2);
                    break;
                case ContentAlignment.TopCenter:
                    point = new PointF(-size.Width / 2, 0);
                    format.Alignment = StringAlignment.Center;
                    break;
                case ContentAlignment.TopLeft:
                    point = new PointF(0, 0);
                    break;
                case ContentAlignment.TopRight:
                    point = new PointF(-size.Width, 0);
                    break;
            }

            PointF point2 = new PointF(location.X + point.X, location.Y + point.Y);
            // Truncated to whole units. Callers stack rows using this rectangle's Height and
            // Bottom.
            Rectangle layoutRect = new Rectangle(new Point((int)point2.X, (int)point2.Y), new Size((int)size.Width, (int)size.Height));

            // Drawn as a path (FillText: the string drawn was clipped to this rectangle). Its lines are those wrapped above, not
            // wrapped again at the outline's widths.
            format.FormatFlags |= StringFormatFlags.NoWrap;
            FillText(pGraphics, sText, pFont, new RectangleF(layoutRect.X, layoutRect.Y, layoutRect.Width, 0), format);
            return layoutRect;
        }

        /// <summary>
        /// The text as a path, placed and sized (its em in page units) as measured: Mono's printer graphics draws a string in
        /// points, not its 1/100 inch, and measures it at the screen's 96 dots an inch (a line of 8 points is 12.42 hundredths,
        /// GetHeight(96), not 12.93), so the path takes that size: wider, it ran into the next column. Black fills it as a clip:
        /// Mono's FillPath also strokes a path a point wide, which blots small type. A layout of no height cuts no line.
        /// </summary>
        internal static void FillText(Graphics pGraphics, string sText, Font pFont, RectangleF layout, StringFormat format)
        {
            using (var path = new GraphicsPath())
            {
                path.AddString(sText, pFont.FontFamily, (int)pFont.Style, pFont.GetHeight(96f) * pFont.FontFamily.GetEmHeight(pFont.Style) / pFont.FontFamily.GetLineSpacing(pFont.Style), layout, format);
                var state = pGraphics.Save();
                pGraphics.SetClip(path, CombineMode.Intersect);
                pGraphics.FillRectangle(Brushes.Black, path.GetBounds());
                pGraphics.Restore(state);
            }
        }

        /// <summary>
        /// Text that already fits is returned unchanged. Otherwise it breaks only at single spaces,
        /// so a word wider than maxWidth stays on its own line unbroken.
        /// </summary>
        internal static string WrapTextIfNeeded(string sText, Graphics pGraphics, Font pFont, float maxWidth)
        {
            if (pGraphics.MeasureString(sText, pFont).Width > maxWidth)
            {
                string[] words = sText.Split(' ');

                string currentLine = string.Empty;
                List<string> lines = new List<string>();
                foreach (string word in words)
                {
                    if (currentLine.Length > 0)
                    {
                        // The break comes before the word that would overflow, and that word
                        // starts the next line.
                        if (pGraphics.MeasureString(currentLine + " " + word, pFont).Width > maxWidth)
                        {
                            lines.Add(currentLine);
                            currentLine = string.Empty;
                        }
                    }
                    currentLine += (currentLine.Length == 0 ? string.Empty : " ") + word;
                }

                if (currentLine.Length > 0)
                {
                    lines.Add(currentLine);
                }

                sText = string.Join(Environment.NewLine, lines.ToArray());
            }
            return sText;
        }


        internal static void PrintImage(Bitmap image, PointF location, Graphics pGraphics)
        {
            pGraphics.DrawImage(image, location);
        }
    }
}
