/*
 * Records the activation status of one device for one organization through a data-portal command.
 * ActivateDevice builds the command from the device id, organization, acting user and requested
 * status, runs it through DataPortal.Execute, and reads the result flag from the instance that
 * comes back. RegisterState passes every field, the result included, through GetOrSet so that the
 * inputs and the outcome travel with the command. DataPortal_Execute first checks that the acting
 * user holds EditFacilitySettings for the organization. Only then does it run the
 * SQLRegisterDeviceActivation resource.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data;
using System.Reflection;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    public class ActivateDeviceCommand : CommandBase
    {
        private string _deviceId;
        private Guid _orgId;
        private UserIdentity _admin;
        private DeviceStatus _allowed;
        private bool _result;
        private string _appName;

        private ActivateDeviceCommand()
        {}

        private ActivateDeviceCommand(string deviceId, Guid orgId, UserIdentity admin, DeviceStatus allowed)
        {
            _deviceId = deviceId;
            _orgId = orgId;
            _admin = admin;
            _allowed = allowed;
            // The entry assembly name is read once, in the process that constructs the command,
            // and kept in a field so that RegisterState carries it; it is sent as @appName.
            _appName = Assembly.GetEntryAssembly().GetName().Name;
        }

        public static bool ActivateDevice(string deviceId, Guid orgId, UserIdentity admin, DeviceStatus allowed)
        {
            var cmd = new ActivateDeviceCommand(deviceId, orgId, admin, allowed);
            // The instance returned by Execute is the one whose _result counts, so cmd is
            // reassigned before the flag is read.
            cmd = DataPortal.Execute<ActivateDeviceCommand>(cmd);

            return cmd._result;
        }

        #region Data Access

        /// <summary>
        /// Each field is handed to GetOrSet under a key equal to its name, with getState choosing
        /// the direction; a field added to this class must be added here to travel with the
        /// command.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_deviceId", ref _deviceId, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_admin", ref _admin, getState);
            GetOrSet(info, "_allowed", ref _allowed, getState);
            GetOrSet(info, "_result", ref _result, getState);
            GetOrSet(info, "_appName", ref _appName, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Starting false means an early return, such as the denied permission check below,
            // reports false to ActivateDevice.
            _result = false;
            try
            {
                // Any exception from the check is swallowed and turned into a false result instead
                // of reaching the caller.
                ServerSecurityHelper.CheckUserAllowedByGUID(_admin, _orgId, SecurityRight.EditFacilitySettings);
            }
            catch (Exception)
            {
                return;
            }

            string sql = Resources.SQLRegisterDeviceActivation;

            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    // The enum name is upper-cased before binding, e.g. DeviceStatus.Unknown is
                    // sent as UNKNOWN; notes are always an empty string, and the acting user's
                    // ContactGUID goes in @userId.
                    Database.BuildCommandParameters(cmd, new object[] { "@orgId", _orgId, "@compId", _deviceId,
                        "@status", _allowed.ToString().ToUpper(), "@notes", "", "@userId", _admin.ContactGUID,
                        "@appName", _appName }, true);
                    cmd.ExecuteNonQuery();
                    // True only once ExecuteNonQuery returns without throwing; the affected row
                    // count is not checked.
                    _result = true;
                }
            }
        }
        #endregion
    }

}
