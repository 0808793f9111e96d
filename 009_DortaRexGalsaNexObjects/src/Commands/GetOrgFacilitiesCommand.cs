/*
 * Finds the organization IDs linked to one organization through assisted living center records and
 * pending pharmacy transfers. GetOrgIDs places the ID in a new command, runs it through
 * DataPortal.Execute and returns the returned command's ID array. DataPortal_Execute runs a single
 * four-part query and copies every non-null first-column value into that array, which
 * RegisterState carries back together with the input ID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable()]
    public class GetOrgFacilitiesCommand : CommandBase
    {
        private int _orgId;
        private int[] _returnIds;

        public GetOrgFacilitiesCommand() { }

        public static int[] GetOrgIDs(int orgId)
        { 
            var command = DataPortal.Execute<GetOrgFacilitiesCommand>(new GetOrgFacilitiesCommand { _orgId = orgId });

            return command._returnIds;
        }

        /// <summary>
        /// Registers the state to be saved and restored in DataPortal calls.
        /// </summary>
        /// <param name="info"></param>
        /// <param name="getState"></param>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_orgId", ref _orgId, getState);
            GetOrSet(info, "_returnIds", ref _returnIds, getState);
        }

        /// <summary>
        /// This gets executed locally or on the Application's Server depending on 
        /// the deployment scenario.
        /// </summary>
        protected override void DataPortal_Execute()
        {
            // The four UNION ALL branches return, in order: centers whose pharmacy or corporate
            // organization is @OrgId; the pharmacy of center @OrgId; the corporate organization of
            // center @OrgId; and the staging facility of any transfer of @OrgId whose status is
            // Pending or null. The second and third branches drop zero or null links. UNION ALL
            // keeps duplicates, so one ID can appear more than once.
            string command =
@"
SELECT    o.OrganizationId
FROM    tblAssistedLivingCenter alc WITH (NOLOCK)
    INNER JOIN tblOrganization o WITH (NOLOCK) ON o.GUID = alc.AssistedLivingCenterGUID
WHERE    @OrgId IN (alc.PharmacyId,alc.CorporateOrganizationId)

UNION ALL 

SELECT    alc.PharmacyId AS OrganizationId
FROM    tblAssistedLivingCenter alc WITH (NOLOCK)
    INNER JOIN tblOrganization o WITH (NOLOCK) ON o.GUID = alc.AssistedLivingCenterGUID
WHERE    o.OrganizationId = @OrgId
    AND ISNULL(alc.PharmacyId,0) <> 0

UNION ALL 

SELECT    alc.CorporateOrganizationId AS OrganizationId
FROM    tblAssistedLivingCenter alc WITH (NOLOCK)
    INNER JOIN tblOrganization o WITH (NOLOCK) ON o.GUID = alc.AssistedLivingCenterGUID
WHERE    o.OrganizationId = @OrgId
    AND ISNULL(alc.CorporateOrganizationId,0) <> 0

UNION ALL 

SELECT    stage.OrganizationId AS OrganizationId
FROM    tblOrganization o WITH (NOLOCK)
	INNER JOIN PharmacyTransfer pt WITH (NOLOCK) ON pt.FacilityId = o.GUID
	INNER JOIN tblOrganization stage WITH (NOLOCK) ON stage.GUID = pt.StagingFacilityId
WHERE    o.OrganizationId = @OrgId
    AND ISNULL(pt.Status,'Pending') = 'Pending'
";

			using (var connection = Core.NHibernate.DBMgr.GetDBConnection())
			{
                using (var cmd = connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = command;

                    Database.BuildCommandParameters(
                        cmd,
                        "@OrgId", _orgId);

                    // This local list shares the field's name; only the assignment through this.
                    // below writes the field.
                    var _returnIds = new List<int>();
                    using (var reader = new SafeDataReader( cmd.ExecuteReader() ) )
                    {
                        while (reader.Read())
                        {
                            if (reader.GetValue(0) != null)
                                _returnIds.Add(reader.GetInt32(0) );
                        }
                    }
                    // With no rows the array is empty, not null.
                    this._returnIds = _returnIds.ToArray();
				}
			}
		}
    }
}
