/*
 * Adds Telerik RadGridView columns, prints a grid through a custom print document, and exports the
 * grid's visible data columns to a CSV file. Each column helper builds one column, sets its name,
 * field, header and width, appends it to the master template and returns it, so the order of calls
 * is the column order. For printing, PrintGrid builds a RadGridViewPrintDocument, which registers
 * columns with a ReportPrinter and flattens the grid's rows, with their nesting levels, into one
 * list in its constructor. The print dialog then starts printing, which calls OnBeginPrint once
 * and OnPrintPage once per page over that list. The CSV export and its escape helper share one
 * static delimiter.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Linq;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using DortaRex.GalsaNex.Objects.Utils;
using Telerik.WinControls.Data;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// extension methods for the Telerik GridView control to ease implementation
    /// also provide additional features like printing
    /// http://www.telerik.com/help/winforms/gridview-editing-validating.html
    /// </summary>
    public static class RadGridViewHelper
    {
        #region Column Helpers

        /// <summary>
        /// Add standard text column
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="fieldName"></param>
        /// <param name="headerText"></param>
        /// <returns></returns>
        public static GridViewTextBoxColumn AddGridTextColumn(this RadGridView gridView, Type type, string fieldName, string name, int width, bool readOnly = true)
        {
            // Passes no edit format and left alignment to the full overload.
            return AddGridTextColumn(gridView, type, fieldName, name, width, readOnly, null, ContentAlignment.MiddleLeft);
        }
        public static GridViewTextBoxColumn AddGridTextColumn(this RadGridView gridView, Type type, string fieldName, string name, int width, bool readOnly, string dataEditFormatString)
        {
            return AddGridTextColumn(gridView, type, fieldName, name, width, readOnly, dataEditFormatString, ContentAlignment.MiddleLeft);
        }
        public static GridViewTextBoxColumn AddGridTextColumn(this RadGridView gridView, Type type, string fieldName, string name, int width, bool readOnly, string dataEditFormatString, ContentAlignment textAlignment)
        {
            // Name and FieldName both take fieldName here, unlike the overloads that use
            // "field.header" as the name.
            var gridTextColumn = new GridViewTextBoxColumn() { DataType = type };            
            gridTextColumn.Name = fieldName;
            gridTextColumn.FieldName = fieldName;            
            gridTextColumn.HeaderText = name;
            gridTextColumn.Width = width;
            gridTextColumn.ReadOnly = readOnly;
            gridTextColumn.TextAlignment = textAlignment;

            // A bare pattern such as "N2" is wrapped to "{0:N2}"; a string that already has a
            // brace, such as "{0:d}", is used as given.
            if (!String.IsNullOrEmpty(dataEditFormatString)) {
                if (!dataEditFormatString.Contains("{")) {
                    dataEditFormatString = "{0:" + dataEditFormatString + "}";
                }

                gridTextColumn.FormatString = dataEditFormatString;
                gridTextColumn.FormatString = dataEditFormatString;
            }
            // Columns are appended, so call order sets column order; the print document also skips
            // leading columns by position.
            gridView.MasterTemplate.Columns.Add(gridTextColumn);            
            return gridTextColumn;
        }

        /// <summary>
        /// The name joins field and header, so "Amount" with header "Total" gives "Amount.Total",
        /// and one field can appear twice under different headers; the column is always a read-only
        /// string column.
        /// </summary>
        public static GridViewTextBoxColumn AddGridTextColumn(this RadGridView @this, string fieldName, string headerText, 
            int width, ContentAlignment textAlignment = ContentAlignment.MiddleLeft)
        {

            var gridTextColumn = new GridViewTextBoxColumn() {DataType = typeof(string)};
            gridTextColumn.Name = $"{fieldName}.{headerText}";
            gridTextColumn.FieldName = fieldName;
            gridTextColumn.HeaderText = headerText;
            gridTextColumn.Width = width;
            gridTextColumn.ReadOnly = true;
            gridTextColumn.TextAlignment = textAlignment;

            @this.MasterTemplate.Columns.Add(gridTextColumn);
            return gridTextColumn;
        }


        /// <summary>
        /// Same steps as the typed text overload, with a date-time editor and the caller's data
        /// type.
        /// </summary>
        public static GridViewDateTimeColumn AddGridDateTimeColumn(this RadGridView gridView, Type type, string fieldName, string name, int width, bool readOnly = true,
            string dataEditFormatString = null)
        {
            var gridDateColumn = new GridViewDateTimeColumn() { DataType = type };
            gridDateColumn.Name = fieldName;
            gridDateColumn.FieldName = fieldName;
            gridDateColumn.HeaderText = name;
            gridDateColumn.Width = width;
            gridDateColumn.ReadOnly = readOnly;
            gridDateColumn.TextAlignment = ContentAlignment.MiddleLeft;
            if (!String.IsNullOrEmpty(dataEditFormatString)) {
                if (!dataEditFormatString.Contains("{")) {
                    dataEditFormatString = "{0:" + dataEditFormatString + "}";
                }

                gridDateColumn.FormatString = dataEditFormatString;
                gridDateColumn.FormatString = dataEditFormatString;
            }
            gridView.MasterTemplate.Columns.Add(gridDateColumn);
            return gridDateColumn;
        }

        /// <summary>
        /// The default "{0:g}" and any caller format go to FormatString unchanged, so a bare
        /// pattern here is not wrapped in "{0:...}".
        /// </summary>
        public static GridViewDateTimeColumn AddGridDateTimeColumn(this RadGridView @this, string fieldName, string headerText,
            int width, string dateTimeFormat = "{0:g}", ContentAlignment textAlignment = ContentAlignment.MiddleLeft)
        {

            var gridTextColumn = new GridViewDateTimeColumn() {DataType = typeof(DateTime)};
            gridTextColumn.Name = $"{fieldName}.{headerText}";
            gridTextColumn.FieldName = fieldName;
            gridTextColumn.HeaderText = headerText;
            gridTextColumn.Width = width;
            gridTextColumn.ReadOnly = true;
            gridTextColumn.TextAlignment = textAlignment;
            gridTextColumn.FormatString = dateTimeFormat;

            @this.MasterTemplate.Columns.Add(gridTextColumn);
            return gridTextColumn;
        }



        #region Buttons
        /// <summary>
        /// no data binding so shows single button for entire grid column
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="fieldName"></param>
        /// <param name="name"></param>
        public static void AddGridButtonColumn(RadGridView gridView, string fieldName, string name)             
        {
            // UseDefaultText is off, so DefaultText plays no part; the column name and the header
            // both take name.
            var gridButtonColumn = new GridViewCommandColumn();
            gridButtonColumn.Name = name;
            gridButtonColumn.UseDefaultText = false;
            gridButtonColumn.FieldName = fieldName;
            gridButtonColumn.HeaderText = name;            
            gridView.MasterTemplate.Columns.Add(gridButtonColumn);          
        }

        /// <summary>
        /// bound to all rows with header text
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="defaultText"></param>
        /// <param name="name"></param>
        /// <param name="headerText"></param>
        public static void AddGridButtonColumn(RadGridView gridView, string defaultText, string name, string headerText)
        {
            // No FieldName is set, so every row's button shows the same defaultText.
            var gridButtonColumn = new GridViewCommandColumn();
            gridButtonColumn.Name = name;            
            gridButtonColumn.DefaultText = defaultText;
            gridButtonColumn.UseDefaultText = true;            
            gridButtonColumn.HeaderText = headerText;
            gridView.MasterTemplate.Columns.Add(gridButtonColumn);
        }

        /// <summary>
        /// bound to all rows with header text
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="defaultText"></param>
        /// <param name="name"></param>
        /// <param name="fieldName"></param>
        /// <param name="headerText"></param>
        public static GridViewCommandColumn AddGridButtonColumn(RadGridView gridView, string defaultText, string name, string fieldName, string headerText)
        {
            // Same as the overload above but also sets FieldName, and it returns the column so the
            // caller can adjust it further.
            var gridButtonColumn = new GridViewCommandColumn();
            gridButtonColumn.Name = name;
            gridButtonColumn.FieldName = fieldName;
            gridButtonColumn.DefaultText = defaultText;
            gridButtonColumn.UseDefaultText = true;
            gridButtonColumn.HeaderText = headerText;
            gridView.MasterTemplate.Columns.Add(gridButtonColumn);
            return gridButtonColumn;
        }
        #endregion


        /// <summary>
        /// Minimum and maximum width both default to 50, which fixes the column at 50 pixels unless
        /// the caller passes other limits.
        /// </summary>
        public static GridViewImageColumn AddGridImageColumn(this RadGridView gridView, string fieldName, string name = "",
            int minWidth = 50, int maxWidth = 50)
        {
            var gridImageColumn = new GridViewImageColumn();
            gridImageColumn.Name = fieldName;
            gridImageColumn.FieldName = fieldName;
            gridImageColumn.HeaderText = name;
            gridImageColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gridImageColumn.MinWidth = minWidth;
            gridImageColumn.MaxWidth = maxWidth;
            gridView.MasterTemplate.Columns.Add(gridImageColumn);            
            return gridImageColumn;
        }

        /// <summary>
        /// Read-only image column named "field.header", with an exact width instead of min and max
        /// limits.
        /// </summary>
        public static GridViewImageColumn AddGridImageColumn(this RadGridView @this, string fieldName, string headerText,
            int width)
        {
            var gridTextColumn = new GridViewImageColumn();
            gridTextColumn.Name = $"{fieldName}.{headerText}";
            gridTextColumn.FieldName = fieldName;
            gridTextColumn.HeaderText = headerText;
            gridTextColumn.ImageAlignment = ContentAlignment.MiddleCenter;
            gridTextColumn.ReadOnly = true;
            gridTextColumn.Width = width;

            @this.MasterTemplate.Columns.Add(gridTextColumn);
            return gridTextColumn;

        }

        /// <summary>
        /// true/false columns - show as checkbox
        /// </summary>                
        public static GridViewCheckBoxColumn AddGridBooleanColumn(this RadGridView gridView, string fieldName, string name, int width, bool readOnly, bool headerCheckBox = false)
        {
            // The header check box is off unless headerCheckBox is true.
            var gridCheckBoxColumn = new GridViewCheckBoxColumn();
            gridCheckBoxColumn.Name = fieldName;
            gridCheckBoxColumn.FieldName = fieldName;
            gridCheckBoxColumn.HeaderText = name;
            gridCheckBoxColumn.Width = width;
            gridCheckBoxColumn.ReadOnly = readOnly;
            gridCheckBoxColumn.EnableHeaderCheckBox = headerCheckBox;
            gridView.MasterTemplate.Columns.Add(gridCheckBoxColumn);
            return gridCheckBoxColumn;
        }

        public static GridViewCheckBoxColumn AddGridCheckBoxColumn(this RadGridView @this, string fieldName,
            int width, bool readOnly, bool headerCheckBox = false)
        {
            var gridCheckBoxColumn = new GridViewCheckBoxColumn {DataType = typeof(bool)};
            // The name falls back to an empty string when fieldName is null, while FieldName keeps
            // the null; no header text is set.
            gridCheckBoxColumn.Name = fieldName ?? "";
            gridCheckBoxColumn.FieldName = fieldName;
            gridCheckBoxColumn.Width = width;
            gridCheckBoxColumn.ReadOnly = readOnly;
            gridCheckBoxColumn.EnableHeaderCheckBox = headerCheckBox;
            @this.MasterTemplate.Columns.Add(gridCheckBoxColumn);
            return gridCheckBoxColumn;
        }

        public static GridViewComboBoxColumn AddGridComboBoxColumn(this RadGridView @this, string fieldName,
            string headerText, int width, object comboBoxItems)
        {
            // The items in comboBoxItems must expose Text and Value properties, because these are
            // the display and value members; DropDownList allows only listed values, and the
            // column is editable.
            var gridComboBoxColumn = new GridViewComboBoxColumn
            {
                DropDownStyle = RadDropDownStyle.DropDownList, DataSource = comboBoxItems, DataSourceNullValue = null,
                DisplayMember = "Text",
                ValueMember = "Value"
            };
            gridComboBoxColumn.Name = $"{fieldName}.{headerText}";
            gridComboBoxColumn.FieldName = fieldName;
            gridComboBoxColumn.HeaderText = headerText;
            gridComboBoxColumn.ReadOnly = false;
            gridComboBoxColumn.Width = width;

            @this.MasterTemplate.Columns.Add(gridComboBoxColumn);
            return gridComboBoxColumn;
        }
        #endregion
        #region Opening Print Dialog
        /// <summary>
        /// Margins are in hundredths of an inch, so 50 gives half an inch on each side. Printing
        /// starts only when the dialog returns OK; cancelling returns without printing.
        /// </summary>
        internal static void PrintGrid(Form parentForm, RadGridViewPrintDocument doc)
        {
            Trace.WriteLine("RadGridViewPrintDocument Setup.");

            var printDialog = new PrintDialog();
            doc.DefaultPageSettings.Margins = new System.Drawing.Printing.Margins(50, 50, 50, 50);
            printDialog.Document = doc;
            printDialog.UseEXDialog = true;
            Trace.WriteLine("Print Dialog Setup.");

            var result = printDialog.ShowDialog(parentForm);
            Trace.WriteLine("Dialog Response: " + result.ToString());
            if (result == DialogResult.OK) {
                // Print raises OnBeginPrint and then OnPrintPage until HasMorePages is false.
                doc.Print();
            }        
        }
        /// <summary>
        /// customFormatForColumns is enumerated directly, so it must not be null; each format is
        /// applied to the top level (child level 0) only. Landscape is set before the dialog opens,
        /// so the dialog starts with that orientation.
        /// </summary>
        public static void PrintGrid(Form parentForm, RadGridView grid, string reportTitle, Dictionary<string, string> customFormatForColumns, bool landscape = false)
        {
            var printDocument = new RadGridViewPrintDocument(grid, reportTitle);
            printDocument.DefaultPageSettings.Landscape= landscape;
            foreach (var item in customFormatForColumns) {
                printDocument.SetCustomColumnFormat(item.Key, item.Value);
            }

            PrintGrid(parentForm, printDocument);

        }

        /// <summary>
        /// Overload with title alignment and no custom formats; the page keeps the document's
        /// default orientation.
        /// </summary>
        public static void PrintGrid(Form parentForm, RadGridView grid,
            string reportTitle, ReportPrinter.TitleAlign titleAlignment = ReportPrinter.TitleAlign.Center)
        {
            var printDocument = new RadGridViewPrintDocument(grid, reportTitle, titleAlignment);
            PrintGrid(parentForm, printDocument);
        }

        #endregion

        /// <summary>
        /// use if a column wraps so you need to increase the row hieght so that both lines of the text is visible.
        /// </summary>
        /// <param name="grid"></param>
        /// <param name="row"></param>
        /// <param name="colName"></param>
        /// <param name="colValue"></param>
        public static void FixGridRowHeight(RadGridView grid, GridRowElement row, string colName, string colValue)
        {
            // Measures the text wrapped at the column width with unlimited height. For example, a
            // measured height of 34 gives 46 with the 12 pixel padding, and a 24 pixel row grows
            // to 46. Heights of 20 or less change nothing, and a row is never made shorter.
            // Despite its name, lines holds pixels, not a line count.
            if (grid.Columns[colName].IsVisible && !String.IsNullOrEmpty(colValue)) {
                var lines = TextRenderer.MeasureText(colValue, grid.Font, new Size(grid.Columns[colName].Width, Int32.MaxValue),
                    TextFormatFlags.WordBreak).Height;
                var newHeight = lines + 12;
                if ((lines > 20) && (row.RowInfo.Height < newHeight)) {
                    row.RowInfo.Height = newHeight;
                }
            }
        }

        #region CSV Helpers

        /// <summary>
        /// Used for both the join and the escape test, so changing it changes both.
        /// </summary>
        private static string _delimiter = ",";

        /// <summary>
        /// Export grid to CSV file
        /// </summary>
        /// <param name="gridView"></param>
        /// <param name="fileName">file name to save as, WITHOUT csv extension</param>
        public static void ExportToCSV(this RadGridView gridView, string fileName)
        {
            // Characters unfit for a file name become spaces or dashes in the suggested name:
            // "Sales 1/2: East" becomes "Sales 1-2- East".
            fileName = fileName
                        .Replace(',', ' ')
                        .Replace('/', '-')
                        .Replace('\n', ' ')
                        .Replace('\r', ' ')
                        .Replace(':', '-');

            var saveDialog = new SaveFileDialog();
            saveDialog.FileName = fileName;
            saveDialog.Filter = @"csv files (*.csv)|*.csv|All files (*.*)|*.*";

         

            // If the dialog is cancelled, nothing is written.
            if (saveDialog.ShowDialog() != DialogResult.OK)
                return;

            // grab all visible columns that are not image or button columns
            var sb = new StringBuilder();
            // Hidden, image and command columns are skipped; the rest keep their order in
            // gridView.Columns.
            var columns = gridView.Columns
                .Where(x => x.IsVisible).Where(x => x is GridViewImageColumn == false)
                .Where(x=> x is GridViewCommandColumn == false)
                .ToList();

            // Headers are always quoted, while values are quoted only when EscapeDelimeterIfNeeded
            // finds a need.
            var headers = columns.Select(x => "\"" + x.HeaderText + "\"").ToList();
            sb.Append(string.Join(_delimiter, headers));
            // Cells are read by column index, so each value lines up with its header.
            var columnIndesies = columns.Select(x => x.Index).ToList();
            
            // walk rows and add them in order
            foreach (var row in gridView.Rows) {
                // A null cell gives an empty, unquoted field. A converter that can produce strings
                // uses the invariant culture, so 1234.5 is written as "1234.5" on any machine.
                // Without one, ToString uses the current culture.
                var lineItems = columnIndesies.Select(x =>
                {
                    var value = "";
                    var cellValue = row.Cells[x].Value;
                    if (cellValue == null)
                        return value;

                    var converter = gridView.Columns[x].DataTypeConverter;
                    if (converter != null && converter.CanConvertTo(typeof(string))) {
                            value = converter.ConvertTo(null, System.Globalization.CultureInfo.InvariantCulture, cellValue, typeof(string))?.ToString() ?? "";
                    }
                    else {
                        value = cellValue.ToString();
                    }
                    // Every non-null value passes through the escape, including converter output.
                    return EscapeDelimeterIfNeeded(value);

                }).ToList();
                // convert each individual linetim to escape the delimeter if needed

                sb.AppendLine("");
                // Each row is preceded by a line break rather than followed by one, so the file
                // has no trailing newline.
                sb.Append(string.Join(_delimiter, lineItems));
            }

            // Encoding.UTF8 makes WriteAllText write a byte order mark, and any file already at
            // that path is replaced.
            System.IO.File.WriteAllText(saveDialog.FileName, sb.ToString(), Encoding.UTF8); 
        }

        private static string EscapeDelimeterIfNeeded(string input)
        {
            // a,b becomes "a,b", and 5"x becomes "5""x" inside quotes; a value with no delimiter,
            // line break or quote is returned unchanged.
            if (input.Contains(_delimiter)|| input.Contains('\n') || input.Contains('\r') || input.Contains('"'))
            {
                return $"\"{input.Replace("\"", "\"\"")}\"";
            }
            else
            {
                return input;
            }
        }
        #endregion

    }


    #region Print Grid Stuff
    /// <summary>
    /// A print document that pages a grid's rows, including group and child rows, through a
    /// ReportPrinter. The row list is built once in the constructor, and page state resets in
    /// OnBeginPrint.
    /// </summary>
    internal class RadGridViewPrintDocument: System.Drawing.Printing.PrintDocument
    {
        /// <summary>
        /// Holds the column schemes for each child level and draws the title, headers, rows and
        /// footer.
        /// </summary>
        private ReportPrinter _printer;
        /// <summary>
        /// Every row to print in depth-first order, paired with its child level; 0 is the top
        /// template.
        /// </summary>
        private readonly IList<Tuple<GridViewRowInfo,int>> _rows = new List<Tuple<GridViewRowInfo, int>>();       
        private readonly RadGridView _grid;
        /// <summary>
        /// Index into _rows of the next row to print, carried from one OnPrintPage call to the
        /// next.
        /// </summary>
        private int _currentRow;
        /// <summary>
        /// Page number for the footer; the first page prints as 1.
        /// </summary>
        private int _pageNo;

        public RadGridViewPrintDocument(RadGridView grid, string reportTitle,
            ReportPrinter.TitleAlign titleAligment = ReportPrinter.TitleAlign.Center)
        {
            _grid = grid;
            // The 500 by 1000 bounds are only a start, since each page overwrites MarginBounds
            // with the page's margins.
            _printer = new ReportPrinter(reportTitle, new Rectangle(0, 0, 500, 1000), grid.GroupDescriptors.Count,
                titleAligment);
            // Columns are skipped by position: with two group descriptors, columns 0 and 1 are
            // left out. True/false columns are skipped, and hidden columns get width 0.
            for (int index = grid.GroupDescriptors.Count; index < grid.Columns.Count; index++)
            {
                GridViewDataColumn column = grid.Columns[index];
                if (column.DataType != typeof(bool))
                {
                    _printer.AddColumn(column.Name, column.HeaderText, column.IsVisible ? column.Width : 0, column.DataType,
                        column.FormatString, 0, column.DataTypeConverter);
                }
            }
            // Rows are captured here, so changes to the grid after construction do not appear in
            // the printout.
            CreateRowsCollection(_grid.ChildRows, 0);
        }

        /// <summary>
        /// Resetting the row index and page number lets the same document print again from the
        /// first row.
        /// </summary>
        protected override void OnBeginPrint(System.Drawing.Printing.PrintEventArgs e)
        {
            base.OnBeginPrint(e);
            _currentRow = 0;
            _pageNo = 0;
        }

        /// <summary>
        /// handles custom print page event 
        /// </summary>
        protected override void OnPrintPage(System.Drawing.Printing.PrintPageEventArgs e)
        {
            // Each page prints the title and the top-level header, then rows until within 20 units
            // of the footer or out of rows.
            _pageNo++;
            _printer.MarginBounds = e.MarginBounds;
            float nextY = _printer.PrintTitle(e.Graphics);
            nextY = _printer.PrintHeader(e.Graphics, nextY, 0);
            int firstRowOnPage = _currentRow;
            while (nextY < _printer.FooterPosition - 20 && _currentRow < _rows.Count)
            {
                float rowTop = nextY;
                var rowInfo = _rows[_currentRow];
                // With levels 0,1,1,0, row 1 is first in its child block because the row before it
                // is shallower, and row 2 is last because the row after it is shallower.
                bool firstChildRowInBlock = _currentRow > 0 && _rows[_currentRow - 1].Item2 < rowInfo.Item2;
                // The final row of the list is never treated as last in its block.
                bool lastRowInBlock = _currentRow + 1 != _rows.Count && _rows[_currentRow + 1].Item2 < rowInfo.Item2;
                nextY = PrintRecord(e.Graphics, nextY, rowInfo.Item1, rowInfo.Item2, firstChildRowInBlock, lastRowInBlock);
                // A row that runs past the footer is painted over in white and not counted, so it
                // prints again on the next page. The first row on a page is kept even if it
                // overflows, so paging always moves forward.
                if (nextY >= _printer.FooterPosition && _currentRow != firstRowOnPage)
                {
                    using (SolidBrush brush = new SolidBrush(Color.White))
                    {
                        e.Graphics.FillRectangle(brush, new RectangleF(e.MarginBounds.Left, rowTop, e.MarginBounds.Width,
                            nextY - rowTop));
                    }
                    break;
                }
                _currentRow++;
            }
            _printer.PrintFooter(e.Graphics, _pageNo);
            // More pages are requested while unprinted rows remain.
            e.HasMorePages = _currentRow < _rows.Count;
        }


        /// <summary>
        /// Walks the rows depth first. Group rows keep their children at the same level, while
        /// child template rows go one level deeper.
        /// </summary>
        private void CreateRowsCollection(GridViewChildRowCollection rows, int childLevel)
        {
            foreach (GridViewRowInfo rowInfo in rows)
            {
                // The first row met at a level with no scheme yet defines that level's columns
                // from its own cells, without type converters.
                if (!_printer.HasScheme(childLevel))
                {
                    foreach (var cell in rowInfo.Cells)
                    {
                        var column = (GridViewDataColumn)cell.ColumnInfo;
                        _printer.AddColumn(column.Name, column.HeaderText, column.IsVisible ? column.Width : 0, column.DataType,
                           column.FormatString, childLevel, null);
                    }
                }
                _rows.Add(new Tuple<GridViewRowInfo, int>(rowInfo, childLevel));
                if (rowInfo.HasChildRows())
                {
                    // A group row's children stay on its level, so grouped data rows print with
                    // the level's normal columns.
                    CreateRowsCollection(rowInfo.ChildRows, rowInfo is GridViewGroupRowInfo ? childLevel : childLevel + 1);
                }
            }           
        }

        /// <summary>
        /// Applies only to top-level (child level 0) columns.
        /// </summary>
        public void SetCustomColumnFormat(string colName, string format) {
            _printer.SetCustomColumnFormat(colName, format, 0);
        }

        /// <summary>
        /// Like the format setter, this changes top-level (child level 0) columns only.
        /// </summary>
        public void SetCustomColumnWidth(string colName, int width)
        {
            _printer.SetCustomColumnWidth(colName,width,0);        
        }


        /// <summary>
        /// Group rows print as one full-width line of header text. Data rows collect their
        /// printable cell values, get a header when they open a child block, and return the y
        /// position below what they drew.
        /// </summary>
        private float PrintRecord(Graphics graphics, float nextY, GridViewRowInfo row, int childLevel, bool firstChildRowInBlock, bool lastRowInBlock)
        {
            if (row is GridViewGroupRowInfo)
            {
                // The row's HierarchyLevel is passed along with the child level for the
                // ReportPrinter to use.
                return _printer.PrintFullRow(graphics, nextY, row.HierarchyLevel, ((GridViewGroupRowInfo)row).HeaderText, childLevel);
            }
            else
            {
                List<object> cells = new List<object>();
                foreach (GridViewCellInfo cellInfo in row.Cells)
                {
                    // A grouped column's value already appears in its group header row, so the
                    // detail row leaves it out, as it does a true/false column, which the top level's header leaves out.
                    if (!cellInfo.ColumnInfo.IsGrouped && (childLevel > 0 || ((GridViewDataColumn)cellInfo.ColumnInfo).DataType != typeof(bool)))
                    {
                        cells.Add(cellInfo.Value);
                    }
                }
                // Each child block repeats its own column header above its first row.
                if (firstChildRowInBlock)
                {

                    nextY = _printer.PrintHeader(graphics, nextY, childLevel);
                }
                return _printer.PrintRecord(graphics, nextY, cells.ToArray(), childLevel, lastRowInBlock);
            }
        }
    }

    #endregion
}
