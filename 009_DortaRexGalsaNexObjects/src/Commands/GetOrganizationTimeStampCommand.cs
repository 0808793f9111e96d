/*
 * Reads the TimeStamp column of one tblOrganization row, found by its integer OrganizationId.
 * GetTimeStamp runs the command through DataPortal.Execute and returns the command itself, so
 * callers read the TimeStamp property. The query uses NOLOCK, and the connection is closed
 * explicitly inside its using block.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class GetOrganizationTimeStampCommand : CommandBase
    {
        #region Data members

        /// <summary>
        /// Nullable, although the only constructor that sets it takes a plain int.
        /// </summary>
        private int? _orgId;
        private DateTime _timeStamp;

        #endregion

        #region Constructor(s)

        private GetOrganizationTimeStampCommand()
        {
        }

        private GetOrganizationTimeStampCommand(int orgId)
        {
            this._orgId = orgId;
            // MinValue is the answer when no row matches, because the reader branch below never
            // runs in that case.
            this._timeStamp = DateTime.MinValue;
        }

        #endregion

        #region Public Methods

        public static GetOrganizationTimeStampCommand GetTimeStamp(int orgId)
        {
            return DataPortal.Execute(new GetOrganizationTimeStampCommand(orgId));
        }

        /// <summary>
        /// Read-only; only DataPortal_Execute sets the value.
        /// </summary>
        public DateTime TimeStamp
        {
            get { return _timeStamp; }
        }

        #endregion

        #region Override methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_timeStamp", ref _timeStamp, getState);
        }

        #endregion

        #region Data Access methods

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection(true))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    command.CommandText = "SELECT TimeStamp FROM tblOrganization WITH (NOLOCK) WHERE OrganizationId = @OrgId";
                    command.CommandType = CommandType.Text;
                    Database.BuildCommandParameters(command, "@OrgId", _orgId);
                    using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                    {
                        if (reader.Read())
                        {
                            // A NULL column also maps to DateTime.MinValue, so callers cannot tell
                            // a missing organization from one with no timestamp.
                            _timeStamp = reader.IsDBNull("TimeSTamp") ? DateTime.MinValue : reader.GetDateTime("TimeStamp");
                        }
                    }
                }
                DBMgr.CloseConnection(connection); //Release connection to Pool
            }
        }

        #endregion
    }
}
