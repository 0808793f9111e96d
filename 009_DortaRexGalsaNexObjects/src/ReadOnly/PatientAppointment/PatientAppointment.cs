/*
 * Plain serializable data holders for a patient's appointment and the tasks attached to it, plus
 * the sets of tasks added, updated and deleted in one edit. PatientTask derives two display
 * values: reminder text from a signed minute count, and completion from whether CompletedDateTime
 * has a year after 2000. GetCopy lets callers edit a duplicate without touching the original.
 * PatientAppointment starts its schedule at the next whole hour.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment
{
    [Serializable]
    public class PatientTask
    {
        #region Variables

        #endregion //end Variables 

        #region Properties / Methods

        public Guid Id { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public int ReminderMinutes { get; set; }

        /// <summary>
        /// Non-positive minutes read as "before" and positive ones as "after". Hours and leftover
        /// minutes are split from the absolute value. For example, -90 gives "1 hour 30 minutes
        /// before", 120 gives "2 hours after", and 0 gives "0 minutes".
        /// </summary>
        public string ReminderMinutesTextView
        {
            get
            {
                string sBeforeAfter = ReminderMinutes <= 0 ? "before" : "after";
                int minutesValue = Math.Abs(ReminderMinutes);
                int hoursVal = minutesValue / 60;
                int minVal = minutesValue % 60;
                string sHour = "";
                string sHourMulti = "";
                string sMin = "";
                if (hoursVal > 0)
                {
                    sHour = $"{hoursVal} hour";
                    sHourMulti = (hoursVal == 1 ? " " : "s ");
                }
                if (minVal > 0)
                {
                    sMin = $"{minVal} minutes ";
                }
                string sResult = "0 minutes";
                if (minVal > 0 || hoursVal > 0)
                {
                    sResult = sHour + sHourMulti + sMin + sBeforeAfter;
                }
                return sResult;
            }
        }

        public DateTime ScheduledDateTime { get; set; }

        public DateTime CompletedDateTime { get; set; }

        /// <summary>
        /// An unset CompletedDateTime is DateTime.MinValue (year 1), so a task counts as completed
        /// only once a real completion time after the year 2000 is stored.
        /// </summary>
        public bool IsCompleted => CompletedDateTime.Year > 2000;

        public string CompletedResults { get; set; }

        public bool IsDeleted { get; set; }

        // The task grid's button columns (edit, remove, view) are bound to these; the grid paints
        // each button's picture itself, by the task's state, so they hold none.
        public System.Drawing.Image EditButtonImage => null;
        public System.Drawing.Image RemoveButtonImage => null;
        public System.Drawing.Image ViewButtonImage => null;

        /// <summary>
        /// Makes a member-by-member copy into a new instance. Every property is a value type or an
        /// immutable string, so changing the copy leaves this task unchanged.
        /// </summary>
        public PatientTask GetCopy()
        {
            var ptCopy = new PatientTask()
            {
                Id = this.Id,
                Name = this.Name,
                Description = this.Description,
                ReminderMinutes = this.ReminderMinutes,
                ScheduledDateTime = this.ScheduledDateTime,
                CompletedDateTime = this.CompletedDateTime,
                CompletedResults = this.CompletedResults,
                IsDeleted = this.IsDeleted,
            };

            return ptCopy;
        }

        #endregion //EndProperties / Methods

    }

    [Serializable]
    public class PatientTaskChanges
    {
        #region Variables

        #endregion //end Variables 

        #region Properties / Methods

        /// <summary>
        /// None of the three lists is created here, so each is null until a caller assigns it.
        /// </summary>
        public List<PatientTask> AddedTask { get; set; }

        public List<PatientTask> UpdatedTask { get; set; }

        public List<PatientTask> DeletedTask { get; set; }

        #endregion //EndProperties

    }

    [Serializable]
    public class PatientAppointment
    {
        #region plain public members

        #endregion //end members

        #region properties

        public PatientAppointment()
        {
            var date = DateTime.Today;
            // Today's midnight plus the current hour plus one gives the next whole hour. At 14:35
            // that is 15:00 today, and during the 23:00 hour it rolls over to 00:00 tomorrow.
            ScheduledDateTime = date.AddHours(System.DateTime.Now.Hour + 1);
        }

        public Guid Id { get; set; }

        public Guid PatientId { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        /// <summary>
        /// String concatenation turns a null part into empty, so missing names still give ", "
        /// rather than throwing.
        /// </summary>
        public string LastFirstNames => LastName + ", " + FirstName;

        public string Title { get; set; }

        public string Location { get; set; }

        public DateTime ScheduledDateTime { get; set; }

        public int DurationMinutes { get; set; }

        public string Details { get; set; }

        public string PreparationInstructions { get; set; }

        public Guid ScheduledEventId { get; set; }

        public List<PatientTask> PatientTasks { get; set; }

        /// <summary>
        /// The comparison is against today's midnight, so any time later today counts, including
        /// one that has already passed.
        /// </summary>
        public bool IsUpcoming => ScheduledDateTime > DateTime.Today;

        #endregion //end properties
    }
}
