/*
 * Looks up the stored status of one device within one organization and maps it to DeviceStatus.
 * GetDeviceStatus sends the device id and organization through DataPortal.Execute and returns the
 * status on the returned instance. DataPortal_Execute reads the Status column with ExecuteScalar
 * and converts the text to the enum, passing Unknown as the fallback.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Properties;
using System.Data;
using GalsaNex.Security;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetDeviceStatusCommand : CommandBase
    {
        private string _deviceId;
        private Guid _orgId;
        private DeviceStatus _status;

        private GetDeviceStatusCommand()
        {}

        private GetDeviceStatusCommand(string deviceId, Guid orgId)
        {
            _deviceId = deviceId;
            _orgId = orgId;
            // Starts as Unknown, the same value passed as the fallback when converting the query
            // result.
            _status = DeviceStatus.Unknown;
        }

        public static DeviceStatus GetDeviceStatus(string deviceId, Guid orgId)
        {
            GetDeviceStatusCommand command = new GetDeviceStatusCommand(deviceId, orgId);
            command = DataPortal.Execute<GetDeviceStatusCommand>(command);

            return command._status;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_deviceId", ref _deviceId, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_status", ref _status, getState);
        }

        protected override void DataPortal_Execute()
        {

            string sql = "select Status from OrganizationDevice where DeviceUniqueId = @DeviceId AND OrganizationId = @OrgId";

            using (IDbConnection conn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = sql;
                    Database.BuildCommandParameters(cmd, "@DeviceId", _deviceId, "@OrgId", _orgId);
                    // ExecuteScalar yields null when no row matches, and "as string" also gives
                    // null for DBNull or a non-string value, so each of these cases reaches the
                    // conversion as null.
                    string result = cmd.ExecuteScalar() as string;

                    // ActivateDeviceCommand writes statuses as upper-cased enum names; Unknown is
                    // the fallback value handed to the conversion.
                    _status = Types.GetEnumFromString(result, DeviceStatus.Unknown);
                }
            }

        }

    }
}
