/*
 * Models one recorded result of a patient treatment (medication, treatment, vital, behavior, ADL
 * or lab) as a persisted business object mapped to tblTreatmentResult, with change tracking and
 * offline support. Factory methods pass their inputs in a CreationCriteria to DataPortal_Create.
 * That method assigns the caregiver, checks that the schedule slot has not already been
 * administered today and derives the two-letter result type code; InitSettings later refreshes
 * per-order settings such as vital names. Each save path first stamps client session data and
 * turns the six free-text vital slots into parsed VitalsResult rows, then persists the row and, in
 * the same session, any attached inventory, selection, warning, intervention and task records.
 * Rows missing from the main table are read from and written back to TreatmentResultArchive, and
 * ToLocalItemCache flattens everything into upload-cache items for offline saving.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Validation;

using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// The ChangeTracking attribute refers to fields by string (_guid, _recordVersion,
    /// _treatmentGuid, _reasonOfChanges), so renaming any of those fields means updating these
    /// values as well. OfflineClass allows creation while offline and prefers local saving, which
    /// ToLocalItemCache serves.
    /// </summary>
    [Serializable]
    [Core.Offline.OfflineClass(CanCreate = true, PreferSaveLocal = true)]
    [ChangeTracking(
        TypeName = "TreatmentResult",
        Enabled = true,
        GUIDMember = "_guid",
        VersionMember = "_recordVersion",
        ParentGUIDMember = "_treatmentGuid",
        NoteMember = "_reasonOfChanges")]
    [NHibernate.Mapping.Attributes.Class(0, Table = "tblTreatmentResult", Lazy = false)]
    public class TreatmentResult : Base.BusinessBase<TreatmentResult>, Core.Offline.UploadCache.ISaveLocal<TreatmentResult>
    {
        #region VitalResult
        /// <summary>
        /// One parsed vital reading built by GetVitalsData. Name holds the provider's vital code,
        /// RawValue the text as entered, and NumVal1 and NumVal2 the parsed numbers. The second
        /// number is filled only for two-part vitals, and a null number means the text was absent,
        /// did not parse or was not needed.
        /// </summary>
        [Serializable]
        public class VitalsResult : MobileObject
        {
            public string Name;
            public string RawValue;
            public decimal? NumVal1;
            public decimal? NumVal2;

            /// <summary>
            /// Registers each public field under its own name through GetOrSet, with getState
            /// choosing the direction; a field left out of this list is not carried by this method.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "Name", ref Name, getState);
                GetOrSet(info, "RawValue", ref RawValue, getState);
                GetOrSet(info, "NumVal1", ref NumVal1, getState);
                GetOrSet(info, "NumVal2", ref NumVal2, getState);
            }
        }
        #endregion

        #region Criteria
        /// <summary>
        /// Carries every input for a new result from the factory methods to DataPortal_Create, so
        /// the same values arrive whether creation goes through DataPortal.Create or through the
        /// in-process path in CreateResultLocal.
        /// </summary>
        [Serializable]
        internal class CreationCriteria : MobileObject
        {
            public Guid TreatmentGuid;
            public Guid ScheduleGuid;
            public Guid SplitGuid;
            public Guid PatientGuid;
            public bool CreateException;
            public bool RecordBodyLocation;
            public bool IsSlidingScale;
            public bool IsPRN;
            public bool RecordData;
            public bool IsStockItem;
            public PickListItem.PickListTypeEnum TreatmentType;

            private CreationCriteria()
            { }

            /// <summary>
            /// Mind the parameter order: createException comes before requireBodyLocation, and
            /// isSlidingScale comes before isPRN. The value of requireBodyLocation is stored in the
            /// field RecordBodyLocation.
            /// </summary>
            public CreationCriteria(Guid patientGuid, Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid,
                                    PickListItem.PickListTypeEnum treatmentType, bool createException, bool requireBodyLocation,
                                    bool recordData, bool isSlidingScale, bool isPRN, bool isStockItem)
            {
                PatientGuid = patientGuid;
                TreatmentGuid = treatmentGuid;
                ScheduleGuid = scheduleGuid;
                SplitGuid = splitGuid;
                TreatmentType = treatmentType;
                CreateException = createException;
                RecordBodyLocation = requireBodyLocation;
                IsSlidingScale = isSlidingScale;
                RecordData = recordData;
                IsPRN = isPRN;
                IsStockItem = isStockItem;
            }

            /// <summary>
            /// Lists all eleven fields by name, including the enum TreatmentType; a criterion added
            /// to the class needs its own entry here too.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "TreatmentGuid", ref TreatmentGuid, getState);
                GetOrSet(info, "ScheduleGuid", ref ScheduleGuid, getState);
                GetOrSet(info, "SplitGuid", ref SplitGuid, getState);
                GetOrSet(info, "PatientGuid", ref PatientGuid, getState);
                GetOrSet(info, "CreateException", ref CreateException, getState);
                GetOrSet(info, "RecordBodyLocation", ref RecordBodyLocation, getState);
                GetOrSet(info, "IsSlidingScale", ref IsSlidingScale, getState);
                GetOrSet(info, "IsPRN", ref IsPRN, getState);
                GetOrSet(info, "RecordData", ref RecordData, getState);
                GetOrSet(info, "IsStockItem", ref IsStockItem, getState);
                GetOrSet(info, "TreatmentType", ref TreatmentType, getState);
            }
        }

        /// <summary>
        /// Each member has an explicit number. The Type property derives a member from the
        /// two-letter _resultTypeCode, so a new member is only ever returned once a matching case
        /// is added to that switch.
        /// </summary>
        public enum ResultType
        {
            RoutineMed = 0,
            PrnMed = 1,
            SlidingScaleMed = 2,
            RoutineTreatment = 3,
            PrnTreatment = 4,
            RoutineVital = 5,
            PrnVital = 6,
            RoutineBehavior = 7,
            PrnBehavior = 8,
            RoutineADL = 9,
            PrnADL = 10,
            PrnSlidingScaleMed = 11
        }
        #endregion

        #region CTOR
        internal TreatmentResult()
        { }
        #endregion

        #region Business and Initialization Methods
        /// <summary>
        /// Applies a full order's settings to the result. The type code is set up only while it is
        /// still empty, so a result loaded with a stored code keeps it. Item type, body-location
        /// flag, vital requirement and the six vital names are overwritten from the order every
        /// time. Sliding scale counts only when the order is a MedicationTreatment with
        /// IsSlidingScale set.
        /// </summary>
        public void InitSettings(Treatment treat, bool isPrn)
        {
            PickListItem.PickListTypeEnum type = PickListItem.GetTypeFromOrderTypeCode(treat.OrderTypeCode);
            if (string.IsNullOrEmpty(_resultTypeCode))
            {
                SetupResult(type, false, treat.RecordData, isPrn, treat is MedicationTreatment && ((MedicationTreatment)treat).IsSlidingScale);
            }
            // _requireVitals is reset to the order's RecordData here, even after SetupResult ran;
            // for vital-sign orders RequireVitals still holds through the result type itself.
            _itemType = type;
            _recordBodyLocation = treat.RecordBodyLocation;
            _requireVitals = treat.RecordData;
            VitalName1 = treat.DataToRecord;
            VitalName2 = treat.DataToRecord2;
            VitalName3 = treat.DataToRecord3;
            VitalName4 = treat.DataToRecord4;
            VitalName5 = treat.DataToRecord5;
            VitalName6 = treat.DataToRecord6;
        }

        /// <summary>
        /// Works like the Treatment overload, but the pick-list item supplies the PRN and
        /// sliding-scale flags directly. Unlike that overload it does not assign _requireVitals
        /// afterwards, so the flag stays as SetupResult or earlier state left it.
        /// </summary>
        public void InitSettings(PickListItem pickItem)
        {
            if (string.IsNullOrEmpty(_resultTypeCode))
            {
                SetupResult(pickItem.TypeOfTreatment, false, pickItem.RecordData, pickItem.IsPRN, pickItem.IsSlidingScale);
            }
            _itemType = pickItem.TypeOfTreatment;
            _recordBodyLocation = pickItem.RecordBodyLocation;
            VitalName1 = pickItem.DataToRecord;
            VitalName2 = pickItem.DataToRecord2;
            VitalName3 = pickItem.DataToRecord3;
            VitalName4 = pickItem.DataToRecord4;
            VitalName5 = pickItem.DataToRecord5;
            VitalName6 = pickItem.DataToRecord6;
        }

        /// <summary>
        /// Chooses the caption for the amount field from Type. Behaviors count episodes, and every
        /// type without its own case, routine meds and treatments included, gets the generic
        /// caption.
        /// </summary>
        public string GetDosageLabel()
        {
            switch (Type)
            {
                case ResultType.PrnMed: return "PRN Amount";
                case ResultType.SlidingScaleMed: return "Sliding Scale Amount";
                case ResultType.PrnSlidingScaleMed: return "PRN Sliding Scale Amount";
                case ResultType.RoutineBehavior:
                case ResultType.PrnBehavior:
                    return "No. of Episodes";
                default: return "Amt. Given";
            }
        }

        /// <summary>
        /// Reads only the first letter of the code: "PM", "PT" and "PV" are PRN. "SM" counts as
        /// sliding scale and not PRN, because SetupResult gives sliding scale priority over the PRN
        /// flag.
        /// </summary>
        public bool IsPRN
        {
            get { return _resultTypeCode.StartsWith(TYPE_PRN); }
        }
        public bool IsSlidingScale
        {
            get { return _resultTypeCode.StartsWith(TYPE_SLIDINGSCALE); }
        }

        public PickListItem.PickListTypeEnum ItemType
        {
            get { return _itemType; }
        }
        #endregion

        #region Properties
        /// <summary>
        /// The factory methods write _administeredTime directly with DateTime.Now, bypassing
        /// SetPropertyValue and therefore OnPropertyChanged.
        /// </summary>
        [ChangeTrackingProperty(UseForDelete = true)]
        public DateTime AdministeredTime
        {
            get { return GetPropertyValue_Fast(_administeredTime); }
            set { SetPropertyValue(ref _administeredTime, value, "AdministeredTime"); }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public DateTime ScheduledTime
        {
            get { return GetPropertyValue_Fast(_scheduledTime); }
            set
            {
                // The end follows the start only when SetPropertyValue reports a change and the
                // end is still unset (zero ticks). For example, setting 08:00 on a fresh result
                // also sets the end to 08:00, while a later change to 09:00 leaves the end at
                // 08:00.
                if (SetPropertyValue(ref _scheduledTime, value, "ScheduledTime"))
                {
                    if (_scheduledTimeEnd.Ticks == 0)
                        ScheduledTimeEnd = value;
                }
            }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public DateTime ScheduledTimeEnd
        {
            get { return GetPropertyValue_Fast(_scheduledTimeEnd); }
            set { SetPropertyValue(ref _scheduledTimeEnd, value, "ScheduledTimeEnd"); }
        }

        /// <summary>
        /// Reported as "ScheduleGUID" with a false flag to SetPropertyValue. CreateResult uses this
        /// property to store null rather than Guid.Empty when there is no schedule.
        /// </summary>
        public Guid? ScheduledGUID
        {
            get { return GetPropertyValue_Fast(_scheduleGuid); }
            set { SetPropertyValue<Guid?>(ref _scheduleGuid, value, "ScheduleGUID", false); }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public string AdditionalComments
        {
            get { return GetPropertyValue_Fast(_additionalComments); }
            set { SetPropertyValue(ref _additionalComments, value, "Comment"); }
        }

        public string ReasonGiven
        {
            get { return GetPropertyValue_Fast(_reasonGiven); }
            set { SetPropertyValue(ref _reasonGiven, value, "ReasonGiven"); }
        }

        /// <summary>
        /// Returns only the stored flag; RequireVitals adds the vital result types on top of it.
        /// </summary>
        public bool RecordData
        {
            get { return _requireVitals; }
        }
        /// <summary>
        /// Both arrays are built fresh on each read and are index-aligned, so VitalNames[i] labels
        /// VitalSigns[i], which GetVitalsData relies on. Writing into a returned array changes
        /// nothing on the result.
        /// </summary>
        public string[] VitalNames
        { get { return new string[] { VitalName1, VitalName2, VitalName3, VitalName4, VitalName5, VitalName6 }; } }

        public string[] VitalSigns
        { get { return new string[] { VitalSign1, VitalSign2, VitalSign3, VitalSign4, VitalSign5, VitalSign6 }; } }

        /// <summary>
        /// Vital names are plain fields without change notification; InitSettings fills them to
        /// label the six reading slots.
        /// </summary>
        public string VitalName1
        {
            get { return _vitalName1; }
            set { _vitalName1 = value; }
        }
        [ChangeTrackingProperty(UseForDelete = true)]
        public string VitalSign1
        {
            get { return GetPropertyValue(_vital1); }
            // The change is reported under the vital's display name, falling back to "Vital1" when
            // no name is set. Slots two to six follow the same pattern with their own numbers.
            set { SetPropertyValue(ref _vital1, value, VitalName1 ?? "Vital1"); }
        }

        public string VitalName2
        {
            get { return _vitalName2; }
            set { _vitalName2 = value; }
        }
        [ChangeTrackingProperty(UseForDelete = true)]
        public string VitalSign2
        {
            get { return GetPropertyValue(_vital2); }
            set { SetPropertyValue(ref _vital2, value, VitalName2 ?? "Vital2"); }
        }
        public string VitalName3
        {
            get { return _vitalName3; }
            set { _vitalName3 = value; }
        }
        [ChangeTrackingProperty(UseForDelete = true)]
        public string VitalSign3
        {
            get { return GetPropertyValue(_vital3); }
            set { SetPropertyValue(ref _vital3, value, VitalName3 ?? "Vital3"); }
        }
        public string VitalName4
        {
            get { return _vitalName4; }
            set { _vitalName4 = value; }
        }
        [ChangeTrackingProperty(UseForDelete = true)]
        public string VitalSign4
        {
            get { return GetPropertyValue(_vital4); }
            set { SetPropertyValue(ref _vital4, value, VitalName4 ?? "Vital4"); }
        }
        public string VitalName5
        {
            get { return _vitalName5; }
            set { _vitalName5 = value; }
        }
        [ChangeTrackingProperty(UseForDelete = true)]
        public string VitalSign5
        {
            get { return GetPropertyValue(_vital5); }
            set { SetPropertyValue(ref _vital5, value, VitalName5 ?? "Vital5"); }
        }
        public string VitalName6
        {
            get { return _vitalName6; }
            set { _vitalName6 = value; }
        }
        [ChangeTrackingProperty(UseForDelete = true)]
        public string VitalSign6
        {
            get { return GetPropertyValue(_vital6); }
            set { SetPropertyValue(ref _vital6, value, VitalName6 ?? "Vital6"); }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public decimal? DosesGiven
        {
            get { return GetPropertyValue_Fast(_dosesGiven); }
            // Reported to change tracking as "Doses", the same name as the mapped column.
            set { SetPropertyValue(ref _dosesGiven, value, "Doses"); }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public string Exception
        {
            get { return GetPropertyValue_Fast(_exception); }
            // Only the TreatmentException setter writes this, so the text and the exception object
            // change together; validation rules rerun only when the text actually changed.
            private set
            {
                if (SetPropertyValue(ref _exception, value, "Exception"))
                {
                    ValidationRules.CheckRules();
                }
            }
        }

        public TreatmentExceptionInfo TreatmentException
        {
            get { return GetPropertyValue_Fast(_treatmentException); }
            // A dummy item is rejected with ArgumentException before anything changes. Assigning
            // null clears the exception text, which also makes IsException false unless the result
            // was created as an exception.
            set 
            {
                if ((value != null) && (value.IsDummyItem))
                    throw new ArgumentException("Cannot assign dummy exception to Result");

                Exception = value != null ? value.ExceptionDescription : null;
                _treatmentException = value; 
            }
        }

        /// <summary>
        /// The attribute points change tracking at tblContact, keyed by GUID and with first and
        /// last name as the display text. DataPortal_Create fills this value from the current
        /// user's identity.
        /// </summary>
        [ChangeTrackingProperty(FriendlyName = "Caregiver", UseForDelete = true,
            TableName = "tblContact",
            TableKeyField = "GUID",
            TableNameField = "FirstName + ' ' + LastName"
        )]
        public Guid ContactGUID
        {
            get { return GetPropertyValue_Fast(_contactGUID); }
            set { SetPropertyValue(ref _contactGUID, value, "Caregiver"); }
        }

        /// <summary>
        /// A persisted flag that OnPropertyChanged and Delete set to true only for results that are
        /// not new. It is passed to DataPortal_Insert and copied to and from the archive.
        /// </summary>
        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        /// <summary>
        /// A result type code is two letters: a prefix (R routine, P PRN, S sliding scale) followed
        /// by a kind letter (T, V, B, M, A, L), for example "RM" or "PV". The column is mapped with
        /// length 2 to fit these codes.
        /// </summary>
        internal const string TYPE_ROUTINE = "R";
        internal const string TYPE_PRN = "P";
        internal const string TYPE_TREATMENT = "T";
        internal const string TYPE_VITAL = "V";
        internal const string TYPE_BEHAVIOR = "B";
        internal const string TYPE_SLIDINGSCALE = "S";
        internal const string TYPE_MEDICATION = "M";
        internal const string TYPE_ADL = "A";
        internal const string TYPE_LAB = "L";

        public string TypeCode
        {
            get { return _resultTypeCode; }
        }

        public ResultType Type
        {
            get
            {
                // Maps the stored code back to a ResultType. Any code without a case, including a
                // null or empty code, falls to the default RoutineMed.
                switch (_resultTypeCode)
                {
                    case TYPE_ROUTINE + TYPE_MEDICATION: return ResultType.RoutineMed;
                    case TYPE_PRN + TYPE_MEDICATION: return ResultType.PrnMed;
                    case TYPE_ROUTINE + TYPE_TREATMENT: return ResultType.RoutineTreatment;
                    case TYPE_PRN + TYPE_TREATMENT: return ResultType.PrnTreatment;
                    case TYPE_ROUTINE + TYPE_VITAL: return ResultType.RoutineVital;
                    case TYPE_PRN + TYPE_VITAL: return ResultType.PrnVital;
                    case TYPE_ROUTINE + TYPE_BEHAVIOR: return ResultType.RoutineBehavior;
                    case TYPE_PRN + TYPE_BEHAVIOR: return ResultType.PrnBehavior;
                    case TYPE_SLIDINGSCALE + TYPE_MEDICATION: return ResultType.SlidingScaleMed;
                    case TYPE_ROUTINE + TYPE_ADL: return ResultType.RoutineADL;
                    case TYPE_PRN + TYPE_ADL: return ResultType.PrnADL;
                    default: return ResultType.RoutineMed;
                }
            }
        }

        /// <summary>
        /// Derived from Type alone. CreateFollowup is a separate flag that callers set themselves.
        /// </summary>
        public bool RequireFollowUp
        { get { return Type == ResultType.PrnMed || Type == ResultType.PrnSlidingScaleMed; } }

        public bool CreateFollowup
        {
            get { return _createFollowup; }
            set { _createFollowup = value; }
        }

        /// <summary>
        /// Vital-type results always require vitals; other types require them only when the order
        /// asked to record data. This flag gates GetVitalsData and the vital fields written by
        /// ToLocalItemCache.
        /// </summary>
        public bool RequireVitals
        { get { return Type == ResultType.RoutineVital || Type == ResultType.PrnVital || _requireVitals; } }

        /// <summary>
        /// Loads the linked task lazily on the first read, but only once the result has an id. It
        /// looks up the task for this result and creates one for the patient when none is found or
        /// the found task has an empty TaskGuid. Before an id exists it returns null and caches
        /// nothing.
        /// </summary>
        private string _taskResult
        {
            get
            {
                if ((_task == null) && (_guid != Guid.Empty))
                {
                    _task = Task.GetTreatmentesultTask(_guid);
                    if ((_task == null) || (_task.TaskGuid == Guid.Empty))
                        _task = Task.CreateTask(_patientGuid, _guid);
                }

                if (_task == null)
                    return null;

                return _task.CompletionResults;
            }
            // Writing needs a task already loaded by the getter, otherwise it throws
            // InvalidOperationException. The result is marked dirty only when the task itself
            // reports a change, which lets Save(session) save the task as well.
            set
            {
                if (_task != null)
                {
                    _task.CompletionResults = value;

                    if (_task.IsDirty)
                        MarkDirty();
                }
                else
                    throw new InvalidOperationException("Property TaskResults is readonly for this treatment result");
            }
        }

        public string TaskResults
        {
            get { return GetPropertyValue_Fast(_taskResult); }
            // The comparison reads the getter first, which triggers the lazy task load, so the
            // inner setter finds _task set whenever the result has an id. An equal value writes
            // nothing.
            set { if (_taskResult != value) _taskResult = value; }
        }

        public bool IsException
        {
            // True for a result created through CreateException, or whenever exception text is
            // present; text made only of whitespace does not count.
            get { return _isException || !string.IsNullOrWhiteSpace(_exception); }
        }

        public bool IsExceptionAffectsInventory
        {
            // Reads the exception object rather than the text, so it is false whenever
            // _treatmentException is null, even if Exception holds text.
            get { return _treatmentException != null && _treatmentException.AffectsInventory; }
        }

        protected override object GetIdValue()
        {
            // The id is _guid, which stays Guid.Empty until NHibernate or ToLocalItemCache assigns
            // one.
            return _guid;
        }

        internal Guid Guid
        {
            get { return (Guid)GetIdValue(); }
        }

        public Guid TreatmentResultGuid
        { get { return _guid; } }

        public bool RecordBodyLocation
        {
            get { return _recordBodyLocation; }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public string BodyLocationCode
        {
            get { return GetPropertyValue(_bodyLocationCode); }
            set { SetPropertyValue(ref _bodyLocationCode, value, "Site"); }
        }

        public string ReasonOfChanges
        {
            get { return _reasonOfChanges; }
            set { _reasonOfChanges = value; }
        }

        public Commands.MedInventoryLogCommand InventoryLogCommand
        {
            get { return _inventoryLogCommand; }
            set { _inventoryLogCommand = value; }
        }

        public MedPassSelectionLogCommand MedPassSelectionCommand
        {
            get { return _medSelectionLogCommand; }
            internal set { _medSelectionLogCommand = value; }
        }

        public Commands.LogUserAcknowledgedWarningCommand LogUserAcknowledgedWarningCommand
        {
            get { return _warningsLogCommand; }
            internal set { _warningsLogCommand = value; }
        }

        public Guid? SplitGuid
        {
            // Null when the result has no split, because DataPortal_Create copies the split id
            // only when it is non-empty.
            get { return GetPropertyValue(_splitGuid); }
            set { SetPropertyValue<Guid?>(ref _splitGuid, value, "SplitGuid", false); }
        }

        [ChangeTrackingProperty(UseForDelete = true)]
        public bool FromEBox
        {
            get { return GetPropertyValue(_fromEBox); }
            set { SetPropertyValue(ref _fromEBox, value, "FromEBox"); }
        }

        public bool IsStockItem
        {
            // A null field reads as false here. The raw nullable value is what goes to the upload
            // cache and the archive.
            get { return _stockItem.GetValueOrDefault(); }
            set { _stockItem = value; }
        }

        public short ElapsedSeconds
        {
            get { return GetPropertyValue(_elapsedSeconds); }
            set { SetPropertyValue(ref _elapsedSeconds, value, "ElapsedSeconds"); }
        }

        public bool? ScannedFlag
        {
            get { return GetPropertyValue(_scannedFlag); }
            set { SetPropertyValue(ref _scannedFlag, value, "ScannedFlag"); }
        }

        public Guid? WitnessGuid
        {
            get { return GetPropertyValue(_witnessGuid); }
            set { SetPropertyValue(ref _witnessGuid, value, "WitnessGuid"); }
        }

        /// <summary>
        /// Notifications without a property name are dropped entirely, including the base
        /// notification. Any other change on a result that was saved before flags it as modified,
        /// while on a new result IsModified is set back to false.
        /// </summary>
        protected override void OnPropertyChanged(string propertyName)
        {
            if (!string.IsNullOrEmpty(propertyName))
            {
                base.OnPropertyChanged(propertyName);
                IsModified = !IsNew;
            }
        }
        #endregion

        #region Rules
        /// <summary>
        /// Adds nothing to the base collection.
        /// </summary>
        public override BrokenRulesCollection BrokenRulesCollection
        {
            get
            {
                return base.BrokenRulesCollection;
            }
        }

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Fails with an error only when the result is not an exception, the order requires a body
        /// location and no site code is set; an exception never needs a site.
        /// </summary>
        protected static bool BodyLocationRequired(object sender, RuleArgs args)
        {
            TreatmentResult result = (TreatmentResult)sender;
            if (!result.IsException && result.RecordBodyLocation && string.IsNullOrEmpty(result.BodyLocationCode))
            {
                args.Description = "Site must be specified.";
                args.Severity = RuleSeverity.Error;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Fails when the result is flagged as an exception but its text is empty. For example, a
        /// result from CreateException with no TreatmentException assigned has IsException true and
        /// an empty Exception, so the rule reports an error.
        /// </summary>
        private static bool ExceptionReasonIsValid(object sender, RuleArgs args)
        {
            TreatmentResult result = (TreatmentResult)sender;

            if (result.IsException)
            {
                if (result.Exception.Length == 0)
                {
                    args.Description = "Exception needs to be specified.";
                    args.Severity = RuleSeverity.Error;
                    return false;
                }
            }

            return true;
        }
        #endregion

        #region Factory Methods
        /// <summary>
        /// Builds a new non-exception result through DataPortal.Create. That call reaches
        /// DataPortal_Create, which can throw InformationalException when the schedule was already
        /// administered. Afterwards the method stores the schedule id (null for Guid.Empty), the
        /// body-location flag and the current time as the administered time.
        /// </summary>
        internal static TreatmentResult CreateResult(Guid patientGuid,
                            Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid, PickListItem.PickListTypeEnum treatmentType,
                            bool recordBodyLocation, bool recordData, bool isSlidingScale, bool isPRN, bool isStockItem)
        {
            TreatmentResult newResult = DataPortal.Create<TreatmentResult>(
                new CreationCriteria(patientGuid, treatmentGuid, scheduleGuid, splitGuid,
                    treatmentType, false, recordBodyLocation, recordData, isSlidingScale, isPRN, isStockItem));

            newResult.ScheduledGUID = scheduleGuid != Guid.Empty ? scheduleGuid : (Guid?)null;
            newResult._recordBodyLocation = recordBodyLocation;
            newResult._administeredTime = DateTime.Now;
            return newResult;
        }

        internal static TreatmentResult CreateResultLocal(Guid patientGuid,
                            Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid, PickListItem.PickListTypeEnum treatmentType,
                            bool recordBodyLocation, bool recordData, bool isSlidingScale, bool isPRN, bool isStockItem)
        {
            // Follows the same steps as CreateResult, but constructs the object and calls
            // DataPortal_Create in-process instead of going through DataPortal.Create.
            TreatmentResult newResult = new TreatmentResult();
            CreationCriteria criteria =
                new CreationCriteria(patientGuid, treatmentGuid, scheduleGuid, splitGuid, treatmentType, false,
                                     recordBodyLocation, recordData, isSlidingScale, isPRN, isStockItem);
            
            newResult.DataPortal_Create(criteria);

            newResult.ScheduledGUID = scheduleGuid != Guid.Empty ? scheduleGuid : (Guid?)null;
            newResult._recordBodyLocation = recordBodyLocation;
            newResult._administeredTime = DateTime.Now;
            return newResult;
        }

        /// <summary>
        /// Creates an exception result: body location is not recorded, the stock flag is false, and
        /// DataPortal_Create skips the uniqueness check. Unlike the other factories it leaves
        /// ScheduledGUID as DataPortal_Create set it and only stamps the administered time.
        /// </summary>
        internal static TreatmentResult CreateException(Guid patientGuid,
                Guid treatmentGuid, Guid scheduleGuid, Guid splitGuid, PickListItem.PickListTypeEnum treatmentType,
                bool recordData, bool isSlidingScale, bool isPRN)
        {
            TreatmentResult newResult = DataPortal.Create<TreatmentResult>(
                    new CreationCriteria(patientGuid, treatmentGuid, scheduleGuid, splitGuid,
                        treatmentType, true, false, recordData, isSlidingScale, isPRN, false));
            newResult._administeredTime = DateTime.Now;
            return newResult;
        }

        internal static TreatmentResult GetResult(Guid treatmentResultGuid, bool fetchLocal)
        {
            return GetResult(treatmentResultGuid, fetchLocal, null);
        }
        /// <summary>
        /// With fromArchive true, the row is read straight from TreatmentResultArchive and copied
        /// into a new result that keeps the archive reference, so later updates and deletes go to
        /// the archive. A null or false fromArchive runs the normal fetch, and DataPortal_Fetch
        /// still falls back to the archive when the main row is missing.
        /// </summary>
        internal static TreatmentResult GetResult(Guid treatmentResultGuid, bool fetchLocal, bool? fromArchive)
        {
            if (fromArchive.HasValue && fromArchive.Value)
            {
                TreatmentResultArchive archive = DataPortal.Fetch<TreatmentResultArchive>(
                    new IdentityCriteria(typeof(TreatmentResultArchive), treatmentResultGuid) { PreferFetchLocal = fetchLocal });

                TreatmentResult result = new TreatmentResult();
                result.CloneFromArchive(archive);
                return result;
            }
            
            return DataPortal.Fetch<TreatmentResult>(new IdentityCriteria(typeof(TreatmentResult), treatmentResultGuid) 
                                { PreferFetchLocal = fetchLocal });
        }

        internal static TreatmentResult GetTreatmentResult(Guid treatmentGuid, DateTime scheduledTime, bool fetchLocal)
        {
            // The time is given Unspecified kind before filtering, and the filter matches both the
            // treatment id and that exact scheduled time.
            var filter = ExtraFilter.And(ExtraFilter.Equals<Guid>("TreatmentGuid", treatmentGuid),
                                         ExtraFilter.Equals<DateTime>("ScheduledTime", DateTime.SpecifyKind(scheduledTime, DateTimeKind.Unspecified)));

            TreatmentResult result = DataPortal.Fetch<TreatmentResult>(
                new IdentityCriteria(typeof(TreatmentResult))
                {
                    PreferFetchLocal = fetchLocal,
                    Filter = filter
                }
                );

            // A fetched result whose AdministeredTime is DateTime.MinValue is returned as null to
            // the caller.
            if (result.AdministeredTime == DateTime.MinValue)
                return null;

            return result;
        }
        #endregion

        #region Data Access Methods
        /// <summary>
        /// Saves the result first and then uses its _guid for the related records, all in the same
        /// session. The inventory log receives the guid and the type name as its reference, the
        /// selection and warning logs receive the result id, and every intervention receives
        /// ResultGUID before its list is saved. The task is saved last, and any member that is null
        /// is skipped.
        /// </summary>
        public override void Save(NHibernate.ISession session)
        {
            try
            {
                base.Save(session);

                if (_inventoryLogCommand != null)
                {
                    _inventoryLogCommand.ReferenceGUID = _guid;
                    _inventoryLogCommand.ReferenceType = GetType().ToString();
                    _inventoryLogCommand.Log(session);
                }

                if (_medSelectionLogCommand != null)
                {
                    _medSelectionLogCommand.ResultGUID = _guid;
                    _medSelectionLogCommand.Log(session);
                }

                if (_warningsLogCommand != null)
                {
                    _warningsLogCommand.TreatmentResultId = _guid;
                    _warningsLogCommand.Log(session);
                }

                if (_interventionsResultList != null)
                {
                    foreach (BehaviorTreatmentResultIntervention item in _interventionsResultList)
                    {
                        item.ResultGUID = _guid;
                    }
                    _interventionsResultList.Save(session);
                }

                if (_task != null)
                    _task.Save(session);
            }
            catch
            {
                throw;
            }
        }

        public override TreatmentResult Save()
        {
            // Session data is stamped and _vitalsResults is rebuilt from the six vital slots
            // before the base save, so DataPortal_Insert and DataPortal_Update log the current
            // readings.
            InitClientSessionData();

            _vitalsResults = GetVitalsData(_vitalsResults);
            return base.Save();
        }

        /// <summary>
        /// Prepares the result exactly like Save, then records the save time and hands the object
        /// to RemoteSaveCommand with 60000 as its second argument.
        /// </summary>
        public TreatmentResult SaveRemote()
        {
            InitClientSessionData();

            _vitalsResults = GetVitalsData(_vitalsResults);

            _savedDateTime = DateTime.Now;
            return GalsaNex.Objects.Commands.RemoteSaveCommand<TreatmentResult>.Save(this, 60000);
        }

        /// <summary>
        /// Runs the same steps as Save.
        /// </summary>
        public TreatmentResult SaveNormal()
        {
            InitClientSessionData();

            _vitalsResults = GetVitalsData(_vitalsResults);
            return base.Save();
        }

        /// <summary>
        /// Captures the current client session id and whether the client is offline, for the
        /// SessionGUID and IsOfflineResult columns. On the server it only writes a trace line and
        /// leaves both fields as they were, which matters because both fields are part of the
        /// serialized state.
        /// </summary>
        private void InitClientSessionData()
        {
            if (EnvironmentInfo.IsRunningOnServer)
            {
                Trace.WriteLine("Method 'TreatmentResult.InitSessionData' is not accessible on the GalsaNex remoting server.");
                return;
            }

            _sessionGuid = Common.ClientSessionData.CurrentSessionGUID;
            _isOfflineResult = GalsaNex.Objects.Offline.OfflineMonitor.CurrentlyOffline;
        }

        public override void Delete()
        {
            // Sets IsModified (true only when the result is not new) before the base deletion
            // runs.
            IsModified = !IsNew;
            base.Delete();
        }

        /// <summary>
        /// When NHibernate reports the row missing from the main table, the same criteria fetch it
        /// from TreatmentResultArchive. The archive object is kept in _archiveData, which redirects
        /// later updates and deletes to the archive.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                base.DataPortal_Fetch(criteria);
            }
            catch (NHibernate.ObjectNotFoundException)
            {
                _archiveData = DataPortal.Fetch<TreatmentResultArchive>(criteria);
                CloneFromArchive(_archiveData);
            }
        }

        /// <summary>
        /// For an archive-backed result, the current values are copied back, the archive row is
        /// deleted and saved, and change tracking is logged here with "D"; otherwise the base
        /// delete runs. In both cases a pending inventory log is written afterwards through its own
        /// Log() call, without a session.
        /// </summary>
        protected override void DataPortal_DeleteSelf()
        {
            if (_archiveData != null)
            {
                CloneToArchive(_archiveData);
                _archiveData.Delete();
                _archiveData.Save();

                LogChangeTracking("D");
            }
            else
            {
                base.DataPortal_DeleteSelf();
            }

            if (_inventoryLogCommand != null)
            {
                _inventoryLogCommand.ReferenceGUID = _guid;
                _inventoryLogCommand.ReferenceType = GetType().ToString();
                _inventoryLogCommand.Log();
            }
        }

        /// <summary>
        /// Criteria-based delete: an archive-backed result deletes the archive row without copying
        /// values back or logging change tracking.
        /// </summary>
        protected override void DataPortal_Delete(object criteria)
        {
            if (_archiveData != null)
            {
                _archiveData.Delete();
                _archiveData.Save();
            }
            else
            {
                base.DataPortal_Delete(criteria);
            }
        }

        /// <summary>
        /// An archive-backed result is written back through CloneToArchive and logged with "U";
        /// otherwise the base update runs. In either case the vital readings are then updated
        /// against the existing patient vitals.
        /// </summary>
        protected override void DataPortal_Update()
        {
            if (_archiveData != null)
            {
                CloneToArchive(_archiveData);
                _archiveData.Save();

                LogChangeTracking("U");
            }
            else
            {
                base.DataPortal_Update();
            }

            InsertUpdateVitalSigns(_vitalsResults, true, _patientGuid, _treatmentGuid, _guid, _contactGUID, AdministeredTime);
        }

        /// <summary>
        /// Passes IsModified to the base insert, then logs the vital readings as new patient
        /// vitals.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            base.DataPortal_Insert(IsModified);

            InsertUpdateVitalSigns(_vitalsResults, false, _patientGuid, _treatmentGuid, _guid, _contactGUID, AdministeredTime);
        }

        /// <summary>
        /// Does nothing for a null list or an empty patient id. Each reading is either updated in
        /// place by result id or logged as new with the treatment id; the contact id serves as
        /// caregiver and, on insert, is passed again in a later argument.
        /// </summary>
        private static void InsertUpdateVitalSigns(MobileList<VitalsResult> vitalsReults, bool update, 
                                Guid patientGuid, Guid treatGUID, Guid resultGuid, Guid contactGuid, DateTime enteredTime)
        {
            if (vitalsReults == null)
                return;

            if (patientGuid != Guid.Empty)
                foreach (var v in vitalsReults)
                {
                    if (update)
                        LogPatientVitalCommand.UpdateExisting(patientGuid, v.Name, v.RawValue, v.NumVal1, v.NumVal2, contactGuid, resultGuid, enteredTime);
                    else
                        LogPatientVitalCommand.LogForPatient(patientGuid, v.Name, v.RawValue, v.NumVal1, v.NumVal2, contactGuid, resultGuid, treatGUID, enteredTime, contactGuid, null);
                }
        }
        #endregion
        
        #region Vitals Data
        /// <summary>
        /// Static, so every result shares it. GetVitalsData reads it for lookups and parsing, so it
        /// has to be set on the client before a result that requires vitals is saved.
        /// </summary>
        public static VitalSignsProviderBase VitalSignsProvider { get; set; }
        /// <summary>
        /// Turns the six name and text slots into VitalsResult rows. On the server it returns the
        /// given list unchanged, and when vitals are not required it returns an empty list. A slot
        /// with a blank name is skipped, and so is a name the provider does not know.
        /// </summary>
        private MobileList<VitalsResult> GetVitalsData(MobileList<VitalsResult> currentVitalsResult)
        {
            if (EnvironmentInfo.IsRunningOnServer)
            {
                Trace.WriteLine("Method 'TreatmentResult.GetVitalsData' is not accessible on the GalsaNex remoting server.");
                return currentVitalsResult;
            }

            if (!RequireVitals)
                return new MobileList<VitalsResult>();

            // With an exception recorded, readings that are blank or fail to parse are dropped.
            // Without one, every known vital is kept, even when its numbers are null.
            bool ignoreInvalid = !string.IsNullOrWhiteSpace(Exception);

            var provider = VitalSignsProvider;
            MobileList<VitalsResult> col = new MobileList<VitalsResult>();
            for (int i = 0; i < VitalNames.Length; i++)
            {
                string name = VitalNames[i];
                string signs = VitalSigns[i];
                if (!string.IsNullOrWhiteSpace(name))
                {
                    var vital = provider.LookupVitalSign(name);
                    // Starts as "text is present". For a single-value vital a failed parse does
                    // not clear it, so non-numeric text is still kept, with NumVal1 null.
                    bool parsedWithSuccess = !string.IsNullOrWhiteSpace(signs);
                    if (vital != null)
                    {
                        decimal val = decimal.MinusOne;
                        decimal? numVal = null;
                        decimal? numVal2 = null;

                        // A two-part vital is split by the provider, and each half is parsed
                        // separately and capped at 999999999. For example, halves "1200000000" and
                        // "80" give NumVal1 999999999 and NumVal2 80, while a half that fails to
                        // parse clears parsedWithSuccess.
                        if (vital.RequireTwo)
                        {
                            var tuple = provider.ParseValueForVitalIn2Control(signs);
                            if (decimal.TryParse(tuple.Item1, out val))
                                numVal = Math.Min(val, 999999999);
                            else
                                parsedWithSuccess = false;

                            if (decimal.TryParse(tuple.Item2, out val))
                                numVal2 = Math.Min(val, 999999999);
                            else
                                parsedWithSuccess = false;
                        }
                        else if (decimal.TryParse(signs, out val))
                        {
                            // A single-value reading is stored exactly as parsed, without the cap.
                            numVal = val;
                        }

                        // Example: with Exception "Refused" and a blank slot, the reading is
                        // skipped, while with no exception the same slot is added with a blank
                        // RawValue and both numbers null. The stored name is the provider's code,
                        // not the slot's display name.
                        if (parsedWithSuccess || !ignoreInvalid)
                            col.Add(
                            new VitalsResult()
                            {
                                Name = vital.Code,
                                RawValue = signs,
                                NumVal1 = numVal,
                                NumVal2 = numVal2
                            }
                            );
                    }
                }
            }
            return col;
        }
        #endregion

        #region Interventions
        /// <summary>
        /// Loaded on first access by this result's id; before an id is assigned, that lookup uses
        /// Guid.Empty.
        /// </summary>
        public BehaviorTreatmentResultInterventions InterventionsResultList
        {
            get
            {
                if (_interventionsResultList == null)
                    _interventionsResultList = BehaviorTreatmentResultInterventions.Get((Guid)GetIdValue());

                return _interventionsResultList;
            }
        }

        /// <summary>
        /// Marks the result dirty so that a later save reaches Save(session), which stamps the
        /// result id on the list and saves it.
        /// </summary>
        public void AddInterventionResult(BehaviorTreatmentResultIntervention newResult)
        {
            InterventionsResultList.Add(newResult);
            MarkDirty();
        }

        public BehaviorTreatmentResultIntervention CreateIntervention()
        {
            return BehaviorTreatmentResultIntervention.CreateChild();
        }

        /// <summary>
        /// Stamps every intervention with the given result id, then saves the list on its own,
        /// outside any session. Reading InterventionsResultList loads the list first if needed.
        /// </summary>
        internal void SaveInterventionsResultList(Guid resultGuid)
        {
            foreach (BehaviorTreatmentResultIntervention item in InterventionsResultList)
            {
                item.ResultGUID = resultGuid;
            }
            InterventionsResultList.Save();
        }

        /// <summary>
        /// Marks the result dirty so that the cleared list is part of the next save.
        /// </summary>
        public void ClearInterventions()
        {
            InterventionsResultList.Clear();
            MarkDirty();
        }
        #endregion

        #region Uploader
        /// <summary>
        /// Results go to the local cache only to be uploaded; they are read back as list rows
        /// (TreatmentResultList), never as a TreatmentResult.
        /// </summary>
        public TreatmentResult FromLocalItemCache(Core.Offline.UploadCache.ICachedItem item)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Flattens the result and its attached records into upload-cache items. The ResultData
        /// comes first, followed by an InventoryData, a SelectionData and one item per acknowledged
        /// warning, each only when present. Interventions travel inside ResultData rather than as
        /// separate list items.
        /// </summary>
        public Core.Offline.UploadCache.ICachedItem[] ToLocalItemCache()
        {
            InitClientSessionData();

            GalsaNex.Objects.Offline.UploadCache.ResultData data = new GalsaNex.Objects.Offline.UploadCache.ResultData();

            // An id is generated here when missing, so the result and every dependent item share
            // it; the id stays on the object for later calls.
            if (_guid == Guid.Empty)
                _guid = Database.GenerateCombGUID();

            data.GUID = _guid;
            data.IsNew = IsNew;

            data.PatientGUID = _patientGuid;
            data.AdditionalComments = _additionalComments;
            // Times go out with Unspecified kind, as GetTreatmentResult also uses when filtering
            // on ScheduledTime.
            data.AdministeredTime = DateTime.SpecifyKind(_administeredTime, DateTimeKind.Unspecified);
            data.BodyLocation = _bodyLocationCode;
            data.ContactGuid = _contactGUID;
            data.Doses = _dosesGiven;
            data.Exception = _exception;
            data.FromEBox = _fromEBox;
            data.Reason = _reasonGiven;
            data.Version = _recordVersion;
            data.ResultTypeCode = _resultTypeCode;
            data.ScheduledTime = DateTime.SpecifyKind(_scheduledTime, DateTimeKind.Unspecified);
            data.ScheduledTimeEnd = DateTime.SpecifyKind(_scheduledTimeEnd, DateTimeKind.Unspecified);
            data.ScheduleGuid = _scheduleGuid;
            data.SplitGuid = _splitGuid;
            data.TreatmentGuid = _treatmentGuid;

            data.TaskCompletionResults = _task == null ? null : _task.CompletionResults;

            // The vital fields are set only when RequireVitals holds; otherwise this method leaves
            // VitalsResults and Vital1 to Vital6 untouched.
            if (RequireVitals)
            {
                data.VitalsResults = GetVitalsData(_vitalsResults);
                data.Vital1 = _vital1;
                data.Vital2 = _vital2;
                data.Vital3 = _vital3;
                data.Vital4 = _vital4;
                data.Vital5 = _vital5;
                data.Vital6 = _vital6;
            }

            data.ScannedFlag = _scannedFlag;
            data.ElapsedSeconds = _elapsedSeconds;
            data.WitnessGuid = _witnessGuid;
            data.IsStockItem = _stockItem;
            data.SessionGuid = _sessionGuid;
            data.IsOfflineResult = _isOfflineResult;

            List<GalsaNex.Core.Offline.UploadCache.ICachedItem> list = new List<GalsaNex.Core.Offline.UploadCache.ICachedItem>();

            list.Add(data);

            if (_inventoryLogCommand != null)
            {
                // When an inventory log is attached, its witness replaces the one set above from
                // _witnessGuid. The InventoryData uses the treatment id as its GUID and the
                // remaining quantity (read through .Value) as current stock, and it is sent as an
                // existing row with version 1.
                data.NewInventoryQty = _inventoryLogCommand.RemainingQuantity;
                data.InventoryAmount = _inventoryLogCommand.Amount;
                data.WitnessGuid = _inventoryLogCommand.WitnessGUID;
                data.LogInventory = true;

                GalsaNex.Objects.Offline.UploadCache.InventoryData inventData = new GalsaNex.Objects.Offline.UploadCache.InventoryData();
                inventData.CurrentQuantity = _inventoryLogCommand.RemainingQuantity.Value;
                inventData.PatientGUID = _patientGuid;
                inventData.GUID = _treatmentGuid;
                inventData.IsNew = false;
                inventData.Version = 1;

                list.Add(inventData);
            }

            if (_medSelectionLogCommand != null)
            {
                // The selection status goes out twice: on the result data and as a separate
                // SelectionData linked by the result id.
                data.SelectionGUID = _medSelectionLogCommand.SelectionGUID;
                data.SelectionStatus = _medSelectionLogCommand.NewStatus;

                GalsaNex.Objects.Offline.UploadCache.SelectionData selData = new GalsaNex.Objects.Offline.UploadCache.SelectionData();

                selData.GUID = _medSelectionLogCommand.SelectionGUID;
                selData.PatientGUID = _patientGuid;
                selData.Status = _medSelectionLogCommand.NewStatus;
                selData.ResultGUID = this.Guid;
                selData.ItemGUID = _medSelectionLogCommand.GUID;

                list.Add(selData);

            }

            if (_warningsLogCommand != null)
            {
                // Stamping the result id also changes the attached command itself; each warning
                // then becomes its own cache item.
                _warningsLogCommand.TreatmentResultId = _guid;

                foreach (var item in _warningsLogCommand.Warnings)
                {
                    list.Add(new GalsaNex.Objects.Offline.UploadCache.UserAcknowledgedWarningData(item));
                }
            }

            // Each call generates fresh intervention ids, so two calls produce different GUIDs for
            // the same interventions. Each outcome is sent as its ToString text.
            if (_interventionsResultList != null && _interventionsResultList.Count > 0)
            {
                List<GalsaNex.Objects.Offline.UploadCache.InterventionData> interData = new List<GalsaNex.Objects.Offline.UploadCache.InterventionData>();

                foreach (BehaviorTreatmentResultIntervention item in _interventionsResultList)
                {
                    interData.Add(
                        new GalsaNex.Objects.Offline.UploadCache.InterventionData
                        {
                            GUID = Database.GenerateCombGUID(),
                            ResultGUID = data.GUID,
                            InterventionGuid = item.InterventionGUID,
                            InterventionDescription = item.Description,
                            SideEffects = item.SideEffect,
                            SideEffectGuid = item.SideEffectGUID,
                            SeqNo = item.SeqNo,
                            IsMed = item.IsMed,
                            MedicationName = item.MedicationName,
                            Outcome = item.Outcome.ToString()
                        });
                }

                data.Interventions = interData.ToArray();
            }

            return list.ToArray();
        }
        #endregion

        #region Helpers
        /// <summary>
        /// Copies every persisted field from the archive row, turning a null patient id into
        /// Guid.Empty. It keeps the archive reference so that DataPortal_Update and the delete
        /// methods write there, and Init() runs last, once the fields are in place.
        /// </summary>
        private void CloneFromArchive(TreatmentResultArchive archive)
        {
            _guid = archive._guid;
            _additionalComments = archive._additionalComments;
            _administeredTime = archive._administeredTime;
            _bodyLocationCode = archive._bodyLocationCode;
            _contactGUID = archive._contactGUID;
            _dosesGiven = archive._dosesGiven;
            _exception = archive._exception;
            _fromEBox = archive._fromEBox;
            _isModified = archive._isModified;
            _reasonGiven = archive._reasonGiven;
            _recordVersion = archive._recordVersion;
            _resultTypeCode = archive._resultTypeCode;
            _scheduledTime = archive._scheduledTime;
            _scheduledTimeEnd = archive._scheduledTimeEnd;
            _scheduleGuid = archive._scheduleGuid;
            _splitGuid = archive._splitGuid;
            _treatmentGuid = archive._treatmentGuid;
            _vital1 = archive._vital1;
            _vital2 = archive._vital2;
            _vital3 = archive._vital3;
            _vital4 = archive._vital4;
            _vital5 = archive._vital5;
            _vital6 = archive._vital6;
            _scannedFlag = archive._scannedFlag;
            _elapsedSeconds = archive._elapsedSeconds;
            _witnessGuid = archive._witnessGuid;
            _patientGuid = archive._patientGuid ?? Guid.Empty;
            _stockItem = archive._stockItem;

            _archiveData = archive;

            Init();
        }

        /// <summary>
        /// Copies the values back to the archive, except the id, which the archive already holds.
        /// The archive is then marked dirty so that its Save treats it as changed.
        /// </summary>
        private void CloneToArchive(TreatmentResultArchive archive)
        {
            archive._additionalComments = _additionalComments;
            archive._administeredTime = _administeredTime;
            archive._bodyLocationCode = _bodyLocationCode;
            archive._contactGUID = _contactGUID;
            archive._dosesGiven = _dosesGiven;
            archive._exception = _exception;
            archive._fromEBox = _fromEBox;
            archive._isModified = _isModified;
            archive._reasonGiven = _reasonGiven;
            archive._recordVersion = _recordVersion;
            archive._resultTypeCode = _resultTypeCode;
            archive._scheduledTime = _scheduledTime;
            archive._scheduledTimeEnd = _scheduledTimeEnd;
            archive._scheduleGuid = _scheduleGuid;
            archive._splitGuid = _splitGuid;
            archive._treatmentGuid = _treatmentGuid;
            archive._vital1 = _vital1;
            archive._vital2 = _vital2;
            archive._vital3 = _vital3;
            archive._vital4 = _vital4;
            archive._vital5 = _vital5;
            archive._vital6 = _vital6;
            archive._scannedFlag = _scannedFlag;
            archive._witnessGuid = _witnessGuid;
            archive._elapsedSeconds = _elapsedSeconds;
            archive._patientGuid = _patientGuid;
            archive._stockItem = _stockItem;

            archive.MarkAsDirty();
        }

        /// <summary>
        /// Lists the persisted fields plus transient ones such as the task, interventions, archive
        /// reference, log commands, parsed vitals and vital names, so these travel with the object
        /// when it is passed as a mobile object. A newly added field needs its own entry here.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
            GetOrSet(info, "_administeredTime", ref _administeredTime, getState);
            GetOrSet(info, "_additionalComments", ref _additionalComments, getState);
            GetOrSet(info, "_exception", ref _exception, getState);
            GetOrSet(info, "_scheduleGuid", ref _scheduleGuid, getState);
            GetOrSet(info, "_bodyLocationCode", ref _bodyLocationCode, getState);
            GetOrSet(info, "_isModified", ref _isModified, getState);
            GetOrSet(info, "_contactGUID", ref _contactGUID, getState);
            GetOrSet(info, "_scheduledTimeEnd", ref _scheduledTimeEnd, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            GetOrSet(info, "_fromEBox", ref _fromEBox, getState);
            GetOrSet(info, "_reasonGiven", ref _reasonGiven, getState);
            GetOrSet(info, "_dosesGiven", ref _dosesGiven, getState);
            GetOrSet(info, "_vital1", ref _vital1, getState);
            GetOrSet(info, "_vital2", ref _vital2, getState);
            GetOrSet(info, "_vital3", ref _vital3, getState);
            GetOrSet(info, "_vital4", ref _vital4, getState);
            GetOrSet(info, "_vital5", ref _vital5, getState);
            GetOrSet(info, "_vital6", ref _vital6, getState);
            GetOrSet(info, "_resultTypeCode", ref _resultTypeCode, getState);
            GetOrSet(info, "_elapsedSeconds", ref _elapsedSeconds, getState);
            GetOrSet(info, "_scannedFlag", ref _scannedFlag, getState);
            GetOrSet(info, "_witnessGuid", ref _witnessGuid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_stockItem", ref _stockItem, getState);
            GetOrSet(info, "_task", ref _task, getState);
            GetOrSet(info, "_interventionsResultList", ref _interventionsResultList, getState);
            GetOrSet(info, "_isException", ref _isException, getState);
            GetOrSet(info, "_archiveData", ref _archiveData, getState);
            GetOrSet(info, "_treatmentException", ref _treatmentException, getState);
            GetOrSet(info, "_recordBodyLocation", ref _recordBodyLocation, getState);
            GetOrSet(info, "_reasonOfChanges", ref _reasonOfChanges, getState);
            GetOrSet(info, "_requireVitals", ref _requireVitals, getState);
            GetOrSet(info, "_createFollowup", ref _createFollowup, getState);
            GetOrSet(info, "_inventoryLogCommand", ref _inventoryLogCommand, getState);
            GetOrSet(info, "_medSelectionLogCommand", ref _medSelectionLogCommand, getState);
            GetOrSet(info, "_warningsLogCommand", ref _warningsLogCommand, getState);
            GetOrSet(info, "_vitalsResults", ref _vitalsResults, getState);
            GetOrSet(info, "_vitalName1", ref _vitalName1, getState);
            GetOrSet(info, "_vitalName2", ref _vitalName2, getState);
            GetOrSet(info, "_vitalName3", ref _vitalName3, getState);
            GetOrSet(info, "_vitalName4", ref _vitalName4, getState);
            GetOrSet(info, "_vitalName5", ref _vitalName5, getState);
            GetOrSet(info, "_vitalName6", ref _vitalName6, getState);
            GetOrSet(info, "_itemType", ref _itemType, getState);
            GetOrSet(info, "_sessionGuid", ref _sessionGuid, getState);
            GetOrSet(info, "_isOfflineResult", ref _isOfflineResult, getState);
        }

        /// <summary>
        /// Initializes a new result from CreationCriteria. The caregiver comes from the current
        /// thread's UserIdentity, and schedule and split ids are set only when non-empty, otherwise
        /// staying null. A non-exception result is checked for an earlier administration of the
        /// same schedule before the type code is set up.
        /// </summary>
        private void DataPortal_Create(object Criteria)
        {
            CreationCriteria criteria = (CreationCriteria)Criteria;

            _contactGUID = ((UserIdentity)System.Threading.Thread.CurrentPrincipal.Identity).ContactGUID;
            _patientGuid = criteria.PatientGuid;
            _treatmentGuid = criteria.TreatmentGuid;
            _stockItem = criteria.IsStockItem;
            if (criteria.ScheduleGuid != Guid.Empty)
                _scheduleGuid = criteria.ScheduleGuid;
            if (criteria.SplitGuid != Guid.Empty)
                _splitGuid = criteria.SplitGuid;

            if (!criteria.CreateException)
            {
                _recordBodyLocation = criteria.RecordBodyLocation;
                ValidateScheduledAdministrationUniqueness();
            }
            else
            {
                _isException = true;
            }

            // A PRN result has no schedule slot, so both scheduled times are set to
            // DateTime.MaxValue. Because the end is then no longer zero, a later ScheduledTime
            // change will not move it.
            if (criteria.IsPRN)
                _scheduledTime = _scheduledTimeEnd = DateTime.MaxValue;

            SetupResult(criteria.TreatmentType, criteria.CreateException, criteria.RecordData, criteria.IsPRN, criteria.IsSlidingScale);

            // Rules run once all fields are set, so each rule sees the final flags.
            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Runs only when a schedule id is set. It fetches the treatment's results from today's
        /// midnight to tomorrow's, keeps those with the same schedule id, and throws
        /// InformationalException on the first match. A match counts when it did not come from the
        /// upload cache, or when it did and was both scheduled and administered today.
        /// </summary>
        private void ValidateScheduledAdministrationUniqueness()
        {
            if (_scheduleGuid.HasValue)
            {
                List<TreatmentResultInfo> list = 
                      DataPortal.Fetch<GalsaNex.Objects.ReadOnly.TreatmentResultList>(
                        new GalsaNex.Objects.ReadOnly.TreatmentResultList.Criteria(
                            _treatmentGuid, DateTime.Today, DateTime.Today.AddDays(1))).ToList()
                                .Where(x => x.ScheduleGUID == _scheduleGuid).ToList();

                // The count in the message covers all matches, so 2 matches read "2 times" and 1
                // reads "1 time". The treatment description comes from the patient's active
                // orders.
                string times = list.Count == 1 ? "" : "s";
                var treat = DataPortal.Fetch<GalsaNex.Objects.ReadOnly.TreatmentList>(
                            new GalsaNex.Objects.ReadOnly.TreatmentList.ActiveOrdersCriteria(_patientGuid, false, false, false)).ToList()
                                .FirstOrDefault(x => x.GUID == _treatmentGuid);

                if (list.Count != 0)
                {
                    foreach (var item in list)
                    {
                        if (!item.FromUploadCache 
                            || ((item.FromUploadCache) && (
                               item.ScheduledTime >= DateTime.Today && item.AdministeredTime >= DateTime.Today)))
                            throw new InformationalException(
                            string.Format("Scheduled Medication {0} has already been administered {1} time{2}!", treat.Description, list.Count, times)
                            + Environment.NewLine + Environment.NewLine
                            + @"If physically administered multiple times you can click ""Back"", uncheck the medication, click ""Next >"" again and record it as an Exception."
                            + Environment.NewLine + Environment.NewLine
                            + @"If an Exception cannot be recorded, add a note to the existing administration via the History button of the medication."
                            + Environment.NewLine + Environment.NewLine
                            + @"If an Exception cannot be recorded or the Exception selected is not configured to decrease inventory, adjust the inventory via Medication Disposal.");
                    }
                }
            }
        }

        /// <summary>
        /// Sets the vital requirement, the item type and the two-letter type code. Sliding scale
        /// wins over PRN for medications, so isPRN and isSlidingScale both true give "SM", and a
        /// PRN physical treatment gives "PT". Vital-sign items always require vitals whatever
        /// recordData says, and a type without a branch leaves the code unchanged.
        /// </summary>
        internal void SetupResult(PickListItem.PickListTypeEnum treatType, bool createException, bool recordData, bool isPRN, bool isSlidingScale)
        {
            _requireVitals = recordData;
            _itemType = treatType;
            if (treatType == PickListItem.PickListTypeEnum.MedicationTreatment)
            {
                if (isSlidingScale)
                {
                    _resultTypeCode = TYPE_SLIDINGSCALE + TYPE_MEDICATION;
                }
                else
                {
                    _resultTypeCode = (isPRN ? TYPE_PRN : TYPE_ROUTINE) + TYPE_MEDICATION;
                }
            }
            else if (treatType == PickListItem.PickListTypeEnum.PhysicalTreatment)
            {
                _resultTypeCode = (isPRN ? TYPE_PRN : TYPE_ROUTINE) + TYPE_TREATMENT;
            }
            else if (treatType == PickListItem.PickListTypeEnum.VitalSignTreatment)
            {
                _resultTypeCode = (isPRN ? TYPE_PRN : TYPE_ROUTINE) + TYPE_VITAL;
                _requireVitals = true;
            }
            else if (treatType == PickListItem.PickListTypeEnum.BehaviorTreatment)
            {
                _resultTypeCode = (isPRN ? TYPE_PRN : TYPE_ROUTINE) + TYPE_BEHAVIOR;
            }
            else if (treatType == PickListItem.PickListTypeEnum.ADLTreatment)
            {
                _resultTypeCode = (isPRN ? TYPE_PRN : TYPE_ROUTINE) + TYPE_ADL;
            }
            else if (treatType == PickListItem.PickListTypeEnum.LabTreatment)
            {
                _resultTypeCode = (isPRN ? TYPE_PRN : TYPE_ROUTINE) + TYPE_LAB;
            }
        }

        /// <summary>
        /// NHibernate treats an empty GUID as unsaved and generates a comb GUID on insert;
        /// ToLocalItemCache generates one itself for offline saving.
        /// </summary>
        [NHibernate.Mapping.Attributes.Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [NHibernate.Mapping.Attributes.Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// NHibernate's version column. It is also sent to the upload cache and copied to and from
        /// the archive.
        /// </summary>
        [NHibernate.Mapping.Attributes.Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        [NHibernate.Mapping.Attributes.Property(4, Column = "TreatmentGUID", Type = "Guid", Access = "field")]
        private Guid _treatmentGuid;

        [NHibernate.Mapping.Attributes.Property(5, Column = "ScheduledTime", Type = "DateTime", Access = "field")]
        private DateTime _scheduledTime;

        [NHibernate.Mapping.Attributes.Property(6, Column = "AdministeredTime", Type = "DateTime", Access = "field")]
        private DateTime _administeredTime;

        [NHibernate.Mapping.Attributes.Property(11, Column = "ScheduleGUID", Type = "Guid", Access = "field")]
        private Guid? _scheduleGuid;

        [NHibernate.Mapping.Attributes.Property(Column = "BodyLocationCode", Type = "String", Length = 20, Access = "field", NotNull = false)]
        private string _bodyLocationCode;

        [NHibernate.Mapping.Attributes.Property(Column = "IsModified", Type = "Boolean", Access = "field")]
        private bool _isModified;

        [NHibernate.Mapping.Attributes.Property(Column = "ContactGUID", Type = "Guid", Access = "field")]
        private Guid _contactGUID;

        [NHibernate.Mapping.Attributes.Property(Column = "ScheduledTimeEnd", Type = "DateTime", Access = "field")]
        private DateTime _scheduledTimeEnd;

        [NHibernate.Mapping.Attributes.Property(Column = "SplitGUID", Type = "Guid", Access = "field")]
        private Guid? _splitGuid;

        [NHibernate.Mapping.Attributes.Property(Column = "FromEBox", Type = "Boolean", Access = "field")]
        private bool _fromEBox;

        [NHibernate.Mapping.Attributes.Property(Column = "Reason", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _reasonGiven;

        [NHibernate.Mapping.Attributes.Property(Column = "Doses", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _dosesGiven;

        [NHibernate.Mapping.Attributes.Property(Column = "VitalResult1", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _vital1;

        [NHibernate.Mapping.Attributes.Property(Column = "VitalResult2", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _vital2;

        [NHibernate.Mapping.Attributes.Property(Column = "VitalResult3", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _vital3;

        [NHibernate.Mapping.Attributes.Property(Column = "VitalResult4", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _vital4;

        [NHibernate.Mapping.Attributes.Property(Column = "VitalResult5", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _vital5;

        [NHibernate.Mapping.Attributes.Property(Column = "VitalResult6", Type = "String", Length = 255, Access = "field", NotNull = false)]
        private string _vital6;

        /// <summary>
        /// Holds the two-letter code from SetupResult, which Type, IsPRN and IsSlidingScale decode.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "ResultTypeCode", Type = "String", Length = 2, Access = "field", NotNull = false)]
        private string _resultTypeCode;

        [NHibernate.Mapping.Attributes.Property(Column = "ElapsedSeconds", Type = "Int16", Access = "field", NotNull = false)]
        private short _elapsedSeconds;

        [NHibernate.Mapping.Attributes.Property(Column = "ScannedFlag", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _scannedFlag;

        [NHibernate.Mapping.Attributes.Property(Column = "WitnessGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _witnessGuid;

        /// <summary>
        /// The field is not nullable, so CloneFromArchive maps a null archive value to Guid.Empty;
        /// InsertUpdateVitalSigns skips logging while it is empty.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "PatientGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Guid _patientGuid;

        [NHibernate.Mapping.Attributes.Property(Column = "IsStockItem", Type = "Boolean", Access = "field")]
        private bool? _stockItem;

        /// <summary>
        /// Filled by InitClientSessionData on the client before every save path and before
        /// ToLocalItemCache.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column = "SessionGUID", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _sessionGuid;

        [NHibernate.Mapping.Attributes.Property(Column = "IsOfflineResult", Type = "Boolean", Access = "field", NotNull = false)]
        private bool? _isOfflineResult;

        [NHibernate.Mapping.Attributes.Property(8, Column = "AdditionalComments", Type = "StringClob", Length = 255, Access = "field")]
        private string _additionalComments = string.Empty;

        /// <summary>
        /// Starts empty, so IsException depends on _isException until exception text is assigned.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(9, Column = "Exception", Type = "String", Access = "field")]
        private string _exception = string.Empty;

        /// <summary>
        /// Loaded lazily by _taskResult and saved by Save(session) when present.
        /// </summary>
        private Task _task;
        private BehaviorTreatmentResultInterventions _interventionsResultList;
        /// <summary>
        /// Starts empty and is rebuilt by GetVitalsData on each save path.
        /// </summary>
        private MobileList<VitalsResult> _vitalsResults = new MobileList<VitalsResult>();

        /// <summary>
        /// Set only by DataPortal_Create for results created as exceptions.
        /// </summary>
        private bool _isException;

        /// <summary>
        /// Non-null means this result lives in the archive table; update and delete consult it
        /// before the base methods.
        /// </summary>
        private TreatmentResultArchive _archiveData;

        private TreatmentExceptionInfo _treatmentException;

        private bool _recordBodyLocation;
        /// <summary>
        /// Named as NoteMember in the ChangeTracking attribute on the class.
        /// </summary>
        private string _reasonOfChanges;
        private bool _requireVitals;
        private bool _createFollowup;
        private Commands.MedInventoryLogCommand _inventoryLogCommand;
        private MedPassSelectionLogCommand _medSelectionLogCommand;
        private Commands.LogUserAcknowledgedWarningCommand _warningsLogCommand;
        /// <summary>
        /// Set by SetupResult and InitSettings and read through ItemType.
        /// </summary>
        private PickListItem.PickListTypeEnum _itemType;
        private string _vitalName1;
        private string _vitalName2;
        private string _vitalName3;
        private string _vitalName4;
        private string _vitalName5;
        private string _vitalName6;
        #endregion
    }
}
