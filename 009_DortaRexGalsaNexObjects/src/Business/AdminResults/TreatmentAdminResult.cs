/*
 * Wraps a PickListItem as an administration result. The constructor copies values from any loaded
 * earlier result and turns item flags into tags in Properties. Most getters delegate straight to
 * the item. Save writes the user's entries back into the item's result. Setting Exception cancels
 * or uncancels the item and recomputes the witness tag. The charting follow-up result, the
 * last-given time and the vitals list are built on first read and cached. The CreateAdminResult
 * extension picks the concrete subclass by treatment type.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    public abstract class TreatmentAdminResult : BaseAdminResult
    {
        private BaseAdminResult _chartingResult;
        protected PickListItem _pickListItem;
        private TreatmentExceptionInfo _exception;
        private bool _createFollowUp;
        private bool _takeFromEBox;
        /// <summary>
        /// Six vital slots. Index 0 to 5 maps to VitalSign1 to VitalSign6 and to DataToRecord to
        /// DataToRecord6.
        /// </summary>
        private const int MAX_VITALS_COUNT = 6;
        protected decimal? _dosesGiven;
        private DateTime? _lastGivenDateTime;
        /// <summary>
        /// Holds the user's vital entries. Save copies them to the result only when the HasVitals
        /// tag is present.
        /// </summary>
        private string[] _vitals = new string[MAX_VITALS_COUNT];
        /// <summary>
        /// Built once by the Vitals getter and then reused.
        /// </summary>
        private List<VitalNameAndValue> _vitalsWrapper;

        /// <summary>
        /// A null pickListItem throws while the base constructor argument is read, which is why
        /// CreateAdminResult checks for null first.
        /// </summary>
        public TreatmentAdminResult(PickListItem pickListItem) : base(pickListItem.PatientGUID)
        {
            _pickListItem = pickListItem;
            _exception = _pickListItem.Exception;
            // Earlier entries are copied only when the item reports a loaded result. Each value
            // still falls back through ?. and ?? because Result itself may be null.
            if (_pickListItem.ResultLoaded)
            {
                _notes = _pickListItem.Result?.AdditionalComments ?? string.Empty;
                _createFollowUp = _pickListItem.Result?.CreateFollowup ?? false;
                ReasonGiven = _pickListItem.Result?.ReasonGiven;
                BodyLocationCode = _pickListItem.Result?.BodyLocationCode;
                // Goes through the overriding setter, but PropertyChanged has no subscribers yet
                // inside the constructor, so no event is seen.
                TakeFromEBox = _pickListItem.Result?.FromEBox ?? false;
            }

            // Tags are taken from the item once, here. Later changes to the item's flags do not
            // update them, except WitnessRequired, which the Exception setter recomputes.
            if (_pickListItem.IsPRN)
            {
                Properties.Add(AdminResultTags.PRN);
            }

            if (_pickListItem.RequireSecondSignature)
            {
                Properties.Add(AdminResultTags.WitnessRequired);
            }

            if (_pickListItem.IsControlled)
            {
                Properties.Add(AdminResultTags.Controlled);
            }

            if (!_pickListItem.IsTask)
            {
                Properties.Add(AdminResultTags.AllowNote);
            }

            if (_pickListItem.IsInventoryItem)
            {
                Properties.Add(AdminResultTags.InventoryItem);
            }

            // Either flag enables vitals. A sliding-scale item gets vitals even when RecordData is
            // false.
            if (_pickListItem.RecordData || _pickListItem.IsSlidingScale)
            {
                Properties.Add(AdminResultTags.HasVitals);
            }

            if (_pickListItem.RecordNonPharmInterventions)
            {
                Properties.Add(AdminResultTags.HasIntervention);
            }

            if (_pickListItem.RecordBodyLocation)
            {
                Properties.Add(AdminResultTags.HasBodyLocation);
            }
        }

        public override ChartingType ChartingType => _pickListItem.RequiredCharting;
        public bool HasVitals => Properties.Contains(AdminResultTags.HasVitals);

        /// <summary>
        /// Returns null while charting is disabled. Otherwise it returns the cached result, or
        /// builds one for the required charting type with this result as its ParentResult. For a
        /// wound observation, a null is not cached when no wound is found, so the lookup runs again
        /// on the next read. Charting types without a case return null.
        /// </summary>
        public override BaseAdminResult ChartingResult
        {
            get
            {
                if (!ChartingEnabled)
                {
                    return null;
                }

                if (null != _chartingResult)
                {
                    return _chartingResult;
                }

                switch (ChartingType)
                {
                    case ChartingType.ChartingNote:
                        // The charting note is attributed to the currently logged-in user.
                        _chartingResult = new ChartingNoteResult(_pickListItem.PatientGUID, UserIdentity.LoggedInUser.ContactGUID, _pickListItem.RequiredChartingRefId) {ParentResult = this};
                        break;
                    case ChartingType.WoundObservation:
                        // Uses only the first wound linked to the treatment, if any.
                        PatientWoundInfo woundInfo = PatientWoundInfoList.GetForTreatment(_pickListItem.TreatmentGUID).FirstOrDefault();
                        if (null != woundInfo)
                        {
                            _chartingResult = new WoundObservationResult(_pickListItem.PatientGUID, woundInfo.Id, woundInfo.Description) {ParentResult = this};
                        }

                        break;
                    case ChartingType.Intake:
                        _chartingResult = new IntakeOutputResult(_pickListItem.PatientGUID, IntakeOutputType.Intake) {ParentResult = this};
                        break;
                    case ChartingType.Output:
                        _chartingResult = new IntakeOutputResult(_pickListItem.PatientGUID, IntakeOutputType.Output) {ParentResult = this};
                        break;
                    case ChartingType.BowelActivity:
                        _chartingResult = new BowelMovementResult(_pickListItem.PatientGUID) {ParentResult = this};
                        break;
                }

                return _chartingResult;
            }
        }

        [Obsolete("Try to avoid using this property.")]
        public PickListItem PickListItem => _pickListItem;

        public Guid? SupplierGuid => _pickListItem.SupplierGuid;

        public Treatment Treatment => _pickListItem.GetTreatment();
        public Patient Patient => _pickListItem.GetPatient();
        /// <summary>
        /// True only when an exception is set and is not a dummy item. A null exception gives null
        /// == false, which is false.
        /// </summary>
        public override bool Cancelled => _exception?.IsDummyItem == false;

        public void ClearAcknowledgedWarning()
        {
            _pickListItem.ClearWarnings();
        }

        public void AddAcknowledgedWarning(Guid userId, UserWarningType type, string details, string reason, bool preserve = false)
        {
            _pickListItem.AddAcknowledgedWarning(userId, type, details, reason, preserve);
        }

        public override string Title => _pickListItem.Description;

        /// <summary>
        /// PRN items show the literal "PRN" instead of a time.
        /// </summary>
        public override string Schedule => _pickListItem.IsPRN ? "PRN" : _pickListItem.Time;

        public override string Notes
        {
            get => base.Notes;
            set
            {
                base.Notes = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Notes"));
            }
        }

        /// <summary>
        /// A note is required only while the exception demands one and no non-blank note has been
        /// entered. Typing a note clears the requirement.
        /// </summary>
        public override bool RequireNotes => (_exception?.RequireNote ?? false) && string.IsNullOrWhiteSpace(Notes);

        public override bool TakeFromEBox
        {
            get => _takeFromEBox;
            set
            {
                _takeFromEBox = value;
                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(TakeFromEBox)));
            }
        }

        /// <summary>
        /// With an exception that does not affect inventory, the stock shown is unchanged.
        /// Otherwise the dose is subtracted, or 0.1 when taken from the e-box. Example: with 10 in
        /// stock and a dosage of 2, the result is 8, or 9.9 from the e-box. A null CurrentInventory
        /// gives null.
        /// </summary>
        public override decimal? RemainingInventory
        {
            get
            {
                if (Exception != null && !Exception.AffectsInventory)
                {
                    return _pickListItem.CurrentInventory;
                }

                // This reads the backing field, not the overridable property, so a subclass
                // override of TakeFromEBox is not consulted here.
                return _pickListItem.CurrentInventory - (_takeFromEBox ? 0.1m : Dosage);
            }
        }

        public override bool IsPRN => _pickListItem.IsPRN;
        public decimal? MinPRNDosage => _pickListItem.MinPRNDosage;
        public decimal? MaxPRNDosage => _pickListItem.MaxPRNDosage;
        public decimal Max24HourDosage => _pickListItem.Max24HourDosage;

        public decimal GivenForLast24Hours => _pickListItem.GivenForLast24Hours;

        public decimal? MiniumWaitHours => _pickListItem.MiniumWaitHours;

        /// <summary>
        /// The amount by which this dose would exceed the 24-hour maximum, so a positive value
        /// means an overdose. Example: given 3, dosage 2, maximum 4 gives 1, and given 1 gives -1.
        /// It is null when the item is cancelled, the dosage is zero or no positive maximum is set.
        /// </summary>
        public decimal? OverDosage
        {
            get
            {
                if (_pickListItem.Cancelled || Dosage == decimal.Zero || Max24HourDosage <= decimal.Zero)
                {
                    return null;
                }

                return GivenForLast24Hours + Dosage - Max24HourDosage;
            }
        }

        public string GiveUnits => _pickListItem.GiveUnits;

        /// <summary>
        /// Only PRN medication or behavior treatments that are not cancelled require an entered
        /// dose.
        /// </summary>
        public bool DosageRequired
            => IsPRN && !_pickListItem.Cancelled && (_pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.BehaviorTreatment || _pickListItem.TypeOfTreatment == PickListItem.PickListTypeEnum.MedicationTreatment);

        /// <summary>
        /// An entered dose overrides the prescribed one. An unparsable entry has already become
        /// null, which then falls back to the prescribed dose here.
        /// </summary>
        public decimal Dosage => _dosesGiven ?? _pickListItem.Dosage;

        public override bool IsValid => _pickListItem.IsValid;

        public override BrokenRulesCollection BrokenRulesCollection => _pickListItem.BrokenRulesCollection;

        public override bool IsPreSelectionActive => _pickListItem.IsPreSelectionActive;
        public override bool IsPreSelectedExpired => _pickListItem.IsPreSelectedExpired;
        public override bool SelfAdminister => _pickListItem.SelfAdminister;
        /// <summary>
        /// A null scan flag counts as not scanned.
        /// </summary>
        public override bool IsScanned => _pickListItem.IsScanned.GetValueOrDefault();

        public bool IsExceptionAffectsInventory => _exception?.AffectsInventory ?? false;

        /// <summary>
        /// PRN items and tasks have no scheduled window, so both bounds are null for them.
        /// </summary>
        public DateTime? ScheduledDateTime => IsPRN || Type == AdminResultTypes.Task ? null : (DateTime?)_pickListItem.ScheduledDateTime;

        public DateTime? ScheduledDateTimeEnd => IsPRN || Type == AdminResultTypes.Task ? null : (DateTime?)_pickListItem.ScheduledDateTimeEnd;

        public bool IsControlled => _pickListItem.IsControlled;

        public bool IsInventoryItem => _pickListItem.IsInventoryItem;
        public bool TrackInventory => _pickListItem.TrackInventory;

        /// <summary>
        /// A null or dummy exception clears the field and uncancels the item. A real exception
        /// cancels the item with it. The field must be assigned before RequireWitness is read,
        /// because that property depends on Exception. The WitnessRequired tag is then added or
        /// removed to match, and listeners are told about both Exception and RequireWitness.
        /// </summary>
        public virtual TreatmentExceptionInfo Exception
        {
            get => _exception;
            set
            {
                _exception = value;
                if (_exception?.IsDummyItem ?? true)
                {
                    _exception = null;
                    _pickListItem.UnCancelTreatment();
                }
                else
                {
                    _pickListItem.CancelTreatment(_exception);
                }

                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("Exception"));

                if (RequireWitness)
                {
                    Properties.Add(AdminResultTags.WitnessRequired);
                }
                else
                {
                    Properties.Remove(AdminResultTags.WitnessRequired);
                }

                OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs("RequireWitness"));
            }
        }

        /// <summary>
        /// A witness is needed when the item requires a second signature or the current exception
        /// requires a witness.
        /// </summary>
        public override bool RequireWitness => _pickListItem.RequireSecondSignature || (Exception?.RequireWitness ?? false);

        /// <summary>
        /// A real (non-dummy) exception means the item is saved as recorded. Without one,
        /// AdministerTreatment(true) is called first. When a result exists, notes, the e-box flag,
        /// the witness and, if tagged, the vitals are always copied. For exceptions the method then
        /// returns early, so follow-up, reason, body location and interventions are written only
        /// for administered items.
        /// </summary>
        public override void Save()
        {
            bool asRecorded = !(Exception?.IsDummyItem ?? true);

            if (!asRecorded)
            {
                _pickListItem.AdministerTreatment(true);
            }

            if (_pickListItem.Result != null)
            {
                TreatmentResult result = _pickListItem.Result;
                result.AdditionalComments = Notes;
                result.FromEBox = TakeFromEBox;
                result.WitnessGuid = Witness?.ContactGUID;

                if (Properties.Contains(AdminResultTags.HasVitals))
                {
                    result.VitalSign1 = _vitals[0];
                    result.VitalSign2 = _vitals[1];
                    result.VitalSign3 = _vitals[2];
                    result.VitalSign4 = _vitals[3];
                    result.VitalSign5 = _vitals[4];
                    result.VitalSign6 = _vitals[5];
                }

                if (asRecorded)
                {
                    return;
                }

                result.CreateFollowup = _createFollowUp;

                // This class's constructor never adds AllowReasonAndFollowUp, so ReasonGiven is
                // written only when something else has added that tag.
                if (Properties.Contains(AdminResultTags.AllowReasonAndFollowUp))
                {
                    result.ReasonGiven = ReasonGiven;
                }

                if (Properties.Contains(AdminResultTags.HasBodyLocation))
                {
                    result.BodyLocationCode = BodyLocationCode;
                }

                if (Properties.Contains(AdminResultTags.HasIntervention))
                {
                    // Existing interventions are cleared and rebuilt from SelectedInterventions
                    // with SeqNo counting from 1. Custom entries get a null InterventionGUID.
                    result.ClearInterventions();
                    var idx = 1;
                    foreach (MedInterventionInfo intervention in SelectedInterventions)
                    {
                        BehaviorTreatmentResultIntervention iResult = result.CreateIntervention();
                        iResult.SeqNo = idx++;
                        iResult.InterventionGUID = intervention.IsCustom ? null : (Guid?)intervention.Key;
                        iResult.TreatmentGUID = _pickListItem.TreatmentGUID;
                        iResult.Description = intervention.Description;
                        iResult.IsMed = true;
                        iResult.SideEffect = null;
                        iResult.SideEffectGUID = null;
                        result.AddInterventionResult(iResult);
                    }
                }
            }
        }

        public string Instructions => _pickListItem.Instructions;

        /// <summary>
        /// Tasks always return null. For other items the latest result without an exception is
        /// looked up once. When none exists, DateTime.MinValue is cached as a marker for "none
        /// found", so later reads skip the lookup and still return null.
        /// </summary>
        public DateTime? LastGivenDateTime
        {
            get
            {
                if (_pickListItem.IsTask)
                    return null;

                if (!_lastGivenDateTime.HasValue)
                {
                    ITreatmentResultInfo result = _pickListItem.GetLatestResultWithoutException();
                    if (result == null)
                    {
                        _lastGivenDateTime = DateTime.MinValue;
                        return null;
                    }

                    _lastGivenDateTime = result.AdministeredTime;
                }

                return _lastGivenDateTime == DateTime.MinValue ? null : _lastGivenDateTime;
            }
        }

        public DateTime? LastGivenDateTimeForSplits => _pickListItem.LastGivenDateTimeForSplits;

        public string RXNumber => _pickListItem.RXNumber;
        public Guid TreatmentId => _pickListItem.TreatmentGUID;
        public short? DefaultFollowUpMinutes => _pickListItem.DefaultFollowUpMinutes;

        public DateTime FollowUpTime
        {
            get => _pickListItem.FollowUpTime;
            set => _pickListItem.FollowUpTime = value;
        }

        public string FollowUpResults
        {
            get => _pickListItem.FollowUpResults;
            set => _pickListItem.FollowUpResults = value;
        }

        public bool CreateFollowUp
        {
            get => _createFollowUp;
            set => _createFollowUp = value;
        }

        public bool ResultNow
        {
            get => _pickListItem.ResultNow;
            set => _pickListItem.ResultNow = value;
        }

        public bool RecordData => _pickListItem.RecordData;
        public string DataToRecord1 => _pickListItem.DataToRecord;
        public string DataToRecord2 => _pickListItem.DataToRecord2;
        public string DataToRecord3 => _pickListItem.DataToRecord3;
        public string DataToRecord4 => _pickListItem.DataToRecord4;
        public string DataToRecord5 => _pickListItem.DataToRecord5;
        public string DataToRecord6 => _pickListItem.DataToRecord6;

        public string VitalSign1
        {
            get => _vitals[0];
            set => SetVitalValue(0, value);
        }

        public string VitalSign2
        {
            get => _vitals[1];
            set => SetVitalValue(1, value);
        }

        public string VitalSign3
        {
            get => _vitals[2];
            set => SetVitalValue(2, value);
        }

        public string VitalSign4
        {
            get => _vitals[3];
            set => SetVitalValue(3, value);
        }

        public string VitalSign5
        {
            get => _vitals[4];
            set => SetVitalValue(4, value);
        }

        public string VitalSign6
        {
            get => _vitals[5];
            set => SetVitalValue(5, value);
        }

        /// <summary>
        /// Built on first read and cached. It is empty when the first label is empty and RecordData
        /// is false. Otherwise slot 0 is always included, even with an empty label, and slots 1 to
        /// 5 only when their labels are non-empty. Each entry reads and writes its _vitals slot
        /// through delegates. Its last entered value comes from the result returned by
        /// GetLatestResultFor90Days, or is null when there is none.
        /// </summary>
        public List<VitalNameAndValue> Vitals
        {
            get
            {
                if (null == _vitalsWrapper)
                {
                    _vitalsWrapper = new List<VitalNameAndValue>();

                    if (string.IsNullOrEmpty(_pickListItem.DataToRecord) && !_pickListItem.RecordData)
                    {
                        return _vitalsWrapper;
                    }

                    ITreatmentResultInfo latestResult = _pickListItem.GetLatestResultFor90Days();

                    // ReSharper disable ImplicitlyCapturedClosure
                    _vitalsWrapper.Add(new VitalNameAndValue(_pickListItem.DataToRecord, () => _vitals[0], val => SetVitalValue(0, val),
                        latestResult?.VitalSignResults));
                    // ReSharper restore ImplicitlyCapturedClosure

                    if (!string.IsNullOrEmpty(_pickListItem.DataToRecord2))
                    {
                        VitalNameAndValue vital = new VitalNameAndValue(_pickListItem.DataToRecord2, () => _vitals[1], val => SetVitalValue(1, val),
                            latestResult?.VitalSignResults2);
                        _vitalsWrapper.Add(vital);
                    }

                    if (!string.IsNullOrEmpty(_pickListItem.DataToRecord3))
                    {
                        VitalNameAndValue vital = new VitalNameAndValue(_pickListItem.DataToRecord3, () => _vitals[2], val => SetVitalValue(2, val),
                            latestResult?.VitalSignResults3);
                        _vitalsWrapper.Add(vital);
                    }

                    if (!string.IsNullOrEmpty(_pickListItem.DataToRecord4))
                    {
                        VitalNameAndValue vital = new VitalNameAndValue(_pickListItem.DataToRecord4, () => _vitals[3], val => SetVitalValue(3, val),
                            latestResult?.VitalSignResults4);
                        _vitalsWrapper.Add(vital);
                    }

                    if (!string.IsNullOrEmpty(_pickListItem.DataToRecord5))
                    {
                        VitalNameAndValue vital = new VitalNameAndValue(_pickListItem.DataToRecord5, () => _vitals[4], val => SetVitalValue(4, val),
                            latestResult?.VitalSignResults5);
                        _vitalsWrapper.Add(vital);
                    }

                    // Returning early here is the same as guarding slot 6 with the if used for
                    // slots 2 to 5.
                    if (string.IsNullOrEmpty(_pickListItem.DataToRecord6))
                        return _vitalsWrapper;

                    {
                        VitalNameAndValue vital = new VitalNameAndValue(_pickListItem.DataToRecord6, () => _vitals[5], val => SetVitalValue(5, val),
                            latestResult?.VitalSignResults6);
                        _vitalsWrapper.Add(vital);
                    }
                }

                return _vitalsWrapper;
            }
        }

        public string ReasonGiven { get; set; }

        public string BodyLocationCode { get; set; }

        public List<MedInterventionInfo> SelectedInterventions { get; set; }

        /// <summary>
        /// The getter shows an empty string when no dose has been entered. Parsing uses the current
        /// culture's number format.
        /// </summary>
        public string DosesGiven
        {
            get => _dosesGiven?.ToString() ?? string.Empty;
            // Any text that does not parse stores null, so a blank entry falls back to the
            // prescribed dosage.
            set => _dosesGiven = decimal.TryParse(value, out decimal res) ? res : (decimal?)null;
        }

        /// <summary>
        /// Typed access to the same field that skips text parsing. Setting null restores the
        /// prescribed dose through Dosage.
        /// </summary>
        public decimal? DosesGivenValue
        {
            get => _dosesGiven;
            set => _dosesGiven = value;
        }

        public string Prescriber => _pickListItem.GetTreatment().PrescriberName;

        public string LastBodyLocationCode => _pickListItem.LastBodyLocationCode;

        public string SiteRotationPattern => _pickListItem.SiteRotationPattern;

        /// <summary>
        /// Ignores unchanged values, so no event fires. Otherwise it stores the value and raises a
        /// change for Vitals, not for the VitalSignN property, so bindings to VitalSign1 to
        /// VitalSign6 are not notified by this event.
        /// </summary>
        protected virtual void SetVitalValue(int vitalIndex, string value)
        {
            if (_vitals[vitalIndex] == value)
            {
                return;
            }

            _vitals[vitalIndex] = value;
            OnPropertyChanged(new System.ComponentModel.PropertyChangedEventArgs(nameof(Vitals)));
        }

        public override string DueTime => _pickListItem?.Time ?? "";
        public string EquivalenTo => _pickListItem.EquivalentName;
        public string Diagnosis => _pickListItem.Diagnosis;
        /// <summary>
        /// Short date in the current culture, or empty when there is no treatment or no expiration
        /// date.
        /// </summary>
        public string PackageExpires => _pickListItem.GetTreatment()?.ExpirationDate?.ToString("d") ?? "";

        public virtual string LastResult
        {
            get { return ""; }
        }

        public string FacilityNote => _pickListItem.FacilityNote;

        /// <summary>
        /// A label paired with a live view of one vital slot. It stores no value itself, so reads
        /// and writes go straight to the owning result's _vitals array.
        /// </summary>
        public class VitalNameAndValue
        {
            private Func<string> _getValue;
            private Action<string> _setValue;

            public VitalNameAndValue(string name, Func<string> getValue, Action<string> setValue, string lastEnteredValue)
            {
                Name = name;
                _getValue = getValue;
                _setValue = setValue;
                LastEnteredValue = lastEnteredValue;
            }

            public string Name { get; }

            public string Value
            {
                get => _getValue();
                set => _setValue(value);
            }

            public string LastEnteredValue { get; }
        }
    }

    public static class TreatmentAdminResultExtensions
    {
        /// <summary>
        /// Returns null for a null item and for any treatment type without a case below. Callers
        /// must check the result for null.
        /// </summary>
        public static TreatmentAdminResult CreateAdminResult(this PickListItem @this)
        {
            if (null == @this)
            {
                return null;
            }

            TreatmentAdminResult result = null;

            switch (@this.TypeOfTreatment)
            {
                case PickListItem.PickListTypeEnum.BehaviorTreatment:
                    result = new BehaviorTreatmentResult(@this);
                    break;
                case PickListItem.PickListTypeEnum.ADLTreatment:
                    result = new ADLTreatmentResult(@this);
                    break;
                case PickListItem.PickListTypeEnum.Task:
                    result = new TreatmentTaskResult(@this);
                    break;
                case PickListItem.PickListTypeEnum.LabTreatment:
                    result = new LabTreatmentResult(@this);
                    break;
                case PickListItem.PickListTypeEnum.MedicationTreatment:
                    result = new MedTreatmentResult(@this);
                    break;
                case PickListItem.PickListTypeEnum.PhysicalTreatment:
                    result = new PhysicalTreatmentResult(@this);
                    break;
                case PickListItem.PickListTypeEnum.VitalSignTreatment:
                    result = new VitalSignTreatmentResult(@this);
                    break;
            }

            return result;
        }
    }
}
