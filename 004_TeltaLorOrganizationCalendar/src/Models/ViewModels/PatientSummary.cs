/*
 * Patient entry in the service's Patients cache. GetPatient matches ResidentId against an
 * appointment's PatientId, and FirstName, LastName and NickName are then copied onto that
 * appointment.
 */
using NodaTime;
using System;

namespace TeltaLor.OrganizationCalendar.Models.ViewModels
{
	public class PatientSummary
	{
		public Guid ResidentId { get; set; }
		public string Name { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string NickName { get; set; }
		public string RoomNumber { get; set; }
		public LocalDate DateOfBirth { get; set; }
		public Guid? CartGuid { get; set; }
		public Guid? AltCartGuid { get; set; }
		public string ThumbNailPhoto { get; set; }
	}
}
