/*
 * Lays out a printed report on a Graphics surface: title, column headers, group header rows, data
 * records and a footer. Columns are grouped into one scheme per child level, and each scheme
 * carries its own indent. Column widths are scaled to the margin width lazily by the first
 * PrintHeader, and again after MarginBounds changes. Each Print method takes the current y
 * position and returns the next one, so the caller chains them down the page. Columns must be
 * added before the first PrintHeader, and PrintHeader must run before PrintRecord, because only
 * scaling fills the widths that records use.
 */
using DortaRex.GalsaNex.Controls.Util.TypeConverters;
using DortaRex.GalsaNex.Objects;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace DortaRex.GalsaNex.Controls.Util
{
    public class ReportPrinter
    {
        /// <summary>
        /// Horizontal indent per hierarchy level, in the page units of the Graphics.
        /// </summary>
        private const int GroupHeaderLeftMargin = 20;

        #region privat nested classes

        /// <summary>
        /// One column definition. Width is a relative weight that ScaleColumns turns into drawn
        /// width, and a Width of 0 hides the column in headers and records.
        /// </summary>
        private class ReportColumn
        {
            public string Name { get; set; }
            public string Title { get; set; }
            public int Width { get; set; }
            public Type DataType { get; set; }
            public string FormatString { get; set; }
            public TypeConverter DataConverter { get; set; }
        }

        /// <summary>
        /// Columns of one child level. ColumnsWidth is index-parallel to ColList and stays null
        /// until ScaleColumns runs.
        /// </summary>
        private class ColumnScheme
        {
            public int RowIndent { get; set; }

            public List<ReportColumn> ColList = new List<ReportColumn>();

            public float[] ColumnsWidth;
        }

        #endregion privat nested classes

        #region public properties
        public enum TitleAlign
        {
            Center,
            Left
        }

        public Rectangle MarginBounds
        {
            get { return _marginBounds; }
            // Clears the scaled flag so the next PrintHeader rescales the columns to the new
            // width.
            set
            {
                _marginBounds = value;
                _columnsScaled = false;
            }
        }

        #endregion public properties

        #region fields

        private readonly string _reportTitle;
        private readonly TitleAlign _titleAligment;
        private Rectangle _marginBounds;
        private bool _columnsScaled;
        private int _maxGroupLevel;
        /// <summary>
        /// Indexed by child level, so a scheme's position is its level.
        /// </summary>
        private readonly IList<ColumnScheme> _schemes = new List<ColumnScheme>();

        private readonly Font _rptFont = new Font(FontFamily.GenericSansSerif, 8);
        private readonly Font _rptHeaderFont = new Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
        private readonly Font _rptTitleFont = new Font(FontFamily.GenericSansSerif, 12, FontStyle.Bold);
        private readonly Font _rptFooterFont = new Font(FontFamily.GenericSansSerif, 8);
        private readonly Font _rptGroupHeaderFont = new Font(FontFamily.GenericSansSerif, 10, FontStyle.Bold);

        #endregion fields

        /// <summary>
        /// maxGroupLevel sets the indent of level-0 rows and decides which group header rows get an
        /// underline in PrintFullRow.
        /// </summary>
        public ReportPrinter(string reportTitle, Rectangle marginBounds, int maxGroupLevel, TitleAlign titleAlignment = TitleAlign.Center)
        {
            _reportTitle = reportTitle;
            _titleAligment = titleAlignment;
            _marginBounds = marginBounds;
            _maxGroupLevel = maxGroupLevel;
        }

        public void AddColumn(string name, string title, int width, Type dataType, string formatString, int childLevel = 0, TypeConverter dataConverter = null)
        {
            // List.Insert throws when childLevel exceeds the current count, so levels have to be
            // introduced in order 0, 1, 2 and so on.
            if (!HasScheme(childLevel))
            {
                // Level 0 is indented past all group headers but the last, and deeper levels by
                // their own level. With maxGroupLevel 3, level 0 gets 2×20=40, level 1 gets 20,
                // level 2 gets 40, and maxGroupLevel 0 gives 0.
                _schemes.Insert(childLevel, new ColumnScheme { RowIndent = (childLevel == 0 ? Math.Max(_maxGroupLevel - 1, 0) : childLevel) * GroupHeaderLeftMargin });
            }

            _schemes[childLevel].ColList.Add(new ReportColumn { Name = name, Title = title, Width = width, DataType = dataType, FormatString = formatString, DataConverter = dataConverter });
        }
        /// <summary>
        /// Changes only the first column with that name; an unknown name is ignored. The new width
        /// is read at the next scaling only.
        /// </summary>
        public void SetCustomColumnWidth(string colName, int width, int childLevel = 0)
        {
            foreach (var col in _schemes[childLevel].ColList)
            {
                if (col.Name == colName)
                {
                    col.Width = width;
                    return;
                }
            }
        }

        /// <summary>
        /// The format goes to string.Format in PrintRecord, so it must be a composite format such
        /// as "{0:N2}", not a bare "N2".
        /// </summary>
        public void SetCustomColumnFormat(string colName, string format, int childLevel = 0)
        {
            foreach (var col in _schemes[childLevel].ColList)
            {
                if (col.Name == colName)
                {
                    col.FormatString = format;
                    return;
                }
            }
        }

        private void ScaleColumns(Rectangle marginBounds)
        {
            // Widths stay cached until MarginBounds is set again.
            if (_columnsScaled) return;

            for (var schemeIndex = 0; schemeIndex < _schemes.Count; schemeIndex++)
            {
                var scheme = _schemes[schemeIndex];

                float totalWidth = 0f;
                foreach (var col in scheme.ColList) totalWidth += col.Width;

                scheme.ColumnsWidth = new float[scheme.ColList.Count];
                // Example: margin width 700, indent 40 and weights 100 and 200 give scale 660/300
                // = 2.2, so the columns draw at 220 and 440.
                var scale = (marginBounds.Width - scheme.RowIndent) / totalWidth;
                for (int i = 0; i < scheme.ColumnsWidth.Length; i++)
                {
                    // Level 0 always fills the width, stretched or shrunk. Child levels are only
                    // shrunk: with scale 2.2 a child keeps 100 and 200, and with scale 0.5 it gets
                    // 50 and 100.
                    scheme.ColumnsWidth[i] = scheme.ColList[i].Width * ((schemeIndex == 0 || scale < 1) ? scale : 1);
                }
            }

            _columnsScaled = true;
        }

        public float PrintTitle(Graphics graph)
        {
            // Centred titles anchor at the horizontal middle with TopCenter, so PrintAligned
            // shifts each line left by half its width.
            var nextPt = new PointF(_marginBounds.Left + (_marginBounds.Right - _marginBounds.Left) / 2, _marginBounds.Top);
            var center = ContentAlignment.TopCenter;
            if (_titleAligment == TitleAlign.Left)
            {
                nextPt = new PointF(_marginBounds.Left, _marginBounds.Top);
                center = ContentAlignment.TopLeft;
            }

            Rectangle rcBottom = new Rectangle();
            // Each '\n'-separated line is placed directly under the previous one.
            foreach (string sLine in _reportTitle.Split('\n'))
            {
                rcBottom = PrintAligned(sLine, nextPt, graph, _rptTitleFont, center, _marginBounds.Width);
                nextPt.Y = rcBottom.Bottom;
            }

            // Adds one more line height below the last title line as spacing.
            return nextPt.Y + rcBottom.Height;
        }

        public float PrintHeader(Graphics graph, float nextY, int childLevel = 0)
        {
            // Scales the columns on the first call; later calls reuse the widths until
            // MarginBounds changes.
            ScaleColumns(_marginBounds);
            var fnt = _rptHeaderFont;
            Rectangle rcBottom = new Rectangle();
            int nBottom = (int)nextY;

            var scheme = _schemes[childLevel];
            float xPos = scheme.RowIndent + MarginBounds.Left;
            for (var i = 0; i < scheme.ColList.Count; i++)
            {
                if (scheme.ColList[i].Width > 0)
                {
                    var pt = new PointF(xPos, nextY);
                    rcBottom = PrintAligned(scheme.ColList[i].Title, pt, graph, fnt, ContentAlignment.TopLeft, scheme.ColumnsWidth[i]);
                    xPos += scheme.ColumnsWidth[i];
                    // Tracks the tallest wrapped title, so the rule sits under the deepest one.
                    nBottom = Math.Max(nBottom, rcBottom.Bottom);
                }
            }

            // A black rule marks the top-level header and a gray rule marks child-level headers.
            // The rule runs from the indent to the end of the last visible column.
            var pen = childLevel == 0 ? Pens.Black : Pens.Gray;
            graph.DrawLine(pen, scheme.RowIndent + MarginBounds.Left, nBottom, xPos, nBottom);

            return nBottom + rcBottom.Height / 3;
        }

        /// <summary>
        /// Sits 2% of the margin height above the bottom margin; for example, Bottom 1000 and
        /// Height 900 give 1000 − 18 = 982.
        /// </summary>
        public int FooterPosition { get { return (int)(MarginBounds.Bottom - MarginBounds.Height * 0.02); } }

        public void PrintFooter(Graphics graph, int? pageNo)
        {
            graph.DrawLine(Pens.Black, MarginBounds.Left, FooterPosition - 1, MarginBounds.Right, FooterPosition - 1);

            // The print date is right-aligned against the right margin, with the month abbreviated
            // by the current culture.
            PrintAligned("Printed " + DateTime.Now.ToString("dd-MMM-yyyy"), new PointF(MarginBounds.Right, FooterPosition), graph, _rptFooterFont, ContentAlignment.TopRight, 200f);

            if (pageNo != null)
            {
                PrintAligned("Page " + pageNo, new PointF(MarginBounds.Left + MarginBounds.Width / 2, FooterPosition + 1), graph, _rptFooterFont, ContentAlignment.TopCenter, 200f);
            }

            // The logo is drawn at 30% of its size at the left margin, just under the footer rule.
            var size = EnvironmentInfo.FeatureList.ApplicationLogo.Size;
            graph.DrawImage(EnvironmentInfo.FeatureList.ApplicationLogo, MarginBounds.Left, FooterPosition + 1, (int)(size.Width * 0.3f), (int)(size.Height * 0.3f));
        }

        public float PrintFullRow(Graphics graphics, float nextY, int rowHierarchyLevel, string text, int childLevel)
        {
            nextY += 3;
            // Group level 1 is flush with the margin and each deeper level moves 20 further in, so
            // level 3 sits at 40.
            int rowIndent = (rowHierarchyLevel - 1) * GroupHeaderLeftMargin;

            var pt = new PointF(MarginBounds.Left + rowIndent, nextY);
            var rcHeaderBounds = PrintAligned(text, pt, graphics, _rptGroupHeaderFont, ContentAlignment.TopLeft, MarginBounds.Width - rowIndent);

            // Advances a fixed 1.3 group-font lines regardless of how many lines the header text
            // wrapped to.
            nextY += graphics.MeasureString("XX", _rptGroupHeaderFont).Height * 1.3f;
            // Only the innermost group header is underlined, from the indent of the given scheme
            // to the right margin.
            if (rowHierarchyLevel == _maxGroupLevel)
            {
                using (var groupBrush = new Pen(Color.Gray, 2.5f))
                {
                    graphics.DrawLine(groupBrush, MarginBounds.Left + _schemes[childLevel].RowIndent, nextY, MarginBounds.Right, nextY);
                }
            }

            return nextY + rcHeaderBounds.Height / 3f;
        }

        public float PrintRecord(Graphics graphics, float nextY, object[] rowValues, int childLevel, bool lastRowInBlock)
        {
            var scheme = _schemes[childLevel];
            var font = _rptFont;
            // The height of "XX" serves as the single-line height for spacing and for bitmap
            // scaling.
            var lineHeight = graphics.MeasureString("XX", font).Height;

            float maxY = 0f;
            float xPos = MarginBounds.Left + scheme.RowIndent;
            // A shorter rowValues array leaves the trailing columns undrawn, and xPos then stops
            // at the last drawn column.
            for (var i = 0; i < scheme.ColList.Count && i < rowValues.Length; i++)
            {
                if (scheme.ColList[i].Width > 0)
                {
                    ContentAlignment align;
                    var point = new PointF(xPos, nextY);
                    // Integer columns are right-aligned by anchoring at the column's right edge
                    // with TopRight.
                    if (scheme.ColList[i].DataType == typeof(int))
                    {
                        align = ContentAlignment.TopRight;
                        point.X += scheme.ColumnsWidth[i];
                    }
                    else
                    {
                        align = ContentAlignment.TopLeft;
                    }

                    // convert the value with the column's printable converter
                    ReportColumn curCol = scheme.ColList[i];
                    object curValue = rowValues[i];

                    // Only PrintableDataTypeConverter instances are applied; any other
                    // TypeConverter on the column is ignored here.
                    var curConverter = curCol.DataConverter as PrintableDataTypeConverter;
                    if (curConverter != null)
                    {
                        curValue = curConverter.ConvertTo(curValue, curConverter.DestinationType);
                    }

                    // Printing value for report
                    if (curValue != null && curValue is Bitmap)
                    {
                        // if bitmap is displayed then print it instead of text.
                        var bitmap = (Bitmap)curValue;
                        // Bitmaps are shrunk to one line height but never enlarged; a 40-high
                        // image with a 10-high line draws at scale 0.25.
                        var scale = Math.Min(1.0f, lineHeight / bitmap.Height);
                        graphics.DrawImage(bitmap, new RectangleF(point.X, point.Y, bitmap.Width * scale, bitmap.Height * scale));
                    }
                    else
                    {
                        var text = curValue == null ? string.Empty :
                                   string.IsNullOrEmpty(curCol.FormatString) ? curValue.ToString() : string.Format(curCol.FormatString, curValue);

                        maxY = Math.Max(PrintAligned(text, point, graphics, font, align, scheme.ColumnsWidth[i]).Bottom, maxY);
                    }
                    xPos += scheme.ColumnsWidth[i];
                }
            }

            nextY = Math.Max(nextY + lineHeight * 1.2f, maxY + lineHeight * 0.3f);
            using (var linePen = new Pen(Color.Gray, 0.5f))
            {
                // print full line if it is last in a block
                int colOffset;
                float lineX;
                // The last row of a block gets 5 extra units and a rule to the right margin. That
                // rule starts at the parent level's indent, or at its own indent for level 0.
                // Other rows get a rule under their own columns only.
                if (lastRowInBlock)
                {
                    colOffset = childLevel > 0 ? _schemes[childLevel - 1].RowIndent : scheme.RowIndent;
                    nextY += 5;
                    lineX = MarginBounds.Right;
                }
                else
                {
                    colOffset = scheme.RowIndent;
                    lineX = xPos;
                }

                graphics.DrawLine(linePen, MarginBounds.Left + colOffset, nextY, lineX, nextY);
            }

            // The gap after the rule is a third of a line, capped at 4.
            return nextY + Math.Min(lineHeight / 3f, 4f);
        }

        /// <summary>
        /// True only when a scheme exists at that level; indexing _schemes without this check
        /// throws for an unknown level.
        /// </summary>
        public bool HasScheme(int childLevel) { return _schemes.Count > childLevel && _schemes[childLevel] != null; }

        /// <summary>
        /// Measures the text wrapped to maxWidth, then shifts the anchor by the alignment. The
        /// default branch handles MiddleRight and any other value. For example, TopRight with a
        /// 50-wide block anchored at x 300 draws from 250. The method returns the whole measured
        /// block rounded to integers, which callers use for the next y.
        /// </summary>
        internal Rectangle PrintAligned(string sText, PointF location, Graphics pGraphics, Font pFont, ContentAlignment pAlign, float maxWidth)
        {
            var dim = pGraphics.MeasureString(sText, pFont, (int)maxWidth);

            SizeF corr;
            switch (pAlign)
            {
                case ContentAlignment.TopCenter:
                    corr = new SizeF(-dim.Width / 2, 0f);
                    break;
                case ContentAlignment.TopLeft:
                    corr = new SizeF(0f, 0f);
                    break;
                case ContentAlignment.TopRight:
                    corr = new SizeF(-dim.Width, 0f);
                    break;
                case ContentAlignment.BottomCenter:
                    corr = new SizeF(-dim.Width / 2, -dim.Height);
                    break;
                case ContentAlignment.BottomLeft:
                    corr = new SizeF(0f, -dim.Height);
                    break;
                case ContentAlignment.BottomRight:
                    corr = new SizeF(-dim.Width, -dim.Height);
                    break;
                case ContentAlignment.MiddleCenter:
                    corr = new SizeF(-dim.Width / 2, -dim.Height / 2);
                    break;
                case ContentAlignment.MiddleLeft:
                    corr = new SizeF(0f, -dim.Height / 2);
                    break;
                default:
                    corr = new SizeF(-dim.Width, -dim.Height / 2);
                    break;
            }

            var pt = PointF.Add(location, corr);
            var rcText = new RectangleF(pt, dim);
            // The text is a path (PrintUtils.FillText), a line at a time, in the lines and at the line height measured: the path's
            // own wrap and line spacing are its outline's, which ran past the row's rule.
            var lines = new List<string>();
            using (StringFormat lineFormat = new StringFormat(StringFormatFlags.LineLimit), noWrap = new StringFormat(StringFormatFlags.NoWrap))
            {
                for (int fitted, filled, rest = 0; rest < sText.Length; rest += Math.Max(1, fitted))
                {
                    // LineLimit in a box 1.5 lines tall shows only whole lines, so fitted counts
                    // the characters of the first wrapped line from rest.
                    pGraphics.MeasureString(sText.Substring(rest), pFont, new SizeF((int)maxWidth, pFont.GetHeight(pGraphics) * 1.5f), lineFormat, out fitted, out filled);
                    // Advancing by at least one character keeps the loop moving when a single
                    // character is wider than maxWidth and fitted is 0.
                    lines.Add(sText.Substring(rest, Math.Max(1, fitted)).TrimEnd());
                }
                for (int i = 0; i < lines.Count; i++)
                    PrintUtils.FillText(pGraphics, lines[i], pFont, new RectangleF(pt.X, pt.Y + i * dim.Height / lines.Count, maxWidth, 0), noWrap);
            }

            return Rectangle.Round(rcText);
        }
    }
}
