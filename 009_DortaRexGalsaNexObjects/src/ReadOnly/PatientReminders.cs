using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Builds the per-patient reminder view: patients with treatment reminders first, then patients
    /// with bowel alerts (and any stock check), then patients with only stock checks.
    /// </summary>
    public class PatientReminders : Business.Base.BusinessListBase<PatientReminders, PatientReminder>
    {
        private PatientReminders()
        {}

        public static PatientReminders GetReminders(IEnumerable<TreatmentReminder> reminders, TreatmentReminders allReminders)
        {
            PatientReminders res = new PatientReminders();
            // Groups reminders by patient guid while keeping each patient's reminders in input
            // order.
            Dictionary<System.Guid, List<TreatmentReminder>> patientsTreatmentReminders = new Dictionary<System.Guid, List<TreatmentReminder>>();
            foreach (var reminder in reminders)
            {
                if (!patientsTreatmentReminders.ContainsKey(reminder.PatientGUID))
                {
                    patientsTreatmentReminders.Add(reminder.PatientGUID, new List<TreatmentReminder>());
                }
                patientsTreatmentReminders[reminder.PatientGUID].Add(reminder);
            }

            // Keys are removed from these dictionaries below; a patient's guid removed here stops
            // that patient from appearing a second time in the two later loops, and one removed in
            // the alert loop stops it from appearing again in the stock-check loop.
            Dictionary<System.Guid, PatientsWithBowelAlertInfo> patientsWithAlerts = allReminders.GetPatientsIdWithBowelAlerts();
            Dictionary<System.Guid, PatientRequiredStockCheckInfo> patientsWithStockCheck = allReminders.GetPatientsIdRequiresStockCheck();
           
            foreach (var patient in patientsTreatmentReminders)
            {
                var patientGuid = patient.Key;
                int bowelAlertPeriod = patientsWithAlerts.ContainsKey(patientGuid) ? patientsWithAlerts[patientGuid].HoursForAlert : 0;
                // -1 rather than 0 marks the absence of a stock check; both read as not required.
                int stockCheckPeriod = patientsWithStockCheck.ContainsKey(patientGuid) ? patientsWithStockCheck[patientGuid].DaysCount : -1;
                // Patient details come from the first reminder in the group; the group is never
                // empty because each list is created when its first reminder is added.
                var patientReminder = new PatientReminder(patient.Value[0], allReminders.GetPatientPicture(patientGuid), bowelAlertPeriod, stockCheckPeriod);
                patientsWithAlerts.Remove(patientGuid);
                patientsWithStockCheck.Remove(patientGuid);
                
                foreach (var treatmentReminder in patient.Value)
                {
                    patientReminder.AddReminder(treatmentReminder);
                }

                res.Add(patientReminder);
            }

            foreach (var alertInfo in patientsWithAlerts)
            {
                int stockCheckPeriod = patientsWithStockCheck.ContainsKey(alertInfo.Key) ? patientsWithStockCheck[alertInfo.Key].DaysCount : 0;
                var patientReminder = new PatientReminder(alertInfo.Value, allReminders.GetPatientPicture(alertInfo.Key), stockCheckPeriod);
                patientsWithStockCheck.Remove(alertInfo.Key);
                res.Add(patientReminder);
            }

            foreach (var stockCheck in patientsWithStockCheck)
            {
                var patientReminder = new PatientReminder(stockCheck.Value, allReminders.GetPatientPicture(stockCheck.Key));
                res.Add(patientReminder);
            }
            return res;
        }
    }
}
