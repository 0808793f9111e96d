/*
 * Request body for creating an appointment. OrganizationCalendarService fills it by hand from a
 * PatientAppointmentTasks, adding one nested task entry for each task, then serializes it to JSON.
 */
using System;
using System.Collections.Generic;
using NodaTime;

namespace TeltaLor.OrganizationCalendar.Models.Domain
{
	internal class PatientAppointmentPostModel
	{
		public Guid PatientId { get; set; }
		public string Title { get; set; }
		public string Location { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
		public int DurationMinutes { get; set; }
		public string Details { get; set; }
		public string PreparationInstructions { get; set; }
		public List<PatientAppointmentTaskPostModel> PatientTasks { get; set; }
	}
}
