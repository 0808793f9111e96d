/*
 * Splits a DataTable's rows into groups of consecutive rows that share the same values in the
 * given key columns. Each group keeps its rows in table order and holds at least one row, because
 * a group is only ever built around its first row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace GalsaNex.Pharmacy.DataProvider.RNA.IxtaVio
{
    public class DataTableGroup
    {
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

        /// <summary>
        /// Rows are not sorted first: keys A, A, B, A give three groups, [A, A], [B] and [A]. With
        /// no key columns, valueCompare stays false, so every row gets its own group.
        /// </summary>
        public static List<DataTableGroup> GetRowsFromDataSet(DataTable data, params string[] groupByColNames)
        {
            // Return one group of rows for each run of consecutive rows with the same key values
            var result = new List<DataTableGroup>();

            DataTableGroup currentGroup = null;

            object[] currentValues = new object[groupByColNames.Length];
            foreach (DataRow row in data.Rows)
            {
                // Does the data for this row match the previous row?
                bool valueCompare = false;
                for (int i = 0; i < groupByColNames.Length; i++)
                {
                    // Equals is called on the row's value, so a DBNull key compares equal to a
                    // previous DBNull key and those rows stay together.
                    valueCompare = row[groupByColNames[i]] != null && row[groupByColNames[i]].Equals(currentValues[i]);
                    if (!valueCompare)
                    {
                        break;
                    }
                }

                // currentGroup is null only for the first row, which therefore always starts a
                // group.
                if (!valueCompare || currentGroup == null)
                {
                    // New Row
                    DataTableGroup newGroup = new DataTableGroup(row);
                    result.Add(newGroup);
                    currentGroup = newGroup;

                    // Update current values
                    for (int i = 0; i < groupByColNames.Length; i++)
                    {
                        currentValues[i] = row[groupByColNames[i]];
                    }
                }
                else
                {
                    currentGroup.AppendRow(row);
                }
            }
            return result;
        }
    }
}
