using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    /// <summary>
    /// Gets last administered time for a treatment
    /// </summary>
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class GetLastAdminCommand : CommandBase
    {
        #region Factory Methods

        /// <summary>
        /// Get the last admin time for a treatment
        /// </summary>
        /// <param name="treatGUID">Tratment GUID</param>
        /// <returns></returns>
        public static DateTime? GetLastAdmin(Guid treatGUID)
        {
            var cmd = new GetLastAdminCommand { _treatGuid = treatGUID };
            var retCmd = DataPortal.Execute(cmd) as GetLastAdminCommand;

            return retCmd._lastAdmin;
        }

        /// <summary>
        /// Constructor for use by factory methods.
        /// </summary>
        public GetLastAdminCommand() { }

        #endregion //Factory Methods

        #region Properties

        /// <summary>
        /// Treatment GUID
        /// </summary>
        private Guid _treatGuid = Guid.Empty;

        /// <summary>
        /// Last admin
        /// </summary>
        private DateTime? _lastAdmin = null;

        #endregion //Properties

        #region Private Methods

        /// <summary>
        /// Save the state for Offline
        /// </summary>
        /// <param name="info">Holds ObjectState</param>
        /// <param name="getState">Indicates the operation</param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatGuid", ref _treatGuid, getState);
            GetOrSet(info, "_lastAdmin", ref _lastAdmin, getState);
        }

        protected override void DataPortal_Execute()
        {
            const string sql = "SELECT MAX(AdministeredTime) FROM tblTreatmentResult WITH (NOLOCK) WHERE TreatmentGUID = @TreatGUID";

            using (IDbConnection dbConnection = DBMgr.GetDBConnection())
                using (IDbCommand cmd = dbConnection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                cmd.CommandText = sql;
                Database.BuildCommandParameters(cmd, "@TreatGUID", _treatGuid);

                _lastAdmin = null;

                using (var dataReader = new SafeDataReader(cmd.ExecuteReader()))
                {
                    if (dataReader.Read() && dataReader.GetValue(0) != null)
                        _lastAdmin = dataReader.GetDateTime(0);
                }
            }
        }

        #endregion //Private Methods
    }
}
