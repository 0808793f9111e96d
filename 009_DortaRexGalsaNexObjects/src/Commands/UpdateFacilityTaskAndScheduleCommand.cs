/*
 * Records the completion of a facility task and its schedule, and may move the schedule's last due
 * time forward. A caller constructs the command with the task, schedule, completion time and user,
 * due time and a flag, then calls Execute, which sends the command itself through
 * DataPortal.Execute. DataPortal_Execute chooses one of two update methods by the flag. Without
 * requireEachTime it uses the due time passed by the caller; with it, the due time comes from the
 * first uncompleted scheduled entry of the schedule. RegisterState carries all six values across
 * the call.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.FacilityTasks;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class UpdateFacilityTaskAndScheduleCommand : CommandBase
    {
        private Guid _taskId;
        private Guid _scheduleId;
        private DateTime _closedDate;
        private Guid _closedUser;
        private DateTime _dueDateTime;

        private bool _requireEachTime;

        private UpdateFacilityTaskAndScheduleCommand() { /* require use of factory method */ }


        public UpdateFacilityTaskAndScheduleCommand(Guid taskId,Guid scheduleId,DateTime closedDate, Guid closedUser,DateTime dueDateTime,bool requireEachTime)
        {
            this._taskId = taskId;
            this._scheduleId = scheduleId;
            this._closedDate = closedDate;
            this._closedUser = closedUser;
            this._dueDateTime = dueDateTime;
            this._requireEachTime = requireEachTime;
        }


        public void Execute()
        {
            DataPortal.Execute(this);
        }

        #region DataPortal Methods

        protected override void  RegisterState(SerializationInfo info, bool getState = false)
        {
 	         base.RegisterState(info, getState);

            GetOrSet(info, "_taskId", ref _taskId, getState);
            GetOrSet(info, "_scheduleId", ref _scheduleId, getState);
            GetOrSet(info, "_closedDate", ref _closedDate, getState);
            GetOrSet(info, "_closedUser", ref _closedUser, getState);
            GetOrSet(info, "_dueDateTime", ref _dueDateTime, getState);

            GetOrSet(info, "_requireEachTime", ref _requireEachTime, getState);

        }

        protected override void DataPortal_Execute()
        {

            // false selects the sequential path; true selects the path that looks up the next
            // uncompleted entry.
            if (!_requireEachTime)
            {
                UpdateSequentialSchedule();
            }
            else
            {
                UpdateScheduleThatAllowGaps();
            }
        }

        #endregion // DataPortal Methods

        void UpdateSequentialSchedule()
        {
            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    // All three statements run in one batch. The third only moves LastDueDateTime
                    // forward: a stored 09:00 with @DueDateTime 10:00 becomes 10:00, while a
                    // stored 11:00 stays as it is.
                    command.CommandText = @"UPDATE OrganizationTask SET LastCompletedDateTime = @ClosedDate, LastCompletedUserId =  @ClosedUser WHERE Id = @TaskId
UPDATE OrganizationTaskSchedule SET LastCompletedDateTime = @ClosedDate, LastCompletedUserId =  @ClosedUser WHERE Id = @ScheduleId
UPDATE OrganizationTaskSchedule SET LastDueDateTime = @DueDateTime WHERE Id = @ScheduleId AND (LastDueDateTime IS NULL OR LastDueDateTime < @DueDateTime)";
                    Database.BuildCommandParameters(command,        
                        "@TaskId", _taskId,
                        "@ScheduleId", _scheduleId,
                        "@ClosedDate", _closedDate,
                        "@ClosedUser", _closedUser,
                        "@DueDateTime", _dueDateTime);


                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }

        void UpdateScheduleThatAllowGaps()
        {
            // Only the first returned cluster is used. An empty list leaves lastDueDateTime null,
            // which skips the due-time update below.
            List<OrganizationTaskCluster> nextDueDates = Business.FacilityTasks.OrganizationTaskClusterList.GetFirstUncompletedScheduledTask(_scheduleId);
            DateTime? lastDueDateTime = null;

            if (nextDueDates.Count > 0)
            {
                lastDueDateTime = nextDueDates[0].LastDueDateTime;
            }


            using (IDbConnection connection = DBMgr.GetDBConnection())
            {
                using (IDbCommand command = connection.CreateCommand())
                {
                    string cmdText = @"UPDATE OrganizationTask SET LastCompletedDateTime = @ClosedDate, LastCompletedUserId =  @ClosedUser WHERE Id = @TaskId
UPDATE OrganizationTaskSchedule SET LastCompletedDateTime = @ClosedDate, LastCompletedUserId =  @ClosedUser WHERE Id = @ScheduleId";


                    // The due-time statement is added only when a due time was found and it
                    // differs from the one the caller passed. For example, with 10:00 found and
                    // 09:00 passed, the statement is added and sets LastDueDateTime to 10:00 when
                    // the stored value is null or earlier. With 09:00 found and 09:00 passed, only
                    // the completion fields change.
                    if (lastDueDateTime != null && lastDueDateTime.Value != this._dueDateTime)
                    {
                        cmdText += "\r\n UPDATE OrganizationTaskSchedule SET LastDueDateTime = @DueDateTime WHERE Id = @ScheduleId AND (LastDueDateTime IS NULL OR LastDueDateTime < @DueDateTime)";

                    }

                    command.CommandText = cmdText;

                    // @DueDateTime is bound to the looked-up value, not to _dueDateTime. It may be
                    // null when the statement that uses it was not appended.
                    Database.BuildCommandParameters(command,
                        "@TaskId", _taskId,
                        "@ScheduleId", _scheduleId,
                        "@ClosedDate", _closedDate,
                        "@ClosedUser", _closedUser,
                        "@DueDateTime", lastDueDateTime);


                    command.ExecuteNonQuery();
                }
                connection.Close();
            }
        }
    }
}
