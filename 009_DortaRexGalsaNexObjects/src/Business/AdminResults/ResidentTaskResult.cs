/*
 * Collects a deletable resident task with a name, a due time and a reminder offset, then creates
 * and saves a Task for the patient from these values.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
	using System;
    using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;

	public class ResidentTaskResult : BaseAdminResult
    {
        private const int DEFAULT_TASK_REMINDER = -15;

        public string TaskName { get; set; } = string.Empty;
        /// <summary>
        /// Set when the result is created, so a due time that is never edited is the moment of
        /// creation.
        /// </summary>
        public DateTime TaskDueTime { get; set; } = DateTime.Now;
        /// <summary>
        /// Defaults to -15 minutes.
        /// </summary>
        public int ReminderMinutes { get; set; } = DEFAULT_TASK_REMINDER;

        public ResidentTaskResult(Guid patientId) : base(patientId)
		{
            Properties.Add(AdminResultTags.Deletable);
            Title = "Resident Task";
        }

        public override AdminResultTypes Type
        {
            get
            {
                return AdminResultTypes.ResidentTask;
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

		public override void Save()
		{
			// Notes becomes the task description; the edit is applied to the new task before it is
			// saved.
			Task task = Task.CreateTask(PatientId);
            task.TaskName = TaskName;
            task.TaskDescription = Notes;
            task.ScheduledTime = TaskDueTime;
            task.ReminderMinutes = ReminderMinutes;

            task.ApplyEdit();
            task.Save();
		}
	}
}
