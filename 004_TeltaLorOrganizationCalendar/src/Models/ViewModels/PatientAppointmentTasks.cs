/*
 * Appointment together with its tasks and the patient's names, the shape the service takes in and
 * hands back. The service fills the three name fields from its cached PatientSummary whenever that
 * patient is found.
 */
using NodaTime;
using System;
using System.Collections.Generic;

namespace TeltaLor.OrganizationCalendar.Models.ViewModels
{
	public class PatientAppointmentTasks
	{
		public Guid Id { get; set; }
		public Guid PatientId { get; set; }
		public string Title { get; set; }
		public string Location { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
		public int DurationMinutes { get; set; }
		public string Details { get; set; }
		public string PreparationInstructions { get; set; }
		public Guid ScheduledEventId { get; set; }

		public List<PatientTask> PatientTasks { get; set; }

		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string NickName { get; set; }

		/// <summary>
		/// Starts the task list empty, so the create conversion and the update loop can iterate it
		/// without a null check unless a caller replaces it.
		/// </summary>
		public PatientAppointmentTasks()
		{
			PatientTasks = new List<PatientTask>();
		}
	}
}
