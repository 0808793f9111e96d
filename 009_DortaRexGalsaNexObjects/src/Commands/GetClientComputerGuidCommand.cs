/*
 * Looks up the GUID stored for a client computer by its string id. GetGuidById wraps the id in a
 * command and runs it through DataPortal.Execute, which calls DataPortal_Execute. The query result
 * is kept in a field and read back from the command that DataPortal.Execute returns. RegisterState
 * carries both the id and the result so they survive the round trip.
 */
using System;
using System.Data;
using NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.Security;
using Environment = System.Environment;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetClientComputerGuidCommand : CommandBase
    {
        private string _clientComputerId;
        private Guid? _clientComputerGuid;

        private GetClientComputerGuidCommand()
        {
        }

        private GetClientComputerGuidCommand(string clientComputerId)
        {
            _clientComputerId = clientComputerId;
        }

        /// <summary>
        /// Returns null when no row has the given ComputerId, because ExecuteScalar yields null in
        /// that case and the field is then never assigned.
        /// </summary>
        public static Guid? GetGuidById(string clientComputerId)
        {
            var cmd = DataPortal.Execute(new GetClientComputerGuidCommand(clientComputerId));
            return cmd._clientComputerGuid;
        }


        protected override void DataPortal_Execute()
        {
            const string sql_cmd = "select GUID from tblClientComputer where ComputerId = @ComputerId";

            using (IDbConnection conn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql_cmd;
                Database.BuildCommandParameters(cmd, "@ComputerId", _clientComputerId);
                object value = cmd.ExecuteScalar();
                if (value != null)
                    _clientComputerGuid = (Guid)value;
            }
        }

        /// <summary>
        /// Both fields have to be registered: the id is needed where the query runs, and the GUID
        /// is needed back on the calling side.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_clientComputerId", ref _clientComputerId, getState);
            GetOrSet(info, "_clientComputerGuid", ref _clientComputerGuid, getState);
        }
    }
}
