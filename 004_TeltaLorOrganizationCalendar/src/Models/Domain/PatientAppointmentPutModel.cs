/*
 * Request body for updating an appointment, filled through ReflectionHelper.Merge. It has no
 * patient id and no task list, so tasks are sent through separate calls.
 */
using System;
using NodaTime;

namespace TeltaLor.OrganizationCalendar.Models.Domain
{
	internal class PatientAppointmentPutModel
	{
		public Guid Id { get; set; }
		public string Title { get; set; }
		public string Location { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
		public int DurationMinutes { get; set; }
		public string Details { get; set; }
		public string PreparationInstructions { get; set; }
	}
}
