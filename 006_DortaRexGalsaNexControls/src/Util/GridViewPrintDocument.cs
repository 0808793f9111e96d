/*
 * Prints a DataGridView as a paginated table. The constructor takes a snapshot of the grid's rows
 * and chooses printable columns, recording each one's x offset and width in grid pixels. The first
 * OnPrintPage scales those widths once to fill the margin width. Each page prints the title and
 * column headers, then as many rows as fit, advancing _currentRow, then a footer with the page
 * number. HasMorePages stays true while rows remain, and OnBeginPrint resets the cursor and page
 * counter so the document can be printed again.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace DortaRex.GalsaNex.Controls.Util
{
    internal class GridViewPrintDocument : PrintDocument
    {
        private readonly DataGridView _grid;
        private readonly string _reportTitle;
        /// <summary>
        /// Set after the first scaling and never reset, so later print runs reuse the widths scaled
        /// to the first page's margins.
        /// </summary>
        private bool _columnsScaled;
        /// <summary>
        /// Parallel to _colList: entry i holds the position and width of column i.
        /// </summary>
        private readonly List<RectangleF> _columnSizes = new List<RectangleF>();
        private readonly List<DataGridViewColumn> _colList = new List<DataGridViewColumn>();
        private int _currentRow;
        /// <summary>
        /// Rows added to the grid after construction are not printed.
        /// </summary>
        private readonly IList<DataGridViewRow> _rows = new List<DataGridViewRow>();
        private int _pageNo;
        /// <summary>
        /// Both report fonts are owned by this document and released in Dispose.
        /// </summary>
        private Font _rptFont = new Font(FontFamily.GenericSansSerif, 8.0F);
        private Font _rptTitleFont = new Font(FontFamily.GenericSansSerif, 12.0F);

        public GridViewPrintDocument(DataGridView grid, string reportTitle)
        {
            _reportTitle = reportTitle;
            _grid = grid;
            CreateRowsCollection(_grid.Rows);
            CalculateSize();
        }

        protected override void OnBeginPrint(PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            // Without this reset, a second Print would start past the last row and number pages on
            // from the earlier run.
            _currentRow = 0;
            _pageNo = 0;
        }

        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            _pageNo++;
            if (!_columnsScaled)
            {
                ScaleColumns(e.MarginBounds);
                _columnsScaled = true;
            }

            float nextY = PrintHeader(e);
            // The footer height is 2% of the margin height. Rows are added while nextY stays above
            // the bottom minus footer minus 20; a margin height of 1000 with bottom 1050 stops at
            // 1010.
            int footerHeight = (int)(e.MarginBounds.Height * 0.02);

            // The limit is checked before each row, so a row started just above it is still drawn
            // in full.
            while (nextY < e.MarginBounds.Bottom - footerHeight - 20 && _currentRow < _rows.Count)
            {
                nextY = PrintRecord(e.Graphics, e.MarginBounds, nextY, _rows[_currentRow]);
                _currentRow++;
            }

            using (Font footerFont = new Font("Arial", 9f))
            {
                PrintUtils.PrintFooter(e.Graphics, _pageNo, e.MarginBounds.Bottom - footerHeight, e.MarginBounds, footerFont);
            }
            e.HasMorePages = _currentRow < _rows.Count;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                _rptFont.Dispose();
                _rptTitleFont.Dispose();
            }
            base.Dispose(disposing);
        }

        private void CalculateSize()
        {
            int nextX = 0;
            foreach (DataGridViewColumn col in _grid.Columns)
            {
                // Columns that are hidden, 1 pixel wide or less, or without a header text are
                // skipped.
                if (col.Width > 1 && col.Visible && !string.IsNullOrEmpty(col.HeaderText))
                {
                    // Offsets accumulate in grid pixels: widths 100 and 50 give x 0 and x 100.
                    // Every height is a fixed 20.
                    _columnSizes.Add(new RectangleF(nextX, 0, col.Width, 20));
                    _colList.Add(col);
                    nextX += col.Width;
                }
            }
        }

        private void CreateRowsCollection(DataGridViewRowCollection rows)
        {
            foreach (DataGridViewRow row in rows)
            {
                _rows.Add(row);
            }
        }

        private float PrintHeader(PrintPageEventArgs e)
        {
            PointF pt = new PointF(e.MarginBounds.Left + (e.MarginBounds.Right - e.MarginBounds.Left) / 2, e.MarginBounds.Top);
            Rectangle rect;
            using (Font titleFont = new Font(_rptTitleFont, FontStyle.Bold))
            {
                rect = PrintUtils.PrintAligned(_reportTitle, pt, e.Graphics, titleFont, ContentAlignment.TopCenter, e.MarginBounds.Width);
            }

            // A gap equal to the title's height is left below the title.
            float nextY = rect.Bottom + rect.Height;

            using (Font headerFont = new Font(_rptFont, FontStyle.Bold))
            {
                for (int i = 0; i < _colList.Count; i++)
                {
                    PointF cellPoint = new PointF(e.MarginBounds.Left + _columnSizes[i].Left, nextY);
                    // rect keeps the last header cell's rectangle, which positions the rule under
                    // the headers.
                    rect = PrintUtils.PrintAligned(_colList[i].HeaderText, cellPoint, e.Graphics, headerFont, ContentAlignment.TopLeft, _columnSizes[i].Width);
                }
            }

            e.Graphics.DrawLine(Pens.Black, e.MarginBounds.Left, rect.Bottom, e.MarginBounds.Right, rect.Bottom);
            // Rows start one third of a header height below the rule.
            return rect.Bottom + rect.Height / 3;
        }

        private float PrintRecord(Graphics graphics, Rectangle marginsBound, float nextY, DataGridViewRow row)
        {
            RectangleF rect = new RectangleF(0, 0, 0, 0);

            for (int i = 0; i < _colList.Count; i++)
            {
                var alignment = ContentAlignment.TopLeft;
                float left = marginsBound.Left + _columnSizes[i].Left;

                // Integer columns are right-aligned, so their anchor point moves to the column's
                // right edge.
                if (_colList[i].ValueType == typeof(int))
                {
                    alignment = ContentAlignment.TopRight;
                    left = marginsBound.Left + _columnSizes[i].Left + _columnSizes[i].Width;
                }

                PointF cellPoint = new PointF(left, nextY);
                // Cells are looked up by column name, matching the columns chosen in
                // CalculateSize.
                var cell = row.Cells[_colList[i].Name];

                if (cell != null)
                {
                    if (cell.Value != null && cell.Value.GetType() == typeof(Bitmap))
                    {
                        // Bitmap values are drawn as images and do not update rect.
                        PrintUtils.PrintImage((Bitmap)cell.Value, cellPoint, graphics);
                    }
                    else
                    {
                        rect = PrintUtils.PrintAligned(cell.Value == null ? string.Empty : cell.Value.ToString(), cellPoint, graphics, _rptFont, alignment, _columnSizes[i].Width);
                    }
                }
            }
            // Each row advances by 1.3 times the height of "XX" in the report font, whatever the
            // cell contents are; a height of 12 gives 15.6.
            nextY += graphics.MeasureString("XX", _rptFont).Height * 1.3f;
            using (Pen p = new Pen(Color.Gray, 0.5f))
            {
                graphics.DrawLine(p, marginsBound.Left, nextY, marginsBound.Right, nextY);
            }
            // The extra gap is a third of the last text cell's height, or 0 if no text cell was
            // printed.
            return nextY + rect.Height / 3;
        }

        private void ScaleColumns(Rectangle marginBounds)
        {
            float total = 0;
            foreach (var col in _columnSizes)
            {
                total += col.Width;
            }

            // Float division stretches the columns to the margin width: a total of 500 with a
            // width of 750 gives a ratio of 1.5, so x 100 becomes 150.
            float ratio = marginBounds.Width / total;

            // A copy is needed because the list is cleared and refilled from it.
            var buffer = _columnSizes.ToArray();
            _columnSizes.Clear();

            foreach (var col in buffer)
            {
                _columnSizes.Add(new RectangleF(col.Location.X * ratio, col.Location.Y, col.Width * ratio, col.Height));
            }
        }
    }
}
