/*
 * Finds the latest closed result for each task in a list of task ids. GetByTaskIds stores the ids,
 * runs the command on the server through DataPortal, and returns the dictionary built in
 * DataPortal_Execute. The query ranks each task's closed rows by DueDateTime, newest first, and
 * keeps the top-ranked row per task. Each row is then wrapped in an OrganizationTaskResultRO and
 * keyed by its TaskId.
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
    public class GetOrganizationLastTaskResultCommand : Core.CommandBase
    {
        private IList<Guid> _taskIds;
        private Guid? _taskId;
        private DateTime? _dueDateTime;
        /// <summary>
        /// This is null until DataPortal_Execute runs. After that it is a dictionary, which is
        /// empty when nothing matches.
        /// </summary>
        private IDictionary<Guid, OrganizationTaskResultRO> _result;
        /// <summary>
        /// Search latest result for each task by task ids
        /// </summary>
        public static IDictionary<Guid, OrganizationTaskResultRO> GetByTaskIds(IList<Guid> taskIds)
        {
            var command = new GetOrganizationLastTaskResultCommand() { _taskIds = taskIds };
            var result = Core.DataPortal.Execute(command)._result;
            return result;
        }

        protected override void DataPortal_Execute()
        {
            // TOP 1 WITH TIES, ordered by the row number, keeps every row numbered 1, which is one
            // row per task: the one with the latest DueDateTime. If two rows share that
            // DueDateTime, row_number still picks only one of them.
            var query = @"
                        SELECT TOP 1 WITH TIES
                            *
                        FROM OrganizationTaskResult WITH (NOLOCK)
                        WHERE
                            IsClosed = 1 
                            AND TaskId IN ({0})
                        ORDER BY row_number() OVER (PARTITION BY TaskId ORDER BY DueDateTime DESC)";

            using (var conn = Blaze.DBMgr.GetDBConnection())
            {
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    cmd.CommandText = query;

                    var parameters = new List<object>();
                    if (_taskIds != null && _taskIds.Count > 0)
                    {
                        for (int i = 0; i < _taskIds.Count; i++)
                        {
                            // Names and values alternate, as in ["@taskId_0", id0, "@taskId_1",
                            // id1]. Only the names, at the even positions, go into the IN list.
                            parameters.Add(string.Format("@taskId_{0}", i));
                            parameters.Add(_taskIds[i]);
                        }

                        cmd.CommandText = string.Format(query, string.Join(", ", parameters.Where(p => parameters.IndexOf(p) % 2 == 0).ToList()));
                    }
                    else
                    {
                        // Without ids, the IN list is just the empty GUID literal and no
                        // parameters are bound.
                        cmd.CommandText = string.Format(query, string.Format("'{0}'", Guid.Empty)); ;
                    }

                    Database.BuildCommandParameters(cmd, parameters.ToArray());
                    var list = new List<OrganizationTaskResultRO>();

                    using (var reader = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        while (reader.Read())
                        {
                            list.Add(new OrganizationTaskResultRO(reader));
                        }
                    }

                    // ToDictionary would throw on a repeated TaskId. The partitioned ranking
                    // returns at most one row per task, so that cannot happen here.
                    _result = list.ToDictionary(x => x.TaskId, x => x);
                }
            }
        }
    }
}
