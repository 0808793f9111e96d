/*
 * Provides static grid helpers. PrintGrid prints a DataGridView through GridViewPrintDocument
 * after a print dialog, and ExportToCSV writes its visible non-image columns to a CSV file. The
 * RadGridView helpers map rows of the nested ChildRows tree to flat depth-first indices and back.
 * IndexOfRow and GetRowByIndex both number rows in pre-order (a parent at i, its first child at
 * i+1), so an index from one resolves to the same row in the other. GetNextRow combines them to
 * step forward or backward, optionally skipping rows with no data-bound item.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Telerik.WinControls.UI;
using System.Drawing.Printing;

namespace DortaRex.GalsaNex.Controls.Util
{
    public class DataGridViewHelper
    {
        public static void PrintGrid(Form parentForm, DataGridView grid, string reportTitle)
        {
            GridViewPrintDocument printDocument = new GridViewPrintDocument(grid, reportTitle);
            PrintDialog printDialog = new PrintDialog { UseEXDialog = true };

            printDocument.DefaultPageSettings.Margins = new Margins(50, 50, 50, 50);

            printDialog.Document = printDocument;
            if (printDialog.ShowDialog(parentForm) == DialogResult.OK)
            {
                printDocument.Print();
            }
        }

        /// <summary>
        /// searchIndex is a running counter shared across the recursion. It advances once per
        /// visited row, including every row of a subtree searched without success, so on a match it
        /// holds the row's pre-order index. A null collection starts a fresh search at the grid's
        /// top-level rows.
        /// </summary>
        public static int IndexOfRow(GridViewRowInfo row, GridViewChildRowCollection collection, RadGridView grid, ref int searchIndex)
        {
            int rowIndex = -1;

            if (searchIndex < 0)
                searchIndex = 0;

            if (collection == null)
            {
                collection = grid.ChildRows;
                searchIndex = 0;
            }

            foreach (GridViewRowInfo treeRow in collection)
            {
                if (treeRow.Equals(row))
                {
                    rowIndex = searchIndex;
                    break;
                }
                searchIndex++;
                // The recursive call continues counting from the current searchIndex. If the row
                // is found inside the subtree, searchIndex already holds its index.
                if (treeRow.HasChildRows() && IndexOfRow(row, treeRow.ChildRows, grid, ref searchIndex) != -1)
                {
                    rowIndex = searchIndex;
                    break;
                }
            }

            return rowIndex;
        }

        public static int IndexOfRow(GridViewRowInfo row, RadGridView grid)
        {
            int idx = 0;
            return IndexOfRow(row, null, grid, ref idx);
        }

        /// <summary>
        /// index is consumed by reference as rows are passed. For top rows A (with child A1) and B,
        /// index 0 gives A, 1 gives A1 and 2 gives B. A negative index never reaches 0, so the
        /// result is null.
        /// </summary>
        public static GridViewRowInfo GetRowByIndex(ref int index, GridViewChildRowCollection collection, RadGridView grid)
        {
            GridViewRowInfo foundRow = null;

            if (collection == null)
                collection = grid.ChildRows;

            foreach (GridViewRowInfo treeRow in collection)
            {
                if (index == 0)
                {
                    foundRow = treeRow;
                    break;
                }
                else
                    index--;

                if (treeRow.HasChildRows())
                {
                    GridViewRowInfo childRow = GetRowByIndex(ref index, treeRow.ChildRows, grid);
                    if (childRow != null)
                    {
                        foundRow = childRow;
                        break;
                    }
                }
            }

            return foundRow;
        }

        public static GridViewRowInfo GetRowByIndex(RadGridView grid, int index)
        {
            return GetRowByIndex(ref index, null, grid);
        }

        public static GridViewRowInfo GetFirstRow(RadGridView grid)
        {
            if (grid == null)
                return null;

            return GetFirstRow(grid.ChildRows);
        }

        private static GridViewRowInfo GetFirstRow(GridViewChildRowCollection childRows)
        {
            if (childRows != null && childRows.Count > 0)
            {
                // The search descends through first children, so for A with child A1 with child
                // A1a the result is A1a, not A.
                var row = childRows[0].HasChildRows() ? GetFirstRow(childRows[0].ChildRows) : null;

                if (row == null)
                    row = childRows[0];

                return row;
            }
            return null;
        }

        public static GridViewRowInfo GetNextRow(RadGridView grid, GridViewRowInfo currentRow, bool requireDataBound, bool forward)
        {
            GridViewRowInfo nextRow;
            int idx = IndexOfRow(currentRow, grid);

            // An unknown current row (index -1) falls back to the first row found by GetFirstRow.
            if (idx == -1)
                nextRow = GetFirstRow(grid.ChildRows);
            else
                nextRow = forward ? GetRowByIndex(grid, idx + 1) : GetRowByIndex(grid, idx - 1);

            if (nextRow != null)
            {
                if (requireDataBound)
                {
                    // Rows without a DataBoundItem are skipped by stepping again in the same
                    // direction; the recursion ends at a bound row or at null.
                    if (nextRow.DataBoundItem == null)
                        nextRow = GetNextRow(grid, nextRow, requireDataBound, forward);
                }
            }
            return nextRow;
        }

        /// <summary>
        /// One delimiter drives the header join, the row join and the quoting test in
        /// EscapeDelimeterIfNeeded.
        /// </summary>
        private static string _delimiter = ",";
        public static void ExportToCSV(DataGridView dataGrid, string fileName)
        {
            // The name only pre-fills the save dialog; commas, slashes, colons and line breaks are
            // replaced before it is shown.
            fileName = fileName.Replace(',', ' ').Replace('/', '-').Replace('\n', ' ').Replace('\r', ' ').Replace(':', '-');
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = fileName;
            dlg.Filter = "csv files (*.csv)|*.csv|All files (*.*)|*.*";
            if (dlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            var text = new StringBuilder();

            //handle header
            List<DataGridViewColumn> cols = new List<DataGridViewColumn>();

            foreach (DataGridViewColumn col in dataGrid.Columns)
            {
                // Image columns and hidden columns are left out; the kept order is the grid's
                // column order.
                if (col.Visible && !(col is DataGridViewImageColumn))
                {
                    cols.Add(col);
                }
            }

            var headerItems = cols.Select(x => "\"" + x.HeaderText + "\"").ToList();
            text.Append(string.Join(_delimiter, headerItems));

            // Cells are later fetched by these column indexes, so each field lines up with its
            // header.
            var colIndexes = cols.Select(x => x.Index).ToList();

            //handle rows
            foreach (DataGridViewRow row in dataGrid.Rows)
            {
                // The grid's placeholder row for adding new entries is not exported.
                if (row.IsNewRow)
                    continue;

                var currentRow = colIndexes.Select(x =>
                {
                    var result = "";

                    var value = row.Cells[x].Value;

                    if (value == null)
                    {
                        // A null cell becomes an empty field between delimiters.
                        return result;
                    }

                    result = value.ToString();

                    return EscapeDelimeterIfNeeded(result);

                }).ToList();

                // Each line break comes before its row, so the file has no trailing newline.
                text.AppendLine();
                text.Append(string.Join(_delimiter, currentRow));
            }

            // WriteAllText with Encoding.UTF8 writes a byte order mark before the text.
            System.IO.File.WriteAllText(dlg.FileName, text.ToString(), Encoding.UTF8);
        }

        private static string EscapeDelimeterIfNeeded(string input)
        {
            // Only fields that contain the delimiter, a quote or a line break are quoted.
            if (input.Contains(_delimiter) || input.Contains('\n') || input.Contains('\r') || input.Contains('"'))
            {
                // Inner quotes are doubled inside the surrounding quotes, so a"b,c becomes
                // "a""b,c".
                return "\"" + input.Replace("\"", "\"\"") + "\"";
            }

            return input;
        }
    }
}
