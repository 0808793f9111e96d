using System.Linq;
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

        /// <summary>
        /// Drug Information's Print (its text printed page by page by RichTextBoxEx.Print): the text starts at the page's margin
        /// and wraps inside it (drawn as a string, Mono's printer graphics placed and sized it in points: it began at 139 and a
        /// label warning was cut at the right margin).
        /// </summary>
        [Fact]
        public void DrugInformationPrintoutStandsInItsMargins()
        {
            using (var page = PrintedPage(() =>
            {
                using (var text = new DortaRex.GalsaNex.Controls.RichTextBoxEx { Font = new Font("Segoe UI", 9.75f) })
                using (var document = new System.Drawing.Printing.PrintDocument())
                {
                    text.Text = "LABEL WARNINGS:\nDo not use salt substitutes containing potassium without asking your doctor or pharmacist first, "
                        + "and tell them of any other medicines you take.";
                    document.PrintPage += (s, e) => text.Print(0, text.TextLength, e, new System.Windows.Forms.Padding(0));
                    document.Print();
                }
            }))
            {
                var ink = Ink(page, new Rectangle(0, 0, page.Width, 300));
                Assert.Equal("True True", (ink.Left >= 98 && ink.Left <= 104) + " " + (ink.Right <= 752 && ink.Height > 40));
            }
        }

        /// <summary>
        /// A grouped grid's printout (Missed Meds, Exceptions, Change Log): the group's header starts at the left margin and is
        /// ruled grey below (its level read 0: the header stood 20 dots left of the margin, with no rule). With a true/false
        /// column before the drug (Orders To Review's Flag), the drug prints under its header (there "True" stood under Drug).
        /// </summary>
        [Fact]
        public void GroupedGridPrintoutHeadsEachGroupAtTheMargin()
        {
            using (var page = PrintedPage(() =>
            {
                using (var grid = new Telerik.WinControls.UI.RadGridView())
                using (PrintDialogAnswered())
                {
                    DortaRex.GalsaNex.Controls.Util.RadGridViewHelper.AddGridTextColumn(grid, typeof(string), "Resident", "Resident", 150, true);
                    DortaRex.GalsaNex.Controls.Util.RadGridViewHelper.AddGridBooleanColumn(grid, "Flag", "Flag", 40, true);
                    DortaRex.GalsaNex.Controls.Util.RadGridViewHelper.AddGridTextColumn(grid, typeof(string), "Drug", "Drug", 300, true);
                    grid.GroupDescriptors.Add(new Telerik.WinControls.Data.GroupDescriptor("Resident"));
                    grid.DataSource = new[] { new { Resident = "Ada Resident", Flag = true, Drug = "Lisinopril 10 mg" } };
                    DortaRex.GalsaNex.Controls.Util.RadGridViewHelper.PrintGrid(null, grid, "Missed Meds");
                }
            }))
            {
                var header = Ink(page, new Rectangle(0, 104, page.Width, 20));
                bool ruled = Enumerable.Range(header.Bottom, 20).Any(y => page.GetPixel(400, y).R > 60 && page.GetPixel(400, y).R < 200);
                Assert.Equal("True True", (header.Left >= 48) + " " + ruled);
                Assert.InRange(Ink(page, new Rectangle(0, header.Bottom + 10, page.Width, 20)).Width, 60, 120);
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
