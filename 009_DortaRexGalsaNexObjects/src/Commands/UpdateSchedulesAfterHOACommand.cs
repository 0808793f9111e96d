/*
 * Either checks whether any treatment schedule refers to a given common time, or rewrites the
 * alias and time range of every schedule that does. The constructor used sets _justCheck, which
 * decides the mode, and each static factory picks one mode. UpdateSchedulesAfterCommonTime updates
 * the schedules. CheckThatScheduleIsUsed runs the check and returns _hasDependency, read from the
 * command that DataPortal.Execute hands back. Both statements run on a connection from the Default
 * group.
 */
using System;
using System.Data;
using System.Transactions;


using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Commands
{
    [Serializable]
    public class UpdateSchedulesAfterHOACommand : CommandBase
    {
        private Guid _commonTime;
        private DateTime _from;
        private DateTime? _to;
        private string _alias;
        private bool _justCheck;
        /// <summary>
        /// Set only in check mode. It is serialized so the answer reaches the caller.
        /// </summary>
        private bool _hasDependency;

        private UpdateSchedulesAfterHOACommand() { }
        protected UpdateSchedulesAfterHOACommand(Guid commonTime, string alias, DateTime from, DateTime? to)
        {
            _commonTime = commonTime;
            _from = from;
            _to = to;
            _alias = alias;
            _justCheck = false;
        }

        /// <summary>
        /// Leaves the alias and time range at their defaults. They go unused because
        /// DataPortal_Execute stops after the check.
        /// </summary>
        protected UpdateSchedulesAfterHOACommand(Guid commonTime)
        {
            _commonTime = commonTime;
            _justCheck = true;
        }
        #region Factory Methods
        public static void UpdateSchedulesAfterCommonTime(Guid commonTime, string alias, DateTime from, DateTime? to)
        {
            DataPortal.Execute(new UpdateSchedulesAfterHOACommand(commonTime, alias, from, to));
        }

        /// <summary>
        /// Returns false when no schedule row carries this CommonTimeGUID, including a GUID that
        /// exists nowhere.
        /// </summary>
        public static bool CheckThatScheduleIsUsed(Guid commonTime)
        {
            var cmd = DataPortal.Execute(new UpdateSchedulesAfterHOACommand(commonTime));

            return cmd._hasDependency;
        }
        #endregion

        #region Implementation

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_commonTime", ref _commonTime, getState);
            GetOrSet(info, "_from", ref _from, getState);
            GetOrSet(info, "_to", ref _to, getState);
            GetOrSet(info, "_alias", ref _alias, getState);
            GetOrSet(info, "_justCheck", ref _justCheck, getState);
            GetOrSet(info, "_hasDependency", ref _hasDependency, getState);
        }

        protected override void DataPortal_Execute()
        {
            // Check mode returns early, so a check never changes any schedule.
            if (_justCheck)
            {
                CheckRelatedSchedules();
                return;
            }
            UpdateRelatedShcedules();
        }

        private void CheckRelatedSchedules()
        {
            // Only whether a match exists matters, so TOP(1) limits the read to one row.
            // reader.Read() is true for one or more matching schedules and false for none.
            string cmdString = @"select TOP(1)  GUID from tblTreatmentSchedule WHERE CommonTimeGUID = @commonTime";

            using (IDbConnection c = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand command = c.CreateCommand())
                {
                    command.CommandText = cmdString;
                    Database.BuildCommandParameters(command, new object[] { "@commonTime", _commonTime });
                    using (var reader = command.ExecuteReader())
                        _hasDependency = reader.Read();
                }
            }
        }

        private void UpdateRelatedShcedules()
        {
            // Every schedule with this CommonTimeGUID gets the same alias, start and end. A null
            // _to is passed as the end value as it stands. The number of affected rows is not
            // checked, so a GUID with no schedules completes silently.
            string cmdString = @"UPDATE tblTreatmentSchedule SET CommonTimeAlias = @Alias, Time = @from, TimeEnd = @to WHERE CommonTimeGUID = @commonTime";

            using (IDbConnection c = DBMgr.GetGroupConnection(DBConnectionGroup.Default))
            {
                using (IDbCommand command = c.CreateCommand())
                {
                    command.CommandText = cmdString;
                    Database.BuildCommandParameters(command, new object[] { "@Alias", _alias, "@from", _from, "@to", _to, "@commonTime", _commonTime });
                    command.ExecuteNonQuery();
                }
            }
        }

        #endregion
    }
}
