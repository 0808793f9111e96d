/*
 * Appointment returned by the update call. The service merges it into a new
 * PatientAppointmentTasks, which has the same fields plus tasks and patient names.
 */
using NodaTime;
using System;

namespace TeltaLor.OrganizationCalendar.Models.ViewModels
{
	public class PatientAppointment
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
	}
}
