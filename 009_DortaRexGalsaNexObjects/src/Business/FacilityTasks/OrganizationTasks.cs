/*
 * Loads an organization's recurring tasks together with each task's schedules, using two queries
 * on one connection. Get passes a criteria object through DataPortal.Fetch and then records the
 * organization id, so that Add creates children for that organization. The first query reads tasks
 * that are not deleted and not one-time. The second joins schedules to the same tasks, narrowed to
 * tasks ending today or later unless discontinued tasks are requested, and groups the rows by task
 * id before attaching them. The organization id and the criteria fields go through RegisterState
 * for mobile serialization.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Utils;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Business.FacilityTasks
{
    [Serializable]
    public class OrganizationTasks : BusinessListBase<OrganizationTasks, OrganizationTask>
    {
        /// <summary>
        /// Assigned by Get after the fetch, because DataPortal_Fetch only sees the criteria; it is
        /// also carried through RegisterState.
        /// </summary>
        private Guid _orgId;

        #region Constructor

        private OrganizationTasks()
        { }
        #endregion

        #region Add method

        public OrganizationTask Add()
        {
            return (OrganizationTask)AddNewCore();
        }

        /// <summary>
        /// Builds a child tied to _orgId and appends it, which is why Add can cast the returned
        /// object.
        /// </summary>
        protected override object AddNewCore()
        {
            OrganizationTask task = OrganizationTask.CreateChild(_orgId);
            this.Add(task);
            return task;
        }
        #endregion

        #region Factory
            public static OrganizationTasks Get(Guid orgId, bool showDiscontinued)
            {
                OrganizationTasks tasks = DataPortal.Fetch<OrganizationTasks>(new OrganizationTasksCriteria(orgId, showDiscontinued));
                tasks._orgId = orgId;
                return tasks;
            }

            protected override void DataPortal_Fetch(object criteria)
            {
                OrganizationTasksCriteria uCriteria = (OrganizationTasksCriteria)criteria;

                // The filter compiles to SQL text and appends its values to the parameters list,
                // so no literal values enter the query string.
                var filter = Core.Sql.Filtration.ExtraFilter.And(
                    Core.Sql.Filtration.ExtraFilter.Equals("t.OrganizationId", uCriteria.OrganizationId),
                    Core.Sql.Filtration.ExtraFilter.Equals("t.IsDeleted", 0),
                    Core.Sql.Filtration.ExtraFilter.Equals("t.IsOneTime", 0)
                    );

                List<Core.Sql.Filtration.IFilterParameter> parameters = new List<Core.Sql.Filtration.IFilterParameter>();

                // Suppresses list-change notifications during the bulk add; they are turned back
                // on once schedules are attached.
                this.RaiseListChangedEvents = false;
                Dictionary<Guid, List<OrganizationTaskSchedule>> schedules = new Dictionary<Guid, List<OrganizationTaskSchedule>>();
                using (IDbConnection connection = Core.NHibernate.DBMgr.GetDBConnection())
                {
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        // CompileToMsSqlQuery fills parameters, which BuildCommandParameters then
                        // binds to this command.
                        command.CommandText = "Select * From dbo.OrganizationTask AS t WHERE " + filter.CompileToMsSqlQuery(parameters);
                        Utils.Database.BuildCommandParameters(command, parameters);
                        using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                        {
                            while (reader.Read())
                            {
                                OrganizationTask item = new OrganizationTask(reader);
                                this.Add(item);
                            }
                        }
                    }

                    // Only the schedule query gets this condition: discontinued tasks still appear
                    // in the list, just without their schedules.
                    if (!uCriteria.ShowDiscontinued)
                    {
                        filter = Core.Sql.Filtration.ExtraFilter.And(filter,
                            Core.Sql.Filtration.ExtraFilter.GreaterThanOrEqual("t.EndDateTime", DateTime.Today));
                    }

                    // Compiling the filter again appends its parameters afresh, so the old entries
                    // must be removed first.
                    parameters.Clear();
                    using (IDbCommand command = connection.CreateCommand())
                    {
                        command.CommandType = CommandType.Text;
                        command.CommandText = "Select s.* From dbo.OrganizationTaskSchedule AS s INNER JOIN dbo.OrganizationTask AS t ON s.TaskId = t.Id WHERE " + filter.CompileToMsSqlQuery(parameters);
                        Utils.Database.BuildCommandParameters(command, parameters);
                        using (SafeDataReader reader = new SafeDataReader(command.ExecuteReader()))
                        {
                            while (reader.Read())
                            {
                                OrganizationTaskSchedule item = new OrganizationTaskSchedule(reader);
                                // Groups rows per task, e.g. three schedule rows for one task end
                                // up in a single list under that task id.
                                if (!schedules.ContainsKey(item.TaskId))
                                {
                                    schedules.Add(item.TaskId, new List<OrganizationTaskSchedule>());
                                }
                                schedules[item.TaskId].Add(item);
                            }
                        }
                    }
                    connection.Close();
                }

                // Tasks with no schedule rows are left without a LoadSchedules call.
                foreach (OrganizationTask task in this)
                {
                    if (schedules.ContainsKey(task.GUID))
                    {
                        task.LoadSchedules(schedules[task.GUID]);
                    }
                }

                this.RaiseListChangedEvents = true;
            }
            [Serializable]
            internal class OrganizationTasksCriteria : MobileObject
            {
                #region Athurization Criteria
                private Guid _organizationId;
                private bool _showDiscontinued;
                public System.Guid OrganizationId
                {
                    get { return _organizationId; }
                }
                public bool ShowDiscontinued
                {
                    get { return _showDiscontinued; }
                }
                #endregion

                private OrganizationTasksCriteria()
                { }

                public OrganizationTasksCriteria(Guid organizationId, bool showDiscontinued)
                {
                    _organizationId = organizationId;
                    _showDiscontinued = showDiscontinued;
                }

                #region State
                /// <summary>
                /// Each field is registered under its own name after the base state, so both
                /// directions of the transfer use the same keys.
                /// </summary>
                protected override void RegisterState(SerializationInfo info, bool getState = false)
                {
                    base.RegisterState(info, getState);
                    GetOrSet<Guid>(info, "_organizationId", ref _organizationId, getState);
                    GetOrSet<bool>(info, "_showDiscontinued", ref _showDiscontinued, getState);
                }
                #endregion
            }
            #endregion
        #region State
            /// <summary>
            /// Only the organization id is added to the base list state, so Add still works after
            /// the list is transferred.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet<Guid>(info, "_orgId", ref _orgId, getState);
            }
            #endregion
    }
}
