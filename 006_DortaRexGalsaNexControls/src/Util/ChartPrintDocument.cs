/*
 * Prints a chart as a single page: a centred title, a subtitle below it, the chart in a band one
 * third of the margin height, and a footer for page 1. PrintChart builds the document and stores
 * the title and subtitle in fields. It sets provisional 50-unit margins, shows a print dialog and
 * prints only if the user confirms. Printing then runs OnBeginPrint, which recomputes the margins
 * from the page size, and then OnPrintPage, which lays everything out from MarginBounds.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace DortaRex.GalsaNex.Controls.Util
{
    internal class ChartPrintDocument : PrintDocument
    {
        private string _title;
        private string _subtitle;
        private System.Windows.Forms.DataVisualization.Charting.Chart _chart;

        public ChartPrintDocument(System.Windows.Forms.DataVisualization.Charting.Chart chart)
        {
            _chart = chart;
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            // Margins become one twentieth of the printable width on every side, replacing the 50
            // set in PrintChart; a width of 800 gives 40. Mono's page settings give no printable area (an
            // empty one, so no margin: the title stood above the page): the paper's width stands for it there.
            int margin = (int)((DefaultPageSettings.PrintableArea.IsEmpty ? DefaultPageSettings.PaperSize.Width : DefaultPageSettings.PrintableArea.Width) / 20);
            DefaultPageSettings.Margins = new Margins(margin, margin, margin, margin);
            // The margins are set before the base call, so any BeginPrint handlers already see the
            // recomputed values.
            base.OnBeginPrint(e);
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            Font titleFont = new Font("Arial", 14f, FontStyle.Bold);
            Font subTitleFont = new Font("Arial", 10f, FontStyle.Bold);
            Font footerFont = new Font("Arial", 8f, FontStyle.Regular);

            // The title is centred on the horizontal midpoint of the margin box at the top margin.
            // The returned rectangle's Bottom anchors the subtitle.
            Rectangle titleRect = PrintUtils.PrintAligned(_title, new PointF(e.MarginBounds.Left + e.MarginBounds.Width / 2, e.MarginBounds.Top), e.Graphics, titleFont, ContentAlignment.MiddleCenter, e.MarginBounds.Width);

            // Half the title height serves as the gap unit: a 22-high title gives 11 above the
            // subtitle and 22 above the chart.
            int padding = titleRect.Height / 2;
            Rectangle subTitleRect = PrintUtils.PrintAligned(_subtitle, new PointF(e.MarginBounds.Left + e.MarginBounds.Width / 2, titleRect.Bottom + padding), e.Graphics, subTitleFont, ContentAlignment.MiddleCenter, e.MarginBounds.Width);

            // The chart gets the full margin width but only a third of the margin height; a margin
            // height of 900 gives a 300-high band.
            Rectangle paintRect = new Rectangle(e.MarginBounds.Left, subTitleRect.Bottom + padding * 2, e.MarginBounds.Width, e.MarginBounds.Height / 3);
          
            _chart.Printing.PrintPaint(e.Graphics, paintRect);

            // The footer sits one twentieth of the margin height above the bottom margin; bottom
            // 1050 and height 1000 give y 1000.
            int footerY = e.MarginBounds.Bottom - (e.MarginBounds.Height / 20);
            PrintUtils.PrintFooter(e.Graphics, 1, footerY, e.MarginBounds, footerFont);

            titleFont.Dispose();
            subTitleFont.Dispose();
            footerFont.Dispose();

            // Everything fits on one page, so no further pages are requested.
            e.HasMorePages = false;
        }

       

        internal static void PrintChart(System.Windows.Forms.Form parentForm, System.Windows.Forms.DataVisualization.Charting.Chart chart, string title, string subTitle)
        {
            ChartPrintDocument printDocument = new ChartPrintDocument(chart);
            // The constructor only takes the chart, so the titles must be assigned here before
            // Print runs OnPrintPage.
            printDocument._title = title;
            printDocument._subtitle = subTitle;
            PrintDialog printDialog = new PrintDialog();

            printDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);

            printDialog.Document = printDocument;
            printDialog.UseEXDialog = true;

            // Because the dialog's Document is this document, the printer chosen in the dialog
            // applies to it; cancelling prints nothing.
            if (printDialog.ShowDialog(parentForm) == DialogResult.OK)
            {
                printDocument.Print();
            }
        }
    }
}
