/*
 * Request body for updating one existing task, filled through ReflectionHelper.Merge from a
 * PatientTask. Its Id is also sent as the query-string id.
 */
using NodaTime;
using System;

namespace TeltaLor.OrganizationCalendar.Models.Domain
{
	internal class PatientTaskPutModel
	{
		public Guid Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public int DurationMinutes { get; set; }
		public int ReminderMinutes { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
	}
}
