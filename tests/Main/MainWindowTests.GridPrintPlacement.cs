using System.Drawing;
using Xunit;

namespace GalsaNex.Tests.Main
{
    public partial class MainWindowTests
    {
        /// <summary>
        /// Shift Change > History > Print: the page's text lands where its lines do (from 50 to 800, the margins): the title
        /// centred over them, the last column's header (Witness) at its column (625), the footer's "Page 1" centred and its
        /// "Printed ..." at the right margin (Mono's printer graphics drew a string in points, 1.39 times as far out as the
        /// lines, so the title stood right of centre and the last column and the footer fell off the page; then its outline, at
        /// 100 dots an inch, stood wider than Mono measures a string, at 96, and the footer's "Printed ..." 4 dots past the margin).
        /// </summary>
        [Fact]
        public void GridPrintoutTextLandsWhereItsLinesDo()
        {
            using (var page = PrintShiftChangeHistory())
            {
                var title = Ink(page, new Rectangle(0, 40, 850, 35));
                Assert.InRange(title.Left + title.Width / 2, 418, 432);
                Assert.InRange(Ink(page, new Rectangle(600, 85, 250, 15)).Left, 624, 630);
                var pageNo = Ink(page, new Rectangle(300, 1031, 250, 20));
                Assert.InRange(pageNo.Left + pageNo.Width / 2, 420, 430);
                Assert.InRange(Ink(page, new Rectangle(550, 1031, 300, 20)).Right, 795, 800);
            }
        }

        /// <summary>The bounds of the page's ink (its dark dots) in an area of it.</summary>
        internal static Rectangle Ink(Bitmap page, Rectangle area)
        {
            var ink = Rectangle.Empty;
            for (int y = area.Top; y < area.Bottom; y++)
                for (int x = area.Left; x < area.Right; x++)
                    if (page.GetPixel(x, y).R < 128) ink = ink.IsEmpty ? new Rectangle(x, y, 1, 1) : Rectangle.Union(ink, new Rectangle(x, y, 1, 1));
            return ink;
        }
    }
}
