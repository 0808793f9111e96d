/*
 * Loads detail rows for one shift change attempt: either failed-attempt details or reconciliation
 * details, chosen by a flag set at construction. The two static getters build the command with the
 * attempt GUID and the flag, send it through DataPortal.Execute and return the matching list from
 * the returned instance; the other list comes back empty. DataPortal_Execute dispatches on the
 * flag to LoadFailed or LoadReconcilation. These two differ only in the SQL resource text they run
 * and the row type they build from each reader record.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetShiftChangeHistortyDetailsCommand : CommandBase
    {
        /// <summary>
        /// True selects the failed-attempt query; false selects the reconciliation query.
        /// </summary>
        private bool _loadForFailed;
        private Guid _attemptGuid;
        /// <summary>
        /// Both lists are created with the command so neither is null. Only the one matching
        /// _loadForFailed is filled on a run.
        /// </summary>
        private MobileList<ShiftChangeFailedAttemptDetails> _detailsForFailed = new MobileList<ShiftChangeFailedAttemptDetails>();
        private MobileList<ShiftChangeReconciliationDetails> _detailsForRecancilation = new MobileList<ShiftChangeReconciliationDetails>();

        private GetShiftChangeHistortyDetailsCommand()
        {

        }

        private GetShiftChangeHistortyDetailsCommand(Guid attempt, bool loadForFailed)
        {
            _attemptGuid = attempt;
            _loadForFailed = loadForFailed;
        }


        public static List<ShiftChangeFailedAttemptDetails> GetDetailsForFailed(Guid attemptGuid)
        {
            return DataPortal.Execute(new GetShiftChangeHistortyDetailsCommand(attemptGuid, true)).
                      _detailsForFailed;
        }

        public static List<ShiftChangeReconciliationDetails> GetDetailsForRecancilation(Guid attemptGuid)
        {
            return DataPortal.Execute(new GetShiftChangeHistortyDetailsCommand(attemptGuid, false)).
                  _detailsForRecancilation;
        }

        #region Serialization & Properties

        /// <summary>
        /// Both result lists are registered as well as the inputs, so whichever list was filled
        /// travels back to the caller.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_loadForFailed", ref _loadForFailed, getState);
            GetOrSet(info, "_attemptGuid", ref _attemptGuid, getState);
            GetOrSet(info, "_detailsForFailed", ref _detailsForFailed, getState);
            GetOrSet(info, "_detailsForRecancilation", ref _detailsForRecancilation, getState);
        }

        #endregion

        protected override void DataPortal_Execute()
        {
            // The early return keeps a single run from filling both lists.
            if (_loadForFailed)
            {
                LoadFailed();
                return;
            }
            LoadReconcilation();

        }

        private void LoadFailed()
        {
            // Clearing first means running the same instance again replaces earlier rows instead
            // of appending duplicates.
            _detailsForFailed.Clear();
            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // The SQL comes from resources and must use the @attemptGuid name bound on the
                    // next line.
                    cmd.CommandText = Resources.SQLGetShiftChangeFailedAttempsDetails;
                    Database.BuildCommandParameters(cmd, new object[] { "@attemptGuid", _attemptGuid }, true);
                    using (SafeDataReader reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // The IsClosed test ends the loop without calling Read on a closed reader.
                        while (!reader.IsClosed && reader.Read())
                        {

                            // Each row object reads its own columns from the current record, so
                            // the column mapping lives in the ShiftChangeFailedAttemptDetails
                            // constructor.
                            var item=new ShiftChangeFailedAttemptDetails(reader);
                            _detailsForFailed.Add(item);
                        }
                    }
                }
            }
        }

        private void LoadReconcilation()
        {
            _detailsForRecancilation.Clear();
            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = Resources.SQLGetShiftChangeReconcilationDetails;
                    Database.BuildCommandParameters(cmd, new object[] { "@attemptGuid", _attemptGuid }, true);
                    using (SafeDataReader reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (!reader.IsClosed && reader.Read())
                        {

                            // As in LoadFailed, the ShiftChangeReconciliationDetails constructor
                            // reads the current record's columns.
                            var item = new ShiftChangeReconciliationDetails(reader);
                            _detailsForRecancilation.Add(item);
                        }
                    }
                }
            }
        }
    }
}
