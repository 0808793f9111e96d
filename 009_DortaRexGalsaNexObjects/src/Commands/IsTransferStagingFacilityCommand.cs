/*
 * Answers whether an organization serves as the staging facility of any pharmacy transfer.
 * IsStagingFacility runs the command through DataPortal.Execute and returns it, and callers read
 * Result. DataPortal_Execute joins tblOrganization to PharmacyTransfer on StagingFacilityId and
 * treats any returned row as a yes. The OfflineClass attribute sets ForceRemoteCall, and
 * RegisterState carries the facility id and the answer with the command.
 */
using System;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Data;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    [OfflineClass(ForceRemoteCall = true)]
    public class IsTransferStagingFacilityCommand : CommandBase
    {
        #region Data members

        private Guid _facilityId;
        private bool _result;

        #endregion

        #region Constructors

        public IsTransferStagingFacilityCommand()
        {
        }

        private IsTransferStagingFacilityCommand(Guid facilityId)
        {
            _facilityId = facilityId;
            // Default answer, which stays false when the query returns no row.
            _result = false;
        }

        #endregion

        #region Public
        public static IsTransferStagingFacilityCommand IsStagingFacility(Guid facilityId)
        {
            return DataPortal.Execute(new IsTransferStagingFacilityCommand(facilityId));
        }

        public bool Result
        {
            get { return _result; }
        }
        #endregion

        #region Override Methods

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_facilityId", ref _facilityId, getState);
            GetOrSet(info, "_result", ref _result, getState);
        }

        #endregion

        #region Server RO Methods

        protected override void DataPortal_Execute()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection(true))
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    // Each matching PharmacyTransfer row yields a constant 1, so a facility that
                    // is not a staging facility gets zero rows and any other gets one or more;
                    // only whether a row exists matters.
                    command.CommandText = @"

                            SELECT
	                             CONVERT(BIT,1) as IsStagingFacility
                            FROM
	                            tblOrganization org WITH (NOLOCK) 
	                            INNER JOIN PharmacyTransfer pt with (NOLOCK) ON pt.StagingFacilityId = org.GUID
                            WHERE
	                            org.GUID = @FacilityId

                        ";
                    command.CommandType = CommandType.Text;
                    Database.BuildCommandParameters(command, "@FacilityId", _facilityId);
                    using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                    {
                        // Only the first row is read, so a facility with three transfers staged at
                        // it still gives just true.
                        if (dr.Read())
                        {
                            // The column is a constant, so the NULL branch only matters if the
                            // query changes.
                            _result = dr.IsDBNull("IsStagingFacility") ? false : dr.GetBoolean("IsStagingFacility");
                        }
                    }
                }
                DBMgr.CloseConnection(connection); //Release connection to Pool
            }
        }
        #endregion
    }
}
