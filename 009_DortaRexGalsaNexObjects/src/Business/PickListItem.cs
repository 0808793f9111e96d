/*
 * Represents one scheduled or as-needed order, or a task, on a pick list, and carries it from
 * selection to a saved result. Instances are built from a reader row, a ScheduledTreatment or
 * TaskData. CalculateCanBePicked decides availability from self-admin settings, roles, review
 * level, dates, suspension, end-date override, fatal error and pass window. Callers Pick an item,
 * then AdministerTreatment or CancelTreatment builds a TreatmentResult or updates the Task. Save
 * writes that result to the offline repository with its log commands attached, and may add a
 * follow-up task. Status changes go through one static event that every instance shares.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DortaRex.GalsaNex.Core.Util;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Business.Enums;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// RegisterState at the end names each persisted field for mobile serialization, so a new field
    /// that must travel with the object needs a matching entry there. The offline attribute asks
    /// for local save and local fetch, and allows updates.
    /// </summary>
    [Serializable]
    [OfflineClass(CanUpdate = true, PreferSaveLocal = true, PreferFetchLocal = true)]
    public class PickListItem : BusinessBase<PickListItem>
    {
        #region Fields

        /// <summary>
        /// Read from a reader only in the ScheduledTreatment constructor, as a "Y" flag. A non-PRN
        /// item with this set is refused by CalculateCanBePicked and is excluded from
        /// CanBePostponed.
        /// </summary>
        private bool _treatWithoutSchedule;
        private Guid _patientGUID;
        /// <summary>
        /// Lazy cache filled by GetPatient on first call. _treatment below is filled the same way
        /// by GetTreatment, keyed by _treatmentType.
        /// </summary>
        private Patient _patient;
        private Guid _scheduleGUID;
        private Guid _treatmentGUID;
        private Treatment _treatment;
        private bool _picked;
        /// <summary>
        /// _administered and _cancelled are kept mutually exclusive by AdministerTreatment and
        /// CancelTreatment. Both constructors derive them from the completed flag, split by whether
        /// completion came from an exception.
        /// </summary>
        private bool _administered;
        private bool _cancelled;
        /// <summary>
        /// Start and end of the scheduled window. The two are equal for a single time point, which
        /// IsTimeRange, Time and CanBePostponed test.
        /// </summary>
        private DateTime _scheduledTime;
        private DateTime _scheduledTimeEnd;
        private string _alias;
        /// <summary>
        /// Loaded lazily by Result, replaced by AdministerTreatment and CancelTreatment, and
        /// cleared by the Un... methods. Whether it is set decides IsDirty, IsValid,
        /// BrokenRulesCollection, Dosage and what Save writes.
        /// </summary>
        private TreatmentResult _result;
        private string _giveUnits;
        private decimal _dosage;
        private bool _isPRN;
        private bool _completed;
        /// <summary>
        /// Used only for items whose type name contains "Task". It is set by the TaskData
        /// constructor, or loaded lazily by TreatmentTask.
        /// </summary>
        private Task _task;
        private bool _selfAdminister;
        private bool _isSlidingScale;
        private bool _isControlled;
        /// <summary>
        /// Tri-state flag. Null means unknown, and TreatmentResultExists then falls back to loading
        /// Result.
        /// </summary>
        private bool? _treatmentResultExists;
        private bool _needsReview;
        private bool _needsAcknowledgment;
        private bool _recordBodyLocation;
        private string _lastBodyLocation;
        private string _siteRotationPattern;
        /// <summary>
        /// Caches for GetLatestResult and GetLatestResultFor90Days. Both are filled on first call
        /// and kept for the life of the item.
        /// </summary>
        private ITreatmentResultInfo _lastGivenResult;
        private ITreatmentResultInfo _lastGivenResultFor90Days;
        private decimal _currentInventoryQuantity;
        private bool _trackInventory;
        private bool _treatmentPass;
        private TreatmentSuspension _suspension;
        private string _facilityNote;
        private string _calculatorXml;
        private DateTime _changedDateTime;
        private DateTime _startDate;
        private DateTime _endDate;
        /// <summary>
        /// Set only by the ScheduledTreatment constructor. IsNDaysSchedule treats values above 1 as
        /// a day-based schedule.
        /// </summary>
        private int _nNumberOfDays;
        /// <summary>
        /// Kept only when the reader supplies an override that passes the split check in the
        /// constructors. CalculateCanBePicked blocks the item once this time has passed.
        /// </summary>
        private DateTime? _endDateOverride;
        private DateTime? _createdDateTime;
        private int _reminderMinutes;
        private DateTime? _followUpTime;
        /// <summary>
        /// Read only for PRN items, or for follow-up-required ones in the ScheduledTreatment
        /// constructor. DefaultFollowUpMinutes maps zero to null.
        /// </summary>
        private int? _defaultFollowUpMinutes;
        private bool _resultNow;
        private Guid _splitGuid;
        private bool _recordData;
        private string _dataToRecord;
        private string _dataToRecord2;
        private string _dataToRecord3;
        private string _dataToRecord4;
        private string _dataToRecord5;
        private string _dataToRecord6;
        private string _bodyLocation;
        private DateTime? _lastGivenDateTime;
        private string _note;
        private string _fatalError;
        private int _allowOrdersIntervalInHours;
        private TreatmentReview.LevelOfReview _levelOfReview;
        private TreatmentReview.ReviewType _reviewType;
        private TreatmentReview.ReviewStatus _reviewStatus;
        private DateTime? _reviewStatusDateTime;
        private bool _recordSelfAdmin;
        private MedPassSelectedItemInfo _selectionInfo;
        private bool _requireSecondSignature;
        private string _rxNumber;
        private string _altRxNumber;
        /// <summary>
        /// _minimumWaitHours is the hour-based wait and _minWaitMinutes the minute-based one.
        /// NextGiveMinimumTime and MiniumWaitHours prefer minutes when both are set.
        /// </summary>
        private long? _minimumWaitHours;
        private long? _minWaitMinutes;
        /// <summary>
        /// Null when the column is DBNull. IsStockItem reads null as false.
        /// </summary>
        private bool? _isStock;
        private string _templateTitle;
        private RequestStatus _requestStatus;
        private SecondSignatureType _secondSigType;
        private TreatmentRoute? _route;
        private string _routeString;
        private int? _followUpMintues;
        private int? _drugHazardLevel;
        private bool _isFollowUpRequired;
        private decimal? _minPRNDosage;
        private decimal? _maxPRNDosage;
        private Guid? supplierGuid;
        private decimal _max24HourDosage;
        /// <summary>
        /// Computed once on the first read of GivenForLast24Hours, then cached and serialized.
        /// Later reads don't re-query even as time moves on.
        /// </summary>
        private decimal? _givenForLast24Hours;
        private bool _recordNonPharmInterventions;
        private string _restrictedRoleList;
        private string _category;
        private int _avgDurationMinutes;
        private bool _requireTwoPeople;
        private bool _requireNote;
        private bool _isWoundOrder;
        private bool _requireWoundObservation;
        private string _requiredCharting;
        /// <summary>
        /// Parsed caches of the ";"-separated _requiredCharting string. They are filled by
        /// RequiredCharting and RequiredChartingRefId.
        /// </summary>
        private ChartingType? _requiredChartingType;
        private Guid? _requiredChartingRefId;
        private bool _disableReason;
        private bool _disableReasonFollowup;
        private string _diagnosis;
        private DateTime? _lastGivenDateTimeForSplits;
        private bool _incompletedAdministeredTreatment;
        private int _exceptionsCountForLatest25Hours;
        private bool _hasDifferentDosages;
        private bool _incompletedPickedTreatment;
        /// <summary>
        /// Early hours come only from the ScheduledTreatment. They change the wording of Time and,
        /// with _endDateOfPass, the allowed window in ImpreciseScheduleAllowToBeAdmited.
        /// </summary>
        private int _adminEarlyHours;
        private int _showEarlyHours;
        /// <summary>
        /// Null means no pass limit, so both ImpreciseSchedule checks pass.
        /// </summary>
        private DateTime? _endDateOfPass;
        /// <summary>
        /// Excluded from binary serialization and absent from RegisterState. RestrictedRoles
        /// rebuilds it lazily from _restrictedRoleList.
        /// </summary>
        [NonSerialized]
        private IEnumerable<Guid> _restrictedRoles;
        private TreatmentExceptionInfo _exception;
        /// <summary>
        /// Acknowledged warnings for the current selection. They are added by
        /// AddAcknowledgedWarning, trimmed by ClearWarnings, dropped by UnPick and attached to the
        /// result by Save.
        /// </summary>
        private MobileList<UserAcknowledgedWarningInfo> _ackWarnings;
        private string _patientFullName = string.Empty;
        private string _description = string.Empty;
        private string _barcode = string.Empty;
        private string _altBarcode = string.Empty;
        private string _treatmentType = string.Empty;
        private string _instructions = string.Empty;
        private string _drugStrength = string.Empty;
        private string _drugForm = string.Empty;
        private string _uniqueId = string.Empty;
        private string _responsiblePartyType = string.Empty;
        private string _responsiblePartyName = string.Empty;
        private string _brandNameEquiv = string.Empty;
        private string _followupResults = string.Empty;
        /// <summary>
        /// Starts false, is set by the first Pick, and becomes null (unknown) after UnPick. The
        /// value is copied onto results as ScannedFlag.
        /// </summary>
        private bool? _scannedFlag = false;

        #endregion

        #region Ctor's
        /// <summary>
        /// Builds an item straight from a pick-list reader row. The caller supplies review
        /// settings, patient, PRN flag and signature type, and every order value is read by column
        /// name. The constructor ends with CheckRules, so the Picked rule and the incomplete-pick
        /// flag reflect the new item at once.
        /// </summary>
        internal PickListItem(TreatmentReview.LevelOfReview levelOfReview, int allowOrdersIntervalInHours, bool recordSelfAdmin, Guid patientGuid, SafeDataReader dr, bool prn, SecondSignatureType sigType)
        {
            this.HasDifferentDosages = false;
            _levelOfReview = levelOfReview;
            _allowOrdersIntervalInHours = allowOrdersIntervalInHours;
            _recordSelfAdmin = recordSelfAdmin;
            _secondSigType = sigType;
            _patientGUID = patientGuid;

            this._scheduleGUID = dr.GetGuid("ScheduleGUID");
            this._description = dr.GetString("Description");
            this._barcode = dr.GetString("BarCode");
            this._altBarcode = dr.GetString("AltBarCode");
            this._treatmentType = dr.GetString("TreatmentType");
            this._scheduledTime = dr.GetDateTime("Time");
            this._alias = dr.GetString("CommonTimeAlias");
            this._scheduledTimeEnd = dr.GetDateTime("TimeEnd");
            // A MinValue end means no end was stored. It collapses the window to the start time,
            // so IsTimeRange is false and Time shows one clock time.
            if (this._scheduledTimeEnd == DateTime.MinValue) { this._scheduledTimeEnd = this._scheduledTime; }

            this._treatmentGUID = dr.GetGuid("TreatmentGUID");
            this._instructions = dr.GetString("Instructions");
            this._drugStrength = dr.GetString("DrugStrength");
            this._drugForm = dr.GetString("DrugForm");
            this._giveUnits = dr.GetString("GiveUnits");
            _dosage = dr.GetDecimal("Dosage");
            // Min and max PRN dosage stay null for DBNull columns instead of becoming zero.
            this._minPRNDosage = dr.GetValue("MinPRNDosage") is DBNull ? null : (decimal?)dr.GetDecimal("MinPRNDosage");
            this._maxPRNDosage = dr.GetValue("MaxPRNDosage") is DBNull ? null : (decimal?)dr.GetDecimal("MaxPRNDosage");
            this._completed = dr.GetBoolean("Completed");
            this._selfAdminister = dr.GetBoolean("SelfAdminister");
            this._responsiblePartyType = dr.GetString("ResponsiblePartyType");
            this._responsiblePartyName = dr.GetString("ResponsiblePartyName");
            this._isSlidingScale = dr.GetBoolean("IsSlidingScale");
            this._isControlled = dr.GetBoolean("IsControlled");
            this._brandNameEquiv = dr.GetString("EquivalentName");
            // These flags are stored as strings. Only an exact "Y" gives true, so "y", empty or
            // null all read as false.
            this._needsReview = dr.GetString("NeedsReview") == "Y";
            this._needsAcknowledgment = dr.GetString("NeedsAcknowledgement") == "Y";
            this._recordBodyLocation = dr.GetString("RecordBodyLocation") == "Y";
            this._siteRotationPattern = dr.GetString("SiteRotationPattern");
            this._startDate = dr.GetDateTime("StartDate");
            this._endDate = dr.GetDateTime("EndDate");
            var treatStart = dr.GetDateTime("TreatmentStartDate");
            var treatEnd = dr.GetDateTime("TreatmentEndDate");

            // The active span is the overlap of the schedule dates and the treatment dates: the
            // later start and the earlier end win. For example, a schedule for days 1–31 and a
            // treatment for days 10–40 give an effective span of days 10–31.
            this._startDate = treatStart > _startDate ? treatStart : _startDate;
            this._endDate = treatEnd < _endDate ? treatEnd : _endDate;
            this._changedDateTime = dr.GetDateTime("ChangeDateTime");
            this._recordData = dr.GetBoolean("RecordData");
            this._dataToRecord = dr.GetString("DataToRecord");
            this._dataToRecord2 = dr.GetString("DataToRecord2");
            this._dataToRecord3 = dr.GetString("DataToRecord3");
            this._dataToRecord4 = dr.GetString("DataToRecord4");
            this._dataToRecord5 = dr.GetString("DataToRecord5");
            this._dataToRecord6 = dr.GetString("DataToRecord6");
            this._facilityNote = dr.GetString("FacilityNote");
            this._calculatorXml = dr.GetString("CalculatorXml");
            this._rxNumber = dr.GetString("PharmacyRXCode");
            this._altRxNumber = dr.GetString("AltPharmacyRXCode");

            // An hour value equal to Treatment.PriorDefMarkerForMinWaitTime is stored as null, so
            // NextGiveMinimumTime ignores it.
            if (!(dr.GetValue("MinimumWaitTime") is DBNull))
            {
                _minimumWaitHours = dr.GetInt64("MinimumWaitTime");

                if (_minimumWaitHours == Treatment.PriorDefMarkerForMinWaitTime)
                    _minimumWaitHours = null;
            }

            // The minute-based wait is read separately. NextGiveMinimumTime uses it in place of
            // the hours whenever it is present.
            if (!(dr.GetValue("MinWaitMinutes") is DBNull))
            {
                _minWaitMinutes = dr.GetInt32("MinWaitMinutes");
            }

            // A completed row counts as cancelled when completed by exception, and as administered
            // otherwise. An incomplete row leaves both false.
            if (this._completed)
            {
                if (dr.GetBoolean("IsCompletedByException"))
                {
                    this._cancelled = true;
                }
                else
                {
                    this._administered = true;
                }
            }
            this._isPRN = prn;
            this._uniqueId = dr.GetString("UniqueId");

            // In this row form, a default follow-up interval is read only for PRN items.
            if (_isPRN && !(dr.GetValue("FollowUpMinutes") is DBNull))
                _defaultFollowUpMinutes = dr.GetInt32("FollowUpMinutes");

            _currentInventoryQuantity = dr.GetDecimal("CurrentInventoryQuantity");
            _trackInventory = dr.GetBoolean("IsInventoryItem");
            // The treatment-pass flag is first guessed from the type name. It is then replaced by
            // whether PassTypeCode equals "T" when that value is read.
            _treatmentPass = _treatmentType.Contains("PhysicalTreatment");

            if (dr.GetValue("PassTypeCode") != null)
                _treatmentPass = dr.GetString("PassTypeCode") == "T";

            this.Diagnosis = dr.GetString("Diagnosis");

            this._splitGuid = dr.GetGuid("SplitGUID");

            this._reviewType = TreatmentReview.ToReviewType(dr.GetString("ReviewType"));
            this._reviewStatus = TreatmentReview.ToReviewStatus(dr.GetString("ReviewStatus"));
            this._reviewStatusDateTime = dr.GetDateTime("ReviewStatusDateTime");

            // An end-date override is kept for an unsplit order. For a split order it is kept only
            // when it falls before the effective end date computed above.
            if (dr.GetValue("EndDateOverride") != null)
            {
                DateTime prioryItemDate = dr.GetDateTime("EndDateOverride");
                if (_splitGuid == Guid.Empty || prioryItemDate < this._endDate)
                {
                    this._endDateOverride = prioryItemDate;
                }
            }

            this._requireSecondSignature = dr.GetBoolean("RequireSecondSignature");
            this._restrictedRoleList = dr.GetString("RestrictedRoleList");
            this._category = dr.GetString("Category");
            // The average duration is a decimal column cast to int, which truncates toward zero:
            // 12.9 becomes 12.
            this._avgDurationMinutes = (int)dr.GetDecimal("AvgDurationMinutes");
            this._requireTwoPeople = dr.GetBoolean("RequireTwoPeople");
            this._requireNote = dr.GetBoolean("RequireNote");
            this._requireSecondSignature = dr.GetBoolean("RequireSecondSignature");
            this._requestStatus = TreatmentRequest.RequestStatusFromString(dr.GetString("RequestStatus"));
            this._routeString = dr.GetString("RouteCode");

            if (!(dr.GetValue("IsStockItem") is DBNull))
            {
                this._isStock = dr.GetBoolean("IsStockItem");
            }
            // TemplateTitle is read only when the column exists in this result set, otherwise it
            // stays null.
            if (dr.FieldExists("TemplateTitle"))
            {
                this._templateTitle = dr.GetString("TemplateTitle");
            }

            this.supplierGuid = dr.GetGuid("OrderSupplierGuid");

            if (!(dr.GetValue("DrugHazardLevel") is DBNull))
            {
                this._drugHazardLevel = dr.GetInt32("DrugHazardLevel");
            }

            // The name is formatted "Last, First". It is filled only when both columns exist and
            // hold values; otherwise it keeps its empty-string default.
            if (dr.FieldExists("FirstName") && dr.FieldExists("LastName") && !(dr.GetValue("FirstName") is DBNull) && !(dr.GetValue("LastName") is DBNull))
            {
                this._patientFullName = dr.GetString("LastName") + ", " + dr.GetString("FirstName");
            }
           
            // A maximum that comes back without a value is stored as 0.
            this._max24HourDosage = dr.GetDecimal("Max24HourDosage", 0).GetValueOrDefault();
            this._recordNonPharmInterventions = dr.GetBoolean("RecordNonPharmInterventions");
            this._isWoundOrder = dr.GetBoolean("IsWoundOrder");
            this._requireWoundObservation = dr.GetBoolean("RequireWoundObservation");
            this._requiredCharting = dr.GetString("RequiredCharting");
            this._disableReason = dr.GetBoolean("DisableReason");
            this._disableReasonFollowup = dr.GetBoolean("DisableReasonFollowup");

            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Wraps a task as an item, with no review, type "Task" and a single scheduled time. Its
        /// active span runs seven days from that time. It counts as completed only when a
        /// completion time later than the fixed cutoff in the code is present.
        /// </summary>
        internal PickListItem(TaskData data)
        {
            _levelOfReview = TreatmentReview.LevelOfReview.NoReview;
            _patientGUID = data.PatientGUID;
            _scheduleGUID = data.GUID;
            _description = data.TaskName;
            _instructions = data.TaskDesc;
            _treatmentType = "Task";
            _task = new Task(data);
            this._scheduledTimeEnd = this._scheduledTime = data.ScheduledTime;
            this._startDate = data.ScheduledTime;
            this._endDate = data.ScheduledTime.AddDays(7);
            this._completed = data.CompletedTime != null && data.CompletedTime > new DateTime(2000, 01, 01);
            this._treatmentPass = true;
        }
        /// <summary>
        /// Used by serialization and factories. It only sets the defaults that the other
        /// constructors also set first.
        /// </summary>
        private PickListItem()
        {
            _levelOfReview = TreatmentReview.LevelOfReview.NoReview;
            this.HasDifferentDosages = false;
        }

        /// <summary>
        /// Convenience overload that passes null for the result-exists flag, the body location and
        /// the pass end.
        /// </summary>
        internal PickListItem(TreatmentReview.LevelOfReview levelOfReview, int allowOrdersIntervalInHours, bool recordSelfAdmin, Guid patientGuid, ScheduledTreatment treatment, bool prn, SecondSignatureType sigType) : this(levelOfReview, allowOrdersIntervalInHours, recordSelfAdmin, patientGuid, treatment, prn, null, null, sigType, null)
        {

        }
        
        /// <summary>
        /// Same as the overload above, but with a pass end, which limits the item to that pass
        /// through the ImpreciseSchedule checks.
        /// </summary>
        internal PickListItem(TreatmentReview.LevelOfReview levelOfReview, int allowOrdersIntervalInHours, bool recordSelfAdmin, Guid patientGuid, ScheduledTreatment treatment, bool prn, SecondSignatureType sigType, DateTime endDateOfPass) : this(levelOfReview, allowOrdersIntervalInHours, recordSelfAdmin, patientGuid, treatment, prn, null, null, sigType, endDateOfPass)
        {

        }

        /// <summary>
        /// Builds an item from a ScheduledTreatment. Times, completion, dates, suspension, body
        /// locations and exception count come from that object, while order details come from its
        /// DataReader. Unlike the row constructor, dates are taken as given with no overlap step,
        /// and ReminderMinutes, NNumberOfDays and TreatWithoutSchedule are read.
        /// </summary>
        internal PickListItem(TreatmentReview.LevelOfReview levelOfReview, int allowOrdersIntervalInHours, bool recordSelfAdmin, Guid patientGuid, ScheduledTreatment treatment, bool prn, bool? resultExists, string adminBodyLocation, SecondSignatureType sigType, DateTime? endDateOfPass)
        {
            this.HasDifferentDosages = false;
            _levelOfReview = levelOfReview;
            _allowOrdersIntervalInHours = allowOrdersIntervalInHours;
            _recordSelfAdmin = recordSelfAdmin;
            _secondSigType = sigType;
            _adminEarlyHours = treatment.AdminEarlyHours;
            _showEarlyHours = treatment.ShowEarlyHours;
            _endDateOfPass = endDateOfPass;

            var dr = treatment.DataReader;
            _patientGUID = patientGuid;
            _treatWithoutSchedule = dr.GetString("TreatWithoutSchedule") == "Y";
            this._scheduleGUID = dr.GetGuid("GUID");
            this._description = dr.GetString("Description");
            this._barcode = dr.GetString("BarCode");
            this._altBarcode = dr.GetString("AltBarCode");
            this._treatmentType = dr.GetString("TreatmentType");
            this._scheduledTime = treatment.ScheduledTime;
            this._alias = dr.GetString("CommonTimeAlias");
            this._scheduledTimeEnd = treatment.ScheduledTimeEnd;

            this._treatmentGUID = dr.GetGuid("TreatmentGUID");
            this._instructions = dr.GetString("Instructions");
            this._drugStrength = dr.GetString("DrugStrength");
            this._drugForm = dr.GetString("DrugForm");
            this._giveUnits = dr.GetString("GiveUnits");
            _dosage = dr.GetDecimal("Dosage");
            this._completed = treatment.Completed;
            // In this reader SelfAdminister is a "Y" string, whereas the row constructor reads it
            // as a boolean column.
            this._selfAdminister = dr.GetString("SelfAdminister") == "Y";
            this._responsiblePartyType = dr.GetString("ResponsiblePartyType");
            this._responsiblePartyName = dr.GetString("ResponsiblePartyName");
            this._isSlidingScale = dr.GetBoolean("IsSlidingScale");
            this._isControlled = dr.GetBoolean("IsControlled");
            this._brandNameEquiv = dr.GetString("EquivalentName");

            this._needsReview = dr.GetString("NeedsReview") == "Y";
            this._needsAcknowledgment = dr.GetString("NeedsAcknowledgement") == "Y";
            this._recordBodyLocation = dr.GetString("RecordBodyLocation") == "Y";
            this._siteRotationPattern = dr.GetString("SiteRotationPattern");
            this._facilityNote = dr.GetString("FacilityNote");
            this._calculatorXml = dr.GetString("CalculatorXml");
            this._rxNumber = dr.GetString("PharmacyRXCode");
            this._altRxNumber = dr.GetString("AltPharmacyRXCode");

            if (!(dr.GetValue("MinimumWaitTime") is DBNull))
            {
                _minimumWaitHours = dr.GetInt64("MinimumWaitTime");

                if (_minimumWaitHours == Treatment.PriorDefMarkerForMinWaitTime)
                    _minimumWaitHours = null;
            }

            if (!(dr.GetValue("MinWaitMinutes") is DBNull))
            {
                _minWaitMinutes = dr.GetInt32("MinWaitMinutes");
            }
                        
            // The ScheduledTreatment already holds the effective dates, so no intersection with
            // treatment dates is done here.
            this._startDate = treatment.StartDate;
            this._endDate = treatment.EndDate;
            this._changedDateTime = treatment.ChangeDateTime;

            this._fatalError = treatment.FatalError;
            this._createdDateTime = treatment.CreationDate;
            this._currentInventoryQuantity = dr.GetDecimal("CurrentInventoryQuantity");
            this._trackInventory = dr.GetBoolean("IsInventoryItem");
            this._treatmentPass = _treatmentType.Contains("PhysicalTreatment");

            if (dr.GetValue("PassTypeCode") != null)
                _treatmentPass = dr.GetString("PassTypeCode") == "T";
            
            this._recordData = dr.GetBoolean("RecordData");
            this._dataToRecord = dr.GetString("DataToRecord");
            this._dataToRecord2 = dr.GetString("DataToRecord2");
            this._dataToRecord3 = dr.GetString("DataToRecord3");
            this._dataToRecord4 = dr.GetString("DataToRecord4");
            this._dataToRecord5 = dr.GetString("DataToRecord5");
            this._dataToRecord6 = dr.GetString("DataToRecord6");

            if (this._completed)
            {
                if (treatment.IsCompletedByException)
                {
                    this._cancelled = true;
                }
                else
                {
                    this._administered = true;
                }
            }
            this._isPRN = prn;
            this._uniqueId = treatment.UniqueId;
            this._treatmentResultExists = resultExists;

            // The follow-up-required flag stays false for DBNull. Either it or PRN then lets the
            // default follow-up minutes be read.
            if (!(dr.GetValue("IsFollowUpRequired") is DBNull))
                _isFollowUpRequired = dr.GetBoolean("IsFollowUpRequired");

            if ((_isPRN || _isFollowUpRequired) && !(dr.GetValue("FollowUpMinutes") is DBNull))
                _defaultFollowUpMinutes = dr.GetInt32("FollowUpMinutes");

            // Non-pharmacological interventions are read only for PRN items and stay false
            // otherwise.
            if (_isPRN)
                _recordNonPharmInterventions = dr.GetBoolean("RecordNonPharmInterventions");

            // Body location fields come from the ScheduledTreatment. The site rotation pattern
            // read from the reader above is overwritten by the treatment's value.
            _lastBodyLocation = treatment.LastBodyLocation;
            _bodyLocation = treatment.AdministeredBodyLocation;
            _siteRotationPattern = treatment.SiteRotationPattern;
            ExceptionsCountForLatest25Hours = treatment.ExceptionCount;
            this.Diagnosis = dr.GetString("Diagnosis");
            this._splitGuid = dr.GetGuid("SplitGUID");
            this._reviewType = TreatmentReview.ToReviewType(dr.GetString("ReviewType"));
            this._reviewStatus = TreatmentReview.ToReviewStatus(dr.GetString("ReviewStatus"));
            this._reviewStatusDateTime = dr.GetDateTime("ReviewStatusDateTime");
            this._suspension = treatment.Suspension;

            if (dr.GetValue("EndDateOverride") != null)
            {
                DateTime prioryItemDate = dr.GetDateTime("EndDateOverride");
                if (_splitGuid == Guid.Empty || prioryItemDate < this._endDate)
                {
                    this._endDateOverride = prioryItemDate;
                }
            }

            this._requireSecondSignature = dr.GetBoolean("RequireSecondSignature");
            this._restrictedRoleList = dr.GetString("RestrictedRoleList");
            this._category = dr.GetString("Category");
            this._avgDurationMinutes = (int)dr.GetDecimal("AvgDurationMinutes");
            this._requireTwoPeople = dr.GetBoolean("RequireTwoPeople");
            this._requireNote = dr.GetBoolean("RequireNote");
            this._requireSecondSignature = dr.GetBoolean("RequireSecondSignature");
            this._requestStatus = TreatmentRequest.RequestStatusFromString(dr.GetString("RequestStatus"));
            this._routeString = dr.GetString("RouteCode");

            if (!(dr.GetValue("IsStockItem") is DBNull))
            {
                this._isStock = dr.GetBoolean("IsStockItem");
            }

            this.supplierGuid = dr.GetGuid("OrderSupplierGuid");

            if (!(dr.GetValue("DrugHazardLevel") is DBNull))
            {
                this._drugHazardLevel = dr.GetInt32("DrugHazardLevel");
            }

            if (dr.FieldExists("FirstName") && dr.FieldExists("LastName") && !(dr.GetValue("FirstName") is DBNull) && !(dr.GetValue("LastName") is DBNull))
            {
                this._patientFullName = dr.GetString("LastName") + ", " + dr.GetString("FirstName");
            }
            
            this._nNumberOfDays = dr.GetInt32("NNumberOfDays");
            this._max24HourDosage = dr.GetDecimal("Max24HourDosage", 0).GetValueOrDefault();
            // A null column falls back to ScheduledTreatment.DefaultReminderMinutes. The row
            // constructor reads no reminder, so its items keep 0.
            this._reminderMinutes = !dr.IsDBNull("ReminderMinutes") ? dr.GetInt32("ReminderMinutes") : ScheduledTreatment.DefaultReminderMinutes;
            this._isWoundOrder = dr.GetBoolean("IsWoundOrder");
            this._requireWoundObservation = dr.GetBoolean("RequireWoundObservation");
            this._requiredCharting = dr.GetString("RequiredCharting");
            this._disableReason = dr.GetBoolean("DisableReason");
            this._disableReasonFollowup = dr.GetBoolean("DisableReasonFollowup");

            ValidationRules.CheckRules();
        }

        /// <summary>
        /// Set only in the constructors through the private setter, and serialized as _diagnosis.
        /// </summary>
        public string Diagnosis
        {
            get { return _diagnosis; }
            private set
            {
                _diagnosis = value;
            }
        }

        #endregion

        #region Properties

        public Guid? SupplierGuid
        {
            get { return supplierGuid; }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Joins strength and give units with a space: strength "500" and units "mg" give "500 mg".
        /// Empty parts still leave the space.
        /// </summary>
        public string ExtendedDescription
        {
            get { return string.Format("{0} {1}", _drugStrength, _giveUnits); }
        }

        public string PatientFullName
        {
            get { return _patientFullName; }
        }

       
        /// <summary>
        /// For sliding-scale, PRN and PRN sliding-scale results, the dose actually given wins over
        /// the ordered dose, and 0 when none was recorded. Other result types, or no result, return
        /// the ordered _dosage. It reads the _result field rather than Result, so it never triggers
        /// a load.
        /// </summary>
        public decimal Dosage
        {
            get
            {
                if (_result != null)
                {
                    if (_result.Type == TreatmentResult.ResultType.SlidingScaleMed ||
                        _result.Type == TreatmentResult.ResultType.PrnMed || _result.Type == TreatmentResult.ResultType.PrnSlidingScaleMed)
                    {
                        return _result.DosesGiven ?? 0.0m;
                    }
                }

                return _dosage;
            }
        }

        public decimal? MinPRNDosage
        {
            get
            {
                return _minPRNDosage;
            }
        }

        public decimal? MaxPRNDosage
        {
            get
            {
                return _maxPRNDosage;
            }
        }

        
        public decimal Max24HourDosage
        {
            get { return _max24HourDosage; }
        }
        /// <summary>
        /// Sums the doses given in the last 24 hours. Stock items read StockResultList and sum
        /// Doses; other items read TreatmentResultList and use the scheduled dosage where no given
        /// dose is recorded. Rows with any exception text are skipped. For example, given 2, a row
        /// with no given dose and scheduled 1, and an exception row add up to 3.
        /// </summary>
        public decimal GivenForLast24Hours
        {
            get
            {
                if (!_givenForLast24Hours.HasValue)
                {
                    var dt = DateTime.Now.AddDays(-1);

                    _givenForLast24Hours = IsStockItem
                                               ? StockResultList.Get(this.PatientGUID, this.TreatmentGUID, dt, DateTime.Now, IsADL)
                                                                .Where(x => x.AdministeredTime >= dt)
                                                                .Where(x => string.IsNullOrWhiteSpace(x.Exception))
                                                                .Sum(x => x.Doses)
                                               : TreatmentResultList.Get(this.TreatmentGUID, dt, DateTime.Now, true)
                                                                    .Where(x => x.AdministeredTime >= dt)
                                                                    .Where(x => string.IsNullOrWhiteSpace(x.Exception))
                                                                    .Sum(x => x.DosesGiven ?? x.ScheduledDosage);
                }

                return _givenForLast24Hours.Value;
            }
        }

        internal TreatmentSuspension Suspension
        {
            get { return _suspension; }
            set { _suspension = value; }
        }

        public string SuspensionReason
        {
            // Empty unless IsSuspended holds, so an inactive suspension's reason is hidden.
            get { return IsSuspended ? _suspension.Reason : ""; }
        }

        /// <summary>
        /// A PRN item is suspended whenever its suspension is active. A scheduled item is suspended
        /// only when the undeleted suspension starts at or before the scheduled start and ends
        /// strictly after the scheduled end. So a suspension ending exactly at the scheduled end
        /// does not block it.
        /// </summary>
        public bool IsSuspended
        {
            get
            {
                if (_suspension == null) return false;

                if (IsPRN && _suspension.IsActive)
                    return true;
                else
                    return !_suspension.IsDeleted && _suspension.StartDateTime <= ScheduledDateTime && _suspension.EndDateTime > ScheduledDateTimeEnd;
            }
        }

        /// <summary>
        /// Compares the suspension's end day with the scheduled end day for scheduled items, and
        /// with today for PRN items. Missing or deleted suspensions give false.
        /// </summary>
        public bool IsSuspentionEndToday
        {
            get
            {
                if (_suspension == null) return false;

                if (_suspension.IsDeleted) return false;
                return !IsPRN && _suspension.EndDateTime.Date == ScheduledDateTimeEnd.Date || IsPRN && _suspension.EndDateTime.Date == DateTime.Now.Date;
            }
        }

        /// <summary>
        /// Same reference days as IsSuspentionEndToday, but true when the suspension ends one
        /// calendar day later.
        /// </summary>
        public bool IsSuspentionEndTomorrow
        {
            get
            {
                if (_suspension == null) return false;

                if (_suspension.IsDeleted) return false;
                return !IsPRN && (_suspension.EndDateTime.Date.AddDays(-1) == ScheduledDateTimeEnd.Date) || IsPRN && (_suspension.EndDateTime.Date.AddDays(-1) == DateTime.Now.Date);
            }
        }

        public string WhenSuspencionWasEnded
        {
            // Falls back to a fixed message when there is no suspension, without checking whether
            // it is deleted.
            get { return _suspension != null ? _suspension.EndDateTime.ToShortDateString() + " " + _suspension.EndDateTime.ToShortTimeString() : " no suspension found"; }
        }

        public string Instructions
        {
            get { return _instructions; }
        }

        /// <summary>
        /// Tasks are checked first because their type name holds none of the treatment keys, which
        /// would otherwise map them to medication.
        /// </summary>
        public PickListTypeEnum TypeOfTreatment
        {
            get
            {
                if (IsTask) return PickListTypeEnum.Task;
                else return GetTypeFromTypeName(TreatmentType);
            }
        }
        /// <summary>
        /// True when the filter flags include the flag for this item's kind. Tasks and labs fall to
        /// the default and return false for every filter.
        /// </summary>
        public bool IsFilterCanBeApplied(TreatmentFilter filter)
        {
            switch (TypeOfTreatment)
            {
                case PickListTypeEnum.MedicationTreatment:
                    return (filter & TreatmentFilter.Medications) == TreatmentFilter.Medications;
                case PickListTypeEnum.PhysicalTreatment:
                    return (filter & TreatmentFilter.PhysicalTreatments) == TreatmentFilter.PhysicalTreatments;
                case PickListTypeEnum.VitalSignTreatment:
                    return (filter & TreatmentFilter.Vitals) == TreatmentFilter.Vitals;
                case PickListTypeEnum.ADLTreatment:
                    return (filter & TreatmentFilter.ADL) == TreatmentFilter.ADL;
                case PickListTypeEnum.BehaviorTreatment:
                    return (filter & TreatmentFilter.Behavior) == TreatmentFilter.Behavior;
                default:
                    return false;
            }
        }
        /// <summary>
        /// Substrings are tested in a fixed order, so a name holding several keys maps to the first
        /// one listed. "Behavior" is matched without a "Treatment" suffix. Names with no key,
        /// including task names, default to medication.
        /// </summary>
        public static PickListTypeEnum GetTypeFromTypeName(string typeName)
        {
            if (typeName.Contains("ADLTreatment")) return PickListTypeEnum.ADLTreatment;
            else if (typeName.Contains("MedicationTreatment")) return PickListTypeEnum.MedicationTreatment;
            else if (typeName.Contains("VitalSignTreatment")) return PickListTypeEnum.VitalSignTreatment;
            else if (typeName.Contains("PhysicalTreatment")) return PickListTypeEnum.PhysicalTreatment;
            else if (typeName.Contains("Behavior")) return PickListTypeEnum.BehaviorTreatment;
            else if (typeName.Contains("LabTreatment")) return PickListTypeEnum.LabTreatment;
            else return PickListTypeEnum.MedicationTreatment;
        }
        /// <summary>
        /// Maps single-letter order codes. Any other code, including null, defaults to medication.
        /// </summary>
        public static PickListTypeEnum GetTypeFromOrderTypeCode(string orderCode)
        {
            switch (orderCode)
            {
                case "M":
                    return PickListTypeEnum.MedicationTreatment;
                case "V":
                    return PickListTypeEnum.VitalSignTreatment;
                case "T":
                    return PickListTypeEnum.PhysicalTreatment;
                case "B":
                    return PickListTypeEnum.BehaviorTreatment;
                case "X":
                    return PickListTypeEnum.Task;
                case "A":
                    return PickListTypeEnum.ADLTreatment;
                case "L":
                    return PickListTypeEnum.LabTreatment;
                default:
                    return PickListTypeEnum.MedicationTreatment;
            }
        }
        public bool RecordBodyLocation
        {
            get { return _recordBodyLocation; }
        }

        /// <summary>
        /// Items with early-admin or early-show hours due one or more days ahead show a countdown:
        /// seven or more days gives the date, and one to six gives "N days". Otherwise the alias is
        /// shown when patient-centred care is on, then a start–end range, then one time. For
        /// example, 3 days ahead reads "Give within 3 days" when ImpreciseScheduleAllowToBeAdmited
        /// holds, else "Due soon: 3 days".
        /// </summary>
        public string Time
        {
            get
            {
                if (_adminEarlyHours > 0 || _showEarlyHours > 0)
                {
                    int daysFromNow = ((_scheduledTime.Date) - DateTime.Today).Days;
                    string duePrefix = ImpreciseScheduleAllowToBeAdmited ? "Give within " : "Due soon: ";
                    if (daysFromNow >= 7)
                    {
                        return duePrefix + this._scheduledTime.ToShortDateString();
                    }
                    else if (daysFromNow >= 1)
                    {
                        return string.Format("{0}{1} days", duePrefix, daysFromNow);
                    }
                }
                if (!string.IsNullOrWhiteSpace(_alias) && EnvironmentInfo.CurrentFacility.EnablePtCenteredCare)
                    return _alias;

                if (_scheduledTimeEnd != _scheduledTime)
                    return this._scheduledTime.ToShortTimeString() + " - " + this._scheduledTimeEnd.ToShortTimeString();

                return this._scheduledTime.ToShortTimeString();
            }
        }

        public DateTime ScheduledDateTime
        {
            get
            {
                return _scheduledTime;
            }
        }

        public DateTime ScheduledDateTimeEnd
        {
            get
            {
                return _scheduledTimeEnd;
            }
        }

        /// <summary>
        /// PRN items sort at 23:59:59 so they come after every scheduled time of day.
        /// </summary>
        public TimeSpan ScheduledTime4Sorting
        {
            get { return IsPRN ? new TimeSpan(23, 59, 59) : this._scheduledTime.TimeOfDay; }
        }

        public Guid ScheduleGUID
        {
            get { return _scheduleGUID; }
        }

        private string Barcode
        {
            get { return _barcode; }
        }

        private string AltBarcode
        {
            get { return _altBarcode; }
        }

        public string[] Barcodes
        {
            // The list is rebuilt on each read, with primary, alternates and prescription numbers
            // in that order.
            get { return CollectCodes(_barcode, _altBarcode, RXNumber, AltRXNumber); }
        }

        /// <summary>
        /// The primary code comes first, then each ";"-separated alternate, then each prescription
        /// number unless it is already in the list. That check is case-sensitive, while matching
        /// later ignores case. For example, ("A", "B;;C", "B", "D") gives A, B, C, D, because the
        /// empty entry is dropped and rx "B" is already present.
        /// </summary>
        public static string[] CollectCodes(string barCode, string altBarCode, string rxNumber, string altRXNumber)
        {
            var barcodes = new List<string>();
            if (!string.IsNullOrEmpty(barCode))
            {
                barcodes.Add(barCode);
            }

            if (!string.IsNullOrEmpty(altBarCode))
            {
                foreach (var s in altBarCode.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    barcodes.Add(s);
                }
            }
            if (!string.IsNullOrEmpty(rxNumber) && !barcodes.Contains(rxNumber)) barcodes.Add(rxNumber);
            if (!string.IsNullOrEmpty(altRXNumber) && !barcodes.Contains(altRXNumber)) barcodes.Add(altRXNumber);

            return barcodes.ToArray();
        }

        public string FatalError
        {
            get { return _fatalError; }
        }

        public bool IsBarcodeMatch(string scannedBarCode)
        {
            return IsBarcodeMatch(scannedBarCode, this.Barcodes);
        }
        /// <summary>
        /// Splits a ";"-separated list and compares each non-empty entry ignoring case, so "ab1"
        /// matches "AB1".
        /// </summary>
        public static bool IsBarcodeMatch(string scannedCode, string barcodeToMatch)
        {
            foreach (string s in barcodeToMatch.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries))
            {
                if (!string.IsNullOrEmpty(s) && s.Equals(scannedCode, StringComparison.InvariantCultureIgnoreCase)) return true;
            }
            return false;
        }
        /// <summary>
        /// An empty or null scanned code never matches, and empty entries in the array are skipped.
        /// </summary>
        public static bool IsBarcodeMatch(string scannedCode, string[] barcodes)
        {
            if (!string.IsNullOrEmpty(scannedCode))
            {
                foreach (var barcode in barcodes)
                {
                    if (!string.IsNullOrEmpty(barcode) && barcode.Equals(scannedCode, StringComparison.InvariantCultureIgnoreCase)) return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Setting it acts only on a real change: it marks the property changed, and unpicking an
        /// administered item also undoes the administration, discarding its result.
        /// </summary>
        public bool Picked
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _picked; }

            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_picked != value)
                {
                    _picked = value;
                    PropertyHasChanged();
                    if (!value && this.Administered)
                    {
                        UnAdministerTreatment();
                    }
                }
            }
        }

        public bool Administered
        {
            get { return _administered; }
        }

        public bool Cancelled
        {
            get { return _cancelled; }
        }
        internal string TreatmentType
        {
            get { return _treatmentType; }
        }

        public bool IsPRN
        {
            get { return _isPRN; }
        }

        public bool SelfAdminister
        {
            get { return _selfAdminister; }
        }

        public ResponsiblePartyType? ResponsiblePartyType
        {
            // Parsed from the stored string on every read. An unrecognised string yields whatever
            // AsResponsiblePartyType returns for it.
            get { return ResponsiblePartyTypeExtensions.AsResponsiblePartyType(this._responsiblePartyType); }
        }

        public string ResponsiblePartyName
        {
            get { return _responsiblePartyName; }
        }

        public bool IsSlidingScale
        {
            get { return _isSlidingScale; }
        }

        public string DrugForm
        {
            get { return _drugForm; }
        }

        public string GiveUnits
        {
            get { return _giveUnits; }
        }

        public string EquivalentName
        {
            get { return _brandNameEquiv; }
        }

        public bool RecordNonPharmInterventions
        {
            get { return _recordNonPharmInterventions; }
        }

        public bool IsWoundOrder
        {
            get { return _isWoundOrder; }
        }

        public bool RequireWoundObservation
        {
            get { return _requireWoundObservation; }
        }

        public ChartingType RequiredCharting
        {
            get
            {
                // The required charting string is "type;refId". The type is parsed from the first
                // entry and cached. When it is missing or can't be parsed, the default is
                // WoundObservation for orders needing wound observation and Undefined otherwise.
                if (_requiredChartingType == null)
                    _requiredChartingType =
                        (_requiredCharting?.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries)?.FirstOrDefault()).TryParse(RequireWoundObservation ? ChartingType.WoundObservation : ChartingType.Undefined);

                return _requiredChartingType.Value;
            }
        }

        /// <summary>
        /// The reference id is the second ";" entry of the required-charting string. Guid.Empty is
        /// returned when that entry is missing or not a GUID, and only a parsed value is cached.
        /// </summary>
        public Guid? RequiredChartingRefId
        {
            get
            {
                if (_requiredChartingRefId == null)
                {
                    if (!Guid.TryParse(_requiredCharting?.Split(new[] { ";" }, StringSplitOptions.RemoveEmptyEntries)?.ElementAtOrDefault(1), out var result))
                        return Guid.Empty;

                    return _requiredChartingRefId = result;
                }

                return _requiredChartingRefId.Value;
            }
        }

        public bool DisableReason
        {
            get { return _disableReason; }
        }

        public bool DisableReasonFollowup
        {
            get { return _disableReasonFollowup; }
        }

        public bool Completed
        {
            get { return _completed; }
        }

        /// <summary>
        /// A PRN item is discontinued once its end date is before now. A scheduled item is
        /// discontinued when its end date is at or before the scheduled start. Scheduled tasks are
        /// never discontinued.
        /// </summary>
        public bool Discontinued
        {
            get { return IsPRN ? EndDate < DateTime.Now : !IsTask && EndDate <= ScheduledDateTime; }
        }

        public MedPassSelectedItemInfo MedSelection
        {
            get { return _selectionInfo; }
            set { _selectionInfo = value; }
        }
        /// <summary>
        /// A selection made ahead of time counts only while it has not expired.
        /// IsPreSelectedCurrentUser below does not check expiry.
        /// </summary>
        public bool IsPreSelectionActive
        {
            get { return MedSelection != null && !MedSelection.IsExpired; }
        }

        public bool IsPreSelectedCurrentUser
        {
            get { return MedSelection != null && MedSelection.IsAvailableToCurrentUser; }
        }

        public bool IsPreSelectedExpired
        {
            get { return MedSelection != null && MedSelection.IsExpired; }
        }

        public string PreSelectedBy
        {
            get { return MedSelection?.EnteredBy; }
        }

        /// <summary>
        /// Release time is the review-status time plus the allowed interval. For example, a status
        /// at 08:00 with a 4-hour interval releases at 12:00. It is passed to the timed review
        /// check in CalculateCanBePicked.
        /// </summary>
        public DateTime? ReviewReleaseDateTime
        {
            get
            {
                //Check if nothing to release;
                if (_reviewStatusDateTime == null)
                    return null;

                return _reviewStatusDateTime.Value.AddHours(_allowOrdersIntervalInHours);
            }
        }


        public bool CanBePicked
        {
            // Evaluated fresh on each read against the current time, with review and role checks
            // applied.
            get { return CalculateCanBePicked(DateTime.Now); }
        }

        public bool CalculateCanBePicked(DateTime asOfDateTime)
        {
            return CalculateCanBePicked(asOfDateTime, false, false);
        }

        /// <summary>
        /// Decides whether the item may be selected at asOfDateTime. Hard refusals come first:
        /// self-administered items when self-admin recording is off, non-PRN treat-without-schedule
        /// orders, users linked to none of the restricted roles, and labs without the record-labs
        /// right. Review, start date, discontinuation, suspension, end-date override, fatal error
        /// and pass window then combine into the answer.
        /// </summary>
        public bool CalculateCanBePicked(DateTime asOfDateTime, bool ignoreReviewStatus, bool ignoreUserRole = false)
        {
            if (SelfAdminister && !_recordSelfAdmin)
                return false;

            if (!IsPRN && TreatWithoutSchedule)
                return false;

            if (!ignoreUserRole && !RestrictedRoles.IsNullOrEmpty() &&
                !UserIdentity.LoggedInUser.IsUserLinkedToAnyRoles(RestrictedRoles))
                return false;

            if (IsLab && !UserIdentity.LoggedInUser.IsAllowed(SecurityRight.RecordLabs))
                return false;


            // Stays null when review is ignored or not required, so the review result below falls
            // back to shouldBePicked. Both required levels ask TreatmentReview, and only the timed
            // level passes the release time. PRN items use now as their window on both ends.
            bool? orderReviewShouldBeApplied = null;
            if (!ignoreReviewStatus)
            {
                switch (_levelOfReview)
                {
                    case TreatmentReview.LevelOfReview.NoReview:
                    case TreatmentReview.LevelOfReview.ReviewEnabled:
                        orderReviewShouldBeApplied = null;
                        break;
                    case TreatmentReview.LevelOfReview.ReviewRequired:
                        orderReviewShouldBeApplied = TreatmentReview.IsOrderBehaveLikeActive(_reviewStatus
                            , _reviewType
                            , null
                            , asOfDateTime
                            , StartDate
                            , EndDate
                            , this.IsPRN ? DateTime.Now : ScheduledDateTime
                            , this.IsPRN ? DateTime.Now : ScheduledDateTimeEnd
                            );
                        break;
                    case TreatmentReview.LevelOfReview.ReviewRequiredTimed:
                        orderReviewShouldBeApplied = TreatmentReview.IsOrderBehaveLikeActive(_reviewStatus
                            , _reviewType
                            , ReviewReleaseDateTime
                            , asOfDateTime
                            , StartDate
                            , EndDate
                            , this.IsPRN ? DateTime.Now : ScheduledDateTime
                            , this.IsPRN ? DateTime.Now : ScheduledDateTimeEnd
                            );
                        break;
                }
            }

            // && binds tighter than ||, so this reads: (PRN and started before now), or started by
            // the scheduled start, or started by the scheduled end. For example, a 09:00–11:00
            // item whose order starts at 10:00 passes through the end-time test.
            bool notExceptionPredicate = this.IsPRN && StartDate < DateTime.Now || StartDate <= ScheduledDateTime || StartDate <= ScheduledDateTimeEnd;
            // Used only as the fallback when no review decision applies.
            bool shouldBePicked = (!this.Discontinued 
                                    && notExceptionPredicate);

            bool isInReview = orderReviewShouldBeApplied.GetValueOrDefault(shouldBePicked);

            // An end-date override blocks the item once it lies before now for PRN items, or
            // before the scheduled start for others.
            bool overridedByDC = _endDateOverride.HasValue
                                 &&
                                 (this.IsPRN ? _endDateOverride.Value < DateTime.Now : _endDateOverride.Value < this.ScheduledDateTime);     //Overrided By DC

            // Tasks skip the start-date and review tests. They still need the pass window and must
            // not be completed, suspended, overridden or carry a fatal error.
            return
                ImpreciseScheduleAllowToBeAdmited
                && !this.Completed
                && !this.IsSuspended    //Blocked By Suspension
                && !overridedByDC
                && String.IsNullOrEmpty(this.FatalError)    //Has FatalError
                && (IsTask || (notExceptionPredicate && isInReview))
                ;
        }

        public bool CanBePostponed
        {
            get
            {
                // Only ranged items that follow a schedule, and whose window ends more than an
                // hour from now, can be put off. For example, an item ending at 14:00 can be put
                // off until 13:00.
                return (!this.TreatWithoutSchedule && this.IsTimeRange) && (this.ScheduledDateTimeEnd - DateTime.Now).TotalHours > 1;
            }
        }

        public bool IsTimeRange
        {
            get
            {
                return this._scheduledTime != this._scheduledTimeEnd;
            }
        }


        /// <summary>
        /// Does this treatment need to be selected.
        /// </summary>
        public bool ShouldBePicked
        {
            get { return CalculateShouldBePicked(DateTime.Now);}
        }

        /// <summary>
        /// Narrows CalculateCanBePicked to items this pass must act on. The scheduled time must be
        /// within the pass end with no early hours, and the item must not be completed,
        /// self-administered or PRN. The flags let callers skip the review and role checks.
        /// </summary>
        internal bool CalculateShouldBePicked(DateTime asOfDateTime, bool ignoreReview, bool ignoreUserRole)
        {
            return
                ImpreciseScheduleRequiredToBeAdmited
                && !this.Completed
                && !this.SelfAdminister
                && !this.IsPRN
                && CalculateCanBePicked(asOfDateTime, ignoreReview, ignoreUserRole)
                ;

        }
        /// <summary>
        /// Same test as the overload above, with review and role checks applied.
        /// </summary>
        internal bool CalculateShouldBePicked(DateTime asOfDateTime)
        {
            return
                ImpreciseScheduleRequiredToBeAdmited
                && !this.Completed
                && !this.SelfAdminister
                && !this.IsPRN
                && CalculateCanBePicked(asOfDateTime)
                ;
        }

        /// <summary>
        /// Does this treatment need to be selected.
        /// </summary>
        public bool ShouldBePickedForPRN
        {
            get { return this.CalculateShouldBePickedForPRN(DateTime.Now); }
        }
        /// <summary>
        /// PRN variant: it drops the PRN exclusion and the stricter pass-end test, keeping only
        /// not-completed, not-self-administered and pickable.
        /// </summary>
        internal bool CalculateShouldBePickedForPRN(DateTime asOfDateTime)
        {
            return
                !this.Completed
                && !this.SelfAdminister
                && CalculateCanBePicked(asOfDateTime)
                ;
        }

        public Guid PatientGUID
        {
            get { return _patientGUID; }
        }

        public bool NeedsReview
        {
            get { return _needsReview; }
        }

        public string LastBodyLocationCode
        {
            get { return _lastBodyLocation; }
            // Internal setter, so code in this assembly can update the last site after a new
            // result.
            internal set { _lastBodyLocation = value; }
        }
        public string BodyLocation
        {
            get { return _bodyLocation; }
        }

        public string SiteRotationPattern
        {
            get { return _siteRotationPattern; }
        }

        public bool NeedsAcknowledgement
        {
            get { return _needsAcknowledgment; }
        }

        public DateTime ChangeDateTime
        {
            get { return _changedDateTime; }
        }

        public DateTime StartDate
        {
            get { return _startDate; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
        }

        public bool IsControlled
        {
            get { return this._isControlled; }
        }


        public Guid TreatmentGUID
        {
            get { return _treatmentGUID; }
        }

        public bool RecordData
        {
            get { return _recordData; }
        }

        public string DataToRecord
        {
            get { return _dataToRecord; }
        }

        public string DataToRecord2
        {
            get { return _dataToRecord2; }
        }

        public string DataToRecord3
        {
            get { return _dataToRecord3; }
        }

        public string DataToRecord4
        {
            get { return _dataToRecord4; }
        }

        public string DataToRecord5
        {
            get { return _dataToRecord5; }
        }

        public string DataToRecord6
        {
            get { return _dataToRecord6; }
        }
        
        public string FacilityNote
        {
            get { return _facilityNote; }
        }

        public string CalculatorXml
        {
            get { return _calculatorXml; }
        }

        public string RXNumber
        {
            get { return _rxNumber; }
        }

        public string AltRXNumber
        {
            get { return _altRxNumber; }
        }

        public bool IsStockItem
        {
            // An unknown stock flag is treated as not stock, which also selects
            // TreatmentResultList in GivenForLast24Hours.
            get { return _isStock.GetValueOrDefault(false); }
        }

        /// <summary>Should return true if order was scanned, false if manually, or null if unknown</summary>
        public bool? IsScanned
        {
            get
            {
                return this._scannedFlag;
            }
        }

        /// <summary>
        /// Identity is the schedule GUID, falling back to the treatment GUID when the schedule GUID
        /// is empty.
        /// </summary>
        protected override object GetIdValue()
        {
            return _scheduleGUID != Guid.Empty ? _scheduleGUID : this._treatmentGUID;
        }

        #endregion

        public bool IsItTimeForNextGive
        {
            get
            {
                // True when no minimum next-give time can be computed, or once that time has been
                // reached.
                return NextGiveMinimumTime == null || !(NextGiveMinimumTime.Value > DateTime.Now);
            }
        }

        /// <summary>
        /// Throws when CanBePicked is false, even if the item is already picked. Picking an item
        /// that is already picked keeps the first scan flag.
        /// </summary>
        public void Pick(bool scanned)
        {
            if (!CanBePicked)
                throw new Exception(string.Format("Item '{0}' Cannot be selected.", this.Description));

            if (!this._picked)
            {
                Picked = true;
                _scannedFlag = scanned;
            }
        }

        public void UnPick()
        {
            // Unpicking also sets the scan flag to unknown and drops every acknowledged warning,
            // including preserved ones. The Picked setter undoes any administration.
            Picked = false;
            _scannedFlag = null;
            _ackWarnings = null;
        }

        /// <summary>
        /// Loads the stored result for this treatment and scheduled time on first access and caches
        /// it. Tasks, and items whose scheduled time is the default value, stay null and are not
        /// queried.
        /// </summary>
        public TreatmentResult Result
        {
            get
            {
                if (_result == null && !IsTask && this._scheduledTime.Ticks > 0)
                {
                    _result = TreatmentResult.GetTreatmentResult(this._treatmentGUID, this._scheduledTime, true);
                }
                return _result;
            }
        }

        public bool ResultLoaded
        {
            // Reports only what is in memory and never triggers the load that Result does.
            get { return _result != null; }
        }

        /// <summary>
        /// Requires a prior Pick unless ignorePick is set. For treatments it creates a fresh local
        /// result, copies schedule times for non-PRN items, and stamps the administration time,
        /// vital names and scan flag. For tasks it stamps the completion time and the logged-in
        /// user. An item that is already administered is left unchanged.
        /// </summary>
        public void AdministerTreatment(bool ignorePick = false)
        {
            if (!this._picked && !ignorePick)
                throw new Exception("Item must be picked before it can be Administered.");

            if (!this._administered)
            {
                if (!IsTask)
                {

                    _result = TreatmentResult.CreateResultLocal(this._patientGUID, this._treatmentGUID, this._scheduleGUID, this._splitGuid, this.TypeOfTreatment, _recordBodyLocation, _recordData,
                                                                       _isSlidingScale, _isPRN, _isStock.GetValueOrDefault(false));

                    if (!this._isPRN)
                    {
                        _result.ScheduledTime = this._scheduledTime;
                        _result.ScheduledTimeEnd = this._scheduledTimeEnd;                        
                    }

                    _result.AdministeredTime = DateTime.Now;
                    _administered = true;
                    _result.VitalName1 = this.DataToRecord;
                    _result.VitalName2 = this.DataToRecord2;
                    _result.VitalName3 = this.DataToRecord3;
                    _result.VitalName4 = this.DataToRecord4;
                    _result.VitalName5 = this.DataToRecord5;
                    _result.VitalName6 = this.DataToRecord6;
                    _result.ScannedFlag = _scannedFlag;
                }
                else if (TreatmentTask != null)
                {
                    TreatmentTask.CompletedTime = DateTime.Now;
                    TreatmentTask.CompletedByContactGUID = UserIdentity.LoggedInUser.ContactGUID;
                }
                // Administering clears any cancellation so the two states never hold together, and
                // each change raises its own property notice before the status event.
                _administered = true;
                if (_cancelled)
                {
                    _cancelled = false;
                    PropertyHasChanged("Cancelled");
                }

                PropertyHasChanged("Administered");
                FireStatusChangedEvent();
            }
        }

        /// <summary>
        /// Discards the treatment result. A task keeps its stamped completion time, and only the
        /// administered flag is reset.
        /// </summary>
        public void UnAdministerTreatment()
        {
            if (_administered)
            {
                if (!IsTask)
                {
                    _result = null;
                }

                _administered = false;
                FireStatusChangedEvent();
                PropertyHasChanged("Administered");
            }
        }

        /// <summary>
        /// An exception result is built only when the item is not yet cancelled, and it keeps
        /// FromEBox from any earlier result. On an item that is already cancelled, only the
        /// exception is replaced. Non-PRN results also get the scheduled times and now as
        /// administered time.
        /// </summary>
        public void CancelTreatment(TreatmentExceptionInfo exception)
        {
            if (!_cancelled && !IsTask)
            {
                TreatmentResult oldTreatmentResult = _result;
                _result = TreatmentResult.CreateException(this._patientGUID, this._treatmentGUID, this._scheduleGUID, this._splitGuid, this.TypeOfTreatment,
                                                        RecordData, IsSlidingScale, _isPRN);

                if (!this._isPRN)
                {
                    _result.ScheduledTime = this._scheduledTime;
                    _result.ScheduledTimeEnd = this._scheduledTimeEnd;
                    _result.AdministeredTime = DateTime.Now;
                }
                _result.ScannedFlag = _scannedFlag;
                _result.VitalName1 = this.DataToRecord;
                _result.VitalName2 = this.DataToRecord2;
                _result.VitalName3 = this.DataToRecord3;
                _result.VitalName4 = this.DataToRecord4;
                _result.VitalName5 = this.DataToRecord5;
                _result.VitalName6 = this.DataToRecord6;

                if (oldTreatmentResult != null)
                    _result.FromEBox = oldTreatmentResult.FromEBox;
            }

            // Goes through Result, so an item already cancelled with no result in memory loads its
            // stored result before the exception is set.
            if (!IsTask)
            {
				Result.TreatmentException = exception;
            }
            else 
            {
                // For tasks, the exception's description is stored as the task's completion text.
                TreatmentTask.CompletionResults = exception.ExceptionDescription;
            }

            this.Exception = exception;

            // The status event and Cancelled notice are raised only on the first cancellation. Any
            // earlier administration is reversed first.
            if (!_cancelled)
            {
                if (_administered)
                {
                    _administered = false;
                    PropertyHasChanged("Administered");
                }
                _cancelled = true;
                FireStatusChangedEvent();

                PropertyHasChanged("Cancelled");
            }
        }

        public TreatmentExceptionInfo Exception
        {
            get { return _exception; }
            private set { _exception = value; }
        }

        public void UnCancelTreatment()
        {
            if (_cancelled)
            {
                // For tasks, the result is left alone and only the completion text is cleared.
                if (!IsTask) _result = null;
                else TreatmentTask.CompletionResults = String.Empty;
                this.Exception = null;
                _cancelled = false;
                FireStatusChangedEvent();
                PropertyHasChanged("Cancelled");
            }
        }
        /// <summary>
        /// Loaded once by GUID and then reused, and serialized with the item.
        /// </summary>
        public Patient GetPatient()
        {
            return _patient ?? (_patient = Patient.Get(this._patientGUID));
        }

        /// <summary>
        /// Cached after the first call. The WithoutException variant below passes true and queries
        /// every time.
        /// </summary>
        public ITreatmentResultInfo GetLatestResult()
        {
            return _lastGivenResult ?? (_lastGivenResult = TreatmentResultList.GetLatestResult(this.TreatmentGUID, this.PatientGUID, false));
        }

        public ITreatmentResultInfo GetLatestResultWithoutException()
        {
            return TreatmentResultList.GetLatestResult(this.TreatmentGUID, this.PatientGUID, true);
        }

        /// <summary>
        /// Returns the cached 90-day result, else any cached latest result, and only queries a
        /// 90-day window when neither is cached.
        /// </summary>
        public ITreatmentResultInfo GetLatestResultFor90Days()
        {
            return _lastGivenResultFor90Days ?? (_lastGivenResult ?? (_lastGivenResultFor90Days =
                   TreatmentResultList.GetLatestResultForNDays(this.TreatmentGUID, this.PatientGUID, 90, false)));
        }

        /// <summary>
        /// Tasks have no treatment. Others load it once by GUID and type name.
        /// </summary>
        public Treatment GetTreatment()
        {
            if (IsTask)
                return null;

            return _treatment ?? (_treatment = Treatment.GetByType(this._treatmentGUID, _treatmentType));
        }

        /// <summary>
        /// Null for non-tasks. Otherwise the task is loaded from local storage by schedule GUID on
        /// first use, with its completion text reset to empty.
        /// </summary>
        public Task TreatmentTask
        {
            get
            {
                if (!IsTask) return null;
                if (_task == null)
                {
                    _task = Task.GetLocalTask(this._scheduleGUID);
                    this._task.CompletionResults = "";
                }
                return _task;
            }
        }

        public bool IsTask
        {
            // Type tests are substring checks on the type name, so any name containing "Lab" or
            // "ADL" counts.
            get { return _treatmentType.Contains("Task"); }
        }
        public bool IsBehavior
        {
            get { return _treatmentType.Contains("Behavior"); }
        }
        public bool IsADL
        {
            get { return _treatmentType.Contains("ADL"); }
        }
        public bool IsLab
        {
            get { return _treatmentType.Contains("Lab"); }
        }

        public DateTime? LastGivenDateTime
        {
            get { return _lastGivenDateTime; }
            internal set { _lastGivenDateTime = value; }
        }

        public DateTime? LastGivenDateTimeForSplits
        {
            get { return _lastGivenDateTimeForSplits; }
            set { _lastGivenDateTimeForSplits = value; }
        }

        /// <summary>
        /// If there are any new values (_minWaitMinutes), use those. Else use old values (_minimumWaitHours).
        /// Compute the next give minimum time
        /// </summary>
        public DateTime? NextGiveMinimumTime
        {
            get
            {
                long? minWaitMinutes = null;
                if (_minWaitMinutes != null)
                {
                    minWaitMinutes = _minWaitMinutes;
                }
                else if (_minimumWaitHours != null)
                {
                    minWaitMinutes = _minimumWaitHours * 60;
                }
                // Takes the later of the two last-given times and adds the wait. For example, last
                // given 08:00, split last given 09:30 and a 90-minute wait give 11:00. With no
                // wait, or no last-given time, the result is null.
                if (minWaitMinutes != null && (_lastGivenDateTime.HasValue || LastGivenDateTimeForSplits.HasValue))
                {
                    return new[]
                        {
                            _lastGivenDateTime,
                            LastGivenDateTimeForSplits
                        }
                        .Where(x => x.HasValue)
                        .Select<DateTime?, DateTime>(x => x.Value)
                        .Max()
                        .AddMinutes(minWaitMinutes.Value);
                }
                return null;
            }
        }

        /// <summary>
        /// Minutes are converted to hours, so 90 gives 1.5. Otherwise the hour value is returned,
        /// with the marker value reported as null.
        /// </summary>
        public decimal? MiniumWaitHours
        {
            get
            {
                if (_minWaitMinutes != null)
                {
                    return _minWaitMinutes / 60m;
                }
                return (_minimumWaitHours == Treatment.PriorDefMarkerForMinWaitTime) ? (decimal?)null : _minimumWaitHours;
            }
        }

        /// <summary>
        /// An edited result makes the item dirty even when the item's own fields are unchanged.
        /// </summary>
        public override bool IsDirty
        {
            get
            {
                if (_result != null)
                {
                    return base.IsDirty || _result.IsDirty;
                }

                return base.IsDirty;
            }
        }

        /// <summary>
        /// When a result exists, the task is not consulted. The task's validity counts only for
        /// items with no result.
        /// </summary>
        public override bool IsValid
        {
            get
            {
                // perform two checks if treatment is administered
                if (_result != null)
                {
                    return base.IsValid && _result.IsValid;
                }
                // perform two checks if Task Completed
                if (_task != null)
                {
                    return base.IsValid && _task.IsValid;
                }
                return base.IsValid;
            }
        }


        /// <summary>
        /// Adds the result's broken rules to the collection returned by the base. PickedWarnings
        /// and AdministeredWarnings read from this combined set.
        /// </summary>
        public override DortaRex.GalsaNex.Core.Validation.BrokenRulesCollection BrokenRulesCollection
        {
            get
            {
                DortaRex.GalsaNex.Core.Validation.BrokenRulesCollection rules = base.BrokenRulesCollection;

                if (_result != null && _result.BrokenRulesCollection.Count > 0)
                {
                    foreach (BrokenRule rule in _result.BrokenRulesCollection)
                    {
                        rules.Add(rule);
                    }
                }
                return rules;
            }
        }

        /// <summary>
        /// Runs only when inventory is tracked and the result did not come from FromEBox. The
        /// change is the negated dose: a dose of 2 logs -2, with the remaining quantity equal to
        /// current minus 2. A zero dose attaches nothing.
        /// </summary>
        private void BuildInventoryTrackingCommand()
        {
            if (TrackInventory && !this._result.FromEBox)
            {
                Decimal change = -Dosage;
                if (change != 0)
                {
                    var logCommand = new MedPassMedInventoryLogCommand
                    {
                        Amount = change,
                        RemainingQuantity = this.RemainingInventory,
                        EntryDateTime = DateTime.Now,
                        TreatmentGuid = this._treatmentGUID,
                        WitnessGUID = _result.WitnessGuid
                    };

                    this._result.InventoryLogCommand = logCommand;
                }
            }
        }

        /// <summary>
        /// Logs the selection only while it is active and held by the current user. An expired or
        /// foreign selection is not logged.
        /// </summary>
        private void BuildMedPassSelectionCommand()
        {
            if (this._selectionInfo != null && !this._selectionInfo.IsExpired && this._selectionInfo.IsAvailableToCurrentUser)
                this._result.MedPassSelectionCommand = new MedPassSelectionLogCommand(this._selectionInfo.GUID.Value);
        }
        /// <summary>
        /// Attaches the warning log only when at least one acknowledged warning exists.
        /// </summary>
        private void BuildMedPassWarningsLogCommand()
        {
            if (this._ackWarnings?.Any() == true)
                this._result.LogUserAcknowledgedWarningCommand = new LogUserAcknowledgedWarningCommand(this._ackWarnings);
        }

        public override PickListItem Save()
        {
            // The parameterless save leaves inventory tracking off.
            return Save(false);
        }

        #region Overrides

        public override string ToString()
        {
            return string.Format("{0} - {1}", this.Description, this.IsPRN ? "PRN" : this.Time);
        }

        #endregion

        public bool MatchesFilter(PickList.TypeFilter filter)
        {
            return PickList.checkTypeFilter(this, filter);
        }

        /// <summary>
        /// Logging failures are swallowed so that a save is never interrupted by the logger.
        /// </summary>
        private void LogDetails(string value)
        {
            try
            {
                Logger.WriteLine(value);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Order matters: ApplyEdit first, then the log commands are attached, then the result is
        /// saved through the local repository and replaced by what it returns. An empty Guid
        /// afterwards throws ResultSaveFailedException. On success the reminder is removed and,
        /// when offline is enabled, the result is logged for upload. An unsavable result is only
        /// written to the log.
        /// </summary>
        public PickListItem Save(bool enableInventory)
        {
            var localRepo = OfflineMonitor.LocalRepository;
            if (_result != null)
            {
                if (this.IsSavable && this._result.IsSavable)
                {
                    this.ApplyEdit();
                    if (enableInventory)
                    {
                        this.BuildInventoryTrackingCommand();
                    }
                    this.BuildMedPassSelectionCommand();
                    LogDetails(string.Format("Saving Treatment Result to Repository: Type={0}, AdminTime={1}", this._result.TypeCode, this._result.AdministeredTime));
                    this.BuildMedPassWarningsLogCommand();
                    this._result = localRepo.SaveItem(this._result, _result.Guid);

                    if (_result.Guid == Guid.Empty)
                        throw new ResultSaveFailedException(this.Description, "No Unique ID returned for result.");

                    ReminderMonitor.RemoveReminder(_uniqueId);
                    if (OfflineMonitor.OfflineEnabled)
                    {
                        OfflineMonitor.LogTreatmentResult(this);
                    }
                }
                else
                {
                       LogDetails(string.Format("Treatment Result NOT IsSavable to Repository: Type={0}, AdminTime={1}", this._result.TypeCode, this._result.AdministeredTime));
                }
            }

            // A savable task is saved independently of any result, and its reminder is removed
            // too.
            if (this.IsSavable && _task != null && _task.IsSavable)
            {
                this._task = _task.Save();
                ReminderMonitor.RemoveReminder(_uniqueId);
            }
            // Only PRN or follow-up-required items with a result that is not cancelled reach this
            // step. CreateFollowUpTask decides whether a task is actually made. The new task takes
            // FollowUpTime, this item's reminder minutes and its follow-up text.
            if (IsPRN || IsFollowUpRequired)
            {
                if (_result != null && !this.Cancelled)
                {
                    Task followupTask = CreateFollowUpTask(this._result, this._patientGUID, this._description, GetTreatment());
                    if (followupTask != null)
                    {
                        followupTask.ScheduledTime = this.FollowUpTime;
                        followupTask.ReminderMinutes = _reminderMinutes;
                        followupTask.CompletionResults = _followupResults;

                        // A follow-up that already carries results text and has no reminder is
                        // treated as done by its creator.
                        if (!followupTask.CompletedByContactGUID.HasValue && followupTask.ReminderMinutes == 0 && !String.IsNullOrEmpty(followupTask.CompletionResults))
                            followupTask.CompletedByContactGUID = followupTask.CreatedByContactGUID;
                        followupTask.Save();
                    }
                }

            }
            return this;
        }

        /// <summary>
        /// Creates a task when the result asks for a follow-up, or requires one and the treatment's
        /// DisableFollowup is not true. &amp;&amp; binds tighter, so CreateFollowup alone is
        /// enough. The name prefix is "Treatment" for PRN treatments, "Med" for routine results and
        /// "PRN" otherwise. Returns null when no follow-up applies.
        /// </summary>
        public static Task CreateFollowUpTask(TreatmentResult result, Guid patientGuid, string orderTitle, Treatment treatment)
        {
            Task toReturn = null;
            if (result.CreateFollowup || result.RequireFollowUp && treatment.DisableFollowup.GetValueOrDefault() == false)
            {
                string taskNamePrefix = "PRN";
                if (result.Type == TreatmentResult.ResultType.PrnTreatment)
                {
                    taskNamePrefix = "Treatment";
                }
                else if (result.Type == TreatmentResult.ResultType.RoutineMed || result.Type == TreatmentResult.ResultType.RoutineTreatment)
                {
                    taskNamePrefix = "Med";
                }

                toReturn = Task.CreateTask(patientGuid, (Guid)result.IdValue);
                toReturn.TaskName = string.Format("{0} Followup", taskNamePrefix);

                string unitStr = " ";
                MedicationTreatment medTreatment = treatment as MedicationTreatment;
                if (medTreatment != null && !string.IsNullOrWhiteSpace(medTreatment.GiveUnits))
                {
                    unitStr = string.Format(" {0} ", medTreatment.GiveUnits);
                }
                if (result.Type == TreatmentResult.ResultType.RoutineMed || result.Type == TreatmentResult.ResultType.RoutineTreatment)
                {
                    // Routine descriptions omit dose and reason. Others include them, for example
                    // "Followup for 2 tab Title administered at ... for pain.", using a single
                    // space as units when none are known.
                    toReturn.TaskDescription = "Followup for " + orderTitle + " administered at " + result.AdministeredTime.ToShortDateString() + " " + result.AdministeredTime.ToShortTimeString() + ".";
                }
                else
                {
                    toReturn.TaskDescription = "Followup for " + result.DosesGiven.ToString() + unitStr + orderTitle + " administered at " +
                                                  result.AdministeredTime.ToShortDateString() + " " + result.AdministeredTime.ToShortTimeString() + " for " + result.ReasonGiven + ".";
                }

                toReturn.IsPRNFollowup = result.IsPRN;
                // This 60-minute reminder is the default; Save replaces it with the item's own
                // reminder minutes.
                toReturn.ReminderMinutes = 60;
            }

            return toReturn;
        }

        /// <summary>
        /// Collects only error-severity rules on the Picked property, including any from the
        /// result.
        /// </summary>
        public List<string> PickedWarnings
        {
            get
            {
                List<string> warnings = new List<string>();

                foreach (BrokenRule rule in this.BrokenRulesCollection)
                {
                    if (rule.Severity == RuleSeverity.Error && rule.Property == "Picked")
                        warnings.Add(rule.Description);
                }

                return warnings;
            }
        }

        public List<string> AdministeredWarnings
        {
            get
            {
                List<string> warnings = new List<string>();

                foreach (BrokenRule rule in this.BrokenRulesCollection)
                {
                    if (rule.Severity == RuleSeverity.Error && rule.Property == "Administered")
                        warnings.Add(rule.Description);
                }

                return warnings;
            }
        }

        /// <summary>
        /// These flags are written by the rule methods below as a side effect of rule checks, so
        /// they are only as current as the last rule run.
        /// </summary>
        public bool IncompletedAdministeredTreatment
        {
            get { return _incompletedAdministeredTreatment; }
        }
        public bool IncompletedPickedTreatment
        {
            get { return _incompletedPickedTreatment; }
        }

        /// <summary>
        /// An unknown state falls back to loading Result. A known false is still overridden by a
        /// result held in memory.
        /// </summary>
        public bool TreatmentResultExists
        {
            get
            {
                if (_treatmentResultExists == null)
                {
                    return Result != null;
                }
                return _treatmentResultExists.Value || _result != null;
            }
        }

        public bool TrackInventory
        {
            // Off for completed items. With a loaded exception result, it stays on only when the
            // exception affects inventory. ResultLoaded is read first, so no result is loaded just
            // for this check.
            get { return !_completed && _trackInventory && (!this.ResultLoaded || !this.Result.IsException || this.Result.IsExceptionAffectsInventory); }
        }
        public bool IsInventoryItem
        {
            get { return this._trackInventory; }
        }

        public bool TreatmentPass
        {
            get { return this._treatmentPass; }
        }

        /// <summary>
        /// For example, 30 on hand with a dose of 2 leaves 28. With a loaded exception that doesn't
        /// affect inventory, the full 30 is reported. Dosage here can be the given dose rather than
        /// the ordered one.
        /// </summary>
        public decimal RemainingInventory
        {
            get
            {
                if (ResultLoaded && Result.IsException && !Result.IsExceptionAffectsInventory)
                {
                    return _currentInventoryQuantity;
                }
                return (_currentInventoryQuantity - this.Dosage);
            }
        }

        public decimal CurrentInventory
        {
            get { return _currentInventoryQuantity; }
            set { _currentInventoryQuantity = value; }
        }

        /// <summary>Should return the number of minutes before "Time" in the description to remind the user of the item.</summary>
        public int ReminderMinutes
        {
            get { return _reminderMinutes; }
            set
            {
                _reminderMinutes = value;
            }
        }

        /// <summary>Returns the DateTime given the ReminderMinutes and the Scheduled Time.</summary>
        public DateTime ReminderTime
        {
            // The calculation is delegated to ScheduledTreatment, using the whole scheduled window
            // and the reminder minutes.
            get { return ScheduledTreatment.CalculateReminderTime(ScheduledDateTime, ScheduledDateTimeEnd, ReminderMinutes); }
        }

        /// <summary>Should return the number of minutes from the result after which a followup should be created, or null if none is set.</summary>
        public short? DefaultFollowUpMinutes
        {
            // Zero is reported as null, meaning no default follow-up.
            get { return _defaultFollowUpMinutes.HasValue && _defaultFollowUpMinutes.Value != 0 ? (short) _defaultFollowUpMinutes.Value : (short?) null; }
        }

        /// <summary>
        /// Defaults lazily to one hour after the first read, then stays fixed until set.
        /// </summary>
        public DateTime FollowUpTime
        {
            get
            {
                if (!_followUpTime.HasValue)
                {
                    _followUpTime = DateTime.Now.AddHours(1);
                }
                return _followUpTime.Value;
            }
            set { this.SetPropertyValue(ref _followUpTime, value); }
        }

        public String FollowUpResults
        {
            get { return _followupResults; }
            // Only a real change moves the follow-up time. Clearing the text pushes it back to an
            // hour from now.
            set
            {
                if(value != _followupResults)
                {
                    // If we have any results it means we want to log them immediately
                    // So set followup time to now
                    _followupResults = value;
                    if (!string.IsNullOrEmpty(_followupResults))
                    {
                        this.FollowUpTime = DateTime.Now;
                    }
                    else
                    {
                        this.FollowUpTime = DateTime.Now.AddHours(1);
                    }
                }
            }
        }

        public bool ResultNow
        {
            get { return _resultNow; }
            set { _resultNow = value; }
        }

        /// <summary>
        /// The event is static, so each subscriber hears status changes from every item.
        /// </summary>
        private void FireStatusChangedEvent()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this);
            }
        }

        public HazardFlag DrugHazardLevel
        {
            get
            {
                return HazardFlagInformation.ToHazardFlag(_drugHazardLevel);
            }
        }

        public bool IsFollowUpRequired
        {
            get
            {
                return _isFollowUpRequired;
            }
        }

        public Guid SplitGuid
        {
            get
            {
                return _splitGuid;
            }
        }

        public int ExceptionsCountForLatest25Hours
        {
            get
            {
                return _exceptionsCountForLatest25Hours;
            }
            set
            {
                _exceptionsCountForLatest25Hours = value;
            }
        }

        public TreatmentReview.ReviewType ReviewType
        {
            get { return this.GetPropertyValue(this._reviewType); }
            set { this.SetPropertyValue(ref this._reviewType, value); }
        }
      
        public TreatmentReview.ReviewStatus ReviewStatus
        {
            get { return this.GetPropertyValue(this._reviewStatus); }
            set { this.SetPropertyValue(ref this._reviewStatus, value); }
        }

        public DateTime? ReviewStatusDateTime
        {
            get { return this.GetPropertyValue(this._reviewStatusDateTime); }
            set { this.SetPropertyValue(ref this._reviewStatusDateTime, value); }
        }

        /// <summary>
        /// Never needed under NoReview. Otherwise both the status and the review type must call for
        /// a review.
        /// </summary>
        public bool ReviewNeeded
        {
            get
            {
                if (_levelOfReview == TreatmentReview.LevelOfReview.NoReview)
                    return false;

                return TreatmentReview.IsReviewNeededForOrder(_reviewStatus) && TreatmentReview.IsOrderCanBeReviewed(_reviewType);
            }
        }

        public RequestStatus RequestStatus
        {
            get { return this.GetPropertyValue(this._requestStatus); }
        }
        
        public bool RouteIsOral
        {
            // A null route counts as oral. The comparison ignores case, so "oral" matches, while
            // an empty string does not.
            get { return (this._routeString ?? "ORAL").ToUpper() == "ORAL"; }
        }

        public string RouteText
        {
            get { return TreatmentRouteHelper.GetRouteText(this._routeString); }
        }
		
		public bool IsPendingDC
        {
            get 
            {
                // True only for a discontinued order whose DC review is still pending.
                return Discontinued && ReviewType == TreatmentReview.ReviewType.DC && ReviewStatus == TreatmentReview.ReviewStatus.Pending; 
            }
        }

        public bool NeedsReviewFlag
        {
            get { return TreatmentReview.NeedsReviewFlag(_levelOfReview); }
        }

        public bool TreatWithoutSchedule
        {
            get { return _treatWithoutSchedule; }
        }

        /// <summary>
        /// Comma-separated GUIDs are parsed once and cached. A null list yields null, and a
        /// malformed entry makes the Guid constructor throw FormatException. The cache is rebuilt
        /// after deserialization because the field is not persisted.
        /// </summary>
        public IEnumerable<Guid> RestrictedRoles
        {
            get
            {
                return _restrictedRoles ?? (_restrictedRoles = 
                        _restrictedRoleList?.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                                            .Select(g => new Guid(g)).ToList());
            }
        }
        public string Category
        {
            get { return _category; }
        }
        public int AvgDurationMinutes
        {
            get { return _avgDurationMinutes; }
        }

        public bool RequireTwoPeople
        {
            get { return _requireTwoPeople; }
        }
        public bool RequireNote
        {
            get { return _requireNote; }
        }

        public DateTime? CreatedDateTime
        {
            get { return _createdDateTime; }
        }

        public string TemplateTitle
        {
            get { return _templateTitle; }
        }
        public SecondSignatureType SecondSignatureType
        {
            get { return _secondSigType; }
            set { _secondSigType = value; }
        }
        public bool RequireSecondSignature
        {
            // AllMeds requires a second signature for every non-task item, ForControlledMedsOnly
            // for controlled items, and OnlyAtOrdersScreen follows the order's own flag. Any other
            // type requires none.
            get 
            {
                switch (_secondSigType)
                {
                    case SecondSignatureType.AllMeds:
                        return !IsTask;
                    case SecondSignatureType.ForControlledMedsOnly:
                        return IsControlled;
                    case SecondSignatureType.OnlyAtOrdersScreen:
                        return _requireSecondSignature;
                    default:return false;
                }
            }
        }

        public bool HasDifferentDosages
        {
            get
            {
                return this._hasDifferentDosages;
            }
            set
            {
                this._hasDifferentDosages = value;
            }
        }


        #region Business Rules

        /// <summary>
        /// Registers the Picked rule. Cancelled is linked to Administered and to Picked so that a
        /// change on one side rechecks the other.
        /// </summary>
        protected override void AddBusinessRules()
        {
            ValidationRules.AddRule(ItemShouldBePicked, "Picked");
            ValidationRules.AddDependantProperty("Cancelled", "Administered", true);
            ValidationRules.AddDependantProperty("Cancelled", "Picked", true);
        }
        
        internal static bool ItemShouldBePicked(object target, RuleArgs e)
        {
            PickListItem item = (PickListItem)target;
            // The rule breaks only for items that still need action: not picked, not cancelled,
            // not completed, not self-administered, not PRN (given only when needed, as
            // ShouldBePicked has it), not a task nor a ranged dose that can still be postponed
            // (left for a later pass, as PickList.IncompletedPickedTreatments has them) and
            // currently pickable. It also sets the flag that reports incomplete picks.
            if (!item._picked && !item._cancelled && !item.Completed && !item._selfAdminister && !item.IsPRN && !item.IsTask && !item.CanBePostponed && item.CanBePicked)
            {
                e.Description = "The item labled \"" + item._description + "\" is not picked.";
                e.Severity = RuleSeverity.Error;
                item._incompletedPickedTreatment = true;
                return false;
            }
            else
            {
                item._incompletedPickedTreatment = false;
                return true;
            }
        }

        /// <summary>
        /// Breaks when the item is neither administered nor cancelled, and records the
        /// incomplete-administration flag either way.
        /// </summary>
        internal static bool ItemShouldBeAdministeredOrExceptionLogged(object target, RuleArgs e)
        {
            PickListItem item = (PickListItem)target;
            if (!item._administered && !item._cancelled)
            {
                e.Description = "The item labled \"" + item._description + "\" has not been administered or no exception logged.";
                e.Severity = RuleSeverity.Error;
                item._incompletedAdministeredTreatment = true;
                return false;
            }
            else
            {
                item._incompletedAdministeredTreatment = false;
                return true;
            }
        }
        #endregion

        #region Data Access

        /// <summary>
        /// Insert and update both save only the result. The item's own fields are not stored by
        /// these methods.
        /// </summary>
        protected override void DataPortal_Insert()
        {
            if (this._result != null)
            {
                this._result.Save();
            }
        }

        protected override void DataPortal_Update()
        {
            if (this._result != null)
            {
                this._result.Save();
            }
        }

        #endregion

        #region Exceptions

        public class ResultSaveFailedException : Exception
        {
            /// <summary>
            /// The message puts the treatment name in quotes and the reason on a new line.
            /// </summary>
            public ResultSaveFailedException(string treatmentName, string reason) : base(string.Format("Failed to save Result for '{0}' for the following Reason:\r\n{1}", treatmentName, reason)) { }
        }

        #endregion

        /// <summary>
        /// Checks stop at the first match: tasks need no right, then behaviors, treatment-pass
        /// items, ADLs and labs, and everything else needs the medication right. So an item that is
        /// both a treatment pass and an ADL is checked as a treatment.
        /// </summary>
        public void CheckAllowed()
        {
            if(IsTask)
            {
                return;
            }
            if(IsBehavior)
            {
                CheckAllowed(SecurityRight.RecordBehaviors);
                return;
            }
            if(TreatmentPass)
            {
                CheckAllowed(SecurityRight.RecordTreatments);
                return;
            }
            if(IsADL)
            {
                CheckAllowed(SecurityRight.RecordADLs);
                return;
            }
            if (IsLab)
            {
                CheckAllowed(SecurityRight.RecordLabs);
                return;
            }
            CheckAllowed(SecurityRight.RecordMedications);
           
        }

        public delegate void PickListItemChangedStatusEvent(PickListItem sender);
        public static event PickListItemChangedStatusEvent StatusChanged;

        /// <summary>
        /// Numeric values are fixed explicitly, so stored or compared numbers stay stable if
        /// members are reordered.
        /// </summary>
        public enum PickListTypeEnum
        {
            MedicationTreatment = 0,
            Task = 1,
            VitalSignTreatment = 2,
            PhysicalTreatment = 3,
            BehaviorTreatment = 4,
            ADLTreatment = 5,
            LabTreatment = 6,
        }

        /// <summary>Should return the dosage as a string formatted properly. Ex: "0.###" </summary>
        public string DoseScheduled
        {
            // Always formats the ordered dose, not a given one. For example, 1.5000 becomes "1.5",
            // 2 becomes "2" and 0.33333 becomes "0.333".
            get
            {
                return _dosage.ToString("0.###");
            }
        }

        public bool IsDoseScheduledZero
        {
            get
            {
                return _dosage == 0;
            }
        }

        public bool IsNDaysSchedule
        {
            // check for one day more than one day because there is not point in tracking days if it's a 1 day schedule.
            get
            {
                return (_nNumberOfDays > 1);
            }
        }
        /// <summary>
        /// With a pass end, the item may be given once its scheduled time minus the admin-early
        /// hours is at or before that end. For example, pass end 15:00, scheduled 17:00 and 3 early
        /// hours give 14:00, so it is allowed.
        /// </summary>
        private bool ImpreciseScheduleAllowToBeAdmited
        {
            get
            {
                if (!_endDateOfPass.HasValue)
                {
                    return true;
                }
                return ScheduledDateTime.AddHours(-_adminEarlyHours) <= _endDateOfPass;
            }
        }
        /// <summary>
        /// Uses the scheduled time itself, so the 17:00 item above may be picked but is not
        /// required in a pass ending at 15:00.
        /// </summary>
        private bool ImpreciseScheduleRequiredToBeAdmited
        {
            get
            {
                if (!_endDateOfPass.HasValue)
                {
                    return true;
                }
                return ScheduledDateTime <= _endDateOfPass;
            }
        }
        /// <summary>
        /// Compares only time of day, inclusive at both ends. When the start is later than the end,
        /// the window wraps past midnight: 23:00–07:00 includes 02:00 but not 12:00.
        /// </summary>
        public bool IsBelongedToPass(DateTime critStartDate, DateTime critEndDate)
        {
            if (critStartDate.TimeOfDay <= critEndDate.TimeOfDay)
            {
                return critStartDate.TimeOfDay <= ScheduledDateTime.TimeOfDay && ScheduledDateTime.TimeOfDay <= critEndDate.TimeOfDay;
            }
            else
            {
                return critStartDate.TimeOfDay <= ScheduledDateTime.TimeOfDay || ScheduledDateTime.TimeOfDay <= critEndDate.TimeOfDay;
            }
        }

        /// <summary>
        /// Explenation why user hase choosen than to ignore
        /// </summary>
        /// <param name="reason"></param>
        public void AddAcknowledgedWarning(Guid userId, UserWarningType warningType, string warningDetail, string reason, bool preserve = false)
        {
            // Max and min single-dose warnings replace each other: adding one removes the opposite
            // kind unless that one is preserved. Warnings of the same kind are not deduplicated.
            if (_ackWarnings == null) _ackWarnings = new MobileList<UserAcknowledgedWarningInfo>();

            if (warningType == UserWarningType.MaxSingleDosageExceeding || warningType == UserWarningType.MinSingleDosageViolation)
            {
                var removedWarnType = warningType == UserWarningType.MaxSingleDosageExceeding
                    ? UserWarningType.MinSingleDosageViolation
                    : UserWarningType.MaxSingleDosageExceeding;
                _ackWarnings.RemoveAll(w => !w.Preserve && w.WarningType == removedWarnType);
            }

            _ackWarnings.Add(new UserAcknowledgedWarningInfo(userId, this._patientGUID, this._treatmentGUID, warningType, reason, warningDetail) { Preserve = preserve });
        }

        /// <summary>
        /// Remove sessional notes (CBA etc.)
        /// </summary>
        public void ClearWarnings()
        {
            _ackWarnings?.RemoveAll(w => !w.Preserve);
        }

        #region Data Access

        /// <summary>
        /// Each field is named by its own identifier, and getState chooses between reading and
        /// writing. Removing or renaming an entry drops that field from mobile transfer.
        /// _restrictedRoles has no entry and is rebuilt from _restrictedRoleList.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatWithoutSchedule", ref _treatWithoutSchedule, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_patient", ref _patient, getState);
            GetOrSet(info, "_scheduleGUID", ref _scheduleGUID, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_patientFullName", ref _patientFullName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_barcode", ref _barcode, getState);
            GetOrSet(info, "_altBarcode", ref _altBarcode, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_picked", ref _picked, getState);
            GetOrSet(info, "_administered", ref _administered, getState);
            GetOrSet(info, "_cancelled", ref _cancelled, getState);
            GetOrSet(info, "_scheduledTime", ref _scheduledTime, getState);
            GetOrSet(info, "_scheduledTimeEnd", ref _scheduledTimeEnd, getState);
            GetOrSet(info, "_alias", ref _alias, getState);
            GetOrSet(info, "_result", ref _result, getState);
            GetOrSet(info, "_instructions", ref _instructions, getState);
            GetOrSet(info, "_drugStrength", ref _drugStrength, getState);
            GetOrSet(info, "_drugForm", ref _drugForm, getState);
            GetOrSet(info, "_giveUnits", ref _giveUnits, getState);
            GetOrSet(info, "_dosage", ref _dosage, getState);
            GetOrSet(info, "_isPRN", ref _isPRN, getState);
            GetOrSet(info, "_completed", ref _completed, getState);
            GetOrSet(info, "_uniqueId", ref _uniqueId, getState);
            GetOrSet(info, "_task", ref _task, getState);
            GetOrSet(info, "_selfAdminister", ref _selfAdminister, getState);
            GetOrSet(info, "_responsiblePartyType", ref _responsiblePartyType, getState);
            GetOrSet(info, "_responsiblePartyName", ref _responsiblePartyName, getState);
            GetOrSet(info, "_isSlidingScale", ref _isSlidingScale, getState);
            GetOrSet(info, "_isControlled", ref _isControlled, getState);
            GetOrSet(info, "_brandNameEquiv", ref _brandNameEquiv, getState);
            GetOrSet(info, "_treatmentResultExists", ref _treatmentResultExists, getState);
            GetOrSet(info, "_needsReview", ref _needsReview, getState);
            GetOrSet(info, "_needsAcknowledgment", ref _needsAcknowledgment, getState);
            GetOrSet(info, "_recordBodyLocation", ref _recordBodyLocation, getState);
            GetOrSet(info, "_lastBodyLocation", ref _lastBodyLocation, getState);
            GetOrSet(info, "_siteRotationPattern", ref _siteRotationPattern, getState);
            GetOrSet(info, "_lastGivenResult", ref _lastGivenResult, getState);
            GetOrSet(info, "_lastGivenResultFor90Days", ref _lastGivenResultFor90Days, getState);
            GetOrSet(info, "_currentInventoryQuantity", ref _currentInventoryQuantity, getState);
            GetOrSet(info, "_trackInventory", ref _trackInventory, getState);
            GetOrSet(info, "_treatmentPass", ref _treatmentPass, getState);
            GetOrSet(info, "_suspension", ref _suspension, getState);
            GetOrSet(info, "_facilityNote", ref _facilityNote, getState);
            GetOrSet(info, "_calculatorXml", ref _calculatorXml, getState);
            GetOrSet(info, "_changedDateTime", ref _changedDateTime, getState);
            GetOrSet(info, "_startDate", ref _startDate, getState);
            GetOrSet(info, "_endDate", ref _endDate, getState);
            GetOrSet(info, "_nNumberOfDays", ref _nNumberOfDays, getState);
            GetOrSet(info, "_endDateOverride", ref _endDateOverride, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_reminderMinutes", ref _reminderMinutes, getState);
            GetOrSet(info, "_followUpTime", ref _followUpTime, getState);
            GetOrSet(info, "_followupResults", ref _followupResults, getState);
            GetOrSet(info, "_defaultFollowUpMinutes", ref _defaultFollowUpMinutes, getState);
            GetOrSet(info, "_resultNow", ref _resultNow, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            GetOrSet(info, "_recordData", ref _recordData, getState);
            GetOrSet(info, "_dataToRecord", ref _dataToRecord, getState);
            GetOrSet(info, "_dataToRecord2", ref _dataToRecord2, getState);
            GetOrSet(info, "_dataToRecord3", ref _dataToRecord3, getState);
            GetOrSet(info, "_dataToRecord4", ref _dataToRecord4, getState);
            GetOrSet(info, "_dataToRecord5", ref _dataToRecord5, getState);
            GetOrSet(info, "_dataToRecord6", ref _dataToRecord6, getState);
            GetOrSet(info, "_bodyLocation", ref _bodyLocation, getState);
            GetOrSet(info, "_lastGivenDateTime", ref _lastGivenDateTime, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_fatalError", ref _fatalError, getState);
            GetOrSet(info, "_allowOrdersIntervalInHours", ref _allowOrdersIntervalInHours, getState);
            GetOrSet(info, "_levelOfReview", ref _levelOfReview, getState);
            GetOrSet(info, "_reviewType", ref _reviewType, getState);
            GetOrSet(info, "_reviewStatus", ref _reviewStatus, getState);
            GetOrSet(info, "_reviewStatusDateTime", ref _reviewStatusDateTime, getState);
            GetOrSet(info, "_recordSelfAdmin", ref _recordSelfAdmin, getState);
            GetOrSet(info, "_selectionInfo", ref _selectionInfo, getState);
            GetOrSet(info, "_requireSecondSignature", ref _requireSecondSignature, getState);
            GetOrSet(info, "_scannedFlag", ref _scannedFlag, getState);
            GetOrSet(info, "_rxNumber", ref _rxNumber, getState);
            GetOrSet(info, "_altRxNumber", ref _altRxNumber, getState);
            GetOrSet(info, "_minimumWaitHours", ref _minimumWaitHours, getState);
            GetOrSet(info, "_minWaitMinutes", ref _minWaitMinutes, getState);
            GetOrSet(info, "_isStock", ref _isStock, getState);
            GetOrSet(info, "_templateTitle", ref _templateTitle, getState);
            GetOrSet(info, "_requestStatus", ref _requestStatus, getState);
            GetOrSet(info, "_secondSigType", ref _secondSigType, getState);
            GetOrSet(info, "_route", ref _route, getState);
            GetOrSet(info, "_routeString", ref _routeString, getState);
            GetOrSet(info, "_followUpMintues", ref _followUpMintues, getState);
            GetOrSet(info, "_drugHazardLevel", ref _drugHazardLevel, getState);
            GetOrSet(info, "_isFollowUpRequired", ref _isFollowUpRequired, getState);
            GetOrSet(info, "_minPRNDosage", ref _minPRNDosage, getState);
            GetOrSet(info, "_maxPRNDosage", ref _maxPRNDosage, getState);
            GetOrSet(info, "supplierGuid", ref supplierGuid, getState);
            GetOrSet(info, "_max24HourDosage", ref _max24HourDosage, getState);
            GetOrSet(info, "_givenForLast24Hours", ref _givenForLast24Hours, getState);
            GetOrSet(info, "_recordNonPharmInterventions", ref _recordNonPharmInterventions, getState);
            GetOrSet(info, "_restrictedRoleList", ref _restrictedRoleList, getState);
            GetOrSet(info, "_category", ref _category, getState);
            GetOrSet(info, "_avgDurationMinutes", ref _avgDurationMinutes, getState);
            GetOrSet(info, "_requireTwoPeople", ref _requireTwoPeople, getState);
            GetOrSet(info, "_requireNote", ref _requireNote, getState);
            GetOrSet(info, "_isWoundOrder", ref _isWoundOrder, getState);
            GetOrSet(info, "_requireWoundObservation", ref _requireWoundObservation, getState);
            GetOrSet(info, "_requiredCharting", ref _requiredCharting, getState);
            GetOrSet(info, "_requiredChartingType", ref _requiredChartingType, getState);
            GetOrSet(info, "_requiredChartingRefId", ref _requiredChartingRefId, getState);
            GetOrSet(info, "_disableReason", ref _disableReason, getState);
            GetOrSet(info, "_disableReasonFollowup", ref _disableReasonFollowup, getState);
            GetOrSet(info, "_diagnosis", ref _diagnosis, getState);
            GetOrSet(info, "_lastGivenDateTimeForSplits", ref _lastGivenDateTimeForSplits, getState);
            GetOrSet(info, "_incompletedAdministeredTreatment", ref _incompletedAdministeredTreatment, getState);
            GetOrSet(info, "_exceptionsCountForLatest25Hours", ref _exceptionsCountForLatest25Hours, getState);
            GetOrSet(info, "_hasDifferentDosages", ref _hasDifferentDosages, getState);
            GetOrSet(info, "_incompletedPickedTreatment", ref _incompletedPickedTreatment, getState);
            GetOrSet(info, "_adminEarlyHours", ref _adminEarlyHours, getState);
            GetOrSet(info, "_showEarlyHours", ref _showEarlyHours, getState);
            GetOrSet(info, "_endDateOfPass", ref _endDateOfPass, getState);
            GetOrSet(info, "_exception", ref _exception, getState);
            GetOrSet(info, "_ackWarnings", ref _ackWarnings, getState);
        }
        #endregion
    }
   
}
