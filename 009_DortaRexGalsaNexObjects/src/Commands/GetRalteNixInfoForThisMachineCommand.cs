/*
 * Looks up this machine's row in tblClientComputer by processor id and reports either its forced
 * flag or its passed-item count. Each static accessor reads ProcessorInfo.ProcessorId, sends a new
 * command through DataPortal.Execute and takes one field from the returned instance. Calling both
 * accessors therefore runs the same query twice.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetRalteNixInfoForThisMachineCommand : CommandBase
    {
        public const int ITEM_PASSED_LIMIT_WITHOUT_RALTENIX = 500;
        private bool _isForced;
		private int _itemPassedCount;

        /// <summary>
        /// The machine key sent to the database; it starts empty and each static accessor replaces
        /// it with the processor id.
        /// </summary>
        private string _computerID = string.Empty;

        #region Serialization & Properties

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_isForced", ref _isForced, getState);
            GetOrSet(info, "_itemPassedCount", ref _itemPassedCount, getState);
            GetOrSet(info, "_computerID", ref _computerID, getState);
        }
        #endregion

        public static bool IsForced()
        {
            string computerId = ProcessorInfo.ProcessorId;
            // Only _isForced is returned, although the query also loads the item count.
            return DataPortal.Execute(new GetRalteNixInfoForThisMachineCommand { _computerID = computerId })._isForced;
        }

        public static int CountOfPassedItems()
        {
            string computerId = ProcessorInfo.ProcessorId;
            return DataPortal.Execute(new GetRalteNixInfoForThisMachineCommand { _computerID = computerId })._itemPassedCount;
        }
        public GetRalteNixInfoForThisMachineCommand() { }

        protected override void DataPortal_Execute()
        {
            const string cmdText = "select ItemsPassedCount, ForceEnableRalteNix from tblClientComputer where ComputerId = @ComputerId";
            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cmdText;
                    Database.BuildCommandParameters(cmd, "@ComputerId", this._computerID);
                    using (SafeDataReader reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // With no matching row the fields keep false and 0. If several rows match,
                        // each one overwrites the previous values, so the last row read wins.
                        while (reader.Read())
                        {
                            this._isForced = reader.GetBoolean("ForceEnableRalteNix");
                            this._itemPassedCount = reader.GetInt32("ItemsPassedCount");
                        }
                    }
                }
            }
        }
    }
}
