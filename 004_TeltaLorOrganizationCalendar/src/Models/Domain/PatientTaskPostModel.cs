/*
 * Request body for creating one task on an existing appointment. The service sets PatientId and
 * PatientAppointmentId from the updated appointment before posting.
 */
using NodaTime;
using System;

namespace TeltaLor.OrganizationCalendar.Models.Domain
{
	internal class PatientTaskPostModel
	{
		public Guid PatientId { get; set; }
		public Guid? PatientAppointmentId { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public int ReminderMinutes { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
	}
}
