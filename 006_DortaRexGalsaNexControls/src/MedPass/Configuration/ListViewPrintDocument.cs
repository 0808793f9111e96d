using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DortaRex.GalsaNex.Controls.Util;

namespace DortaRex.GalsaNex.Controls.MedPass.Configuration
{
    /// <summary>
    /// Prints the rows of a list view as a report: its columns (at their widths) as the header,
    /// each item's sub-item texts as a row, a title on every page and the page number below.
    /// </summary>
    internal class ListViewPrintDocument : PrintDocument
    {
        private readonly ReportPrinter _printer;
        private readonly object[][] _rows;
        private int _currentRow;
        private int _pageNo;

        public ListViewPrintDocument(ListView listView, string reportTitle)
        {
            // The rectangle is replaced by each page's margin bounds before anything is drawn.
            _printer = new ReportPrinter(reportTitle, new Rectangle(0, 0, 500, 1000), 0);
            foreach (ColumnHeader column in listView.Columns)
            {
                _printer.AddColumn("Column" + column.Index, column.Text, column.Width, typeof(string), null);
            }

            // The rows are taken once, as the list shows them now.
            _rows = listView.Items.Cast<ListViewItem>()
                .Select(item => Enumerable.Range(0, listView.Columns.Count)
                    .Select(i => (object)(i < item.SubItems.Count ? item.SubItems[i].Text : string.Empty))
                    .ToArray())
                .ToArray();
        }

        /// <summary>
        /// Asks for the printer (half-inch margins) and prints when the user confirms.
        /// </summary>
        public static void PrintList(Form parentForm, ListView listView, string reportTitle)
        {
            using (var doc = new ListViewPrintDocument(listView, reportTitle))
            using (var printDialog = new PrintDialog())
            {
                doc.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);
                printDialog.Document = doc;
                printDialog.UseEXDialog = true;
                if (printDialog.ShowDialog(parentForm) == DialogResult.OK)
                {
                    doc.Print();
                }
            }
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _currentRow = 0;
            _pageNo = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            _pageNo++;
            _printer.MarginBounds = e.MarginBounds;
            float nextY = _printer.PrintTitle(e.Graphics);
            nextY = _printer.PrintHeader(e.Graphics, nextY, 0);
            // A page always takes at least one row, so a row taller than a page cannot stall the
            // printing.
            int firstRowOnPage = _currentRow;
            while (_currentRow < _rows.Length && (nextY < _printer.FooterPosition - 20 || _currentRow == firstRowOnPage))
            {
                nextY = _printer.PrintRecord(e.Graphics, nextY, _rows[_currentRow], 0, false);
                _currentRow++;
            }

            _printer.PrintFooter(e.Graphics, _pageNo);
            e.HasMorePages = _currentRow < _rows.Length;
        }
    }
}
