/*
 * Holds the schedules of one treatment as a child list and writes change-log entries when it is
 * saved. Schedules are added blank, or copied from a CommonSchedule's day flags, interval, days of
 * month and common time, optionally with a dose. Save collects update and delete log commands
 * before the base save and insert log commands after it, then runs every command and discards
 * them. Fetch helpers filter by treatment, by treatment and split, or by schedule GUID.
 * GetSortedList orders schedules by time of day.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects.Business
{
	[Serializable()]
	public class TreatmentSchedules : BusinessListBase<TreatmentSchedules, TreatmentSchedule>
    {
		#region Business Methods

        private Treatment _treatment;

        /// <summary>
        /// Built up during Save and set back to null when Save finishes; it is also part of the
        /// serialized state.
        /// </summary>
        private MobileList<LogChangesCommand> _changeLogs;

        /// <summary>
        /// Compares each schedule's own IdValue with the argument, whatever the parameter name
        /// suggests, and returns the first match or null.
        /// </summary>
        public TreatmentSchedule this[Guid treatmentGuid]
        {
            get
            {
                foreach (TreatmentSchedule info in this)
                {
                    if ((( IValmenexBusinessBase)info).IdValue.Equals(treatmentGuid))
                    {
                        return info;
                    }
                }
                return null;
            }
        }

        public TreatmentSchedule Add()
        {
            return (TreatmentSchedule)AddNewCore();
        }


        /// <summary>
        /// Creates the schedule through CreateChild and appends it at the end.
        /// </summary>
        protected override object AddNewCore()
        {
            TreatmentSchedule sched = TreatmentSchedule.CreateChild();

            this.InsertItem(Items.Count, sched);

            return sched;
        }

        /// <summary>
        /// Updated and deleted schedules are logged from their state before base.Save. New
        /// schedules are only set aside at that point and logged after base.Save. All commands are
        /// run last.
        /// </summary>
        public void Save(NHibernate.ISession session, DateTime editDateTime )
        {
            if (_changeLogs == null)
                _changeLogs = new MobileList<LogChangesCommand>();

            // A date before year 2000, such as DateTime.MinValue (year 1), is taken as unset and
            // replaced by the current local time.
            if (editDateTime.Year < 2000)
                editDateTime = DateTime.Now;

            List<TreatmentSchedule> newSchedule = new List<TreatmentSchedule>();

            foreach (TreatmentSchedule info in this)
            {
                // New schedules are set aside rather than logged here, because their insert
                // entries are built only after the save.
                if (info.IsNew)
                {
                    newSchedule.Add(info);
                }
                else if( info.IsDirty )
                {
                    _changeLogs.Add(info.CreateUpdateChangeLogData(editDateTime));
                }
            }

            // Removed schedules that are not dirty get no delete entry.
            foreach (TreatmentSchedule info in DeletedList)
            {
                if (!info.IsDirty )
                    continue;

                _changeLogs.Add(info.CreateDeleteChangeLogData(editDateTime));
            }

            base.Save(session);

            foreach (TreatmentSchedule sched in newSchedule)
            {
                _changeLogs.Add(sched.CreateInsertChangeLogData(editDateTime));
            }

            // Each command runs in its own try block with an empty catch, so a command that throws
            // is skipped and the remaining commands and the completed save are unaffected.
            foreach (LogChangesCommand comm in _changeLogs)
            {
                try
                {
                    comm.Log(session);
                }
                catch { }
            }
            // Clearing the list means the next Save starts from an empty set of commands instead
            // of repeating these.
            _changeLogs = null;
        }

        public void ResetAnnotation()
        {
            SetAnnotationForAllSchedule("");
        }

        /// <summary>
        /// Writes the same note to live and removed schedules, so deleted ones carry the reason
        /// too; ResetAnnotation passes an empty string to clear it.
        /// </summary>
        public void SetAnnotationForAllSchedule(string reason)
        {
            foreach (TreatmentSchedule info in this)
            {
                info.ChangeNote = reason;
            }

            foreach (TreatmentSchedule info in DeletedList)
            {
                info.ChangeNote = reason;
            }
        }

        #endregion

        #region Factory Methods

        public TreatmentSchedule Add(CommonSchedule schedule)
        {
            TreatmentSchedule treatSchedule = this.Add();

            treatSchedule.Daily = schedule.Daily;
            treatSchedule.Sunday = schedule.Sunday;
            treatSchedule.Monday = schedule.Monday;
            treatSchedule.Tuesday = schedule.Tuesday;
            treatSchedule.Wednesday = schedule.Wednesday;
            treatSchedule.Thursday = schedule.Thursday;
            treatSchedule.Friday = schedule.Friday;
            treatSchedule.Saturday = schedule.Saturday;

            treatSchedule.NNumberOfDays = schedule.EveryNDays;
            treatSchedule.DaysOfMonth = schedule.DaysOfMonth;

            treatSchedule.CommonTimeGUID = schedule.TimeGUID;
            treatSchedule.CommonTimeAlias = schedule.CommonTime.Alias;
            treatSchedule.IsItStubForAutogeneratedTime = schedule.CommonTime.IsAutoGenerated;
            treatSchedule.Time = schedule.CommonTime.Time;
            treatSchedule.TimeEnd = schedule.CommonTime.TimeEnd;

            return treatSchedule;
        }

        /// <summary>
        /// Sets the dose after all other values are copied from the common schedule.
        /// </summary>
        public TreatmentSchedule Add(CommonSchedule schedule, decimal dose)
        {
            TreatmentSchedule treatSchedule = this.Add(schedule);
            treatSchedule.Dosage = dose;
            return treatSchedule;
        }

        /// <summary>
        /// Calling MarkAsChild here makes every instance built by this constructor, including those
        /// from Create and FromCommonSchedule, a child list.
        /// </summary>
        private TreatmentSchedules()
        {
            // use factory methods and do not use direct creation.
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;
            MarkAsChild();
        }

        internal static TreatmentSchedules Create()
        {
            return new TreatmentSchedules();
        }

        /// <summary>
        /// Adds one schedule per CommonSchedule in enumeration order, with no dose set.
        /// </summary>
        public static TreatmentSchedules FromCommonSchedule(CommonSchedules commonSchedules)
        {
            TreatmentSchedules schedules = new TreatmentSchedules();
            foreach (CommonSchedule item in commonSchedules)
            {
                schedules.Add(item);
            }
            return schedules;
        }

        /// <summary>
        /// Filters on the schedule's own Guid column rather than on its treatment.
        /// </summary>
        public static TreatmentSchedules GetConcreateShedule(Guid sheduleGuid)
        {
            return DataPortal.Fetch<TreatmentSchedules>(new ListCriteria(typeof(TreatmentSchedules)) { Filter = ExtraFilter.Equals("Guid", sheduleGuid) });
        }

        internal static TreatmentSchedules Get(Guid treatmentGuid)
        {
            return DataPortal.Fetch<TreatmentSchedules>(new ListCriteria(typeof(TreatmentSchedules)) { Filter = ExtraFilter.Equals("TreatmentGuid", treatmentGuid) });
        }

		internal static TreatmentSchedules Get(Guid treatmentGuid, Guid splitGuid)
		{
			return DataPortal.Fetch<TreatmentSchedules>(new ListCriteria(typeof(TreatmentSchedules)) { Filter = ExtraFilter.And(ExtraFilter.Equals("TreatmentGuid", treatmentGuid), ExtraFilter.Equals("SplitGuid", splitGuid)) });
		}

        /// <summary>
        /// Uses the same filter as Get(treatmentGuid) but sets PreferFetchLocal on the criteria.
        /// </summary>
        internal static TreatmentSchedules GetLocal(Guid treatmentGuid)
		{
			return DataPortal.Fetch<TreatmentSchedules>(new ListCriteria(typeof(TreatmentSchedules)) { Filter = ExtraFilter.Equals("TreatmentGuid", treatmentGuid), PreferFetchLocal = true });
        }

        /// <summary>
        /// Each key joins the time formatted as HH:mm with a running index, so two schedules at
        /// 08:00 get the keys 08:00_0 and 08:00_1 and do not collide. Zero-padded 24-hour times
        /// sort chronologically as strings, and only the time of day counts, not the date.
        /// </summary>
        public IList<TreatmentSchedule> GetSortedList()
        {

            SortedList<string, TreatmentSchedule> list = new SortedList<string, TreatmentSchedule>();
            int i = 0;
            foreach (TreatmentSchedule info in this)
            {
                list.Add(info.Time.ToString("HH:mm_") + i.ToString(), info);
                i++;
            }

            return list.Values;
        }


        /// <summary>
        /// Registers the base state, then the treatment and any pending change logs under their
        /// field names.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_changeLogs", ref _changeLogs, getState);
        }

        #endregion
    }
}
