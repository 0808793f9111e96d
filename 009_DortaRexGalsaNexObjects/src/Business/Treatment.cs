/*
 * Base class for patient orders: each field maps to a column of tblTreatment, and the public
 * properties read and write those fields through GetPropertyValue and SetPropertyValue. Child
 * schedules and splits load lazily by the order GUID, guarded by two loaded flags; Init(false)
 * loads them eagerly, and Save(ISession) clears the flags so the lists are fetched again after a
 * save. Save() stamps users and creation time, works out the split code and combined instructions,
 * and writes any pending review log; it then hands over to the base save, which calls
 * Save(ISession) to write the row, then splits, then schedules, then any queued wound link. Static
 * factories create the right subclass for a patient, template or merge and can mark the new order
 * for review. Two nested commands run direct SQL, and RegisterState lists every field that travels
 * with the object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;
using NHibernate;
using NHibernate.Mapping.Attributes;
using GalsaNex.Security;
using CriteriaBase = DortaRex.GalsaNex.Core.CriteriaBase;

namespace DortaRex.GalsaNex.Objects.Business
{

    /// <summary>
    /// Mapped to tblTreatment with OrderTypeCode as the discriminator column, so each concrete
    /// subclass supplies its own code through the abstract OrderTypeCode property.
    /// SelectBeforeUpdate and DynamicUpdate make NHibernate read the row before an update and write
    /// only the changed columns. The ChangeTracking attribute names fields by string, so renaming
    /// any field it lists means updating the attribute too.
    /// </summary>
    [Serializable()]
    [NHibernate.Mapping.Attributes.Class(0, Table = "tblTreatment", Lazy = false, SelectBeforeUpdate = true, DynamicUpdate = true)]
    [NHibernate.Mapping.Attributes.Discriminator(Column = "OrderTypeCode")]
    [ChangeTracking(Enabled = true, TypeName = "Treatment", ParentGUIDMember = "_parent", GUIDMember="_GUID", VersionMember = "_recordVersion", NoteMember = "_changeNote", WitnessGUIDMember = "_witnessGUID")]
    public abstract  class Treatment : BusinessBase<Treatment>, IVitalsToRecordObject, IRequiredChartingToRecordObject
    {
        #region NH BIND
        /// <summary>
        /// Primary key, filled by NHibernate's guid.comb generator on insert and written straight
        /// to the field; the public GUID property has no setter. AssignTemplateToPatient resets it
        /// and calls MarkNew so that the next save inserts a new row.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class="guid.comb")]
        protected Guid _GUID;

        /// <summary>
        /// NHibernate version column for optimistic concurrency; NHibernate raises it on each
        /// versioned update, and SetEndDateCommand raises it by hand, so copies loaded before that
        /// command carry an old version.
        /// </summary>
        [Version(1, Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32", UnsavedValue = "0")]
        protected int _recordVersion;

        /// <summary>
        /// Owning patient's GUID, exposed read-only as PatientGuid; only the factory methods,
        /// ActivateMergedOrderToPatient and AssignTemplateToPatient assign it.
        /// </summary>
        [Property(Column="PatientGUID", Type="Guid", Access="field")]
        protected Guid _parent;

        [Property(Column="Description", Type="String", Length=250, Access="field")]
        private string _description = string.Empty;

        /// <summary>
        /// Defaults to midnight of the day the object is built; StartDateActual prefers
        /// _startDateTimeOverride over this value whenever an override is set.
        /// </summary>
        [Property(Column=  "StartDate", Type="DateTime", Access="field")]
        private DateTime _startDateTime = DateTime.Now.Date;

        /// <summary>
        /// Default end comes from an empty SmartDate built with MaxDate. The EndDateTime getter
        /// returns null for any stored value that prints the same as DateTime.MaxValue, which is
        /// how an open end date is read back.
        /// </summary>
        [Property(Column="EndDate", Type="DateTime", Access="field")]
        private DateTime _endDateTime = new SmartDate(SmartDate.EmptyValue.MaxDate).Date;

        [Property(Column="BarCode", Type="String", Length=100, Access="field")]
        private string _barCode;
        
        [Property(Column="AltBarCode", Type="String", Length=200, Access="field")]
        private string _altBarCode;
        [Property(Column="NotScannable", Type="Boolean", Access="field")]
        private bool _notScannable;

        [Property(Column="Instructions", Type="StringClob", Length=1000, Access="field")]
        private string _Instructions = string.Empty;

        /// <summary>
        /// NHibernate's YesNo type stores this flag as a Y/N character column rather than a bit;
        /// the other YesNo-typed fields below are stored the same way.
        /// </summary>
        [Property(Column="SelfAdminister", Type="YesNo", Access="field")]
        private bool _selfAdminister = false;

        /// <summary>
        /// Starts as the full creation moment, time of day included, unlike _startDateTime, which
        /// is cut to the date.
        /// </summary>
        [Property(Column="InitialOrderDate", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _initialOrderDate = DateTime.Now;

        /// <summary>
        /// Legacy wait value. MinimumWaitHours reads it only when _minWaitMinutes is null: a value
        /// equal to PriorDefMarkerForMinWaitTime reads as no wait, and any other value is returned
        /// as it is, without unit conversion. No setter in this class writes it.
        /// </summary>
        [Property(Column = "MinimumWaitTime", Type = "Int64", Access = "field", NotNull=false)]
        private long? _MinimumWaitTime;

        /// <summary>
        /// Wait time in whole minutes; the MinimumWaitHours setter multiplies by 60 when writing
        /// and the getter divides by 60 when reading.
        /// </summary>
        [Property(Column = "MinWaitMinutes", Type="Int64", Access="field", NotNull=false)]
        private long? _minWaitMinutes;


        [Property(Column = "PharmacyRXCode", Type = "String", Length = 30, Access = "field")]
        private string _pharmacyRXCode;

        [Property(Column = "AltPharmacyRXCode", Type = "String", Length = 30, Access = "field")]
        private string _altPharmacyRXCode;

        [Property(Column = "PharmacyUniqueId", Type = "String", Length = 100, Access = "field")]
        private string _pharmacyUniqueId;

        [Property(Column="ImportNotes", Type="String", Length=255, Access="field")]
        private string _importNotes;

        [Property(Column = "NeedsReview", Type = "YesNo", Access = "field")]
        private bool _needsReview;

        [Property(Column = "NeedsAcknowledgement", Type = "YesNo", Access = "field")]
        private bool _needsAcknowledgement;

        /// <summary>
        /// Starts as the creation moment; the ChangeDateTime getter falls back to _startDateTime
        /// only while this is null.
        /// </summary>
        [Property(Column = "ChangeDateTime", Type = "DateTime", Access = "field")]
        private DateTime? _changeDateTime = DateTime.Now;

        [Property(Column = "ChangeType", Type = "String", Length = 255, Access = "field")]
        private string _changeType;

        [Property(Column = "ChangeDetails", Type="String", Length=255, Access="field")]
        private string _changeDetails;

        /// <summary>
        /// When set, EndDateActual and the date rules use it instead of _endDateTime; writes
        /// through EndDateOverride are refused while LockEndDate is true.
        /// </summary>
        [Property(Column = "EndDateOverride", Type = "DateTime", Access="field", NotNull=false)]
        private DateTime? _endDateTimeOverride;

        [Property(Column = "StartDateOverride", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _startDateTimeOverride;

        [Property(Column = "PRN", Type = "YesNo", Access = "field")]
        private bool _prn;

        [Property(Column = "DataToRecord", Type="String", Length=50, Access="field")]
        private string _dataToRecord = string.Empty;

        /// <summary>
        /// Stamped with the logged-in user's contact on every Save() and copied onto dirty splits
        /// and schedules, so each row records who last changed it.
        /// </summary>
        [Property(Column="UpdatedByContactGUID", Type="Guid", Access="field")]
        private Guid _updatedByContactGUID;

        /// <summary>
        /// Set by the factories, or by Save() on the first save if still empty;
        /// IsCreatedByCurrentUser compares it with the logged-in user.
        /// </summary>
        [Property(Column="CreatedByContactGUID", Type="Guid", Access="field")]
        private Guid _createdByContactGUID;

        [Property(Column="RecordBodyLocation", Type="YesNo", Access="field")]
        private bool _recordBodyLocation;

        [Property(Column="Diagnosis", Type="String", Length=40, Access="field") ]
        private string _diagnosis;

        [Property(Column="DiagnosisCode", Type="String", Length=10, Access="field")]
        private string _diagnosisCode;

        [Property(Column="RecordData", Type="Boolean", Access="field", NotNull=true)]
        private bool _recordData;

        /// <summary>
        /// Review type and status are held as strings and converted through
        /// TreatmentReview.ToReviewType and ToReviewStatus; only the review methods,
        /// MarkOrderAsNeedReview and the ReviewStatus setter change them.
        /// </summary>
        [Property(Column="ReviewType", Type="String", Length = 20, Access="field")]
        private string _reviewType=string.Empty;

        [Property(Column = "ReviewStatus", Type = "String", Length = 20, Access = "field")]
        private string _reviewStatus = string.Empty;

        [Property(Column="ReviewStatusDateTime", Type="DateTime", Access="field")]
        private DateTime? _reviewStatusDateTime;

        [Property(Column = "ReviewPendingDateTime", Type = "DateTime", Access="field")]
        private DateTime? _reviewPendingDateTime;

        [Property(Column="ReviewContactGUID", Type="Guid", Access="field")]
        private Guid _reviewContactGuid;

        /// <summary>
        /// Decides whether InstructionsActual returns _instructionsOverride; on update,
        /// FixOverrideBeforeSave fills or clears the override text to match this flag.
        /// </summary>
        [Property(Column="InstructionsOverriden", Type="Boolean", Access="field", NotNull=true)]
        private bool _instructionOverride;

        [Property(Column="IsTitleEditable", Type="Boolean", Access="field", NotNull=true)]
        private bool _isTileEditable;

        // used for > 2 data to record
        [Property(Column="DataToRecord2", Type="String", Length=50, Access="field")]
        private string _dataToRecord2;

        [Property(Column="DataToRecord3", Type="String", Length=50, Access="field")]
        private string _dataToRecord3;

        [Property(Column="DataToRecord4", Type="String", Length=50, Access="field")]
        private string _dataToRecord4;

        [Property(Column="DataToRecord5", Type="String", Length=50, Access="field")]
        private string _dataToRecord5;

        [Property(Column="DataToRecord6", Type="String", Length=50, Access="field")]
        private string _dataToRecord6;

        [Property(Column="NDC", Type="String", Length=20, Access="field")]
        private string _ndc;

        [Property(Column = "PassTypeCode", Type="String", Length=1, Access="field")]
        protected string _passTypeCode;

        [Property(Column="FacilityNote", Type="String", Length=1000, Access="field")]
        private string _facilityNote;

        /// <summary>
        /// Order hash bytes; the HashCode setter compares contents, so assigning an equal array
        /// does not mark the order changed.
        /// </summary>
        [Property(Column="OrderHash", Type="BinaryBlob", Access="field")]
        private byte[] _orderHash;

        [Property(Column="CalculatorXML", Type="String", Length=2000, Access="field")]
        private string _calculatorXml;

        [Property(Column="CreatedDateTime", Type="DateTime", Access="field", NotNull=false)]
        private DateTime? _createdDateTime;
        
        [Property(Column="InstructionsOverride", Type="String", Length=1000, Access="field")]
        private string _instructionsOverride;

        [Property(Column="OnMAR",Type="Boolean", Access="field", NotNull=true)]
        private bool _printOnMAR;

        [Property(Column="OnTAR",Type="Boolean", Access="field", NotNull=true)]
        private bool _printOnTAR;

        /// <summary>
        /// The only print flag that starts as true for a newly built order.
        /// </summary>
        [Property(Column="OnPO",Type="Boolean", Access="field", NotNull=true)]
        private bool _printOnPO=true;

        [Property(Column="DisableReasonFollowup", Type="Boolean", Access="field", NotNull=false)]
        private bool? _disableFollowup;

        [Property(Column="DisableReason", Type="Boolean", Access="field", NotNull=false)]
        private bool? _disableReason;

        /// <summary>
        /// The ActiveReorderGUID setter writes this field directly, without change notification.
        /// </summary>
        [Property(Column="ActiveReorderGUID", Type="Guid", Access="field", NotNull=false)]
        private Guid? _reorderGuid;

        /// <summary>
        /// Compact split summary written by ApplySplitType: "N" for no splits, or
        /// "S{routine}R{prn}P", for example "S2R1P" for two routine splits and one PRN split.
        /// IsSplitted, PRNSplitCount and RoutineSplitCount can read it without loading the split
        /// list.
        /// </summary>
        [Property(Column="SplitType", Type="String", Length=10, Access="field")]
        private string _splitType;
        
        [Property(Column="DispensableDrugID", Type="Int32", Access="field", NotNull=false)]
        private int? _drugId = null;

        [Property(Column= "RequireSecondSignature", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _requireSecondSignature;

        [Property(Column="RequireNote", Type="Boolean", Access="field")]
        private bool _requireNote;

        [Property(Column="CategoryGUID", Type="Guid", Access="field")]
        private Guid _categoryGUID;

        [Property(Column="RestrictedRoleList", Type="String", Length=1000, Access="field")]
        private string _restrictedRoleList;

        [Property(Column="OriginDate", Type="DateTime", Access="field", NotNull=false)]
        private DateTime? _originDate;

        [Property(Column="ShowAlertMinutes", Type="Int32", Access="field", NotNull=false)]
        private int? _alertMinutes;

        [Property(Column="IsFollowUpRequired", Type="Boolean", Access="field", NotNull=false)]
        private bool? _followUpRequired;

        [Property(Column="FollowUpMinutes", Type="Int32", Access="field")]
        private int _followUpMinutes;

        [Property(Column="FollowUpText", Type="String", Length=500, Access="field", NotNull=false)]
        private string _followUpText;

        [Property(Column="PrescriberId", Type="Guid", Access="field", NotNull=false)]
        private Guid? _prescriberId;

        [Property(Column="PrescriberName", Type="String", Length=50, Access="field", NotNull=false)]
        private string _prescriberName;

        [Property(Column="ExpirationDate", Type="DateTime", Access="field", NotNull=false)]
        private DateTime? _expireDate;

        /// <summary>
        /// Backs IsLocked; null is read as not locked.
        /// </summary>
        [Property(Column="IsAdministered", Type="Boolean", Access="field", NotNull=false)]
        private bool? _isAdministered;

        [Property(Column="IsStockItem", Type="Boolean", Access="field", NotNull=true)]
        private bool _isStockItem=false;

        /// <summary>
        /// Null stands for CycleFillType.UseDefault; the CycleType property converts in both
        /// directions.
        /// </summary>
        [Property(Column="CycleType", Type="Int16", Access="field", NotNull=false)]
        private short? _cycleType;

        [Property(Column="SiteRotationPattern", Type="String", Length=200, Access="field", NotNull=false)]
        private string _siteRotationPattern;

        [Property(Column="ResponsiblePartyType", Type="String", Length=50, Access="field", NotNull=false)]
        private string _responsiblePartyType;

        [Property(Column="ResponsiblePartyName", Type="String", Length=100, Access="field", NotNull=false)]
        private string _responsiblePartyName;

        [Property(Column="IsWoundOrder", Type="Boolean", Access="field", NotNull=true)]
        private bool _isWoundOrder;

        #region Med Book Drug Properties

        [Property(Column="DrugDatabase", Type="String", Length=20, Access="field", NotNull=false)]
        private string _drugDatabase;

        [Property(Column="MdDrugId", Type="String", Length=40, Access="field", NotNull=false)]
        private string _mdDrugId;

        #endregion

        [Property(Column = "RequireWoundObservation", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _requireWoundObservation;

        /// <summary>
        /// Holds "ChartingType;RefGuid" text that RequiredCharting and RequiredChartingRefId parse
        /// and rebuild; the two cache fields below hold the parsed parts.
        /// </summary>
        [Property(Column = "RequiredCharting", Type = "String", Length = 100, Access = "field")]
        private string _requiredCharting;



        /// <summary>
        /// Null is read as false by LockEndDate, so older rows without a value count as unlocked.
        /// </summary>
        [Property(Column="LockEndDate", Type="Boolean", Access="field", NotNull=false)]
        private bool? _lockEndDate;

        #endregion

        /// <summary>
        /// Type parsed from _requiredCharting; stays null until RequiredCharting is first read or
        /// set.
        /// </summary>
        private ChartingType? _requiredChartingType;
        /// <summary>
        /// GUID part of _requiredCharting; the RequiredCharting setter keeps it only for
        /// ChartingNote.
        /// </summary>
        private Guid? _requiredChartingRefId;
        /// <summary>
        /// Change note for change tracking; ReviewComment appends to it, and Save() empties it on
        /// the returned object through ChangeLogReason.
        /// </summary>
        protected string _changeNote;
        /// <summary>
        /// Top-level schedules; while _schedulesLoaded is false, the next TreatmentSchedule read
        /// replaces this list with a fetch by GUID.
        /// </summary>
        private TreatmentSchedules _treatmentSchedule;
        /// <summary>
        /// Written between the charting type and reference id in _requiredCharting; the parsers
        /// split on a literal ";", so both must stay the same character.
        /// </summary>
        public const string DATA_SEPERATOR = ";";
        /// <summary>
        /// Value for the TreatmentType column; when null, the Type property falls back to the
        /// runtime class name.
        /// </summary>
        private string _type;
        /// <summary>
        /// Cache for LastAdministered; once filled, even with DateTime.MinValue for "never given",
        /// it is not queried again for the life of the object.
        /// </summary>
        private DateTime? _lastAdministeredDateTime;
        /// <summary>
        /// Loaded flags for the two child lists: false makes TreatmentSchedule or TreatmentSplits
        /// fetch by GUID on the next read, and Save(ISession) resets both to false after writing.
        /// </summary>
        private bool _schedulesLoaded;
        private bool _splitsLoaded;
        /// <summary>
        /// Set by the ReviewStatus and ReviewContactGuid setters; Save() then logs a review entry
        /// and clears the flag before saving.
        /// </summary>
        private bool _logReviewOnSave;
        private RequestStatus? _logRequestStatusOnSave;
        /// <summary>
        /// Comment passed to the next review log entry; the setter also appends it to _changeNote.
        /// </summary>
        private string _reviewComment;
        private TreatmentSplits _treatmentSplits;
        /// <summary>
        /// Wound id queued by LinkToWound and used by Save(ISession) only after the treatment row
        /// has been written, then cleared.
        /// </summary>
        private Guid? _needToLinkToWoundId;
        /// <summary>
        /// Upper limit in years for end dates, checked by EndDateTooFarOut against the current
        /// clock at validation time.
        /// </summary>
        public const int MAX_YEARS_OUT = 50;
        /// <summary>
        /// Order suspension, filled lazily by SuspendInfo, by InitSuspension or by the setter.
        /// </summary>
        private TreatmentSuspension _suspendInfo;
        /// <summary>
        /// Filled only by LoadSelfAdministerSuspendInfo or the setter; unlike SuspendInfo it is not
        /// loaded on first read.
        /// </summary>
        private TreatmentSuspension _selfAdministerSuspendInfo;

        protected Treatment()
        {
            // Empty child lists are created but flagged as not loaded, so the first read of
            // TreatmentSchedule or TreatmentSplits still replaces them with a fetch by GUID;
            // IsValid and IsDirty see these empty lists until then.
            _treatmentSchedule = TreatmentSchedules.Create();
            _treatmentSplits = TreatmentSplits.Create();
            _schedulesLoaded = false;
            _splitsLoaded = false;
        }

        #region Business Properties
        /// <summary>
        /// Runtime-only switch with no column; ApplySplitInstructions treats an order with it set
        /// like a manual order when rebuilding Instructions from splits.
        /// </summary>
        private bool _pharmacyAllowManualSplits = false;
        public bool PharmacyAllowManualSplits
        {
            get { return _pharmacyAllowManualSplits; }
            set { _pharmacyAllowManualSplits = value; }
        }
        public static long PriorDefMarkerForMinWaitTime
        {
            get
            {
                //4 hours in Ticks.  
                //This is to indicate in the DB that Convert default value of 0 in a DB to stored value of max(clear)
                return 4L * 3600L * 10000000L;

            }
        }

        public Guid PatientGuid
        {
            get
            {
                return _parent;
            }
        }

        public Guid GUID
        {
            get
            {
                return _GUID;
            }
        }


        public string Description
        {
            get { return GetPropertyValue(_description); }
            set
            {
                SetPropertyValue(ref _description, value, "Description");
            }
        }

        public DateTime? StartDateTime
        {
            get
            {
                // SmartDate decides emptiness here: when it reports the stored date as empty the
                // property is null, otherwise the raw field is returned.
                DateTime value = GetPropertyValue(_startDateTime);
                SmartDate sd = new SmartDate(value, false);
                return sd.IsEmpty ? null : (DateTime?)_startDateTime;
            }
            set
            {
                // The setter reads value.Value, so assigning null throws
                // InvalidOperationException; callers must pass a date.
                SetPropertyValue(ref _startDateTime, value.Value, "StartDateTime");
            }
        }

        public bool IsNewOrder
        {
            get
            {
                // By default the cutoff is midnight seven days ago; with a current facility its
                // ShowNewFlagDateTime replaces it. The order is new if either its actual start or
                // its creation time falls after the cutoff, so an order started ten days ago but
                // created yesterday still counts as new under the default.
                DateTime cutoffOrderDate = DateTime.Today.AddDays(-7);
                if(EnvironmentInfo.CurrentFacility != null)
                {
                    cutoffOrderDate = EnvironmentInfo.CurrentFacility.ShowNewFlagDateTime;
                }

                return this.StartDateActual > cutoffOrderDate || ((CreatedDateTime.HasValue) && (CreatedDateTime.Value > cutoffOrderDate));
            }

        }
        

        public bool? DisableFollowup
        {
            get { return GetPropertyValue(_disableFollowup); }
            set
            {
                // GetValueOrDefault makes null and false compare equal, so switching between them
                // neither calls SetPropertyValue nor marks the property changed.
                if (_disableFollowup.GetValueOrDefault() == value.GetValueOrDefault()) return;
                SetPropertyValue(ref _disableFollowup, value, "DisableFollowup");
            }
        }
        
        public bool? DisableReason
        {
            get { return GetPropertyValue(_disableReason); }
            // Same rule as DisableFollowup: null and false are treated as the same value.
            set
            { if (_disableReason.GetValueOrDefault() == value.GetValueOrDefault()) return;
                SetPropertyValue(ref _disableReason, value, "DisableReason");
            }
        }


        public bool IsLocked
        {
            get
            {
                // Lock state lives in the IsAdministered column; AllowAddSplit refuses new splits
                // while it is true.
                return _isAdministered!=null && _isAdministered.Value;
            }
            set
            {
                SetPropertyValue(ref _isAdministered, value, "SchedulesLocked", true);
            }
        }

        public DateTime? EndDateTime
        {
            get
            {
                DateTime time = GetPropertyValue(_endDateTime);
                // Compares the printed forms, so any value that prints the same as
                // DateTime.MaxValue, even one that differs below the printed precision, is
                // reported as no end date.
                if (time.ToString() == DateTime.MaxValue.ToString()) return null;
                return time;
            }
            set
            {
                // Once LockEndDate is true, both EndDateTime and EndDateOverride throw instead of
                // changing; clearing IsEndDateOverridden also goes through EndDateOverride and so
                // throws too.
                if (this.LockEndDate)
                {
                    throw new Exception("The end date couldn't be changed after it was locked.");
                }

                // value.Value throws on null, so a cleared end date must be written as a date that
                // prints as DateTime.MaxValue, not as null.
                SetPropertyValue(ref _endDateTime, value.Value, "EndDateTime");
            }
        }

        public DateTime? EndDateOverride
        {
            get { return GetPropertyValue(_endDateTimeOverride); }
            set 
            {
                if (this.LockEndDate)
                {
                    throw new Exception("The end date couldn't be changed after it was locked.");
                }

                SetPropertyValue(ref _endDateTimeOverride, value, "EndDateOverride"); 
            }
        }

        public bool IsEndDateOverridden
        {
            get
            {
                return _endDateTimeOverride != null;
            }
            set
            {
                if (value)
                {
                    // Turning the override on when none exists sets it to today at the current
                    // whole hour, for example 14:00 when the clock reads 14:37; turning it on when
                    // one already exists keeps that value.
                    if (_endDateTimeOverride == null)
                    {
                        DateTime endDay=DateTime.Today;
                        EndDateOverride =endDay.AddHours(DateTime.Now.Hour);
                    }
                }
                else
                    EndDateOverride = null;
            }
        }


        public DateTime? StartDateOverride
        {
            get { return GetPropertyValue(_startDateTimeOverride); }
            set { SetPropertyValue(ref _startDateTimeOverride, value, "StartDateOverride"); }
        }

        public bool IsStartDateOverridden
        {
            get
            {
                return _startDateTimeOverride != null;
            }
            set
            {
                if (value)
                {
                    // Same rule as IsEndDateOverridden, but the start override has no lock check.
                    if (_startDateTimeOverride == null)
                    {
                        DateTime toDay=DateTime.Today;
                        StartDateOverride = toDay.AddHours(DateTime.Now.Hour);
                    }
                }
                else
                    StartDateOverride = null;
            }
        }

        public bool InstructionsOverriden
        {
            get
            {
                return GetPropertyValue(_instructionOverride);
            }
            set
            {
                SetPropertyValue(ref _instructionOverride, value, "InstructionsOverriden");
            }
        }

        public bool IsTitleEditable
        {
            get
            {
                return GetPropertyValue(_isTileEditable);
            }
            set
            {
                SetPropertyValue(ref _isTileEditable, value, "IsTitleEditable", false);
            }
        }
        public DateTime EndDateActual
        {
            get
            {
                // The override wins; otherwise _endDateTime is returned as stored, without the
                // null mapping the EndDateTime getter applies.
                if (this.EndDateOverride == null)
                {
                    return _endDateTime;
                }

                return this.EndDateOverride.Value;
            }
        }
        public DateTime StartDateActual
        {
            get
            {
                // The override wins over the stored start; IsNewOrder and StartDateGTEndDate both
                // use this value.
                if (this.StartDateOverride == null)
                {
                    return _startDateTime;
                }

                return this.StartDateOverride.Value;
            }
        }
        public string BarCode
        {
            get { return GetPropertyValue(_barCode); }
            set { SetPropertyValue(ref _barCode, value, "BarCode"); }
        }
        public string AltBarCode
        {
            get { return GetPropertyValue(_altBarCode); }
            set 
            {
                // Cut to 200 characters to match the AltBarCode column length before the value is
                // stored.
                if (!string.IsNullOrEmpty(value) && value.Length > 200)
                {
                    value = value.Substring(0, 200);
                }
                SetPropertyValue(ref _altBarCode, value, "AltBarCode");  
            }
        }
        public bool NotScannable
        {
            get { return GetPropertyValue(_notScannable); }
            set { SetPropertyValue(ref _notScannable, value, "NotScannable"); }
        }

        public string Instructions
        {
            get
            {
                return GetPropertyValue(_Instructions);
            }
            set
            {
                SetPropertyValue(ref _Instructions, value, "Instructions");
            }
        }

        public string InstructionsActual
        {
            get
            {
                // Without the override flag the base text is returned; with the flag but no
                // override text, it also falls back to Instructions.
                if (!this.InstructionsOverriden)
                    return Instructions;

                return InstructionsOverride ?? Instructions;
            }
        }
       
        public bool RecordBodyLocation
        {
            get
            {
                return GetPropertyValue(_recordBodyLocation);
            }
            set
            {
                SetPropertyValue(ref _recordBodyLocation, value, "RecordBodyLocation");
            }
        }

        public string Diagnosis
        {
            get
            {
                return GetPropertyValue(_diagnosis);
            }
            set
            {
                SetPropertyValue(ref _diagnosis, value, "Diagnosis");
            }
        }

        public string DiagnosisCode
        {
            get
            {
                return GetPropertyValue(_diagnosisCode);
            }
            set
            {
                SetPropertyValue(ref _diagnosisCode, value, "DiagnosisCode");
            }
        }

        public virtual bool RecordData
        {
            get
            {
                return GetPropertyValue(_recordData);
            }
            set
            {
                SetPropertyValue(ref _recordData, value, "RecordData");
            }
        }


        public string DataToRecord
        {
            get
            {
                return GetPropertyValue(_dataToRecord);
            }
            set
            {
                SetPropertyValue(ref _dataToRecord, value, "DataToRecord");
            }
        }

        public string DataToRecord2
        {
            get
            {
                return GetPropertyValue(_dataToRecord2);
            }
            set
            {
                SetPropertyValue(ref _dataToRecord2, value, "DataToRecord2");
            }
        }

        public string DataToRecord3
        {
            get
            {
                return GetPropertyValue(_dataToRecord3);
            }
            set
            {
                SetPropertyValue(ref _dataToRecord3, value, "DataToRecord3");
            }
        }

        public string DataToRecord4
        {
            get
            {
                return GetPropertyValue(_dataToRecord4);
            }
            set
            {
                SetPropertyValue(ref _dataToRecord4, value, "DataToRecord4");
            }
        }

        public string DataToRecord5
        {
            get
            {
                return GetPropertyValue(_dataToRecord5);
            }
            set
            {
                SetPropertyValue(ref _dataToRecord5, value, "DataToRecord5");
            }
        }

        public string DataToRecord6
        {
            get
            {
                return GetPropertyValue(_dataToRecord6);
            }
            set
            {
                SetPropertyValue(ref _dataToRecord6, value, "DataToRecord6");
            }
        }


        public abstract int DataToRecordCount { get; }

        /// <summary>
        /// Discriminator value from the subclass; GetEditRight and GetEditResultRight compare it
        /// against "M", "T" and "V".
        /// </summary>
        public abstract string OrderTypeCode { get; }


        public string NDC
        {
            get
            {
                return GetPropertyValue(_ndc);
            }
            set
            {
                // Dashes are stripped before storing, so "1234-5678-90" is kept as "1234567890";
                // Save(ISession) strips them again for values written straight to the field.
                SetPropertyValue(ref _ndc, FixNDC(value), "NDC");
            }
        }

        private string FixNDC(string rawNdc)
        {
            // Null or empty input, and input without a dash, is returned unchanged.
            if (!string.IsNullOrEmpty(rawNdc) && rawNdc.Contains("-"))
            {
                return rawNdc.Replace("-", "");
            }
            return rawNdc;
        }

        public string FacilityNote
        {
            get
            {
                return GetPropertyValue(_facilityNote);
            }
            set
            {
                SetPropertyValue(ref _facilityNote, value, "FacilityNote");
            }
        }

        public byte[] HashCode
        {
            get
            {
                return GetPropertyValue(_orderHash);
            }
            set
            {
                // Arrays are compared by their BitConverter hex strings, so only a switch between
                // null and non-null or a real byte difference reaches SetPropertyValue.
                if ((_orderHash == null) && (value != null) || ((_orderHash != null) && ((value == null) || (BitConverter.ToString(_orderHash) != BitConverter.ToString(value)))))
                {
                    SetPropertyValue(ref _orderHash, value, "HashCode", false);
                }
            }
        }

        public string CalculatorXML
        {
            get
            {
                return GetPropertyValue(_calculatorXml);
            }
            set
            {
                SetPropertyValue(ref _calculatorXml, value, "CalculatorXML", false);
            }
        }

        public CalculatorList Calculators
        {
            get
            {
                // A new CalculatorList is parsed from CalculatorXML on every read, so changes to
                // the returned list do not change the stored XML.
                return new CalculatorList(CalculatorXML);
            }
        }

		public TreatmentSuspension SuspendInfo
		{
			get
			{
                // With a patient, the order's suspension history for today is fetched and
                // InitSuspension picks the current one; without a patient a blank
                // TreatmentSuspension is used. The result is cached until the setter replaces it.
                if (_suspendInfo == null) //if null - get from patient      
                {
                    if (this.PatientGuid != Guid.Empty)
                    {
                        TreatmentSuspensions historicalList =
                            TreatmentSuspensions.GetHistory(SuspensionType.Order,
                            this.PatientGuid, this.GUID, DateTime.Today);
                        InitSuspension(historicalList, false);
                    }
                    else
                        _suspendInfo = new TreatmentSuspension();  
                }
                return _suspendInfo;
			}
			set
			{
				_suspendInfo = value;
			}
		}

        internal void InitSuspension(TreatmentSuspensions list, bool isAllPatientItems)
        {
            // With isAllPatientItems false the list is this order's own history and only its last
            // entry is checked; with true the list may hold other orders' suspensions, so the last
            // one for this order or with no order at all is taken. Either pick is kept only while
            // its end is after now; for example a suspension that ended yesterday is skipped.
            if (list != null && list.Count > 0)
            {
                if (isAllPatientItems == false)
                {
                    TreatmentSuspension suspendInfo = list[list.Count - 1];
                    if (suspendInfo.EndDateTime > DateTime.Now)
                        _suspendInfo = suspendInfo;
                }
                else
                {
                    TreatmentSuspension currentSuspension = list.LastOrDefault(x => x.TreatmentGUID == this.GUID || x.TreatmentGUID == null);
                    if (currentSuspension != null && currentSuspension.EndDateTime > DateTime.Now)
                    {
                        _suspendInfo = currentSuspension;
                    }
                }
            }
            //if fetch was failed
            if (_suspendInfo == null)
                _suspendInfo = TreatmentSuspension.Create(this, SuspensionType.Order);
            
        }

		public bool IsSuspended
		{
			get
			{
				// A suspension still marked IsNew does not count whatever its dates; a saved one
				// must also report IsActive.
				return SuspendInfo != null && SuspendInfo.IsNew == false && SuspendInfo.IsActive;
			}
		}

		public int RecordVersion
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _recordVersion;
			}
		}
        #region NHib Bind Properties  
        /// <summary>
        /// Mapped through the property to the TreatmentType column; when nothing was loaded into
        /// _type, the runtime class name is what gets written.
        /// </summary>
        [NHibernate.Mapping.Attributes.Property(Column="TreatmentType", Type="String", Length=255)]
		internal string Type
		{
			get 
			{
				return _type ?? this.GetType().Name;
			}
			set 
			{
				_type = value; 
			}
		}
        #endregion
        #endregion

        public TreatmentSchedules TreatmentSchedule
        {
            get
            {
                // First read after construction, a reset or a save fetches the schedules by GUID
                // and marks them loaded; later reads return the same list.
                if(_treatmentSchedule == null || !_schedulesLoaded)
                {
                    _treatmentSchedule = TreatmentSchedules.Get(GUID);
                    _schedulesLoaded = true;
                }
                return _treatmentSchedule;
            }
        }


        public decimal? MinimumWaitHours
        {
            get
            {
                // Minutes take priority: 90 stored minutes read as 1.5 hours. Without minutes, a
                // legacy value equal to PriorDefMarkerForMinWaitTime reads as null, and any other
                // legacy value is returned without conversion.
                if (_minWaitMinutes.HasValue)
                    return (decimal?)_minWaitMinutes / (decimal)60.0;

                else if (_MinimumWaitTime.HasValue && _MinimumWaitTime.Value == PriorDefMarkerForMinWaitTime)
                    return null;
                else
                    return (_MinimumWaitTime == null) ? (decimal?)null : (decimal?)_MinimumWaitTime;
            }
            set
            {
                long? result = null;
                // Hours become minutes and the cast drops fractions: 1.5 gives 90 and 1.25 gives
                // 75, while 0.01 hours gives 0.6 minutes and is stored as 0.
                if (value != null)
                    result = (long)(value.Value * 60);
                SetPropertyValue(ref _minWaitMinutes, result, "MinWaitMinutes", true);
            }
        }
        public bool SelfAdminister
        {
            get
            {
                return GetPropertyValue(_selfAdminister);
            }
            set
            {
                SetPropertyValue(ref _selfAdminister, value, "SelfAdminister");
            }
        }


        public TreatmentSuspension SelfAdministerSuspendInfo
        {
            get
            {
                return _selfAdministerSuspendInfo;
            }
            set
            {
                _selfAdministerSuspendInfo = value;
            }
        }

        public void LoadSelfAdministerSuspendInfo(bool selfAdminAtTheMoment)
        {
            // The last self-administered suspension in today's history is the reference. When not
            // self-administering now and one exists, it is reused as it is; otherwise a new
            // suspension starts where the last one ended, or at StartDateActual if there was none.
            // Only a new suspension gets the default reason text.
            TreatmentSuspension lastSuspension = null;
            TreatmentSuspensions suspensions = TreatmentSuspensions.GetHistory(
                SuspensionType.SelfAdministered,
                PatientGuid, GUID, DateTime.Today);
            if (suspensions != null && suspensions.Count > 0)
            {
                lastSuspension = suspensions[suspensions.Count - 1];
            }
            if (selfAdminAtTheMoment == false && lastSuspension != null)
            {
                _selfAdministerSuspendInfo = lastSuspension;
            }
            else
            {
                _selfAdministerSuspendInfo = TreatmentSuspension.Create(this, SuspensionType.SelfAdministered);
                _selfAdministerSuspendInfo.StartDateTime = (lastSuspension != null)
                    ? lastSuspension.EndDateTime : StartDateActual;
            }

            if (_selfAdministerSuspendInfo.IsNew)
            {
                _selfAdministerSuspendInfo.Reason = "Med given by self or outside agent during this time.";
            }

        }

        public bool NeedsReview
        {
            get
            {
                return GetPropertyValue(_needsReview);
            }
            set
            {
                SetPropertyValue(ref _needsReview, value, "NeedsReview");
            }
        }

        public bool NeedsAcknowledgement
        {
            get
            {
                return GetPropertyValue(_needsAcknowledgement);
            }
            set
            {
                SetPropertyValue(ref _needsAcknowledgement, value, "NeedsAcknowledgement");
            }
        }


        public string ImportNotes
        {
            get
            {
                return GetPropertyValue(_importNotes);
            }
            set
            {
                // Values over 255 characters are cut to their first 250; a value of exactly 255
                // characters is kept whole, and a 300-character value ends up with 250.
                if (!string.IsNullOrEmpty(value) && value.Length > 255)
                {
                    value = value.Substring(0, 250);
                }
                SetPropertyValue(ref _importNotes, value, "ImportNotes");
            }
        }

        public DateTime? InitialOrderDate
        {
            get
            {
                return GetPropertyValue(_initialOrderDate);
            }
            set
            {
                SetPropertyValue(ref _initialOrderDate, value, "InitialOrderDate");
            }
        }

        public DateTime? CreatedDateTime
        {
            get
            {
                // Read-only here; Save() fills it on the first save when it is still null, and
                // AssignTemplateToPatient clears it.
                return GetPropertyValue(_createdDateTime);
            }
        }

        public string InstructionsOverride
        {
            get
            {
                return GetPropertyValue(_instructionsOverride);
            }
            set
            {
                SetPropertyValue(ref _instructionsOverride, value, "InstructionsOverride");
            }
        }

        public bool RequireNote
        {
            get
            {
                return GetPropertyValue(_requireNote);
            }
            set
            {
                SetPropertyValue(ref _requireNote, value, "RequireNote");
            }
        }

        public Guid CategoryGUID
        {
            get
            {
                return GetPropertyValue(_categoryGUID);
            }
            set
            {
                SetPropertyValue(ref _categoryGUID, value, "CategoryGUID");
            }
        }


        public string RestrictedRoleList
        {
            get
            {
                return GetPropertyValue(_restrictedRoleList);
            }
            set
            {
                SetPropertyValue(ref _restrictedRoleList, value, "RestrictedRoleList");
            }
        }

        public string PharmacyRXCode
        {
            get
            {
                return GetPropertyValue(_pharmacyRXCode);
            }
            set
            {
                SetPropertyValue(ref _pharmacyRXCode, value, "PharmacyRXCode");
            }
        }

        public string AltPharmacyRXCode
        {
            get
            {
                return GetPropertyValue(_altPharmacyRXCode);
            }
            set
            {
                SetPropertyValue(ref _altPharmacyRXCode, value, "AltPharmacyRXCode");
            }
        }

        public virtual bool PRN
        {
            get
            {
                return GetPropertyValue(_prn);
            }
            set
            {
                // Schedules are cleared only when PRN actually changes to true and some exist;
                // reading TreatmentSchedule here can trigger a fetch. Switching back to false does
                // not restore the cleared schedules.
                if(SetPropertyValue(ref _prn, value, "PRN") && value && TreatmentSchedule.Count > 0)
                {
                    TreatmentSchedule.Clear();
                }
            }
        }

        public DateTime LastAdministered
        {
            get
            {
                // The last administration time is queried once; when there is none,
                // DateTime.MinValue is cached and returned.
                if (_lastAdministeredDateTime == null)
                {
                    DateTime? dt = GetLastAdminCommand.GetLastAdmin(_GUID);
                    if (dt.HasValue)
                        _lastAdministeredDateTime = dt;
                    else
                        _lastAdministeredDateTime = DateTime.MinValue;
                }
                return _lastAdministeredDateTime.Value;
            }
        }

        public string PharmacyUniqueId
        {
            get
            {
                return GetPropertyValue(_pharmacyUniqueId);
            }
            set
            {
                SetPropertyValue(ref _pharmacyUniqueId, value, "PharmacyUniqueId");
            }
        }

        public string DrugDatabase
        {
            get
            {
                return _drugDatabase;
            }
            set
            {
                SetPropertyValue(ref _drugDatabase, value, "DrugDatabase");
            }
        }

        public string MdDrugId
        {
            get { return _mdDrugId; }
            set
            {
                SetPropertyValue(ref _mdDrugId, value, "MdDrugId");
            }
        }

        public int? DrugId
        {
            get
            {
                return GetPropertyValue(_drugId);
            }
            set
            {
                SetPropertyValue(ref _drugId, value, "DrugId");
            }
        }

        public DateTime? OriginDate
        {
            get
            {
                return GetPropertyValue(_originDate);
            }
            set
            {
                SetPropertyValue(ref _originDate, value, "OriginDate");
            }
        }

        public int FollowUpMinutes
        {
            get
            {
                return GetPropertyValue(_followUpMinutes);
            }
            set
            {
                SetPropertyValue(ref _followUpMinutes, value, "FollowUpMinutes");
            }
        }

        public int? ShowAlertMinutes
        {
            get
            {
                return GetPropertyValue(_alertMinutes);
            }
            set
            {
                SetPropertyValue(ref _alertMinutes, value, "ShowAlertMinutes");
            }
        }

        public bool IsFollowUpRequired
        {
            // A null stored value reads as false.
            get { return GetPropertyValue(_followUpRequired) == true; }
            set
            {
                SetPropertyValue(ref _followUpRequired, value, "IsFollowUpRequired");
            }
        }


        public string FollowUpText
        {
            get
            {
                return GetPropertyValue(_followUpText);
            }
            set
            {
                SetPropertyValue(ref _followUpText, value, "FollowUpText");
            }
        }

        public string PrescriberName
        {
            get { return _prescriberName; }
            set
            {
                // Equal values skip SetPropertyValue entirely, so reassigning the same name raises
                // no change.
                if (_prescriberName != value)
                {
                    SetPropertyValue(ref _prescriberName, value, "Prescriber");
                }
            }
        }
        public Guid? PrescriberId
        {
            get
            {
                return _prescriberId;
            }
            set
            {
                if (_prescriberId != value)
                {
                    SetPropertyValue(ref _prescriberId, value, "PrescriberId");
                }
            }
        }
        public PhysicianIdentity PrescriberIdentity
        {
            get
            {
                // Returns a new snapshot on each read; editing it does not touch the order, so the
                // identity must be assigned back.
                return new PhysicianIdentity
                {
                    Id = this.PrescriberId,
                    Name = this.PrescriberName
                };
            }
            set
            {
                // value must not be null. When either part differs, both individual setters run,
                // each raising its own change, and then a PrescriberIdentity change is raised.
                if (_prescriberId != value.Id
                    || _prescriberName != value.Name)
                {
                    this.PrescriberId = value.Id;
                    this.PrescriberName = value.Name;
                    this.PropertyHasChanged("PrescriberIdentity");
                }
            }
        }

        public DateTime? ExpirationDate
        {
            get
            {
                return _expireDate;
            }
            set
            {
                SetPropertyValue(ref _expireDate, value, "ExpirationDate");
            }
        }

        public bool IsStockItem
        {
            get
            {
                return _isStockItem;
            }
            set
            {
                SetPropertyValue(ref _isStockItem, value, "IsStockItem");
            }
        }

        public bool IsWoundOrder
        {
            get
            {
                return _isWoundOrder;
            }
            set
            {
                SetPropertyValue(ref _isWoundOrder, value, "IsWoundOrder");
            }
        }

        public bool RequireWoundObservation
        {
            get
            {
                return _requireWoundObservation;
            }
            set
            {
                SetPropertyValue(ref _requireWoundObservation, value, "RequireWoundObservation");
            }
        }

        public ChartingType RequiredCharting {
            get
            {
                if (this._requiredChartingType.HasValue)
                {
                    return _requiredChartingType.Value;
                }
                else
                {
                    // _requiredCharting is stored as "Type;RefGuid". When the first part is
                    // missing or unparseable, the type falls back to WoundObservation if
                    // RequireWoundObservation is set, otherwise Undefined. The parsed result is cached
                    // in _requiredChartingType.
                    var charting = this._requiredChartingType = EnumExtensions.TryParse<ChartingType>(_requiredCharting?.Split(new string[]{";"}, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault(), RequireWoundObservation ? ChartingType.WoundObservation : ChartingType.Undefined);
                    return charting.Value;
                }
            }
            set
            {
                // Setting the type also sets RequireWoundObservation, true only for
                // WoundObservation, and drops the reference id unless the type is ChartingNote.
                // WoundObservation is stored as "WoundObservation;" because a null id formats as
                // empty, while ChartingNote with id g is stored as "ChartingNote;g".
                this._requiredChartingType = value;
                RequireWoundObservation = (value == ChartingType.WoundObservation);
                if (this._requiredChartingType != ChartingType.ChartingNote)
                {
                    this._requiredChartingRefId = null;
                }
                SetPropertyValue(ref _requiredCharting, String.Format("{0}{1}{2}", _requiredChartingType, DATA_SEPERATOR, _requiredChartingRefId), "RequiredCharting");
            }
        }
        public bool LockEndDate
        {
            get
            {
                // A null stored lock reads as false.
                return GetPropertyValue<bool>(_lockEndDate ?? false);
            }
            set
            {
                SetPropertyValue(ref _lockEndDate, value, "LockEndDate");
            }
        }
        public Guid? RequiredChartingRefId
        {
            get
            {
                if (!_requiredChartingRefId.HasValue)
                {
                    Guid reqChartGuid;
                    // Parses the second part of the stored text: "ChartingNote;g" yields g and is
                    // cached, while "WoundObservation;" fails to parse and returns Guid.Empty
                    // without caching, so later reads parse again.
                    if (!Guid.TryParse(_requiredCharting?.Split(new string[] { ";" }, StringSplitOptions.RemoveEmptyEntries).ElementAtOrDefault(1), out reqChartGuid))
                    {
                        return Guid.Empty;
                    }
                    return (this._requiredChartingRefId = reqChartGuid);
                }
                return _requiredChartingRefId.Value;
            }
            set
            {
                // The text is rebuilt from the cached _requiredChartingType, which is null until
                // RequiredCharting has been read or set; in that case the stored text starts with
                // the separator.
                this._requiredChartingRefId = value;
                SetPropertyValue(ref _requiredCharting, String.Format("{0}{1}{2}", _requiredChartingType, DATA_SEPERATOR, _requiredChartingRefId), "RequiredCharting");
            }
        }

        /// <summary>
        /// UseDefault is stored as null, and a null column reads back as UseDefault.
        /// </summary>
        public CycleFillType CycleType
        {
            get { return (CycleFillType)(_cycleType ?? (short)CycleFillType.UseDefault); }
            set { SetPropertyValue(ref _cycleType, value == CycleFillType.UseDefault ? null : (short?)value, "CycleType"); }
        }

        /// <summary>
        /// An order whose cycle type is UseDefault uses the facility's default: the manual default for
        /// manual orders, the import default otherwise. Only OnDemand allows reordering on demand.
        /// </summary>
        public bool CanBeReorderedOnDemand(AssistedLivingCenter alc)
        {
            // Manual orders take the facility's manual default and imported orders its import
            // default, but only when their own value is UseDefault. For example, a manual order on
            // UseDefault at a facility whose manual default is OnDemand can be reordered on
            // demand.
            var cycleType = IsManual
                ? this.CycleType == CycleFillType.UseDefault ? alc.DefaultManualCycleType : this.CycleType
                : this.CycleType == CycleFillType.UseDefault ? alc.DefaultImportCycleType : this.CycleType;
            return cycleType == CycleFillType.OnDemand;
        }

        public System.Drawing.Image ListIcon
        {
            get
            {
                if (this.NeedsReview)
                {
                    // Orders awaiting review show the flag resource in lists; all others show no
                    // icon.
                    return Resources.Flag;
                }
                return null;
            }
        }

        public DateTime ChangeDateTime
        {
            get
            {
                if (_changeDateTime == null)
                {
                    // A null change time falls back to the stored start date, without the start
                    // override.
                    return _startDateTime;
                }
                return _changeDateTime.Value;
            }
            set
            {
                // ChangeDateTime, ChangeType and ChangeDetails write their fields directly,
                // without SetPropertyValue; in MarkForAcknowledgement it is the
                // NeedsAcknowledgement setter that raises a change.
                _changeDateTime = value;
            }
        }

        public string ChangeType
        {
            get
            {
                return _changeType;
            }
            set
            {
                _changeType = value;
            }
        }

        public string ChangeDetails
        {
            get
            {
                return _changeDetails;
            }
            set
            {
                _changeDetails = value;
            }
        }

        public string ChangeLogReason
        {
            get { return _changeNote; }
            set { _changeNote = value; }
        }

        public void MarkForAcknowledgement(string changeType, string details)
        {
            // Stamps the change with the current time and sets the flag that the change needs
            // acknowledging.
            ChangeDateTime = DateTime.Now;
            ChangeDetails = details;
            ChangeType = changeType;
            NeedsAcknowledgement = true;
        }

        #region Review Logic

        internal void SetReviewStatus(string reviewStatus, Guid reviewContactGuid, DateTime reviewDateTime)
        {
            // Writes the fields directly: no change notification and no review log entry on the
            // next save.
            _reviewStatus = reviewStatus;
            _reviewContactGuid = reviewContactGuid;
            this._reviewStatusDateTime = reviewDateTime;
        }

        public void ClearReviewStatus()
        {
            // Both review fields return to None and one ReviewStatus change is raised; the
            // timestamps and reviewer are left as they were.
            _reviewStatus = TreatmentReview.ToString(TreatmentReview.ReviewStatus.None);
            _reviewType = TreatmentReview.ToString(TreatmentReview.ReviewType.None);
            PropertyHasChanged("ReviewStatus");
        }

        public void InitReviewStatus(TreatmentReview.ReviewType typeOfReview, bool overrideExisting)
        {
            // Calls with Changed do nothing here. If the current type is Changed, override is
            // forced. For example, an order already New and Pending called with New and no
            // override is left as it is, while one at Changed and Pending becomes New and Pending,
            // with a cleared reviewer and fresh timestamps.
            if (typeOfReview != TreatmentReview.ReviewType.Changed)
            {
                //Overriding an existing  Changed status is never appropriate.
                if (TreatmentReview.ToReviewType(_reviewType) == TreatmentReview.ReviewType.Changed)
                {
                    overrideExisting = true;
                }

                //Only force changed if the status is not pending already.  Or in an override.
                if (TreatmentReview.ToReviewStatus(_reviewStatus) != TreatmentReview.ReviewStatus.Pending || overrideExisting)
                {
                    _reviewContactGuid = Guid.Empty;
                    _reviewStatus = TreatmentReview.ToString(TreatmentReview.ReviewStatus.Pending);
                    _reviewType = TreatmentReview.ToString(typeOfReview);

                    //this is when this entire thing was aware.
                    _reviewPendingDateTime = DateTime.Now;
                    _reviewStatusDateTime = DateTime.Now;
                }
                // Raised even when the status was left untouched.
                PropertyHasChanged("ReviewStatus");
            }
        }
        #endregion
        public TreatmentResultList GetHistory()
        {
            // Result history for this order's GUID; the overload below limits it to a date range.
            return TreatmentResultList.Get(this.GUID);
        }

        public TreatmentResultList GetHistory(DateTime startDate, DateTime endDate)
        {
            return TreatmentResultList.Get(this.GUID, startDate, endDate);
        }

        protected override object GetIdValue()
        {
            return _GUID;
        }

        public override bool IsValid
        {
            get
            {
                // Child lists count only when present; the fields are read directly, so validation
                // never triggers a fetch.
                return base.IsValid && (this._treatmentSchedule == null || this._treatmentSchedule.IsValid) && (this._treatmentSplits == null || this._treatmentSplits.IsValid);
            }
        }

        public override bool IsDirty
        {
            get
            {
                // Like IsValid, dirtiness checks the child lists already in memory and does not
                // fetch them.
                return base.IsDirty || (this._treatmentSchedule != null && this._treatmentSchedule.IsDirty) || (this._treatmentSplits != null && this._treatmentSplits.IsDirty);
            }
        }


        public void ClearAcknowledgement()
        {
            // Writes the field directly, so clearing the acknowledgement alone does not raise a
            // change.
            _needsAcknowledgement = false;
        }

        public TreatmentSplits TreatmentSplits
        {
            get
            {
                // Same lazy fetch as TreatmentSchedule, using the splits flag.
                if (this._treatmentSplits == null || this._splitsLoaded == false)
                {
                    _treatmentSplits = TreatmentSplits.Get(GUID);
                    _splitsLoaded = true;
                }
                return _treatmentSplits;
            }
        }

        public void ResetSchedulesAndSplits()
        {
            // Drops both lists so the next property read fetches them again. ClearAnnotation and
            // Save(ISession) enumerate the fields directly, so read TreatmentSchedule and
            // TreatmentSplits again before calling them after a reset.
            _splitsLoaded = false;
            _treatmentSplits = null;

            _schedulesLoaded = false;
            _treatmentSchedule = null;
        }

        public bool IsSplitted
        {
            get
            {
                // With no stored code, or with splits already loaded, the answer comes from the
                // list, fetching it if needed; otherwise the stored code decides, so "S2R1P" gives
                // true and "N" gives false without a fetch.
                if (string.IsNullOrEmpty(_splitType) || _splitsLoaded) //old confusion
                {
                    if(_treatmentSplits == null || !_splitsLoaded)
                    {
                        _treatmentSplits = TreatmentSplits.Get(GUID);
                        _splitsLoaded = true;
                    }
                    return _treatmentSplits != null && _treatmentSplits.Count != 0;
                }
                else
                {
                    return _splitType.StartsWith("S");
                }
            }
        }

        public int PRNSplitCount
        {
            get
            {
                return GetSplitCount(_splitType, 'P');
            }
        }

        public int RoutineSplitCount
        {
            get
            {
                return GetSplitCount(_splitType, 'R');
            }
        }

        internal static int GetSplitCount(string splitType, char identifier)
        {
            // Reads the one character just before the identifier. For "S2R1P", 'R' sits at index 2
            // and gives 2, and 'P' at index 4 gives 1; "N" has neither letter and gives 0, as does
            // a non-digit before the letter.
            if (!string.IsNullOrWhiteSpace(splitType))
            {
                int index = splitType.IndexOf(identifier);
                // Requiring an index above 1 keeps the leading code letter at index 0 from being
                // read as a count.
                if (index > 1)
                {
                    int pCount;
                    if (!int.TryParse(new String(splitType[index - 1], 1), out pCount))
                        return 0;
                    return pCount;
                }
            }
            return 0;
        }

        public virtual bool AllowAddSplit
        {
            get
            {
                // Locked orders never accept a split; otherwise manual orders always do, and
                // pharmacy orders only when the current pharmacy allows manual splits.
                return !IsLocked && (IsManual
                || ((!IsManual)
                    && EnvironmentInfo.CurrentPharmacy != null
                    && EnvironmentInfo.CurrentPharmacy.AllowManualSplits));
            }

        }

        public TreatmentSplit AddManualSplit()
        {
            if (!AllowAddSplit)
            {
                throw new InvalidOperationException("Split changes only allowed for Manually-entered orders that are not locked or for pharmacy provided orders if AllowManualSplits is true.");
            }

            // An order that is already split just gets one more manual split with a new GUID.
            if (this.IsSplitted)
            {
                TreatmentSplit split = this.TreatmentSplits.Add();
                split.GenerateGuid();
                split.IsManual = true;
                return split;
            }
            else //create two new splits, move the existing outer schedules into the new splits.
            {
                // The first split takes every current top-level schedule, together with the
                // order's PRN, instructions, override and manual flag; an empty manual second
                // split is then added and returned for the caller to fill.
                TreatmentSplit firstSplit = this.TreatmentSplits.Add();
                firstSplit.GenerateGuid();
                foreach (TreatmentSchedule sched in this.TreatmentSchedule)
                {
                    sched.SplitGuid = firstSplit.GUID;
                    sched.TreatmentGuid = GUID;
                    firstSplit.TreatmentSchedules.Add(sched);
                }
                firstSplit.PRN = this.PRN;
                firstSplit.Instructions = this.Instructions;
                firstSplit.InstructionsOverride = this.InstructionsOverride;
                firstSplit.IsManual = this.IsManual;

                TreatmentSplit secondSplit = this.TreatmentSplits.Add();
                secondSplit.GenerateGuid();
                secondSplit.IsManual = true;

                return secondSplit;
            }
        }

        public void RemoveManualSplit(Guid splitGuid)
        {
            if (!AllowDeleteSplit)
            {
                throw new InvalidOperationException("Split changes only allowed for New, Manually-entered orders.");
            }
            // Only the top-level schedule list is scanned to detach schedules from the split
            // before the split itself is removed.
            foreach (var sched in TreatmentSchedule)
            {
                if (sched.SplitGuid == splitGuid)
                {
                    sched.SplitGuid = null;
                }
            }

            // The split is looked up by GUID through the list indexer.
            TreatmentSplit split = this.TreatmentSplits[splitGuid];
            _treatmentSplits.Remove(split);
        }

        public bool AllowDeleteSplit
        {
            get
            {
                // Only manual orders allow deletion. A saved order with a creation time allows it
                // for seven days, for example until 09:00 next Monday for one created at 09:00
                // this Monday; new orders, or orders with no creation time, always allow it.
                if (IsManual)
                {
                    if (!IsNew && this.CreatedDateTime.HasValue)
                    {
                        return DateTime.Now < (this.CreatedDateTime.Value.AddDays(7));
                    }
                    return true;
                }
                return false;
            }
        }

        public bool IsManual
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // An order counts as manual when it carries neither a pharmacy RX code nor a
                // pharmacy unique id.
                return String.IsNullOrEmpty(this.PharmacyRXCode) && String.IsNullOrEmpty(this.PharmacyUniqueId);
            }
        }

        public bool RequireSecondSignature
        {
            get
            {
                return GetPropertyValue(this._requireSecondSignature);
            }
            set
            {
                SetPropertyValue(ref _requireSecondSignature, value, "RequireSecondSignature");
            }
        }
        
        public string SiteRotationPattern
        {
            get
            {
                return GetPropertyValue(this._siteRotationPattern);
            }
            set
            {
                // Null and empty are treated as equal, so switching between them raises no change.
                if ((String.IsNullOrEmpty(value) && String.IsNullOrEmpty(this._siteRotationPattern)) || (value == this._siteRotationPattern)) return;
                SetPropertyValue(ref _siteRotationPattern, value, "SiteRotationPattern");
            }
        }

        public void ClearAnnotation()
        {
            // Clears annotations on the top-level schedules and on the schedules of every split.
            this.TreatmentSchedule.ResetAnnotation();
            foreach (TreatmentSplit split in this._treatmentSplits)
            {
                split.TreatmentSchedules.ResetAnnotation();
            }
        }

        public void LinkToWound(PatientWound patientWound)
        {
            // Only queues the link; it is written by Save(ISession) once the treatment row exists.
            this._needToLinkToWoundId = patientWound.Id;
            this.IsWoundOrder = true;
        }

        public TreatmentReview.ReviewType ReviewType
        {
            get
            {
                return GetPropertyValue(TreatmentReview.ToReviewType(_reviewType));
            }
        }
        public TreatmentReview.ReviewStatus ReviewStatus
        {
            get
            {
                return GetPropertyValue(TreatmentReview.ToReviewStatus(_reviewStatus));
            }
            set
            {
                // Marks the change to be logged: the next Save() writes a review entry with this
                // status and the current comment.
                SetPropertyValue(ref _reviewStatus, TreatmentReview.ToString(value), "ReviewStatus");
                this._logReviewOnSave = true;
            }
        }
        public string ReviewComment
        {
            get { return _reviewComment; }
            set
            {
                _reviewComment = value;
                // Each comment is appended to any existing note on a new line: a note "A" followed
                // by comment "B" gives "A\nB".
                _changeNote = String.IsNullOrWhiteSpace(_changeNote) ? _reviewComment : _changeNote + "\n" + _reviewComment;
            }
        }
        public DateTime? ReviewStatusDateTime
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return GetPropertyValue(_reviewStatusDateTime);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal set
            {
                // Internal setter; the false argument is passed through to SetPropertyValue, as in
                // the other setters that use it.
                SetPropertyValue(ref _reviewStatusDateTime, value, "ReviewStatusDateTime", false);
            }
        }
        public Guid ReviewContactGuid
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return GetPropertyValue(_reviewContactGuid);
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                // Also flags a review log, but Save() then replaces _reviewContactGuid with the
                // logged-in user before logging.
                SetPropertyValue(ref _reviewContactGuid, value, false);
                this._logReviewOnSave = true;
            }
        }
        public bool PrintOnMAR
        {
            get
            {
                return GetPropertyValue(_printOnMAR);
            }
            set
            {
                SetPropertyValue(ref _printOnMAR, value, "PrintOnMAR");
            }
        }
        public bool PrintOnTAR
        {
            get
            {
                return GetPropertyValue(_printOnTAR);
            }
            set
            {
                SetPropertyValue(ref _printOnTAR, value, "PrintOnTAR");
            }
        }
        public bool PrintOnPO
        {
            get
            {
                return GetPropertyValue(_printOnPO);
            }
            set
            {
                SetPropertyValue(ref _printOnPO, value, "PrintOnPO");
            }
        }

        public Guid? ActiveReorderGUID
        {
            get
            {
                return GetPropertyValue(_reorderGuid);
            }
            set
            {
                // Stored directly, without change notification or dirty marking.
                _reorderGuid = value;
            }
        }

        public ResponsiblePartyType? ResponsiblePartyType
        {
            get
            {
                // Stored as a short string and converted through the ResponsiblePartyType
                // extension methods in both directions.
                return this._responsiblePartyType.AsResponsiblePartyType();
            }
            set
            {
                SetPropertyValue(ref _responsiblePartyType, value.AsShortString(), "ResponsiblePartyType", true);
            }
        }

        public string ResponsiblePartyName
        {
            get
            {
                return GetPropertyValue(_responsiblePartyName);
            }
            set
            {
                // Cut to 100 characters on assignment; TruncateFieldsBeforeSave applies the same
                // limit again before each save.
                value = TruncateField(value, 100);
                SetPropertyValue(ref _responsiblePartyName, value, "ResponsiblePartyName", true);
            }
        }


        protected override void AddBusinessRules()
        {
            // The date rule runs on both base dates and both overrides, and the too-far-out rule
            // on the end date and end override.
            ValidationRules.AddRule<Treatment>(StartDateGTEndDate, "StartDateTime");
            ValidationRules.AddRule<Treatment>(StartDateGTEndDate, "EndDateTime");
            ValidationRules.AddRule<Treatment>(EndDateTooFarOut, "EndDateTime");
            ValidationRules.AddRule<Treatment>(EndDateTooFarOut, "EndDateOverride");
            // Declaring EndDateTime as dependent on StartDateTime rechecks the end date when the
            // start changes; IsStockItem and PRN are paired the same way below.
            this.ValidationRules.AddDependantProperty("StartDateTime", "EndDateTime", true);

            ValidationRules.AddRule<Treatment>(StartDateGTEndDate, "StartDateOverride");
            ValidationRules.AddRule<Treatment>(StartDateGTEndDate, "EndDateOverride");

            ValidationRules.AddRule<Treatment>(StockItemsMustBePRN, "IsStockItem");
            ValidationRules.AddRule<Treatment>(StockItemsMustBePRN, "PRN");
            this.ValidationRules.AddDependantProperty("IsStockItem", "PRN", true);
        }
        /// <summary>
        /// Stock Items must be PRN Orders.
        /// </summary>
        private static bool StockItemsMustBePRN<T>(T target, RuleArgs e) where T : Treatment
        {
            // A stock item that is not PRN breaks the rule on either property, with the message
            // shown to the user.
            if (target.IsStockItem && !(target.PRN))
            {
                e.Description = "$(Stock Items) must be PRN.";
                return false;
            }
            return true;
        }

        private static bool StartDateGTEndDate<T>(T target, RuleArgs e) where T : Treatment
        {
            // Uses the Actual values, so an override on either side takes part in the comparison.
            if (target.StartDateActual > target.EndDateActual)
            {
                e.Description = string.Format("Start Date ({0}) can't be after End Date ({1})", target.StartDateActual, target.EndDateActual);
                return false;
            }

            return true;
        }

        private static bool EndDateTooFarOut<T>(T target, RuleArgs e) where T : Treatment
        {
            // Lifted comparisons on nullable dates give false when a value is null, so an open end
            // date or a missing override never breaks this rule.
            if (target.EndDateTime > DateTime.Now.AddYears(Treatment.MAX_YEARS_OUT)
                || target.EndDateOverride > DateTime.Now.AddYears(Treatment.MAX_YEARS_OUT))
            {
                e.Description = string.Format("End Date cannot exceed {0} years in the future.", MAX_YEARS_OUT);
                return false;
            }
            return true;
        }


        public override BrokenRulesCollection BrokenRulesCollection
        {
            get
            {
                BrokenRulesCollection brokenRules = base.BrokenRulesCollection;
                // Only when the order itself is clean are the children checked, and then the first
                // schedule or split with any broken rule supplies the whole collection. Reading
                // TreatmentSchedule here can trigger a fetch.
                if (brokenRules != null && brokenRules.Count == 0)
                {
                    // There are currently no broken rules to check
                    // so also allow schedules to add their broken rules

                    foreach (TreatmentSchedule sched in TreatmentSchedule)
                    {
                        if(sched.BrokenRulesCollection.Count > 0)
                        {
                            return sched.BrokenRulesCollection;
                        }
                    }

                    foreach (TreatmentSplit split in _treatmentSplits)
                    {
                        if (split.BrokenRulesCollection.Count > 0)
                        {
                            return split.BrokenRulesCollection;
                        }
                    }

                }
                return brokenRules;
            }
        }
        #region Static Getter

        public static T Get<T>(Guid id) where T : Treatment
        {
            // Fetches through the DataPortal with identity criteria carrying the concrete type.
            IdentityCriteria criteria = new IdentityCriteria(typeof(T), id);
            return DataPortal.Fetch<T>(criteria);
        }

        public static T GetLocal<T>(Guid id) where T : Treatment
        {
            IdentityCriteria criteria = new IdentityCriteria(typeof(T), id);
            // Same fetch, but the criteria ask the DataPortal to prefer the local store.
            criteria.PreferFetchLocal = true;
            return DataPortal.Fetch<T>(criteria);
        }

        public static Treatment GetByType(Guid id, string typeOfTreatment)
        {
            // Finds the public static Get, closes it over the type that Types.LookupType resolves
            // from the name, and invokes it, so callers can load an order whose concrete type is
            // known only as a string.
            System.Reflection.MethodInfo mi
            = typeof(Treatment).GetMethod("Get", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public);
            Type[] types = new Type[] { Types.LookupType(typeOfTreatment, true) };
            mi = mi.MakeGenericMethod(types);
            return (Treatment)mi.Invoke(null, new object[] { id });
        }

        public bool IsCreatedByCurrentUser()
        {
            // False when nobody is logged in; otherwise compares the stored creator with the
            // logged-in user's contact.
            return UserIdentity.LoggedInUser != null && this._createdByContactGUID == UserIdentity.LoggedInUser.ContactGUID;
        }

        /// <summary>
        /// Create a new Treatment object of the type that matches the review scope.
        /// </summary>
        /// <param name="patient"></param>
        /// <param name="reviewScope"></param>
        /// <returns></returns>
        public static Treatment Create(Patient patient, TreatmentReview.ReviewScope reviewScope)
        {
            // Maps each review scope to its subclass; None creates a Behavior, and any other scope
            // returns null.
            switch (reviewScope)
            {
                case TreatmentReview.ReviewScope.Medications:
                    return Create<MedicationTreatment>(patient, reviewScope);
                case TreatmentReview.ReviewScope.Treatments:
                    return Create<PhysicalTreatment>(patient, reviewScope);
                case TreatmentReview.ReviewScope.Vitals:
                    return Create<VitalSignTreatment>(patient, reviewScope);
                case TreatmentReview.ReviewScope.Lab:
                    return Create<LabTreatment>(patient, reviewScope);
                case TreatmentReview.ReviewScope.None:
                    return Create<Behavior>(patient, reviewScope);
                default:
                    return null;
            }
        }

        private static T Create<T>(Patient patient, TreatmentReview.ReviewScope reviewScope)
            where T : Treatment
        {
            T result = DataPortal.Create<T>();
            // The patient's IdValue, read through IValmenexBusinessBase, is cast to Guid and
            // becomes the owner.
            result._parent = (Guid)((IValmenexBusinessBase)patient).IdValue;
            UserIdentity loggedInUser = GetCurrentUserIdentity();
            if (loggedInUser != null)
            {
                result._createdByContactGUID = loggedInUser.ContactGUID;
            }
            // New orders are marked for review only when the facility's review settings cover this
            // scope and this kind of user.
            if (OrderShouldBeReviewed(loggedInUser, reviewScope))
            {
                MarkOrderAsNeedReview(result);
            }
            return result;
        }
        
        private static void MarkOrderAsNeedReview(Treatment treatment)
        {
            if (treatment != null)
            {
                // Writes New and Pending straight to the fields, with both timestamps set to now,
                // without change notification.
                treatment._reviewType = TreatmentReview.ToString(TreatmentReview.ReviewType.New);
                treatment._reviewStatus = TreatmentReview.ToString(TreatmentReview.ReviewStatus.Pending);

                //this is when this entire thing was aware.
                treatment._reviewPendingDateTime = DateTime.Now;
                treatment._reviewStatusDateTime = DateTime.Now;
            }
        }

        private static UserIdentity GetCurrentUserIdentity()
        {
            // Prefers the identity of the current ApplicationContext principal when it is a
            // UserPrincipal, then the static logged-in user; null if neither is set.
            if (ApplicationContext.User != null && ApplicationContext.User is UserPrincipal)
            {
                return (UserIdentity)ApplicationContext.User.Identity;
            }
            else if (UserIdentity.LoggedInUser != null)
            {
                return UserIdentity.LoggedInUser;
            }
            return null;
        }

        private static bool OrderShouldBeReviewed(UserIdentity loggedInUser, TreatmentReview.ReviewScope reviewScope)
        {
            AssistedLivingCenter currentFacility = EnvironmentInfo.CurrentFacility;
            if (currentFacility != null && loggedInUser != null)
            {
                // ReviewScope is a flag set. A facility reviews orders only if it has a manual-entry
                // flag set (by facility users or by the pharmacy), the order's scope bit is set, and
                // the user's kind matches. Facility users count as facility; other users as pharmacy.
                bool nonNurseReview = (currentFacility.ReviewScope & TreatmentReview.ReviewScope.ManualByPharmacy) > (TreatmentReview.ReviewScope)0;
                bool nurseReview = (currentFacility.ReviewScope & TreatmentReview.ReviewScope.ManualByFacility) > (TreatmentReview.ReviewScope)0;
                if (nurseReview || nonNurseReview)
                {
                    // Example: a facility whose review scope holds ManualByFacility and
                    // Medications reviews a medication order entered by a facility user, but not
                    // one entered by another user, and not a lab order.
                    bool reviewBehaviors = ((currentFacility.ReviewScope & reviewScope) > (TreatmentReview.ReviewScope)0);
                    bool isCurrentUserIncluded = ((loggedInUser.IsFacilityUser && nurseReview) || (!loggedInUser.IsFacilityUser && nonNurseReview));
                    var reviewBehavior = reviewBehaviors && isCurrentUserIncluded;

                    return reviewBehavior;
                }
            }
            return false;
        }

        /// <summary>
        /// Create a new Treatment object.  Generic parameter T corresponds to the Treatment type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="patient"></param>
        /// <returns></returns>
        public static T Create<T>(Patient patient)
            where T : Treatment
        {
            return Create<T>(patient.GUID);
        }

        /// <summary>
        /// Create a new Treatment object.  Generic parameter T corresponds to the Treatment type.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="patientGUID"></param>
        /// <returns></returns>
        public static T Create<T>(Guid patientGUID)
            where T : Treatment
        {
            // Both user sources are checked and the logged-in user wins when both are set. Unlike
            // the review-scope overload, this path never marks the order for review.
            T result = DataPortal.Create<T>();
            result._parent = patientGUID;
            if(ApplicationContext.User != null && ApplicationContext.User is UserPrincipal)
            {
                result._createdByContactGUID = ((UserIdentity)ApplicationContext.User.Identity).ContactGUID;
            }
            if(UserIdentity.LoggedInUser != null)
                result._createdByContactGUID = UserIdentity.LoggedInUser.ContactGUID;

            return result;
        }

        /// <summary>
        /// Creates and sets "Created By" for template
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public static T CreateTemplate<T>() 
            where T : Treatment
        {
            // Template orders get a creator but no patient; AssignTemplateToPatient attaches one
            // later.
            T result = DataPortal.Create<T>();
            if (UserIdentity.LoggedInUser != null)
                result._createdByContactGUID = UserIdentity.LoggedInUser.ContactGUID;

            return result;
        }

        internal static T CreateChild<T>() 
            where T : Treatment
        {
            // Requires the EditOrders right before creating; the result is marked as a child
            // object.
            CheckAllowed(SecurityRight.EditOrders);

            T result = DataPortal.Create<T>();
            result.MarkAsChild();

            return result;
        }

        #endregion

        public SecurityRight GetEditRight()
        {
            // Medication, treatment and vital orders need EditOrders; every other order type needs
            // EditNonMedOrders.
            if (this.OrderTypeCode == "M" || this.OrderTypeCode == "T" || this.OrderTypeCode == "V")
            {
                return SecurityRight.EditOrders;
            }
            else
            {
                return SecurityRight.EditNonMedOrders;
            }
        }


        public SecurityRight GetEditResultRight()
        {
            // Results differ from editing: only "M" and "T" need EditResults, so vital-sign
            // results fall under EditNonMedResults.
            if (this.OrderTypeCode == "M" || this.OrderTypeCode == "T")
            {
                return SecurityRight.EditResults;
            }
            else
            {
                return SecurityRight.EditNonMedResults;
            }
        }

        public void ActivateMergedOrderToPatient(Guid patientGUID, TreatmentReview.ReviewScope reviewScope)
        {
            // Only an order parked on the merge placeholder patient can be restored; it then gets
            // the new owner, a review flag and an explanatory import note.
            if (this._parent != MedicationMergingHelper.DummyPatientGuid)
            {
                throw new ArgumentException("Order is already assigned to a patient.  Cannot re-activate merged med.");
            }
            this._parent = patientGUID;
            this.NeedsReview = true;
            this.ImportNotes = "Order restored from Merge.  Please double-check for accuracy";
            if(OrderShouldBeReviewed(GetCurrentUserIdentity(), reviewScope))
                MarkOrderAsNeedReview(this);
        }

        public virtual void AssignTemplateToPatient(Guid patientGUID, TreatmentReview.ReviewScope reviewScope)
        {
            // Identity and creation data are cleared so the copy saves as a new order for the
            // patient; the creator and creation time are filled again by Save().
            this._GUID = Guid.Empty;
            _parent = patientGUID;

            this._createdDateTime = null;
            _createdByContactGUID = Guid.Empty;

            if (OrderShouldBeReviewed(GetCurrentUserIdentity(), reviewScope))
            {
                MarkOrderAsNeedReview(this);
            }

            // The order is marked new before its children, and every split and schedule is marked
            // new too so that they are inserted rather than updated.
            MarkNew();

            if (IsSplitted)
            {
                foreach (TreatmentSplit split in this.TreatmentSplits)
                {
                    split.MarkAsNew();
                    this.FixNewSchedules(split.TreatmentSchedules);
                }
            }
            else
            {
                foreach (TreatmentSchedule sched in this.TreatmentSchedule)
                {
                    sched.MarkAsNew();
                }
                this.FixNewSchedules(this.TreatmentSchedule);
            }
        }

        private void FixNewSchedules(TreatmentSchedules scheds)
        {
            foreach (TreatmentSchedule sched in scheds)
            {
                // Each time keeps its time of day but moves to today, so 08:30 on an old date
                // becomes 08:30 today; a "DATE:" advanced schedule is reset to today's day and
                // month in "d-MMM" form.
                sched.Time = DateTime.Today.Add(sched.Time.TimeOfDay);
                if (sched.TimeEnd.HasValue)
                    sched.TimeEnd = DateTime.Today.Add(sched.TimeEnd.Value.TimeOfDay);
                if (!String.IsNullOrEmpty(sched.AdvancedSchedule) && sched.AdvancedSchedule.StartsWith("DATE:"))
                {
                    sched.AdvancedSchedule = "DATE:" + DateTime.Today.ToString("d-MMM");
                }
            }
        }

        /// <summary>
        /// Empty override: a new order gets only its field initialisers and the constructor's
        /// setup.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        protected override void DataPortal_Insert()
        {
            // Fields are truncated and drug categories checked before the base insert; instruction
            // overrides are not adjusted on insert.
            TruncateFieldsBeforeSave();
            CheckDrugcategories();
            base.DataPortal_Insert();
        }

        protected override void DataPortal_Update()
        {
            TruncateFieldsBeforeSave();
            // Updates also bring instruction overrides in line with the override flag before the
            // base update.
            this.FixOverrideBeforeSave();
            CheckDrugcategories();
            base.DataPortal_Update();
        }

        private void TruncateFieldsBeforeSave()
        {
            // Cuts text to fixed lengths before writing: 250, 1000, 255, 200 and 100 characters.
            _description = TruncateField(_description, 250); 
            _Instructions = TruncateField(_Instructions, 1000); 
            _importNotes = TruncateField(_importNotes, 255);    
            _changeDetails = TruncateField(_changeDetails, 200);  
            _responsiblePartyName = TruncateField(_responsiblePartyName, 100);
        }

        private void FixOverrideBeforeSave()
        {
            // With the override flag set, an empty override is filled from the base instructions,
            // per split when splits exist, otherwise on the order; without the flag, the overrides
            // are cleared in the same places.
            if (_instructionOverride)
            {
                if (this._treatmentSplits != null && this._treatmentSplits.Count > 0)
                {
                    foreach (TreatmentSplit split in this._treatmentSplits)
                    {
                        if (string.IsNullOrEmpty(split.InstructionsOverride))
                        {
                            split.InstructionsOverride = split.Instructions;
                        }
                    }
                }
                else if (string.IsNullOrEmpty(_instructionsOverride))
                {
                    _instructionsOverride = _Instructions;
                }
            }
            else
            {
                if (this._treatmentSplits != null && this._treatmentSplits.Count > 0)
                {
                    foreach (TreatmentSplit split in this._treatmentSplits)
                    {
                        split.InstructionsOverride = null;
                    }
                }
                else
                {
                    this._instructionsOverride = null;

                }
            }
        }

        private string TruncateField(string origValue, int maxLength)
        {
            // Null and short strings pass through unchanged; longer ones keep their first
            // maxLength characters.
            if (origValue != null && origValue.Length > maxLength)
            {
                return origValue.Substring(0, maxLength);
            }
            return origValue;
        }

        private void CheckDrugcategories()
        {
            if (this is MedicationTreatment)
            {
                // Only medication orders are checked, and a negative drug category mask stops the
                // save with an exception.
                long? mask = ((MedicationTreatment)this).DrugCategoryMask;
                if (mask != null)
                {
                    if (mask < 0)
                    {
                        throw new Exception("Invalid Drug category selection. This is a known issue in this version of GalsaNex. Corrected in Version 3.3");
                    }
                }
            }
        }
        /// <summary>
        /// Does initial intializations of individual property values.
        /// </summary>
        /// <remarks>
        /// This overrides the base class so that we can
        /// add our own initialization logic.
        /// </remarks>
        protected override void Init()
        {
            // The parameterless Init always loads the child lists eagerly.
            Init(false);
        }
        internal void Init(bool lazyInit)
        {
            //do base initilization first
            base.Init();

            // A null import note becomes an empty string so callers can read it without a null
            // check.
            if (_importNotes == null)
            {
                _importNotes = "";
            }

            // Eager mode loads the schedules from the local store and the splits by GUID; lazy
            // mode leaves both to their properties.
            if (lazyInit == false)
            {
                //populate the TreatmentSchedule
                _treatmentSchedule = TreatmentSchedules.GetLocal(GUID);
                _schedulesLoaded = true;
                //populate the TreatmentSplits
                _treatmentSplits = TreatmentSplits.Get(GUID);
                _splitsLoaded = true;
            }

        }

        private void ApplySplitType()
        {
            string firstXOfYString = null;
            // The code is rebuilt only when the splits are in memory or the order is new;
            // otherwise the stored code is kept. Three splits with one PRN give "S2R1P", and none
            // or a null list give "N".
            if (_splitsLoaded || IsNew)
            {
                if (this._treatmentSplits != null)
                {
                    int totalCount = 0;
                    int pCount = 0;
                    foreach (TreatmentSplit split in this._treatmentSplits)
                    {
                        totalCount++;
                        if (split.PRN)
                            pCount++;
                        // Dirty splits get the updating contact here, before the base save writes
                        // them.
                        if (split.IsDirty)
                            split.SetContactGUID(_updatedByContactGUID);
                    }

                    if (totalCount > 0)
                        firstXOfYString = string.Format("S{0}R{1}P", (totalCount - pCount), pCount);
                    else
                        firstXOfYString = "N";
                }
                else
                {
                    firstXOfYString = "N";
                }

                _splitType = firstXOfYString;
            }
        }

        private void ApplySplitInstructions()
        {
            // For manual orders, or when pharmacy manual splits are allowed, the order's
            // instructions become a numbered list of each split's override or instructions, for
            // example "(1) Take one\r\n(2) Take two".
            if ((this.IsManual || this.PharmacyAllowManualSplits) 
                && this._splitsLoaded && this.TreatmentSplits.Count > 0)
            {
                List<string> instructions = new List<string>();
                for (int i = 0; i < this.TreatmentSplits.Count; i++)
                {
                    instructions.Add(String.Format("({0}) {1}", (i + 1), this.TreatmentSplits[i].InstructionsOverride ?? this.TreatmentSplits[i].Instructions));
                }
                this.Instructions = String.Join("\r\n", instructions.ToArray());
            }

        }

        public override Treatment Save()
        {
            // Requires EditOrders. UserIdentity.LoggedInUser is dereferenced below, so a logged-in
            // user must exist when saving.
            CheckAllowed(SecurityRight.EditOrders);

            if (IsNew)
            {
                if (this._createdByContactGUID == Guid.Empty)
                    this._createdByContactGUID = UserIdentity.LoggedInUser.ContactGUID;

                if (this._createdDateTime == null)
                    this._createdDateTime = DateTime.Now;
            }
            //always log who "edited" the treatment.
            this._updatedByContactGUID = UserIdentity.LoggedInUser.ContactGUID;

            // Split code and combined instructions are worked out before base.Save() so they are
            // stored with the row.
            this.ApplySplitType();
            this.ApplySplitInstructions();

            // A pending review is stamped with now and the logged-in user and then logged before
            // the save, together with the current comment.
            if (this._logReviewOnSave)
            {
                this._logReviewOnSave = false;
                this._reviewStatusDateTime = DateTime.Now;
                this._reviewContactGuid = UserIdentity.LoggedInUser.ContactGUID;
                TreatmentReviewCommand.Log(this, this._reviewContactGuid, this.ReviewStatus, this._reviewComment);
            }
            var result = base.Save();
            // Clears the change note on the object the save returned, so the next change starts a
            // fresh note.
            result.ChangeLogReason = "";
            return result;
        }

        public override void Save(ISession session)
        {
            // Dashes are stripped again for NDC values written straight to the field and not
            // through the NDC setter.
            if(!string.IsNullOrEmpty(_ndc) && _ndc.Contains("-"))
            {
                _ndc = _ndc.Replace("-", "");
            }
            // The order row is saved first, so its GUID exists before it is copied onto the new
            // children.
            base.Save(session);
            foreach (TreatmentSplit split in this._treatmentSplits)
            {
                if (split.IsNew)
                {
                    // New splits and their schedules take the order GUID, and schedules without a
                    // split take their split's GUID.
                    split.TreatmentGuid = GUID;
                    foreach (TreatmentSchedule sched in split.TreatmentSchedules)
                    {
                        if (sched.TreatmentGuid == Guid.Empty)
                        {
                            sched.TreatmentGuid = GUID;
                        }
                        if (!sched.SplitGuid.HasValue)
                        {
                            sched.SplitGuid = split.GUID;
                        }
                    }
                }
            }

            // New top-level schedules take the order GUID, and dirty ones record the updating
            // contact.
            foreach (TreatmentSchedule sched in this._treatmentSchedule)
            {
                if (sched.IsNew)
                {
                    sched.TreatmentGuid = GUID;
                }
                if (sched.IsDirty)
                {
                    sched.UpdatedByContactGUID = this._updatedByContactGUID;
                }
            }

            // Splits are written before schedules, both with the same SavedDateTime.
            _treatmentSplits.Save(session, SavedDateTime);
            _treatmentSchedule.Save(session, SavedDateTime);

            if (this._needToLinkToWoundId != null)
            {
                LinkTreatmentToWoundCommand command = LinkTreatmentToWoundCommand.CreateForUseInSession(this.GUID, this._needToLinkToWoundId.Value, this._createdByContactGUID);
                // The session is flushed so the treatment row exists before the link command runs
                // in the same transaction.
                session.Flush();
                command.ExecuteInTransaction(session);
                this._needToLinkToWoundId = null;
            }

            //If not called the sub list will not be loaded after a save.
            _schedulesLoaded = false;
            _splitsLoaded = false;
        }

        #region write by hand methods for Log in

        /// <summary>
        /// Checks by RX code only, through the one-argument command constructor.
        /// </summary>
        public static PharmacyRXCodeExistsCommand PharmacyRXCodeExists(string pharmacyRXCode)
        {
            PharmacyRXCodeExistsCommand command = new PharmacyRXCodeExistsCommand(pharmacyRXCode);
            return DataPortal.Execute<PharmacyRXCodeExistsCommand>(command);
        }

        /// <summary>
        /// Sets the end date through a direct SQL command instead of loading and saving the order.
        /// </summary>
        public static void SetEndDate(Guid treatmentGuid, DateTime endDate)
        {
            SetEndDateCommand command = new SetEndDateCommand(treatmentGuid, endDate);
            DataPortal.Execute<SetEndDateCommand>(command);
        }

        /// <summary>
        /// Looks for an order by pharmacy RX code, by unique id, or by both; the result is read
        /// from Exists and TreatmentGUID after it runs.
        /// </summary>
        [Serializable]
        public class PharmacyRXCodeExistsCommand : CommandBase
        {
            private string _pharmacyRXCode;
            private string _pharmacyUniqueId;
            private bool _exists;
            private Guid _treatmentGuid;

            public bool Exists
            {
                get { return this._exists; }
            }
            public Guid TreatmentGUID
            {
                get { return this._treatmentGuid; }
            }
            public PharmacyRXCodeExistsCommand(string pharmacyRXCode)
            {
                _pharmacyRXCode = pharmacyRXCode;
            }
            public PharmacyRXCodeExistsCommand(string pharmacyRXCode, string pharmacyUniqueId)
            {
                this._pharmacyRXCode = pharmacyRXCode;
                this._pharmacyUniqueId = pharmacyUniqueId;
            }
            protected override void DataPortal_Execute()
            {
                using (IDbConnection conn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand cmd = conn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        IList<IFilterExpression> filters = new List<IFilterExpression>();
                        // Only the values that are not null become equality filters, combined with
                        // AND.
                        if (_pharmacyRXCode != null)
                            filters.Add(ExtraFilter.Equals("PharmacyRXCode", _pharmacyRXCode));
                        if (_pharmacyUniqueId != null)
                            filters.Add(ExtraFilter.Equals("PharmacyUniqueId", _pharmacyUniqueId));
                        IList<IFilterParameter> parameters = new List<IFilterParameter>();
                        // The filter compiles to SQL with parameters, which are added to the
                        // command below.
                        cmd.CommandText = "SELECT Guid FROM dbo.tblTreatment WHERE " + ExtraFilter.And(filters).CompileToMsSqlQuery(parameters);
                        Database.BuildCommandParameters(cmd, parameters, false);
                        object result = cmd.ExecuteScalar();
                        // ExecuteScalar returns the GUID of the first matching row; null means no
                        // match.
                        if (result != null)
                        {
                            _exists = true;
                            _treatmentGuid = (Guid)result;
                        }
                        else
                            _exists = false;
                    }
                    conn.Close();
                }
            }
            /// <summary>
            /// Lists the state that travels with the command in both directions, including the
            /// results.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
                GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
                GetOrSet(info, "_exists", ref _exists, getState);
                GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            }

        }
        /// <summary>
        /// Writes a new end date straight to the table and raises the version by one, so any copy
        /// of the order loaded earlier holds an older version.
        /// </summary>
        [Serializable]
        public class SetEndDateCommand : CommandBase
        {
            private DateTime _endDate;
            private Guid _treatmentGuid;
            public SetEndDateCommand(Guid treatmentGuid, DateTime endDate) 
            {
                this._treatmentGuid = treatmentGuid;
                this._endDate = endDate;
            }
            protected override void DataPortal_Execute()
            {
                try
                {
                    using (IDbConnection conn = DBMgr.GetDBConnection())
                    {
                        int currentVersion;
                        using (IDbCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            // Reads the current version; the cast assumes the row exists.
                            cmd.CommandText = "SELECT Version From tblTreatment WHERE tblTreatment.GUID = @treatmentGuid";
                            Database.BuildCommandParameters(cmd, "@treatmentGuid", _treatmentGuid);
                            currentVersion = (int)cmd.ExecuteScalar();
                        }

                        // Version 7 is written back as 8 together with the new end date.
                        currentVersion++;
                        using (IDbCommand cmd = conn.CreateCommand())
                        {
                            cmd.CommandType = CommandType.Text;
                            cmd.CommandText = "UPDATE tblTreatment SET Version = @version, EndDate = @endDate WHERE tblTreatment.GUID = @treatmentGuid";
                            Database.BuildCommandParameters(cmd, "@version", currentVersion, "@endDate", _endDate, "@treatmentGuid", _treatmentGuid);
                            cmd.ExecuteNonQuery();
                        }
                        conn.Close();
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            }
        }
        #endregion

        #region Serialization
        /// <summary>
        /// Every field that must survive mobile serialization is listed here by name, in both
        /// directions. That includes runtime state such as the child lists, the loaded flags and
        /// the suspension objects, so a new field needs an entry here too.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_parent", ref _parent, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_startDateTime", ref _startDateTime, getState);
            GetOrSet(info, "_endDateTime", ref _endDateTime, getState);
            GetOrSet(info, "_barCode", ref _barCode, getState);
            GetOrSet(info, "_altBarCode", ref _altBarCode, getState);
            GetOrSet(info, "_notScannable", ref _notScannable, getState);
            GetOrSet(info, "_Instructions", ref _Instructions, getState);
            GetOrSet(info, "_selfAdminister", ref _selfAdminister, getState);
            GetOrSet(info, "_initialOrderDate", ref _initialOrderDate, getState);
            GetOrSet(info, "_MinimumWaitTime", ref _MinimumWaitTime, getState);
            GetOrSet(info, "_minWaitMinutes", ref _minWaitMinutes, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_altPharmacyRXCode", ref _altPharmacyRXCode, getState);
            GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
            GetOrSet(info, "_importNotes", ref _importNotes, getState);
            GetOrSet(info, "_needsReview", ref _needsReview, getState);
            GetOrSet(info, "_needsAcknowledgement", ref _needsAcknowledgement, getState);
            GetOrSet(info, "_changeDateTime", ref _changeDateTime, getState);
            GetOrSet(info, "_changeType", ref _changeType, getState);
            GetOrSet(info, "_changeDetails", ref _changeDetails, getState);
            GetOrSet(info, "_endDateTimeOverride", ref _endDateTimeOverride, getState);
            GetOrSet(info, "_startDateTimeOverride", ref _startDateTimeOverride, getState);
            GetOrSet(info, "_prn", ref _prn, getState);
            GetOrSet(info, "_updatedByContactGUID", ref _updatedByContactGUID, getState);
            GetOrSet(info, "_createdByContactGUID", ref _createdByContactGUID, getState);
            GetOrSet(info, "_recordBodyLocation", ref _recordBodyLocation, getState);
            GetOrSet(info, "_diagnosis", ref _diagnosis, getState);
            GetOrSet(info, "_diagnosisCode", ref _diagnosisCode, getState);
            GetOrSet(info, "_recordData", ref _recordData, getState);
            GetOrSet(info, "_dataToRecord", ref _dataToRecord, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_reviewStatusDateTime", ref _reviewStatusDateTime, getState);
            GetOrSet(info, "_reviewPendingDateTime", ref _reviewPendingDateTime, getState);
            GetOrSet(info, "_reviewContactGuid", ref _reviewContactGuid, getState);
            GetOrSet(info, "_instructionOverride", ref _instructionOverride, getState);
            GetOrSet(info, "_isTileEditable", ref _isTileEditable, getState);
            GetOrSet(info, "_dataToRecord2", ref _dataToRecord2, getState);
            GetOrSet(info, "_dataToRecord3", ref _dataToRecord3, getState);
            GetOrSet(info, "_dataToRecord4", ref _dataToRecord4, getState);
            GetOrSet(info, "_dataToRecord5", ref _dataToRecord5, getState);
            GetOrSet(info, "_dataToRecord6", ref _dataToRecord6, getState);
            GetOrSet(info, "_ndc", ref _ndc, getState);
            GetOrSet(info, "_passTypeCode", ref _passTypeCode, getState);
            GetOrSet(info, "_facilityNote", ref _facilityNote, getState);
            GetOrSet(info, "_orderHash", ref _orderHash, getState);
            GetOrSet(info, "_calculatorXml", ref _calculatorXml, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_instructionsOverride", ref _instructionsOverride, getState);
            GetOrSet(info, "_printOnMAR", ref _printOnMAR, getState);
            GetOrSet(info, "_printOnTAR", ref _printOnTAR, getState);
            GetOrSet(info, "_printOnPO", ref _printOnPO, getState);
            GetOrSet(info, "_disableFollowup", ref _disableFollowup, getState);
            GetOrSet(info, "_disableReason", ref _disableReason, getState);
            GetOrSet(info, "_reorderGuid", ref _reorderGuid, getState);
            GetOrSet(info, "_splitType", ref _splitType, getState);
            GetOrSet(info, "_drugId", ref _drugId, getState);
            GetOrSet(info, "_requireSecondSignature", ref _requireSecondSignature, getState);
            GetOrSet(info, "_requireNote", ref _requireNote, getState);
            GetOrSet(info, "_categoryGUID", ref _categoryGUID, getState);
            GetOrSet(info, "_restrictedRoleList", ref _restrictedRoleList, getState);
            GetOrSet(info, "_originDate", ref _originDate, getState);
            GetOrSet(info, "_alertMinutes", ref _alertMinutes, getState);
            GetOrSet(info, "_followUpRequired", ref _followUpRequired, getState);
            GetOrSet(info, "_followUpMinutes", ref _followUpMinutes, getState);
            GetOrSet(info, "_followUpText", ref _followUpText, getState);
            GetOrSet(info, "_prescriberId", ref _prescriberId, getState);
            GetOrSet(info, "_prescriberName", ref _prescriberName, getState);
            GetOrSet(info, "_expireDate", ref _expireDate, getState);
            GetOrSet(info, "_isAdministered", ref _isAdministered, getState);
            GetOrSet(info, "_isStockItem", ref _isStockItem, getState);
            GetOrSet(info, "_cycleType", ref _cycleType, getState);
            GetOrSet(info, "_siteRotationPattern", ref _siteRotationPattern, getState);
            GetOrSet(info, "_responsiblePartyType", ref _responsiblePartyType, getState);
            GetOrSet(info, "_responsiblePartyName", ref _responsiblePartyName, getState);
            GetOrSet(info, "_isWoundOrder", ref _isWoundOrder, getState);
            GetOrSet(info, "_drugDatabase", ref _drugDatabase, getState);
            GetOrSet(info, "_mdDrugId", ref _mdDrugId, getState);
            GetOrSet(info, "_requireWoundObservation", ref _requireWoundObservation, getState);
            GetOrSet(info, "_requiredCharting", ref _requiredCharting, getState);
            GetOrSet(info, "_lockEndDate", ref _lockEndDate, getState);
            GetOrSet(info, "_requiredChartingType", ref _requiredChartingType, getState);
            GetOrSet(info, "_requiredChartingRefId", ref _requiredChartingRefId, getState);
            GetOrSet(info, "_changeNote", ref _changeNote, getState);
            GetOrSet(info, "_treatmentSchedule", ref _treatmentSchedule, getState);
            GetOrSet(info, "_type", ref _type, getState);
            GetOrSet(info, "_lastAdministeredDateTime", ref _lastAdministeredDateTime, getState);
            GetOrSet(info, "_schedulesLoaded", ref _schedulesLoaded, getState);
            GetOrSet(info, "_splitsLoaded", ref _splitsLoaded, getState);
            GetOrSet(info, "_logReviewOnSave", ref _logReviewOnSave, getState);
            GetOrSet(info, "_logRequestStatusOnSave", ref _logRequestStatusOnSave, getState);
            GetOrSet(info, "_reviewComment", ref _reviewComment, getState);
            GetOrSet(info, "_treatmentSplits", ref _treatmentSplits, getState);
            GetOrSet(info, "_needToLinkToWoundId", ref _needToLinkToWoundId, getState);
            GetOrSet(info, "_selfAdministerSuspendInfo", ref _selfAdministerSuspendInfo, getState);
            GetOrSet(info, "_suspendInfo", ref _suspendInfo, getState);
            GetOrSet(info, "_pharmacyAllowManualSplits", ref _pharmacyAllowManualSplits, getState);
        }
        #endregion
    }
}
