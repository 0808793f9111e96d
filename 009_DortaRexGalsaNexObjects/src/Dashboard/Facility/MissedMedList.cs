/*
 * Builds the list of missed scheduled treatments for a facility or one cart over a date range. The
 * list is assembled in memory from patients, pick list items and patient absences. Get sends start
 * dates more than 14 days in the past through RemoteFetchCommand and all others through the data
 * portal. DataPortal_Fetch loads active patients and the pick list, indexes the patients by guid
 * and loads absences for the range. Each pick item that survives a chain of skip rules becomes a
 * MissedMedInfo, which copies display fields from the patient and pick item and loads its
 * Treatment lazily.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using System.Text;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// MissedMedInfo read only.
    /// </summary>
    [Serializable]
    public class MissedMedInfo : ReadOnlyBase<MissedMedInfo>
    {
        #region Members

        /// <summary>
        /// A fresh Guid is made for each instance and returned by GetIdValue. Two infos built from
        /// the same pick item therefore still have different identities.
        /// </summary>
        private Guid _guid;
        private Guid _treatmentGuid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _description;
        private DateTime _missedDateTime;
        private DateTime _missedDateTimeEnd;
        private Guid _scheduleGuid;
        private Guid _splitGuid;
        private string _rxNumber;
        /// <summary>
        /// Starts null and is filled on first use by LoadTreatment.
        /// </summary>
        private Treatment _treatment;
        private string _treatmentType;
        private PickListItem.PickListTypeEnum _pickListType;
        private Boolean _isChecked;
        /// <summary>
        /// The pick item's restricted role guids, held in a MobileList so they can be registered
        /// with the rest of the state.
        /// </summary>
        private MobileList<Guid> _restrictedRoles;
        
        #endregion Members

        #region Constructors

        private MissedMedInfo()
        {
        }

        /// <summary>
        /// Name and room come from the patient; the treatment, schedule, split, type and
        /// prescription fields come from the pick item. The caller pairs them by matching the
        /// patient guid to the item's PatientGUID.
        /// </summary>
        internal MissedMedInfo(PatientInfo patient, PickListItem pickListItem)
        {
            _guid = Guid.NewGuid();
            _treatmentGuid = pickListItem.TreatmentGUID;
            _roomNumber = patient.RoomNumber;
            _firstName = patient.FirstName;
            _lastName = patient.LastName;
            _description = pickListItem.Description;
            _missedDateTime = pickListItem.ScheduledDateTime;
            _missedDateTimeEnd = pickListItem.ScheduledDateTimeEnd;
            _treatmentType = pickListItem.TreatmentType;
            _scheduleGuid = pickListItem.ScheduleGUID;
            _splitGuid = pickListItem.SplitGuid;
            _pickListType = pickListItem.TypeOfTreatment;
            _rxNumber = pickListItem.RXNumber;
            _restrictedRoles = new MobileList<Guid>(pickListItem.RestrictedRoles);
        }

        #endregion Constructors

        protected override object GetIdValue()
        {
            return _guid;
        }

        #region Properties

        public Guid TreatmentGuid
        {
            get { return _treatmentGuid; }
        }

        public string RoomNumber
        {
            get { return _roomNumber; }
        }

        public string FirstName
        {
            get { return _firstName; }
        }

        public string LastName
        {
            get { return _lastName; }
        }

        public string FullName
        {
            // Last name first, for example last name X and first name Y give "X, Y".
            get { return string.Format("{0}, {1}", LastName, FirstName); }
        }

        public string Description
        {
            get { return _description; }
        }

        public Treatment Treatment
        {
            get
            {
                // The first read calls Treatment.GetByType with the stored guid and type string,
                // and later reads return the cached instance.
                LoadTreatment();
                return _treatment;
            }
        }

        public string GroupByResidentName
        {
            // Adds the room to the name, for example "X, Y: Rm 12", so residents with the same
            // name in different rooms fall into separate groups.
            get { return string.Format("{0}, {1}: Rm {2}", _lastName, _firstName, _roomNumber); }
        }

        public DateTime GroupByScheduledDateTime
        {
            get { return _missedDateTime; }
        }

        public string Time
        {
            get
            {
                // A range is shown only when the end is strictly later than the start. An end that
                // equals the start or comes earlier, such as a default end, shows the start time
                // alone.
                if (_missedDateTimeEnd > _missedDateTime)
                    return TreatmentSchedule.TimeToString(_missedDateTime) + " to " + TreatmentSchedule.TimeToString(_missedDateTimeEnd);

                return TreatmentSchedule.TimeToString(_missedDateTime);
            }
        }

        public string Date
        {
            get { return _missedDateTime.ToString(FacilityDashboardHelper.DateFormat); }
        }

        public DateTime MissedMedDateTime
        {
            get { return _missedDateTime; }
        }

        public DateTime MissedMedDateTimeEnd
        {
            get { return this._missedDateTimeEnd; }
        }

        public Guid ScheduleGuid
        {
            get { return _scheduleGuid; }
        }

        public Guid SplitGuid
        {
            get { return _splitGuid; }
        }

        public PickListItem.PickListTypeEnum PickListType
        {
            get { return _pickListType; }
        }

        /// <summary>
        /// The only settable value; it is registered for serialization like the read-only fields.
        /// </summary>
        public Boolean IsChecked
        {
            get { return _isChecked; }
            set { _isChecked = value; }
        }

        public IEnumerable<Guid> RestrictedRoles
        {
            get { return _restrictedRoles; }
        }

        public string PharmacyRXCode
        {
            get { return _rxNumber; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Fetches only while _treatment is null, so repeated calls make at most one lookup per
        /// instance.
        /// </summary>
        internal void LoadTreatment()
        {
            if (_treatment == null)
                _treatment = Treatment.GetByType(_treatmentGuid, _treatmentType);
        }

        #endregion

        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_missedDateTime", ref _missedDateTime, getState);
            GetOrSet(info, "_missedDateTimeEnd", ref _missedDateTimeEnd, getState);
            GetOrSet(info, "_scheduleGuid", ref _scheduleGuid, getState);
            GetOrSet(info, "_splitGuid", ref _splitGuid, getState);
            GetOrSet(info, "_rxNumber", ref _rxNumber, getState);
            // A treatment that was already loaded is carried along with the other fields. One that
            // was never loaded stays null, and LoadTreatment fetches it on demand.
            GetOrSet(info, "_treatment", ref _treatment, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_pickListType", ref _pickListType, getState);
            GetOrSet(info, "_isChecked", ref _isChecked, getState);
            GetOrSet(info, "_restrictedRoles", ref _restrictedRoles, getState);
        }
    }

    /// <summary>
    /// Missed medication list read only.
    /// </summary>
    [Serializable]
    public class MissedMedList : ValmenexHibernateROBusinessListBase<MissedMedList, MissedMedInfo>
    {
        /// <summary>
        /// Get list of missed medications from the data portal.
        /// </summary>
        /// <returns>The list.</returns>
        public static MissedMedList Get(int alcId, Guid alcGuid, Guid cartGuid, Boolean altMedCartEnabled, 
            DateTime startDate, DateTime endDate, TreatmentFilter filter)
        {
            // A start date earlier than now minus 14 days takes the remote branch. For example, a
            // start 20 days ago goes to RemoteFetchCommand and a start 10 days ago goes to
            // DataPortal.Fetch. Both branches build the same FilteredCriteria.
            if (DateTime.Now.AddDays(-14) > startDate)
            {
                FilteredCriteria criteria = new FilteredCriteria(alcId, alcGuid, cartGuid, altMedCartEnabled, startDate, endDate, filter);
                return RemoteFetchCommand<MissedMedList>.GetData<MissedMedList>(criteria, 120000);
            }
            else
                return DataPortal.Fetch<MissedMedList>(new FilteredCriteria(alcId, alcGuid, cartGuid, altMedCartEnabled, startDate, endDate, filter));
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                this.RaiseListChangedEvents = false;
                // A direct cast, so any other criteria type throws InvalidCastException before any
                // data is loaded.
                FilteredCriteria searchCriteria = (FilteredCriteria)criteria;
                // The list is opened before the prefetches because items are added throughout the
                // loop below.
                IsReadOnly = false;

                //prefetch patients
                Collection<PatientInfo> patients =
                    searchCriteria.CartGuid == Guid.Empty
                    ? PatientList.GetForALC(searchCriteria.ALCId, PatientList.Filter.Active, false)
                    : PatientList.GetForCart(searchCriteria.CartGuid, searchCriteria.AltMedCartEnabled, PatientList.Filter.Active, false);

                // An empty cart guid selects facility-wide lookups for both the patients and the
                // pick list. Otherwise both are scoped to the cart, and the alternate med cart
                // flag is passed through to each.
                PickList pickList =
                    searchCriteria.CartGuid == Guid.Empty
                    ? PickList.GetForALC(searchCriteria.ALCId, searchCriteria.ALCGuid, true, searchCriteria.StartDate, 
                        searchCriteria.EndDate, searchCriteria.Filter.Convert(), true)
                    : PickList.GetForCart(searchCriteria.ALCGuid, searchCriteria.CartGuid, CartGroup.Med,
                        searchCriteria.AltMedCartEnabled, searchCriteria.StartDate, searchCriteria.EndDate, searchCriteria.Filter.Convert(), 0, true);

                // Indexing the patients by guid makes each pick item's patient lookup a dictionary
                // hit. Assigning through the indexer means a duplicate guid keeps the last patient
                // instead of throwing.
                Dictionary<Guid, PatientInfo> patientsDictionary = new Dictionary<Guid, PatientInfo>(patients.Count);
                foreach(var p in patients) 
                {
                    patientsDictionary[p.PatientGUID] = p;
                }

                //Prefetch facility patient absences list filtered by date range
                var patientLeaveList = PatientLeaveList.GetForFacility(searchCriteria.ALCId, 
                    searchCriteria.StartDate, searchCriteria.EndDate);

                // Items are skipped when the filter cannot be applied to them, when they are
                // completed, or when they are tasks.
                foreach (PickListItem pickItem in pickList)
                {
                    //skip non relevant records
                    if (!pickItem.IsFilterCanBeApplied(searchCriteria.Filter) || pickItem.Completed || pickItem.IsTask)
                        continue;

                    // Items that CalculateShouldBePicked says need not be given at their scheduled
                    // time cannot be missed.
                    bool shouldBePicked = pickItem.CalculateShouldBePicked(pickItem.ScheduledDateTime, true, true);
                    if (!shouldBePicked)
                        continue;

                    //if created after scheduled date skip it;
                    if (pickItem.CreatedDateTime.HasValue && pickItem.CreatedDateTime.Value.Date > pickItem.ScheduledDateTime)
                        continue;

                    //if any absence
                    var absence = patientLeaveList.FirstOrDefault(x => x.PatientId == pickItem.PatientGUID
                        && x.StartDateTime <= pickItem.ScheduledDateTime 
                        && x.EndDateTime != null && x.EndDateTime > pickItem.ScheduledDateTimeEnd);

                    // Items are also skipped when their creation date is later than the scheduled
                    // time, because midnight of the created day is compared with the scheduled
                    // moment. Created on day 2 at 10:00 and scheduled on day 1 at 20:00 is
                    // skipped, but scheduled on day 2 at 08:00 is kept. An item is likewise
                    // skipped when the patient has a leave that started at or before the scheduled
                    // start and has a non-null end after the scheduled end. An open-ended leave
                    // does not suppress an item.
                    if (absence != null)
                        continue;

                    // Time-range items must lie fully inside the window. Their start must not fall
                    // before StartDate, and their end must not pass the later of EndDate and
                    // ClientCurrTime, where a null ClientCurrTime counts as MinValue. For example,
                    // EndDate 18:00 with ClientCurrTime 20:00 allows an end up to 20:00. Items
                    // that are not ranges skip this check.
                    if (pickItem.IsTimeRange && (pickItem.ScheduledDateTime < searchCriteria.StartDate
                        || pickItem.ScheduledDateTimeEnd > (searchCriteria.EndDate > (searchCriteria.ClientCurrTime ?? DateTime.MinValue)
                            ? searchCriteria.EndDate : (searchCriteria.ClientCurrTime ?? DateTime.MinValue))))
                        continue;

                    // Items whose patient is not among the active patients loaded above are
                    // dropped without error.
                    if (patientsDictionary.ContainsKey(pickItem.PatientGUID))
                    {
                        MissedMedInfo missedMedInfo = new MissedMedInfo(patientsDictionary[pickItem.PatientGUID], pickItem);
                        this.Add(missedMedInfo);
                    }
                }

                IsReadOnly = false;
            }
            finally
            {
                // Notifications are restored in finally, so they come back on even when a prefetch
                // throws.
                this.RaiseListChangedEvents = true;
            }
        }
    }
}
