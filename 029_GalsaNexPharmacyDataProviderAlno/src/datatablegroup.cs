/*
 * Splits a DataTable into runs of consecutive rows that share the same values in the given
 * columns, and keeps each run as a DataTableGroup. Rows are grouped only when they are adjacent,
 * so the table must already be sorted by those columns. For example, keys A, A, B, A give [A,A],
 * [B], [A].
 */
using System;
using System.Collections.Generic;
using System.Data;



namespace GalsaNex.Pharmacy.DataProvider.AlnoRel
{
	public class DataTableGroup
	{
		private List<DataRow> _schedRows;

		public DataTableGroup( DataRow row )
		{
			_schedRows = new List<DataRow>();
			_schedRows.Add( row );
		}

		public DataRow[] AllRows
		{
			get { return _schedRows.ToArray(); }
		}

		public DataRow FirstRow
		{
			get { return _schedRows[ 0 ]; }
		}

		private void AppendRow( DataRow row )
		{
			_schedRows.Add( row );
		}

		public static List<DataTableGroup> GetRowsFromDataSet( DataTable data, params string[] groupByColNames )
		{
			List<DataTableGroup> groupList = new List<DataTableGroup>();
			DataTableGroup currentGroup = null;

			object[] prevCols = new object[ groupByColNames.Length ];

			foreach ( DataRow row in data.Rows )
			{
				bool isSame = false;
				// Stops at the first column that differs. If no column names are given, isSame
				// stays false and each row gets its own group.
				for ( int i = 0; i < groupByColNames.Length; i++ )
				{
					isSame = row[groupByColNames[ i ] ] != null && row[ groupByColNames[ i ] ].Equals( prevCols[ i ] );
					if ( false == isSame )
						break;
				}
				if ( false == isSame || currentGroup == null )
				{
					DataTableGroup newGroup = new DataTableGroup( row );
					groupList.Add( newGroup );
					currentGroup = newGroup;

					// prime the columns
					for ( int i = 0; i < groupByColNames.Length; i++ )
					{
						prevCols[ i ] = row[ groupByColNames[ i ] ];
					}
				}
				else // ( isSame )
				{
					currentGroup.AppendRow( row );
				}
			}

			return groupList;
		}
	}
}
