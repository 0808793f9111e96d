/*
 * Defines the administration results for recording care events for a patient. Some are built
 * around a PickListItem (ADL, behavior, lab and canceled treatments) and some stand alone (bowel
 * movement, charting note, intake/output, medication disposition). Each constructor adds tags to
 * Properties to describe the result. Type and Accept let a visitor dispatch on the concrete class.
 * Save copies the edited values into a business object: treatment results write into the pick list
 * item's Result after base.Save, while standalone results create a new record and call ApplyEdit
 * before Save. ParentResult links a child result to its parent, deciding whether a disposition is
 * cancelled and which treatment a charting note belongs to.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Utils;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    /// <summary>
    /// ADL treatment result that keeps the elapsed time as text minutes for editing and turns it
    /// back into seconds on the pick list item's Result when saved.
    /// </summary>
    public class ADLTreatmentResult : TreatmentAdminResult
    {
        /// <summary>
        /// Two input choices are stored as negative codes instead of a duration: "SELECT" becomes
        /// -2 and "0" becomes -3. A whole-minute entry of zero or more always converts to a
        /// multiple of 60, so it never produces either code.
        /// </summary>
        public const string ELAPSED_MINUTES_NOTHING_SELECTED = "SELECT";
        public const short ELAPSED_MINUTES_NOTHING_SELECTED_VALUE = -2;
        public const string ELAPSED_MINUTES_ZERO_SELECTED = "0";
        public const short ELAPSED_MINUTES_ZERO_SELECTED_VALUE = -3;

        public ADLTreatmentResult(PickListItem pickListItem)
            : base(pickListItem)
        {
            // PRN items get none of these tags. A scheduled item may take an exception, and when a
            // follow-up is required it also defers the reason and allows both reason and
            // follow-up.
            if (!_pickListItem.IsPRN)
            {
                Properties.Add(AdminResultTags.ExceptionAcceptable);
                if (_pickListItem.IsFollowUpRequired)
                {
                    Properties.Add(AdminResultTags.DontShowReasonAtStart);
                    Properties.Add(AdminResultTags.AllowReasonAndFollowUp);
                }
            }

            // A loaded result is shown in whole minutes using integer division, so 900 seconds
            // gives "15" and 90 gives "1". A null Result gives "0". A stored -2 or -3 code also
            // reads back as "0", because -2 / 60 truncates to 0. An unloaded result starts from
            // the average duration instead.
            ElapsedMinutes = _pickListItem.ResultLoaded ? ((_pickListItem.Result?.ElapsedSeconds ?? 0) / 60).ToString() : $"{_pickListItem.AvgDurationMinutes}";

            Properties.Add(AdminResultTags.HasPrescriber);
        }

        public override AdminResultTypes Type => AdminResultTypes.ADL;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public string ElapsedMinutes { get; set; }
        public string Service => _pickListItem.Category;
        public string AverageDuration => $"{_pickListItem.AvgDurationMinutes} minutes";
        public bool RequireTwoPeople => _pickListItem.RequireTwoPeople;

        public override void Save()
        {
            // base.Save runs before ElapsedSeconds is written, so anything the base writes to
            // Result comes first.
            base.Save();

            if (_pickListItem.Result != null)
            {
                // Interpolating the constant yields the same string, so this is a plain comparison
                // with "SELECT".
                if (ElapsedMinutes == $"{ELAPSED_MINUTES_NOTHING_SELECTED}")
                {
                    _pickListItem.Result.ElapsedSeconds = ELAPSED_MINUTES_NOTHING_SELECTED_VALUE;
                }
                else if (ElapsedMinutes == ELAPSED_MINUTES_ZERO_SELECTED)
                {
                    _pickListItem.Result.ElapsedSeconds = ELAPSED_MINUTES_ZERO_SELECTED_VALUE;
                }
                else
                {
                    if (int.TryParse(ElapsedMinutes, out int value) && value <= short.MaxValue / 60)
                    {
                        // Whole minutes become seconds in a short, so values above 546 minutes
                        // do not fit and are not stored. Example: "15" stores 900. A value that
                        // is not a number, or is too large, leaves the earlier ElapsedSeconds in place.
                        _pickListItem.Result.ElapsedSeconds = (short)(value * 60);
                    }
                }
            }
        }

    }

    /// <summary>
    /// Holds one edited intervention row. BehaviorTreatmentResult.Save reads these rows to rebuild
    /// the result's intervention list.
    /// </summary>
    public class InterventionDataInfo
    {
        public DortaRex.GalsaNex.Objects.Business.Behavior.DataInfo InterventionInfo { get; set; }
        public int SeqNo { get; set; }


        public BehaviorTreatmentResultIntervention.OutcomeType? Outcome { get; set; }

        public string SideEffect { get; set; }
        public Guid? SideEffectGuid { get; set; }
        public String MedicationName { get; set; }
    }
    /// <summary>
    /// Behavior treatment result. On save it records doses given and replaces the result's
    /// interventions with the rows in InterventionData.
    /// </summary>
    public class BehaviorTreatmentResult : TreatmentAdminResult
    {
        public BehaviorTreatmentResult(PickListItem pickListItem)
            : base(pickListItem)
        {
            if (pickListItem.IsPRN)
            {
                // Only PRN behaviors show an amount; every behavior shows its last result.
                Properties.Add(AdminResultTags.HasAmount);
            }
            Properties.Add(AdminResultTags.LastResult);
        }

        public override AdminResultTypes Type => AdminResultTypes.Behavior;

        /// <summary>
        /// The as cast yields null when the treatment is not a Behavior. LastResult below uses a
        /// direct cast instead, which throws in that case.
        /// </summary>
        public Behavior Treatment => _pickListItem.GetTreatment() as Behavior;

        public List<InterventionDataInfo> InterventionData { get; set; }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Save()
        {
            base.Save();
            if (_pickListItem.Result != null)
            {
                _pickListItem.Result.DosesGiven = _dosesGiven;

                var interventions = _pickListItem.Result.InterventionsResultList;
                // The list is cleared and then rebuilt, so saving twice does not duplicate
                // interventions. When Result is not null, InterventionData has to be set before
                // Save.
                _pickListItem.Result.ClearInterventions();
                foreach (InterventionDataInfo interventionInfo in InterventionData)
                {
                    // A row is kept when it has a GUID or non-blank text. A null GUID with text "
                    // " is skipped. A Guid.Empty GUID passes this test even with blank text and is
                    // stored below with a null GUID.
                    if (interventionInfo.InterventionInfo.InterventionGUID != null
                            || !String.IsNullOrWhiteSpace(interventionInfo.InterventionInfo.Text))
                    {
                        var result = _pickListItem.Result.CreateIntervention();
                        result.SeqNo = interventionInfo.SeqNo;
                        // A missing outcome is stored as the enum's default value.
                        result.Outcome = interventionInfo.Outcome.GetValueOrDefault();
                        result.InterventionGUID = interventionInfo.InterventionInfo.InterventionGUID == Guid.Empty ? (Guid?)null : interventionInfo.InterventionInfo.InterventionGUID;
                        result.TreatmentGUID = _pickListItem.TreatmentGUID;
                        result.Description = interventionInfo.InterventionInfo.Text;
                        // An unknown IsMed is stored as false.
                        result.IsMed = interventionInfo.InterventionInfo.IsMed ?? false;
                        result.SideEffect = interventionInfo.SideEffect;
                        result.SideEffectGUID = interventionInfo.SideEffectGuid;
                        result.MedicationName = interventionInfo.MedicationName;
                        _pickListItem.Result.AddInterventionResult(result);
                    }
                }
            }
        }

        public override string LastResult => ((Behavior)_pickListItem.GetTreatment()).FullLastResult;
    }

    /// <summary>
    /// Standalone bowel activity entry. Each setter raises PropertyChanged so bound views refresh,
    /// and Save creates a new PatientBowelResult unless the entry was cancelled.
    /// </summary>
    public class BowelMovementResult : BaseAdminResult
    {
        bool _canceled;
        BowelMovement.SizeType _sizeCode;
        BowelMovement.ConsistencyType _consistencyCode;
        BowelMovement.ActivityType _activityType;
        /// <summary>
        /// A new entry starts as Witnessed, but Reset sets the witness to None, so the two starting
        /// states differ.
        /// </summary>
        BowelMovement.Witness _witnessCode = BowelMovement.Witness.Witnessed;
        /// <summary>
        /// The time is rounded to the nearest half hour when the object is created.
        /// </summary>
        DateTime _eventDateTime = TimeExtensions.RoundToNearestHalfHour(DateTime.Now);

        public BowelMovementResult(Guid patientId, bool skipable = false)
            : base(patientId)
        {
            IsSkipable = skipable;
            Title = "Record Bowel Activity";
            // The patient's last bowel result is loaded once, when the entry is constructed.
            PreviousResults = PatientBowelResultList.GetLastResult(patientId);
        }

        public DateTime EventDateTime
        {
            get => _eventDateTime;
            set
            {
                _eventDateTime = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(EventDateTime)));
            }
        }

        public BowelMovement.ActivityType ActivityType
        {
            get => _activityType;
            set
            {
                _activityType = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ActivityType)));
            }
        }

        public BowelMovement.Witness WitnessCode
        {
            get => _witnessCode;
            set
            {
                _witnessCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(WitnessCode)));
            }
        }

        public BowelMovement.ConsistencyType ConsistencyCode
        {
            get => _consistencyCode;
            set
            {
                _consistencyCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(ConsistencyCode)));
            }
        }

        public BowelMovement.SizeType SizeCode
        {
            get => _sizeCode;
            set
            {
                _sizeCode = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(SizeCode)));
            }
        }

        public PatientBowelResultList PreviousResults { get; private set; }

        public override string Notes
        {
            get => base.Notes;
            set
            {
                base.Notes = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Notes)));
            }
        }

        public override string Title { get; protected set; }

        public override AdminResultTypes Type => AdminResultTypes.BowelMovement;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }
        public bool IsSkipable { get; private set; }

        public override bool Cancelled => _canceled;
        /// <summary>
        /// Clears the form back to defaults and records whether it was cancelled. The setters are
        /// used instead of the fields so that each reset field raises PropertyChanged.
        /// </summary>
        public void Reset(bool canceled = false)
        {
            _canceled = canceled;
            EventDateTime = TimeExtensions.RoundToNearestHalfHour(DateTime.Now);
            ActivityType = BowelMovement.ActivityType.InToilet;
            WitnessCode = BowelMovement.Witness.None;
            ConsistencyCode = BowelMovement.ConsistencyType.None;
            SizeCode = BowelMovement.SizeType.None;
            Notes = string.Empty;
        }
        public override void Save()
        {
            // A cancelled entry persists nothing.
            if (Cancelled) return;
            PatientBowelResult result = PatientBowelResult.Create();
            result.PatientId = PatientId;
            result.EventDateTime = EventDateTime;
            result.ActivityCode = ActivityType;
            result.WitnessCode = WitnessCode;
            result.ConsistencyCode = ConsistencyCode;
            result.SizeCode = SizeCode;
            result.Note = Notes;
            // ApplyEdit is called before Save so the assigned values are committed to the record.
            result.ApplyEdit();
            result.Save();
        }
    }

    /// <summary>
    /// Placeholder for a canceled treatment. Save writes nothing.
    /// </summary>
    public class CanceledTreatmentResult : TreatmentAdminResult
    {
        public CanceledTreatmentResult(PickListItem pickListItem)
            : base(pickListItem)
        {
        }

        public override AdminResultTypes Type => AdminResultTypes.Treatment;

        public override void Accept(IVisitor visitor)
        {
            // Casting to BaseAdminResult makes the visitor pick its base-class overload instead of
            // a treatment-specific one.
            visitor.Visit((BaseAdminResult)this);
        }

        public override void Save() { }
    }

    /// <summary>
    /// Charting note for a patient. The title can include the selected category's name, and Save
    /// creates a PatientChartNote tied to the parent treatment, if any.
    /// </summary>
    public class ChartingNoteResult : BaseAdminResult
    {
        readonly Guid _userId;
        Guid? _categoryId;
        IDictionary<Guid, string> _categories;
        readonly bool _skippable;

        private static string DEFAULT_TITLE = "Charting Note";
        /// <summary>
        /// Created with an optional category; this form is not skippable, so its title follows
        /// category changes.
        /// </summary>
        public ChartingNoteResult(Guid patientId, Guid userId, Guid? categoryId)
            : base(patientId)
        {
            _userId = userId;
            _categoryId = categoryId;
            ObservedDateTime = DateTime.Now;
            Title = DEFAULT_TITLE;
        }

        /// <summary>
        /// Created without a category; this form is skippable and deletable, and UpdateTitle leaves
        /// its title fixed.
        /// </summary>
        public ChartingNoteResult(Guid patientId, Guid userId)
            : base(patientId)
        {
            _skippable = true;
            _userId = userId;
            ObservedDateTime = DateTime.Now;
            Title = DEFAULT_TITLE;
            Properties.Add(AdminResultTags.Deletable);
        }

        public override string Title { get; protected set; }

        /// <summary>
        /// A null category reads as Guid.Empty. Setting a category refreshes the title.
        /// </summary>
        public Guid CategoryId { get => _categoryId != null ? _categoryId.GetValueOrDefault() : Guid.Empty; set { _categoryId = value; UpdateTitle(); } }

        public IDictionary<Guid, string> Categories { get => _categories; set { _categories = value; UpdateTitle(); } }

        public DateTime ObservedDateTime { get; set; }

        public override AdminResultTypes Type => AdminResultTypes.ChartingNote;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Save()
        {
            // TreatmentGUID is null unless ParentResult is a TreatmentAdminResult.
            var save = new PatientChartNote
            {
                PatientGUID = PatientId,
                ContactGUID = _userId,
                ChartNoteCategoryGUID = CategoryId,
                NoteText = Notes,
                EnteredDateTime = DateTime.Now,
                EventDateTime = ObservedDateTime,
                TreatmentGUID = (ParentResult as TreatmentAdminResult)?.TreatmentId
            };

            save.ApplyEdit();
            save.Save();
        }

        private void UpdateTitle()
        {
            if (_skippable)
            {
                return;
            }

            // The category name is appended only when a category is set and found in a non-empty
            // dictionary. For example, a category that maps to "Fall" gives "Charting Note -
            // Fall"; otherwise the title stays "Charting Note". Both CategoryId and Categories
            // call this, so they can be set in either order.
            Title = CategoryId != Guid.Empty && !(Categories ?? new Dictionary<Guid, string>()).IsNullOrEmpty()
                    && Categories.TryGetValue(CategoryId, out string title)
                        ? DEFAULT_TITLE + " - " + title
                        : DEFAULT_TITLE;
            OnPropertyChanged(new PropertyChangedEventArgs(nameof(Title)));
        }
    }

    /// <summary>
    /// Intake or output entry for a patient. The type is fixed at construction, and Save writes
    /// only the fields that belong to that type.
    /// </summary>
    public class IntakeOutputResult : BaseAdminResult
    {
        public Business.Enums.IntakeOutputType IntakeOutputType { get; }

        public DateTime EventDateTime { get; set; } = TimeExtensions.RoundToNearestHalfHour(DateTime.Now);
        public int? FluidVolume { get; set; }
        public Business.Enums.IntakeRoute IntakeRoute { get; set; } = Business.Enums.IntakeRoute.PO;
        public Business.Enums.IntakeType IntakeType { get; set; } = Business.Enums.IntakeType.Fluids;
        public int? IntakeConsumedOptions { get; set; }
        public Business.Enums.OutputType OutputType { get; set; }
        public Business.Enums.OutputMethod OutputMethod { get; set; }

        public IntakeOutputResult(Guid patientId, Business.Enums.IntakeOutputType type, bool deletable = true) : base(patientId)
        {
            IntakeOutputType = type;
            // The title uses the enum's description text after "Record ".
            Title = "Record " + type.Description();

            if (deletable)
            {
                Properties.Add(AdminResultTags.Deletable);
            }
        }

        public override string Title { get; protected set; }

        public override AdminResultTypes Type => AdminResultTypes.IntakeOutput;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override void Save()
        {
            var save = PatientIntakeOutput.Create(PatientId);
            save.EventDateTime = EventDateTime;
            save.EventType = IntakeOutputType;
            save.VolumeInML = FluidVolume;
            save.Note = Notes;

            // Intake saves its route, type and consumed amount and marks the output fields
            // Undefined. Output does the reverse and nulls ConsumedPct, so a record never carries
            // values from the other kind.
            if (IntakeOutputType == Business.Enums.IntakeOutputType.Intake)
            {
                save.IntakeRoute = IntakeRoute;
                save.IntakeType = IntakeType;
                save.ConsumedPct = IntakeConsumedOptions;
                save.OutputType = Business.Enums.OutputType.Undefined;
                save.OutputMethod = Business.Enums.OutputMethod.Undefined;
            }
            else
            {
                save.OutputType = OutputType;
                save.OutputMethod = OutputMethod;
                save.IntakeRoute = Business.Enums.IntakeRoute.Undefined;
                save.IntakeType = Business.Enums.IntakeType.Undefined;
                save.ConsumedPct = null;
            }

            save.ApplyEdit();
            save.Save();
        }
    }

    /// <summary>
    /// Lab treatment result that shows the treatment's last lab result, fetched at most once per
    /// instance.
    /// </summary>
    public class LabTreatmentResult : TreatmentAdminResult
    {
        private bool _loadedLastResult;
        private string _lastResult;

        public LabTreatmentResult(PickListItem pickListItem)
            : base(pickListItem)
        {
            Properties.Add(AdminResultTags.HasPrescriber);
            // An exception is acceptable for scheduled labs, and for PRN labs only when the
            // current facility allows exceptions for PRN.
            if (!_pickListItem.IsPRN || EnvironmentInfo.CurrentFacility.AllowExceptionForPRN)
            {
                Properties.Add(AdminResultTags.ExceptionAcceptable);
            }
            Properties.Add(AdminResultTags.LastResult);
            if (!string.IsNullOrWhiteSpace(_pickListItem.Diagnosis))
            {
                Properties.Add(AdminResultTags.Diagnosis);
            }
        }

        public override AdminResultTypes Type => AdminResultTypes.Lab;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        public override string LastResult
        {
            get
            {
                // The flag, not the value, marks the result as loaded, so a null result is cached
                // as well and the command runs at most once.
                if (!_loadedLastResult)
                {
                    _lastResult = Commands.GetLastLabResultCommand.GetLastLabResult(_pickListItem.TreatmentGUID);
                    _loadedLastResult = true;
                }

                return _lastResult;
            }
        }
    }

    /// <summary>
    /// Records the disposal of a medication quantity with a witness. Whether it is cancelled
    /// depends on the parent result.
    /// </summary>
    public class MedDispositionResult : BaseAdminResult
    {
        private static string DEFAULT_TITLE = "Record $(Med Disposition)";
        private string _units;

        public decimal Quantity { get; set; } = 1M;
        public Guid MedicationId { get; set; } = Guid.Empty;

        public string Method { get; set; } = string.Empty;

        public string Reason { get; set; } = string.Empty;

        public MedDispositionResult(Guid patientId)
            : base(patientId)
        {
            Title = DEFAULT_TITLE;
            Properties.Add(AdminResultTags.WitnessRequired);
            Properties.Add(AdminResultTags.Deletable);
        }

        /// <summary>
        /// Unlike the patient-only constructor, this one fills in the medication details and does
        /// not add the Deletable tag.
        /// </summary>
        public MedDispositionResult(Guid patientId, Guid medId, string medTitle, bool isInventoryMed, bool isControlledMed, string units)
            : base(patientId)
        {
            MedicationId = medId;
            MedicationTitle = medTitle;
            IsInventoryItem = isInventoryMed;
            IsControlledMed = isControlledMed;
            Units = units;
            Title = DEFAULT_TITLE;
            Properties.Add(AdminResultTags.WitnessRequired);
        }

        public override AdminResultTypes Type => AdminResultTypes.MedDisposition;

        public string MedicationTitle { get; set; }

        public bool IsInventoryItem { get; set; }

        public bool IsControlledMed { get; set; }

        public string Units
        {
            get => _units;
            set
            {
                _units = value;
                OnPropertyChanged(new PropertyChangedEventArgs(nameof(Units)));
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

        /// <summary>
        /// A witness is required only while the disposition is active.
        /// </summary>
        public override bool RequireWitness => !Cancelled;

        /// <summary>
        /// With no parent the disposition is active. With a parent it is active only when that
        /// parent is a MedTreatmentResult whose IsExceptionRequireDisposition is true. Any other
        /// parent type, or a false flag, counts as cancelled.
        /// </summary>
        public override bool Cancelled => ParentResult != null ? !((ParentResult as MedTreatmentResult)?.IsExceptionRequireDisposition ?? false) : false;

        public override void Save()
        {
            // A cancelled disposition creates no record.
            if (Cancelled) return;

            var save = MedDisposition.Create(MedicationId, PatientId, IsInventoryItem, IsControlledMed);
            save.DestroyedQuantity = Quantity;
            save.SetWitness(Witness);
            save.Method = Method;
            save.Reason = Reason;
            save.Comment = Notes;

            save.ApplyEdit();
            save.Save();
        }
    }

    /// <summary>
    /// Serializable description of a medication intervention choice. Its values are set only
    /// through the constructor, because the setters are private.
    /// </summary>
    [Serializable]
    public class MedInterventionInfo
    {
        public MedInterventionInfo(Guid key, string description, bool isCustom)
        {
            Key = key;
            Description = description;
            IsCustom = isCustom;
        }

        public Guid Key { get; private set; }

        public string Description { get; private set; }

        public bool IsCustom { get; private set; }
    }
}
