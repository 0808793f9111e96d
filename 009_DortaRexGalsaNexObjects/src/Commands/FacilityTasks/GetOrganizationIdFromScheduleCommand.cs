/*
 * Finds the organization id of the task that owns a given task schedule. Get stores the schedule
 * id in the command, runs it on the server through DataPortal, and returns _result.
 * DataPortal_Execute joins OrganizationTaskSchedule to OrganizationTask on TaskId and reads
 * OrganizationId, with the schedule id bound as a parameter. Any exception is swallowed, so a
 * missing schedule and a failed query both give Guid.Empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Core = DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using NHibernate.Criterion;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands.FacilityTasks
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetOrganizationIdFromScheduleCommand : Core.CommandBase
    {
        private Guid _scheduleId;
        /// <summary>
        /// This stays Guid.Empty unless a row is read.
        /// </summary>
        private Guid _result;

        /// <summary>
        /// Searches organization tasks for the corresponding organization
        /// </summary>
        public static Guid Get(Guid scheduleId)
        {
            var command = new GetOrganizationIdFromScheduleCommand() { _scheduleId = scheduleId };
            return Core.DataPortal.Execute(command)._result;
        }

        private static string OrganizationIdColumnName = "OrganizationId";

        private static string ScheduleIdParamName = "@scheduleId";

        protected override void DataPortal_Execute()
        {
            // The parameter name is interpolated into the SQL text, so the placeholder in the
            // query always matches the name bound below.
            var query = $@"                
                SELECT
	                task.{OrganizationIdColumnName}
                FROM
	                OrganizationTask task WITH (NOLOCK)
	                INNER JOIN OrganizationTaskSchedule schedule WITH (NOLOCK) ON schedule.TaskId = task.Id
                WHERE
	                schedule.Id = {ScheduleIdParamName}";

            try
            {
                using (var conn = Blaze.DBMgr.GetDBConnection())
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = query;

                        // BuildCommandParameters takes a flat list in which names and values
                        // alternate.
                        var parameters = new List<object>
                        {
                            ScheduleIdParamName, _scheduleId
                        };

                        Database.BuildCommandParameters(cmd, parameters.ToArray());
                        using (var reader = new Core.Data.SafeDataReader(cmd.ExecuteReader()))
                        {
                            // If several rows come back, the last one read is what is returned.
                            while (reader.Read())
                            {
                                _result = reader.GetGuid(OrganizationIdColumnName);
                            }
                        }
                    }
                }
            }
            catch
            {
                // Ignore exceptions (e.g table 'OrganizationTask' not found)
            }
        }
    }
}
