/*
 * Counts the closed OrganizationTaskResult rows for each task in a list of task ids, using one
 * grouped SQL query. GetByTaskIds puts the ids into the command, runs it through DataPortal
 * (remote, per the class attribute) and returns _result. DataPortal_Execute builds one named
 * parameter per id, fills the IN list with those names, and reads TaskId and count pairs into the
 * dictionary. A task with no closed results is missing from the dictionary rather than mapped to
 * zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Core = DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using Blaze = DortaRex.GalsaNex.Core.NHibernate;
using NHibernate.Criterion;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly.FacilityTasks;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands.FacilityTasks
{
    [Serializable]
    [Core.Offline.OfflineClass(ForceRemoteCall = true)]
    public class GetOrganizationClosedTaskResultCountCommand : Core.CommandBase
    {
        private IList<Guid> _taskIds;
        /// <summary>
        /// This is initialized here so callers get an empty dictionary, not null, when no rows come
        /// back.
        /// </summary>
        private IDictionary<Guid, int> _result = new Dictionary<Guid, int>();

        /// <summary>
        /// Counts closed results for each task by task ids
        /// </summary>
        public static IDictionary<Guid, int> GetByTaskIds(IList<Guid> taskIds)
        {
            var command = new GetOrganizationClosedTaskResultCountCommand() { _taskIds = taskIds };
            var result = Core.DataPortal.Execute(command)._result;
            return result;
        }

        private static string TaskIdColumnName = "TaskId";

        private static string CountColumnName = "Cnt";

        protected override void DataPortal_Execute()
        {
            // The doubled braces survive interpolation as {0}. That placeholder is filled later by
            // string.Format with the IN list.
            var query = $@"
                SELECT {TaskIdColumnName},
                       Count(1) {CountColumnName}
                FROM OrganizationTaskResult WITH (NOLOCK)
            WHERE
                    IsClosed = 1
                    AND TaskId IN ({{0}})
                GROUP BY TaskId";

            using (var conn = Blaze.DBMgr.GetDBConnection())
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;

                    var parameters = new List<object>();
                    // For ids [a, b] the list becomes ["@taskId_0", a, "@taskId_1", b], with names
                    // and values alternating.
                    if (_taskIds != null && _taskIds.Count > 0)
                    {
                        for (int i = 0; i < _taskIds.Count; i++)
                        {
                            parameters.Add(string.Format("@taskId_{0}", i));
                            parameters.Add(_taskIds[i]);
                        }

                        // The even positions hold the names, so the IN list for two ids reads
                        // "@taskId_0, @taskId_1".
                        cmd.CommandText = string.Format(query, string.Join(", ", parameters.Where(p => parameters.IndexOf(p) % 2 == 0).ToList()));
                    }
                    else
                    {
                        // With no ids, the IN list holds only the empty GUID literal, so the SQL
                        // stays valid and no parameters are bound.
                        cmd.CommandText = string.Format(query, string.Format("'{0}'", Guid.Empty));
                    }

                    Database.BuildCommandParameters(cmd, parameters.ToArray());
                    using (var reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (reader.Read())
                        {
                            var taskId = reader.GetGuid(TaskIdColumnName);

                            var cnt = reader.GetInt32(CountColumnName);

                            // GROUP BY TaskId gives one row per task, so Add never meets a
                            // duplicate key.
                            _result.Add(taskId, cnt);
                        }
                    }
                }
            }
        }
    }
}
