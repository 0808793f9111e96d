/*
 * Finds one NDC number for a dispensable drug. LookupNDC sends the drug id through
 * DataPortal.Execute, and DataPortal_Execute queries DRx_NDC. The caller then reads _ndc from the
 * returned command, which is null when no row matches.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
	[Serializable]
	public class LookupNDCCommand : CommandBase
	{
		#region Public static

		public static long? LookupNDC(int dispensableDrugId)
		{
			return DataPortal.Execute(new LookupNDCCommand {_dispensableDrugID = dispensableDrugId})._ndc;
		}

		#endregion

		#region Fields
		private int _dispensableDrugID;
		private long? _ndc;
		#endregion

		#region Serialization
		protected override void RegisterState(SerializationInfo info, bool getState = false)
		{
			base.RegisterState(info, getState);
			GetOrSet(info, "_dispensableDrugID", ref _dispensableDrugID, getState);
			GetOrSet(info, "_ndc", ref _ndc, getState);
		}
		#endregion

		#region DataPortal

		protected override void DataPortal_Execute()
		{
			// Only rows whose InactiveDate is null or later than now count, because a null date is
			// replaced with a far-future one. Among those rows the largest Packsize wins: for
			// example, active packs of 30 and 100 yield the NDC of the 100 pack.
			string sql = @"
SELECT TOP 1 NDCNumber
FROM    DRx_NDC
WHERE   DispensableDrugID = @DispensableDrugID
    AND ISNULL(InactiveDate,'2999-01-01') > GETDATE()
ORDER BY Packsize DESC";

			using (var conn = DBMgr.GetDBConnection())
			{
				using (var command = conn.CreateCommand())
				{
					command.CommandType = CommandType.Text;
					command.CommandText = sql;
					Database.BuildCommandParameters(command,
						                                "@DispensableDrugID", _dispensableDrugID);

					using (var dr = new SafeDataReader(command.ExecuteReader()))
					{
						if (dr.Read())
						{
							_ndc = dr.GetInt64("NDCNumber");
						}
					}
				}
			}
		}

		#endregion
	}
}
