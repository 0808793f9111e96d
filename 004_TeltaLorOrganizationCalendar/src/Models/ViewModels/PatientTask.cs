/*
 * Task attached to an appointment. During an update, Id and IsDeleted choose the call: Id with
 * IsDeleted deletes, Id alone updates, and no Id without IsDeleted creates.
 */
using NodaTime;
using System;

namespace TeltaLor.OrganizationCalendar.Models.ViewModels
{
	public class PatientTask
	{
		/// <summary>
		/// Null for a task the server has not created yet.
		/// </summary>
		public Guid? Id { get; set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public int ReminderMinutes { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
		public LocalDateTime CompletedDateTime { get; set; }
		public string CompletedResults { get; set; }
		public Guid LastModifiedUserId { get; set; }
		public Guid CompletedByContactGUID { get; set; }
		public bool IsPRNFollowup { get; set; }
		public bool IsComplete { get; set; }
		public string CompletedBy { get; set; }
		public string ScheduledBy { get; set; }
		public bool IsDeleted { get; set; }
	}
}
