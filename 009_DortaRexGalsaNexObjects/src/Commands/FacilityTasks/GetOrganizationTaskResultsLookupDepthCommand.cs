/*
 * Reads an organization's task results lookup depth from tblAssistedLivingCenter by its GUID. Get
 * runs the command on the server through DataPortal and turns a zero or negative depth into null.
 * DataPortal_Execute binds the GUID as its single parameter and swallows any exception, which
 * leaves the result null.
 */
using System;
using System.Data;
using Core = DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using NHibernate.Criterion;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands.FacilityTasks
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetOrganizationTaskResultsLookupDepthCommand : Core.CommandBase
    {
        private Guid _orgId;
        /// <summary>
        /// This stays null when no center matches or when the query throws.
        /// </summary>
        private int? _result;

        /// <summary>
        /// Gets the task results lookup depth of the organization
        /// </summary>
        public static int? Get(Guid orgId)
        {
            var command = new GetOrganizationTaskResultsLookupDepthCommand() { _orgId = orgId };
            var result = Core.DataPortal.Execute(command)._result;
            // care home actually can be NULL or 0. Returns NULL in this case to sync if it is already 0 because Aggregate root throws error on SetAmdResultSubmitProperties
            return result <= 0 ? null : result;
        }

        private static string DepthColumnName = "TaskResultsLookupDepth";

        /// <summary>
        /// The same name is interpolated into the query and bound as the parameter, so the two
        /// always match.
        /// </summary>
        private static string OrgIdParamName = "@orgId";

        protected override void DataPortal_Execute()
        {
            var query = $@"
                SELECT {DepthColumnName}
                FROM tblAssistedLivingCenter WITH (NOLOCK)
                WHERE
                    AssistedLivingCenterGUID = {OrgIdParamName}";

            try
            {
                using (var conn = Blaze.DBMgr.GetDBConnection())
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = query;

                        var parameters = new List<object>
                        {
                            OrgIdParamName, _orgId
                        };

                        Database.BuildCommandParameters(cmd, parameters.ToArray());
                        using (var reader = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                        {
                            while (reader.Read())
                            {
                                // If several rows match, the last one read wins.
                                _result = reader.GetInt32(DepthColumnName);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Ignore exceptions (e.g table 'tblAssistedLivingCenter' not found)
            }
        }
    }
}
