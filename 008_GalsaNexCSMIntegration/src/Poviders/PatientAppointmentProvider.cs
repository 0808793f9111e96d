/*
 * Gives callers a synchronous, static API for patient appointments backed by the calendar service.
 * Each public method runs in ThreadUsing.ExecuteInTask, which retries once and raises a session
 * reset on a 401 error. That reset clears the cached calendar service, and the next Calendar
 * access builds a new one. Appointments and tasks are converted between local objects and the
 * service's view models by ExpressMapper maps. The static constructor registers those maps and
 * ties Reset to session resets and facility changes.
 */
using TeltaLor.OrganizationCalendar;
using TeltaLor.OrganizationCalendar.Extensions;
using TeltaLor.OrganizationCalendar.Models.ViewModels;
using ExpressMapper;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment;
using DortaRex.GalsaNex.Objects.Utils;
using GalsaNex.CSMIntegration.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using PatientAppointment = DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment.PatientAppointment;

namespace GalsaNex.CSMIntegration.Poviders
{
    public class PatientAppointmentProvider: BaseProvider
    {
        static readonly Object lock_obj = new Object();
        private static IOrganizationCalendarService _calendar;
        /// <summary>
        /// Lazily creates the service with double-checked locking: the in-memory stub for the Demo
        /// and Example environments, otherwise the calendar obtained from the web API client. The
        /// lock is held until that call completes, so concurrent first callers wait and then share
        /// one instance.
        /// </summary>
        private static IOrganizationCalendarService Calendar
        {
            get 
            {
                var calendar = _calendar;
                if (calendar == null)
                {
                    lock(lock_obj)
                    {
                        calendar = _calendar;
                        if (calendar == null)
                        {
                            var ai = Auth.AuthInfo.GetAuthInfo();
                            if(ai.Environment == TeltaLor.Client.Enumerations.TeltaLorApiServerEnvironment.Demo || ai.Environment == TeltaLor.Client.Enumerations.TeltaLorApiServerEnvironment.Example)
                            {
                                calendar = new OrganizationCalendarServiceStub();
                                _calendar = calendar;
                            }
                            else
                            {
                                var apiClient = WebApiClient.ApiClient;
                                // This nested ExecuteInTask assigns the captured local, which the
                                // getter returns after the task finishes.
                                ThreadUsing.ExecuteInTask(() => {
                                    var calendarWait = apiClient?.Calendar();
                                    calendarWait.Wait();
                                    calendar = calendarWait.Result;
                                    _calendar = calendar;
                                }, "PatientAppointment_GettingCalendar");
                            }
                        }
                    }
                }
                return calendar;
            } 
        }

        
        private PatientAppointmentProvider()
        {
        }

        static PatientAppointmentProvider()
        {
            RegisterMappings();
            // Reset only nulls the field, so after a 401 or a facility switch the next call
            // rebuilds the calendar for the new session or facility.
            ThreadUsing.OnSessionReset += Reset;
            EnvironmentInfo.CurrentFacilityChanged += Reset;
        }

        private static void Reset()
        {
            _calendar = null;
        }

        private static void RegisterMappings()
        {
            // Calling the base keeps its once-only guard for the date conversions, while the maps
            // below are registered each time this method runs, which only the static constructor
            // does.
            BaseProvider.RegisterMappings();
            Mapper.Register<DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment.PatientTask, TeltaLor.OrganizationCalendar.Models.ViewModels.PatientTask>()
                .After((src, dst) =>
                {
                    // An empty Guid becomes null in the view task: a local task with Id Guid.Empty
                    // maps to one with no Id.
                    if(dst.Id.HasValue && dst.Id == Guid.Empty)
                        dst.Id = null;
                });
            Mapper.Register<TeltaLor.OrganizationCalendar.Models.ViewModels.PatientTask, DortaRex.GalsaNex.Objects.ReadOnly.PatientAppointment.PatientTask>()
                 .After((src, dst) =>
                 {
                     // The service's ReminderMinutes is not copied as is; the value that
                     // FindNearestPosibleReminder returns for it replaces the mapped value.
                     int remindMinute = TaskReminderUpgrader.FindNearestPosibleReminder(src.ReminderMinutes);
                     dst.ReminderMinutes = remindMinute;
                 });
            Mapper.Register<TeltaLor.OrganizationCalendar.Models.ViewModels.PatientAppointmentTasks, PatientAppointment>();
            Mapper.Register<PatientAppointment, TeltaLor.OrganizationCalendar.Models.ViewModels.PatientAppointmentTasks>();
        }


        public static List<PatientAppointment> GetAppointmentsForPatient(Guid patientId)
        {
            return ThreadUsing.ExecuteInTask(
                () =>
                {
                    var requestGetAppointments = Calendar.GetPatientAppointmentsAsync(patientId);
                requestGetAppointments.Wait();

                var result = new List<PatientAppointment>();
                // Each service appointment is mapped into a new list, so the result is fully built
                // before the task ends.
                requestGetAppointments.Result
                    .ForEach(appointment => 
                    {
                        var appointmentRemoteObject = Mapper.Map<PatientAppointmentTasks, PatientAppointment>(appointment);
                        result.Add(appointmentRemoteObject);
                    });
                return result;
                }, "PatientAppointment_GettingAppointmentsForPatient");
        }

        public static IEnumerable<PatientAppointment> GetAppointmentsByCarts(IEnumerable<Guid> cartsId)
        {
            return ThreadUsing.ExecuteInTask(() =>
            {
                // A null cartsId passes null through, which the stub treats as no cart limit; each
                // Id becomes a Cart carrying only that Id.
                var requestGetAppointments = Calendar.GetPatientAppointmentsAsync(cartsId?.Select(id => new Cart { Id = id }).ToList());
                requestGetAppointments.Wait();
                // Select is lazy, so the mapping runs when the caller enumerates the result, after
                // ExecuteInTask has returned.
                var result = requestGetAppointments.Result
                    .Select(appointment => Mapper.Map<PatientAppointmentTasks, PatientAppointment>(appointment));

                return result;
            }, "PatientAppointment_GettingAppointmentsByCarts");
        }

        public static PatientAppointment AddAppointment(PatientAppointment item)
        {
            var appointment = ThreadUsing.ExecuteInTask<PatientAppointment>(() =>
            {
                // The local appointment is mapped to a view model and sent to the service. The
                // object the service returns, with any Id it assigned, is mapped back.
                var itemView = Mapper.Map<PatientAppointment, PatientAppointmentTasks>(item);
                var task = Calendar.CreatePatientAppointmentAsync(itemView);
                task.Wait();
                return Mapper.Map<PatientAppointmentTasks, PatientAppointment>(task.Result);
            }, "PatientAppointment_AddingAppointment");
            return appointment;
        }

        public static PatientAppointment UpdateAppointment(PatientAppointment item)
        {
            var appointment = ThreadUsing.ExecuteInTask<PatientAppointment>(() =>
            {
                var itemView = Mapper.Map<PatientAppointment, PatientAppointmentTasks>(item);
                var task = Calendar.UpdatePatientAppointmentAsync(itemView);
                task.Wait();
                return Mapper.Map<PatientAppointmentTasks, PatientAppointment>(task.Result);
            }, "PatientAppointment_UpdatingAppointment");
            return appointment;
        }

        public static void DeleteAppointment(Guid patientAppointment)
        {
            ThreadUsing.ExecuteInTask(() => {
                Calendar.DeletePatientAppointmentAsync(patientAppointment).Wait();
            }, "PatientAppointment_DeletingAppointment");
        }
    }
}
