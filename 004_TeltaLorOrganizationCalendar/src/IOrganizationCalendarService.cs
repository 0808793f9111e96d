using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TeltaLor.OrganizationCalendar.Models.ViewModels;

namespace TeltaLor.OrganizationCalendar
{
	/// <summary>
	///     Client service for communicating with the OrganizationCalendarModule
	/// </summary>
	public interface IOrganizationCalendarService
	{
		/// <summary>
		/// Null until caches are initialized.
		/// </summary>
		List<Cart> Carts { get; }
		List<PatientSummary> Patients { get; }

		List<string> PatientAppointmentDurationMinuteValues();
		List<string> PatientTaskReminderMinuteValues();

		/// <summary>
		/// Returns null when the resident is not cached.
		/// </summary>
		PatientSummary GetPatient(Guid patientId);

		/// <summary>
		/// Must complete before resident names can be filled on appointments.
		/// </summary>
		Task InitializeCachesAsync();

		/// <summary>
		/// Unlike the cart and facility overload, this returns rows without resident names filled
		/// in.
		/// </summary>
		Task<List<PatientAppointmentTasks>> GetPatientAppointmentsAsync(Guid patientId);

		/// <summary>
		/// Returns all, or a filtered list of PatientAppointments
		/// </summary>
		/// <param name="limitBy">Optional List of carts to filter by, uses the GUID of each cart</param>
		/// <returns></returns>
		Task<List<PatientAppointmentTasks>> GetPatientAppointmentsAsync(List<Cart> limitBy = null);

		Task<PatientAppointmentTasks> CreatePatientAppointmentAsync(PatientAppointmentTasks patientAppointment);

		/// <summary>
		/// Applies the task changes one request per task; returns the tasks that were created or
		/// updated, without the deleted ones.
		/// </summary>
		Task<PatientAppointmentTasks> UpdatePatientAppointmentAsync(PatientAppointmentTasks patientAppointment);

		Task DeletePatientAppointmentAsync(Guid patientAppointmentId);
	}
}
