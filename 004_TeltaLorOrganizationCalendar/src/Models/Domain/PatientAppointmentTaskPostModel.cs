/*
 * Task entry nested in an appointment creation request, built from each PatientTask. The
 * annotations require Name, cap it at 50 characters and cap Description at 255.
 */
using System.ComponentModel.DataAnnotations;
using NodaTime;

namespace TeltaLor.OrganizationCalendar.Models.Domain
{
	public class PatientAppointmentTaskPostModel
	{
		[Required(ErrorMessage = "Name is required.")]
		[MaxLength(50, ErrorMessage = "Name must be less than 51 characters")]
		public string Name { get; set; }

		[MaxLength(255, ErrorMessage = "Description must be less than 256 characters")]
		public string Description { get; set; }

		public int ReminderMinutes { get; set; }
		public LocalDateTime ScheduledDateTime { get; set; }
	}
}
