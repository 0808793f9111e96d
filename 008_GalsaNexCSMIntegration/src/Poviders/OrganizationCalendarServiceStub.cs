/*
 * Stands in for the organization calendar service by holding appointments in memory. The
 * asynchronous create, update and delete methods edit a dictionary keyed by appointment Id. The
 * asynchronous queries filter its values, either by patient or by the active patients of the
 * current facility. The dictionary lives per instance, so its data lasts only as long as the
 * object that PatientAppointmentProvider caches.
 */
using TeltaLor.OrganizationCalendar;
using TeltaLor.OrganizationCalendar.Models.ViewModels;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace GalsaNex.CSMIntegration.Poviders
{
    public class OrganizationCalendarServiceStub: IOrganizationCalendarService
    {
        public List<Cart> Carts => throw new NotImplementedException();
        public List<PatientSummary> Patients => throw new NotImplementedException();
        Dictionary<Guid, PatientAppointmentTasks> _appointments = new Dictionary<Guid, PatientAppointmentTasks>();

        public PatientAppointmentTasks CreatePatientAppointment(PatientAppointmentTasks patientAppointment)
        {
            throw new NotImplementedException();
        }

        public Task<PatientAppointmentTasks> CreatePatientAppointmentAsync(PatientAppointmentTasks patientAppointment)
        {
            // A fresh Id is assigned even if the caller set one, and the instance passed in is
            // itself stored and returned, so the caller sees the new Id.
            patientAppointment.Id = Guid.NewGuid();
            _appointments[patientAppointment.Id] = patientAppointment;
            return Task.FromResult(patientAppointment);
        }

        public void DeletePatientAppointment(Guid patientAppointmentId)
        {
            throw new NotImplementedException();
        }

        public Task DeletePatientAppointmentAsync(Guid patientAppointmentId)
        {
            // Removing an Id that is not stored does nothing, and no error is raised.
            _appointments.Remove(patientAppointmentId);
            return Task.CompletedTask;
        }

        public PatientSummary GetPatient(Guid patientId)
        {
            throw new NotImplementedException();
        }

        public List<PatientAppointmentTasks> GetPatientAppointments(Guid patientId)
        {
            throw new NotImplementedException();
        }

        public List<PatientAppointmentTasks> GetPatientAppointments(List<Cart> limitBy = null)
        {
            throw new NotImplementedException();
        }

        public Task<List<PatientAppointmentTasks>> GetPatientAppointmentsAsync(Guid patientId)
        {
            return Task.FromResult(_appointments.Values.Where(app => app.PatientId == patientId).ToList());
        }

        public Task<List<PatientAppointmentTasks>> GetPatientAppointmentsAsync(List<Cart> limitBy = null)
        {
            // With limitBy null, the ?? true keeps every active patient; otherwise a patient is
            // kept only if its CartGuid is among the cart Ids. Example: carts {A} keeps a patient
            // in cart A and drops one in cart B, and an empty list keeps none.
            var patientIds = DortaRex.GalsaNex.Objects.EnvironmentInfo.CurrentFacility.GetPatientList(PatientList.Filter.Active)
                .Where(p => limitBy?.Select(c => c.Id)?.Contains(p.CartGuid)??true)
                .Select(p => p.PatientGUID).ToSet();
            return Task.FromResult(_appointments.Values.Where(app => patientIds.Contains(app.PatientId)).ToList());
        }

        public List<string> PatientAppointmentDurationMinuteValues()
        {
            throw new NotImplementedException();
        }

        public List<string> PatientTaskReminderMinuteValues()
        {
            throw new NotImplementedException();
        }

        public PatientAppointmentTasks UpdatePatientAppointment(PatientAppointmentTasks patientAppointment)
        {
            throw new NotImplementedException();
        }

        public Task<PatientAppointmentTasks> UpdatePatientAppointmentAsync(PatientAppointmentTasks patientAppointment)
        {
            // Acts as an upsert: an Id not yet stored is added rather than rejected.
            _appointments[patientAppointment.Id] = patientAppointment;
            return Task.FromResult(patientAppointment);
        }

        public Task InitializeCachesAsync()
        {
            throw new NotImplementedException();
        }
    }
}
