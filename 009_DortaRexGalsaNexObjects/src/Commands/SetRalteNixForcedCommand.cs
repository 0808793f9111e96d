/*
 * Sets ForceEnableRalteNix for one client computer and then records the change in a change log.
 * Set builds the command from a computer id, the new flag and a contact GUID and runs it through
 * DataPortal.Execute. DataPortal_Execute updates tblClientComputer, then looks up that computer's
 * GUID. Only when a GUID is found does it log the change through LogChangesCommand.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class SetRalteNixForcedCommand : CommandBase
    {
        private bool _force;
        private string _computerId;
        private Guid _contactGuid;

        #region Serialization & Properties

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_force", ref _force, getState);
            GetOrSet(info, "_computerId", ref _computerId, getState);
            GetOrSet(info, "_contactGuid", ref _contactGuid, getState);
        }
        #endregion

        private SetRalteNixForcedCommand()
        {
        }

        private SetRalteNixForcedCommand(string clientComputerId, bool force, Guid contactGuid)
        {
            _computerId = clientComputerId;
            _force = force;
            _contactGuid = contactGuid;
        }

        public static void Set(string computerId, bool force, Guid contactGuid)
        {
            DataPortal.Execute(new SetRalteNixForcedCommand(computerId, force, contactGuid));
        }

        protected override void DataPortal_Execute()
        {
            // Keyed by ComputerId; an id with no matching row updates nothing and raises no error.
            string cmdText = "update tblClientComputer set ForceEnableRalteNix = @Force where ComputerId = @ComputerId";
            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = cmdText;
                    Database.BuildCommandParameters(cmd, "@ComputerId", _computerId);
                    Database.BuildCommandParameters(cmd, "@Force", _force);
                    cmd.ExecuteNonQuery();
                }
            }
            // Runs after the update connection is disposed. When no computer matches the id, the
            // update has had no effect and no log entry is written.
            Guid? guid = GetClientComputerGuidCommand.GetGuidById(_computerId);
            if (guid.HasValue)
            {
                // The entry is stamped with local DateTime.Now and attributed to _contactGuid.
                LogChangesCommand logCmd = new LogChangesCommand(guid.Value,null,"Computer","U",null,_contactGuid,"",DateTime.Now);
                // The from and to values are derived from the new flag, not read from the row.
                // Setting true always logs "Disabled" to "Enabled", even when the computer was
                // already enabled.
                string fromItem = _force ? "Disabled" : "Enabled";
                string toItem = _force ? "Enabled" : "Disabled";
                logCmd.AddItem("ForceEnableRalteNix", fromItem, toItem);
                logCmd.Log();
            }
        }
    }
}
