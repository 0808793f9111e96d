/*
 * Gathers dosage warnings for treatment results into a list that grows across visits. Each
 * treatment subtype, Lab included, is cast to the shared TreatmentAdminResult overload. That
 * overload first calls ClearAcknowledgedWarning on the result. It then compares Dosage with the
 * PRN minimum and maximum, and finally checks OverDosage against the daily maximum. One result can
 * therefore add both a single-dose warning and a daily-maximum warning.
 */
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class CheckUserWarningsVisitor : BaseVisitor
    {
        /// <summary>
        /// Holds one warning: the result it came from, the kind of limit crossed, the threshold and
        /// dosage compared, and a preformatted Details text.
        /// </summary>
        public class Warning
        {
            public TreatmentAdminResult Result { get; set; }
            public UserWarningType Type { get; set; }
            public string Details { get; set; }
            public decimal Threshold { get; set; }
            public decimal Dosage { get; set; }
        }

        private List<Warning> _warnings = new List<Warning>();

        public IEnumerable<Warning> Warnings
        {
            get { return _warnings; }
        }

        public override void Visit(MedTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(PhysicalTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(VitalSignTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(ADLTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(BehaviorTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(LabTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(TreatmentAdminResult result)
        {
            // Runs for every treatment result visited, including those that end up with no
            // warning.
            result.ClearAcknowledgedWarning();
            // A missing minimum reads as zero through GetValueOrDefault, and a missing maximum sets
            // no upper limit, so with only a minimum of 2 a dose of 3 raises no warning.
            if (result.DosageRequired && (result.MinPRNDosage != null || result.MaxPRNDosage != null))
            {
                decimal dosageToCheck = result.Dosage;
                decimal minPRNDosage = result.MinPRNDosage.GetValueOrDefault();
                decimal maxPRNDosage = result.MaxPRNDosage.GetValueOrDefault(decimal.MaxValue);
                // Both limits at zero are treated as no range and raise nothing. With a minimum of
                // 2, a maximum of 5 and a dose of 6, the warning is MaxSingleDosageExceeding with
                // threshold 5 and details "Threshold:5; Dosage:6". The 0.# format keeps at most
                // one decimal place.
                if ((dosageToCheck < minPRNDosage || dosageToCheck > maxPRNDosage) &&
                    !(minPRNDosage == 0 && maxPRNDosage == 0))
                {
                    UserWarningType warningType =
                        (dosageToCheck < minPRNDosage ? UserWarningType.MinSingleDosageViolation : UserWarningType.MaxSingleDosageExceeding);
                    decimal thresholdDosage = (dosageToCheck < minPRNDosage ? minPRNDosage : maxPRNDosage);
                    string details = string.Format("Threshold:{0:0.#}; Dosage:{1:0.#}", thresholdDosage, dosageToCheck);

                    _warnings.Add(new Warning()
                    {
                        Result = result,
                        Type = warningType,
                        Details = details,
                        Threshold = thresholdDosage,
                        Dosage = dosageToCheck,
                    });
                }
            }

            // A null OverDosage compares as false here, so no warning is added. An OverDosage of 2
            // gives the details "2 Above Max", with Max24HourDosage as the threshold.
            if (result.OverDosage > 0)
            {
                decimal dosageToCheck = result.Dosage;
                decimal over24HourDosage = result.OverDosage.Value;
                UserWarningType warningType = UserWarningType.DayMaximumDosageExceeding;
                decimal thresholdDosage = result.Max24HourDosage;
                string details = string.Format("{0:0.#} Above Max", over24HourDosage);

                _warnings.Add(new Warning()
                {
                    Result = result,
                    Type = warningType,
                    Details = details,
                    Threshold = thresholdDosage,
                    Dosage = dosageToCheck,
                });
            }
        }
    }
}
