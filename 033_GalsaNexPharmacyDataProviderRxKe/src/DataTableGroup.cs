/*
 * Splits an ordered list of DataRows into runs of consecutive rows with equal grouping-column
 * values. GetRowsFromDataSet copies a DataRowCollection into an array and passes its string as one
 * column name. GetRowsFromDataRows walks the rows once, starting a new group whenever any column
 * differs from the current group's values.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace GalsaNex.Pharmacy.DataProvider.RxKey
{
    /// <summary>
    /// This class facilitates using a LINQ like means of grouping consecutive rows within a DataTable that share the same values in the grouping columns
    /// </summary>
    public class DataTableGroup
    {
        /// <summary>
        /// Never empty, because the constructor adds the first row, so FirstRow always has a row to
        /// return.
        /// </summary>
        private List<DataRow> _schedRows;

        public DataTableGroup(DataRow row)
        {
            _schedRows = new List<DataRow>();
            _schedRows.Add(row);
        }

        public DataRow[] AllRows
        {
            get
            {
                // A new array each call; changing it does not change the group.
                return _schedRows.ToArray();
            }
        }

        public DataRow FirstRow
        {
            get
            {
                return _schedRows[0];
            }
        }

        private void AppendRow(DataRow row)
        {
            _schedRows.Add(row);
        }

        public static List<DataTableGroup> GetRowsFromDataSet(DataRowCollection rows, string groupByColNames)
        {
            var dataRowArray = new DataRow[rows.Count];
            rows.CopyTo(dataRowArray, 0);
            return GetRowsFromDataRows(dataRowArray, groupByColNames);
        }

        /// <summary>
        /// Example: keys A, A, B, A give three groups [A, A], [B], [A]; with no column names every
        /// row becomes its own group.
        /// </summary>
        public static List<DataTableGroup> GetRowsFromDataRows(DataRow[] rows, params string[] groupByColNames)
        {
            var tgList = new List<DataTableGroup>();
            DataTableGroup curGrp = null;
            // The current group's key values, all null until the first group starts.
            var grpValues = new object[groupByColNames.Length];
            foreach (DataRow row in rows)
            {
                bool isSameGroup = false;
                for (int i = 0; i < groupByColNames.Length; i++)
                {
                    // Compared with Equals on the stored values; the first mismatching column ends
                    // the check.
                    isSameGroup = row[groupByColNames[i]] != null && row[groupByColNames[i]].Equals(grpValues[i]);
                    if (!isSameGroup)
                    {
                        break;
                    }
                }
                if (isSameGroup && curGrp != null)
                {
                    curGrp.AppendRow(row);
                    continue;
                }

                var newGrp = new DataTableGroup(row);
                tgList.Add(newGrp);
                curGrp = newGrp;
                // Stores the new group's key values for comparing the following rows.
                for (int i = 0; i < groupByColNames.Length; i++)
                {
                    grpValues[i] = row[groupByColNames[i]];
                }
            }
            return tgList;
        }
    }
}
