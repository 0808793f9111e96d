/*
 * Validates admin results one at a time and keeps every finding in the visitor's lists. Each hard
 * failure adds a user-facing message to _errMessages and a (result, MissedField) pair to
 * _itemFieldsWithProblem. Softer issues go only to _warnMessages. Nothing clears the lists, so one
 * instance gathers the findings for every result it visits. Med, Physical, VitalSign, ADL and
 * Behavior results are cast to TreatmentAdminResult to run the shared treatment checks, and ADL
 * checks its duration first. Entered vital-sign values are judged by the VitalSignsProviderBase
 * passed to the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Controls.Enums;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class CheckFieldsValidationVisitor : BaseVisitor
    {
        /// <summary>
        /// Used only when a non-cancelled result has a non-blank vital value to check; a null
        /// provider fails at that point rather than at construction.
        /// </summary>
        private readonly VitalSignsProviderBase _vitalSignProvider;

        /// <summary>
        /// One entry per failed check, so one result can appear several times with different
        /// fields. Every error message is added together with one entry here, so index i of this
        /// list matches index i of _errMessages.
        /// </summary>
        private List<KeyValuePair<BaseAdminResult, MissedField>> _itemFieldsWithProblem = new List<KeyValuePair<BaseAdminResult, MissedField>>();

        /// <summary>
        /// Returns the underlying list itself, so messages added by later visits show up through an
        /// earlier reference.
        /// </summary>
        public IEnumerable<string> ErrMessages
        {
            get { return _errMessages; }
        }

        public IEnumerable<string> WarnMessages
        {
            get {return _warnMessages; }
        }

        /// <summary>
        /// Like ErrMessages, this is the live list; its order is the order in which checks failed.
        /// </summary>
        public IEnumerable<KeyValuePair<BaseAdminResult, MissedField>> FieldsWithProblem
        {
            get { return _itemFieldsWithProblem; }
        }

        private List<string> _errMessages = new List<string>();
        /// <summary>
        /// Warnings never add a MissedField entry, so this list does not line up with
        /// _itemFieldsWithProblem.
        /// </summary>
        private List<string> _warnMessages = new List<string>();

        public CheckFieldsValidationVisitor(VitalSignsProviderBase vitalSignProvider)
        {
            _vitalSignProvider = vitalSignProvider;
        }

        private struct InfoHolder
        {
            /// <summary>
            /// Chaining to this() zero-initialises the struct so that its auto-properties can be
            /// assigned in the constructor.
            /// </summary>
            public InfoHolder(string data, MissedField field)
                : this()
            {
                Data = data;
                Field = field;
            }

            public string Data { get; set; }
            public MissedField Field { get; set; }
        }

        /// <summary>
        /// Cancelled dispositions are not checked at all. Otherwise the four checks are
        /// independent, so one result can yield up to four errors.
        /// </summary>
        public override void Visit(MedDispositionResult result)
        {
            if (result.Cancelled)
                return;//skip validate

            // Zero and negative quantities both fail.
            if (result.Quantity <= 0)
            {
                _errMessages.Add("You must enter more than zero quantity for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.MD_Quantity));
            }

            if (result.MedicationId == System.Guid.Empty)
            {
                _errMessages.Add("You must select medication for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.MD_Medication));
            }

            if (string.IsNullOrWhiteSpace(result.Method))
            {
                _errMessages.Add("You must select method disposition for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.MD_Method));
            }

            if (string.IsNullOrWhiteSpace(result.Reason))
            {
                _errMessages.Add("You must select reason of disposition for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.MD_Reason));
            }
        }

        /// <summary>
        /// Only output entries are checked; intake entries always pass. Urine output also needs a
        /// method, and an Undefined output type reports only the type error because it cannot equal
        /// Urine.
        /// </summary>
        public override void Visit(IntakeOutputResult result)
        {
            if (result.IntakeOutputType == IntakeOutputType.Output)
            {
                if (result.OutputType == OutputType.Undefined)
                {
                    _errMessages.Add("You did not select a output type for '" + result.Title + "'.");
                    _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.IO_OutputType));
                }
                if (result.OutputType == OutputType.Urine && result.OutputMethod == OutputMethod.Undefined)
                {
                    _errMessages.Add("You did not select a activity type for '" + result.Title + "'.");
                    _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.IO_ActivityType));
                }
            }
        }

     

        public override void Visit(WoundObservationResult result)
        {
            if (result.ObservationCode == WoundObservationCode.Undefined)
            {
                _errMessages.Add("You did not select a observation for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.WO_Observation));
            }
        }


        /// <summary>
        /// An error is raised only for a cancelled result that is not skipable; an uncancelled
        /// result passes with no further checks.
        /// </summary>
        public override void Visit(BowelMovementResult result)
        {
            if (result.Cancelled && !result.IsSkipable)
            {
                _errMessages.Add("You did not answer the question: 'Did resident have BM?' for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.BM_Prompt));
                return;
            }
        }

        public override void Visit(ResidentTaskResult result)
        {
            if (string.IsNullOrWhiteSpace(result.TaskName))
            {
                _errMessages.Add("You did not enter a name for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.Name));
            }
        }

        public override void Visit(ReAssessmentResult result)
        {
            if (string.IsNullOrWhiteSpace(result.Notes))
            {
                _errMessages.Add("You did not enter a reason for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.Reason));
            }
        }

        public override void Visit(ChartingNoteResult result)
        {
            if (result.CategoryId == System.Guid.Empty)
            {
                _errMessages.Add("You did not select a category for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.CN_Category));
            }

            if (string.IsNullOrWhiteSpace(result.Notes))
            {
                _errMessages.Add("You did not enter a details for '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.CN_Notes));
            }
        }

        public override void Visit(TreatmentTaskResult result)
        {
            if (string.IsNullOrWhiteSpace(result.CompletionResults))
            {
                _errMessages.Add("You did not enter a result for Task '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.TaskResult));
            }
        }

        /// <summary>
        /// The cast sends the call to the TreatmentAdminResult overload; without it this call would
        /// pick this same method and recurse.
        /// </summary>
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

        /// <summary>
        /// "SELECT" means no duration was chosen and is not checked. Any other text must parse as
        /// an int of zero or more: "15" and "0" pass, while "-3", "abc" or null fail. The shared
        /// treatment checks run either way.
        /// </summary>
        public override void Visit(ADLTreatmentResult result)
        {

            if (result.ElapsedMinutes != "SELECT")
            {
                int elapsedMinutes;
                if (!int.TryParse(result.ElapsedMinutes, out elapsedMinutes) || elapsedMinutes < 0)
                {
                    _errMessages.Add("The Duration of ADL Order '" + result.Title + "' should be a positive number.");
                    _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.ElapsedMinutes));
                }
            }

            Visit((TreatmentAdminResult)result);
        }

        public override void Visit(BehaviorTreatmentResult result)
        {
            Visit((TreatmentAdminResult)result);
        }

        /// <summary>
        /// Checks run in this order: required note, vitals, body site, dosage, PRN purpose,
        /// follow-up and interventions, then sliding scale. A failed dosage check returns early, so
        /// the later checks are skipped for that result.
        /// </summary>
        public override void Visit(TreatmentAdminResult result)
        {
            if (result.RequireNotes)
            {
                _errMessages.Add("A note is required for the selected exception on the order '" + result.Title + "'.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.MP_Notes));
            }

            // Builds up to six (label, entered value) pairs. Slot 1 is also included when
            // RecordData is set, even with an empty label, in which case its label becomes "".
            if (result.Properties.Contains(AdminResultTags.HasVitals))
            {
                List<KeyValuePair<string, InfoHolder>> listVital = new List<KeyValuePair<string, InfoHolder>>();
                if (!string.IsNullOrEmpty(result.DataToRecord1) || result.RecordData)
                    listVital.Add(new KeyValuePair<string, InfoHolder>(result.DataToRecord1 ?? "",
                                                                       new InfoHolder(result.VitalSign1,
                                                                                      MissedField.Vital1)));

                if (!string.IsNullOrEmpty(result.DataToRecord2))
                    listVital.Add(new KeyValuePair<string, InfoHolder>(result.DataToRecord2 ?? "",
                                                                       new InfoHolder(result.VitalSign2,
                                                                                      MissedField.Vital2)));
                if (!string.IsNullOrEmpty(result.DataToRecord3))
                    listVital.Add(new KeyValuePair<string, InfoHolder>(result.DataToRecord3 ?? "",
                                                                       new InfoHolder(result.VitalSign3,
                                                                                      MissedField.Vital3)));
                if (!string.IsNullOrEmpty(result.DataToRecord4))
                    listVital.Add(new KeyValuePair<string, InfoHolder>(result.DataToRecord4 ?? "",
                                                                       new InfoHolder(result.VitalSign4,
                                                                                      MissedField.Vital4)));
                if (!string.IsNullOrEmpty(result.DataToRecord5))
                    listVital.Add(new KeyValuePair<string, InfoHolder>(result.DataToRecord5 ?? "",
                                                                       new InfoHolder(result.VitalSign5,
                                                                                      MissedField.Vital5)));
                if (!string.IsNullOrEmpty(result.DataToRecord6))
                    listVital.Add(new KeyValuePair<string, InfoHolder>(result.DataToRecord6 ?? "",
                                                                       new InfoHolder(result.VitalSign6,
                                                                                      MissedField.Vital6)));
                // Cancelled results skip this loop. A blank value reports missing data, and a
                // non-blank one is passed to the provider. The provider's error text is appended
                // on a new line after the message.
                if (!result.Cancelled)
                {
                    foreach (var kv in listVital)
                    {
                        if (string.IsNullOrWhiteSpace(kv.Value.Data))
                        {
                            _errMessages.Add("You did not enter the data '" + kv.Key + "' for order '" + result.Title + "'.");
                            _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, kv.Value.Field));
                        }
                        else
                        {
                            string stringError = null;
                            if (_vitalSignProvider == null)
                                throw new System.NullReferenceException("VitalSignsProvider is unexpectedly NULL in CheckFieldsValidationVisitor");
                            if (!_vitalSignProvider.ValidateVitalSigns(kv.Key, kv.Value.Data, out stringError))
                            {
                                _errMessages.Add("Value '" + kv.Value.Data + "' is not valid for '" + kv.Key + "' for order '" + result.Title + "'\r\n" + stringError);
                                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, kv.Value.Field));
                            }
                        }
                    }
                }
                // A non-cancelled PRN order whose type lacks the VitalSign flag gets one warning
                // per blank value, in addition to the error the loop above already added for it.
                if (result.IsPRN && !result.Cancelled && !result.Type.HasFlag(AdminResultTypes.VitalSign))
                {
                    foreach (var kv in listVital)
                    {
                        if (string.IsNullOrWhiteSpace(kv.Value.Data))
                        {
                            _warnMessages.Add("You did not enter the data for Vital Sign '" + kv.Key + "' for order '" + result.Title + "'.");
                        }
                    }
                }
            }
            if (result.Properties.Contains(AdminResultTags.HasBodyLocation))
            {
                // A site is required only for results that are not cancelled.
                if (!result.Cancelled && string.IsNullOrWhiteSpace(result.BodyLocationCode))
                {
                    _errMessages.Add("You did not select a Site for order '" + result.Title + "'.");
                    _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.Site));
                }
            }
            // Need dosage when export doesn't track inventory/usage separately in the case of exception affecting inventory so still needed.
            if (result.Properties.Contains(AdminResultTags.HasAmount) && (!result.Cancelled || (result.Exception?.AffectsInventory ?? false) ))
            {
                // CheckDosage has already recorded its error when it returns false, so this
                // returns at once and no later check runs for this result.
                if (!CheckDosage(result))
                    return;
            }
            if (result.IsPRN)
            {
                // Purpose and follow-up are required only for non-cancelled PRN orders that are
                // none of Behavior, ADL or VitalSign. The ReasonIsOptional tag waives the purpose
                // check.
                if (!result.Type.HasFlag(AdminResultTypes.Behavior)
                    && !result.Type.HasFlag(AdminResultTypes.ADL)
                    && !result.Type.HasFlag(AdminResultTypes.VitalSign) && !result.Cancelled)
                {
                    if (string.IsNullOrWhiteSpace(result.ReasonGiven) && !result.Properties.Contains(AdminResultTags.ReasonIsOptional))
                    {
                        _errMessages.Add("You did not enter the Purpose for Order '" + result.Title + "'.");
                        _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.Reason));
                    }

                    if (result.ResultNow &&
                        !result.Type.HasFlag(AdminResultTypes.VitalSign) && string.IsNullOrWhiteSpace(result.FollowUpResults))
                    {
                        _errMessages.Add("You did not enter a Followup Result for Task '" + result.Title + "'.");
                        _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.PRNResult));
                    }
                }

                // Unlike the checks above, this runs for Behavior, ADL and VitalSign PRN orders
                // too. Interventions count as missing when the list is null or empty, or holds one
                // entry with a blank description.
                if (result.Properties.Contains(AdminResultTags.HasIntervention))
                {
                    if (result.SelectedInterventions == null || !result.SelectedInterventions.Any() || (result.SelectedInterventions?.Count == 1 && string.IsNullOrWhiteSpace(result.SelectedInterventions[0].Description) ))
                    {
                        if(!result.Cancelled)
                        {
                            _errMessages.Add("You did not set Interventions Used for Order '" + result.Title + "'");
                            _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.PRNNonPharm));
                        }
                    }
                }
            }

            if (result.Properties.Contains(AdminResultTags.HasSlidingScale))
            {
                // This return skips the zero-dose warning for cancelled results.
                if (result.Cancelled)
                    return;//skip validate

                // A zero dose with a sliding scale only warns; CheckDosage lets it through in that
                // case.
                if (result.DosesGivenValue.Value == 0)
                    _warnMessages.Add("You entered a zero value for the order '" + result.Title + "'");
            };
        }

        /// <summary>
        /// Returns false after adding exactly one error, and true otherwise. Only a type exactly
        /// equal to Behavior takes the first branch, where only a PRN order must record episodes
        /// above zero. Every other type must have a dose, and a PRN order or an inventory-affecting
        /// exception needs it above zero.
        /// </summary>
        private bool CheckDosage(TreatmentAdminResult result)
        {
            if (result.Type == AdminResultTypes.Behavior)
            {
                if (result.IsPRN)
                {
                    if (!result.DosesGivenValue.HasValue || result.DosesGivenValue.Value <= 0)
                    {
                        _errMessages.Add("You must enter more than zero '# of Episodes or Duration' for PRN BEHAVIOR: '"
                            + result.Title + " '.");
                        _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.DosesGiven));
                        return false;
                    }
                }
                return true;
            }

            if (!result.DosesGivenValue.HasValue)
            {
                _errMessages.Add("You did not enter the Doses Given for Order '"
                                   + result.Title + " '.");
                _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.DosesGiven));
                return false;
            }

            // Reads the recommended value from the result as a MedTreatmentResult. When that value
            // is 0 on a sliding-scale order, a dose of exactly zero is accepted.
            bool slidingScaleResultCase = result.Properties.Contains(AdminResultTags.HasSlidingScale) &&
                                          (result as MedTreatmentResult).RecomendedValueForSlidingScale == 0;
            if (result.IsPRN || (result.Exception?.AffectsInventory ?? false))
            {
                if (result.DosesGivenValue.Value <= 0)
                {
                    // For example, with a sliding scale recommending 0, a dose of 0 passes but -1
                    // fails. Without a sliding scale, a dose of 0 fails.
                    if (!slidingScaleResultCase || !(result.DosesGivenValue.Value == 0))
                    {
                        _errMessages.Add("You must enter more than zero Doses Given for Order '"
                                           + result.Title + "'.");
                        _itemFieldsWithProblem.Add(new KeyValuePair<BaseAdminResult, MissedField>(result, MissedField.DosesGiven));
                        return false;
                    }
                }
            }
            return true;
        }
    }
}
