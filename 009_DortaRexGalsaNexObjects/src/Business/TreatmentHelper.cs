/*
 * Provides static helpers that decide whether a treatment can be reordered, classify schedule
 * lists, compute a default end date and compare medication form names. The supplier list is
 * fetched from the current facility on first use and cached in a static field until ClearCache
 * resets it. The form equivalence table is built on first use and kept from then on.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business
{
    public class TreatmentHelper
    {
        private static MedicationSupplierList medicationSuppliers;
        private static Dictionary<string, string[]> _formequivalents;

        private static MedicationSupplierList MedicationSuppliers
        {
            // The ??= style assignment loads the list only while the field is null, so later
            // changes to the facility's suppliers are not seen until ClearCache runs.
            get { return medicationSuppliers ?? (medicationSuppliers = EnvironmentInfo.CurrentFacility.GetMedicationSupplierList()); }
        }

        public static void ClearCache()
        {
            medicationSuppliers = null;
        }

        public static bool IsReorderEnabled(PickListItem.PickListTypeEnum treatmentType, Guid? supplierGuid)
        {
            if ((treatmentType != PickListItem.PickListTypeEnum.PhysicalTreatment) && (treatmentType != PickListItem.PickListTypeEnum.MedicationTreatment))
            {
                return false;
            }
            // Only physical and medication treatment types qualify. Having no supplier (a null or
            // empty guid) allows reorder; otherwise the supplier must be in the cached list and be
            // a pharmacy, so an unknown supplier guid gives false.
            if ((supplierGuid == null) || (supplierGuid == Guid.Empty))
            {
                return true;
            }
            MedicationSupplierInfo supplier = MedicationSuppliers.FirstOrDefault(t => t.Guid == supplierGuid);
            return ((supplier != null) && supplier.IsPharmacy);
        }

        public static bool IsReorderEnabled(Treatment treatment)
        {
            if (!(treatment is PhysicalTreatment) && !(treatment is MedicationTreatment))
            {
                return false;
            }

            // The type check above ensures that one of the two casts applies.
            Guid? supplierGuid = treatment is MedicationTreatment ? ((MedicationTreatment)treatment).SupplierGUID : ((PhysicalTreatment)treatment).SupplierGUID;

            if ((supplierGuid == null) || (supplierGuid == Guid.Empty))
            {
                return true;
            }

            MedicationSupplierInfo supplier = MedicationSuppliers.FirstOrDefault(t => t.Guid == supplierGuid);
            return ((supplier != null) && supplier.IsPharmacy);
        }

        public static bool IsDailyTreatment(IList<TreatmentSchedule> schedules)
        {
            // A null list returns false, but an empty list returns true because no schedule fails
            // the check; the two sibling methods below behave the same way.
            if (schedules == null)
                return false;
            foreach (TreatmentSchedule schedule in schedules)
            {
                if (!TreatmentScheduleHelper.IsDaily(schedule))
                    return false;
            }
            return true;
        }

        public static bool IsDaysOfWeekTreatment(IList<TreatmentSchedule> schedules)
        {
            if (schedules == null)
                return false;
            foreach (TreatmentSchedule schedule in schedules)
            {
                if (!TreatmentScheduleHelper.IsDaysOfWeek(schedule))
                    return false;
            }
            return true;
        }

        public static bool IsEveryNDaysTreatment(IList<TreatmentSchedule> schedules)
        {
            if (schedules == null)
                return false;
            foreach (TreatmentSchedule schedule in schedules)
            {
                if (!TreatmentScheduleHelper.IsEveryNDays(schedule))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Calculates the default end date and time of a treatment.
        /// </summary>
        public static DateTime CalculateEndDateTime(Treatment treatment)
        {
            if (treatment == null)
            { throw new ArgumentNullException(@"treatment"); }

            // Null when the treatment is not a medication treatment; the ?. check below then
            // yields null, which does not equal true.
            MedicationTreatment medicationTreatment = treatment as MedicationTreatment;
            // UK mode takes precedence when a facility is set. Otherwise every case except a
            // manual, controlled medication gets today at midnight plus ten years and one day,
            // less one minute, which is 23:59 on the date ten years from today. A manual
            // controlled medication gets six months from today's midnight less one minute, which
            // is 23:59 on the day before that date.
            if (EnvironmentInfo.FeatureList.UKOperatingMode && EnvironmentInfo.CurrentFacility != null)//for UK
            {
                Patient patient = Patient.GetLocal(treatment.PatientGuid);
                DateTime cycleStartDate = EnvironmentInfo.CurrentFacility.CyclesInfo.GetNextCycleStartDate(patient.CartGuid);
                // One second before the next cycle start for the patient's cart, so the treatment
                // ends exactly at the close of the current cycle.
                return cycleStartDate.AddSeconds(-1);
            }
            else if (!treatment.IsManual || !(medicationTreatment?.IsControlled == true))
            {
                // Set Treatment end date - 10 years
                return DateTime.Today.AddYears(10).AddDays(1).AddMinutes(-1);
            }
            else
            {
                // The Manual Controlled Scheduled Medications will have a 6-Month default Stop date instead of 1-minute before 10 years calculated
                return DateTime.Today.AddMonths(6).AddMinutes(-1);

            }
        }

        public static bool IsFormEquivalent(string form1, string form2)
        {
            // Null becomes an empty string, and letter case and spaces are dropped, so "Chewable
            // Tablet" becomes "CHEWABLETABLET".
            form1 = (form1 ?? "").ToUpper().Replace(" ", "");
            form2 = (form2 ?? "").ToUpper().Replace(" ", "");

            if (String.Equals(form1, form2, StringComparison.CurrentCultureIgnoreCase))
            {
                return true;
            }

            // Built once on first use; each entry maps a group key to its spellings, and a form
            // matches a group by either the key or one of the spellings.
            if (_formequivalents == null)
            {
                _formequivalents = new Dictionary<string, string[]>();
                _formequivalents.Add("CAP", new string[] { "CAPS", "CAPLET", "CAPLETS", "CAPSULE", "CAPSULES" });
                _formequivalents.Add("TAB", new string[] { "TABS", "TABLET", "TABLETS" });
                _formequivalents.Add("SOLN", new string[] { "SOLUTION", "SLN" });
                _formequivalents.Add("AER", new string[] { "AERS", "AERO", "AEROSOL" });
                _formequivalents.Add("CHEW", new string[] { "CHW", "CHEWABLE", "CHEWABLETABLET" });
                _formequivalents.Add("CON", new string[] { "CONC", "CONCENTRATE" });
                _formequivalents.Add("CREA", new string[] { "CREAM", "CRM" });
                _formequivalents.Add("DROP", new string[] { "DROPS" });
                _formequivalents.Add("EA", new string[] { "EACH", "EAC" });
                _formequivalents.Add("ENEM", new string[] { "ENEMA" });
                _formequivalents.Add("LIQ", new string[] { "LIQUID", "LIQD" });
                _formequivalents.Add("OIN", new string[] { "OINT", "OINTMENT" });
                _formequivalents.Add("POW", new string[] { "POWD", "POWDER" });
                _formequivalents.Add("SUP", new string[] { "SUPP", "SUPPOSITORY" });
            }

            // When nothing matches, FirstOrDefault on the dictionary returns a default pair whose
            // Key is null, and the final check treats that as not equivalent. Example:
            // "CHEWABLETABLET" and "CHW" both resolve to CHEW and match, while two different
            // unknown forms give false.
            var form1equivalent = (_formequivalents.FirstOrDefault(x => x.Key == form1 || Array.IndexOf(x.Value, form1) >= 0));
            var form2equivalent = (_formequivalents.FirstOrDefault(x => x.Key == form2 || Array.IndexOf(x.Value, form2) >= 0));

            return form1equivalent.Key != null && form2equivalent.Key != null && form1equivalent.Key == form2equivalent.Key;
        }
    }
}
