/*
 * Describes one item selected during a medication pass, built either from a database row or from
 * offline upload cache data. Both constructors take the owning MedPassSelectedItemList and copy
 * its expiry state and whether the item's contact is available to the current user. SetParent
 * recomputes those two values the same way. Matches and the static IsMatch decide whether a pick
 * list item fits this selection by treatment, then by schedule, split or PRN. RegisterState
 * carries every field through the mobile serializer.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class MedPassSelectedItemInfo : ReadOnlyBase<MedPassSelectedItemInfo>
    {
        private DateTime _adminDate;
        private string _statusCode;
        private DateTime _updatedDateTime;
        private Guid _patientGUID;
        private Guid _contactGUID;
        private Guid _selectionGUID;
        private Guid? _treatmentGUID;
        private Guid? _splitGUID;
        private Guid? _scheduleGUID;
        private string _enteredBy;
        private Guid? _gUID;
        private string _treatmentName;
        private bool _isPRN;
        private bool _isStock;
        private bool? _isScanned;
        /// <summary>
        /// The expiry and availability backing fields are nullable, and their properties report
        /// false while they are unset.
        /// </summary>
        private bool? _isExpired;
        private bool? _isAvailableToCurrentUser;

        private MedPassSelectedItemInfo() { }

        /// <summary>
        /// Nullable columns are checked for DBNull before reading, so a missing treatment, split,
        /// schedule or item GUID leaves that property null. The columns marked not nullable are
        /// read directly.
        /// </summary>
        internal MedPassSelectedItemInfo(SafeDataReader dr, MedPassSelectedItemList parent)
        {
            if (dr["TreatmentGUID"] is DBNull == false)
            {
                TreatmentGUID = dr.GetGuid("TreatmentGUID");    // This will be null if the item is a one-time (e.g. workflow) order.
            }
            if (dr["SplitGUID"] is DBNull == false)
            {
                SplitGUID = dr.GetGuid("SplitGUID");   // This may be null for setup issues
            }
            if (dr["ScheduleGUID"] is DBNull == false)
            {
                ScheduleGUID = dr.GetGuid("ScheduleGUID");
            }
            if (dr["GUID"] is DBNull == false)
            {
                GUID = dr.GetGuid("GUID");
            }
            AdminDate = dr.GetDateTime("AdminDate");          // NOT NULLABLE
            StatusCode = dr.GetString("StatusCode");          // NOT NULLABLE
            UpdatedDateTime = dr.GetDateTime("UpdatedDateTime");    // NOT NULLABLE
            ContactGUID = dr.GetGuid("ContactGUID");         // NOT NULLABLE
            SelectionGUID = dr.GetGuid("SelectionGUID");     // NOT NULLABLE
            PatientGUID = dr.GetGuid("PatientGUID");         // NOT NULLABLE
            TreatmentName = dr.GetString("TreatmentName");    // NOT NULLABLE
            // Only the string Y marks a PRN item; any other value leaves it false.
            IsPRN = dr.GetString("PRN") == "Y";               // NOT NULLABLE
            IsStock = dr.GetBoolean("IsStockItem");     // NOT NULLABLE
            // EnteredBy is set only when LastName has a value; it is then the first and last name
            // joined by one space.
            if (dr["LastName"] is DBNull == false)
            {
                EnteredBy = dr.GetString("FirstName") + " " + dr.GetString("LastName");
            }
            if (dr["ScannedFlag"] is DBNull == false)
            {
                IsScanned = dr.GetBoolean("ScannedFlag");
            }

            // See if we can re-use the list time.
            IsExpired = parent.IsExpired;
            // Availability depends on this item's contact, so ContactGUID must already be set
            // before this call, as it is above.
            IsAvailableToCurrentUser = parent.GetIsAvailableToCurrentUser(ContactGUID);
        }

        /// <summary>
        /// Builds the item from offline cache data: identity, status and timing come from the
        /// selection, and treatment details come from the item. IsStock and EnteredBy are not set
        /// here, so they stay false and null.
        /// </summary>
        internal MedPassSelectedItemInfo(PassSelectionData selData, PassSelectedItemData itemData, MedPassSelectedItemList parent)
        {
            TreatmentGUID = itemData.TreatmentGUID;
            SplitGUID = itemData.SplitGUID;
            ScheduleGUID = itemData.ScheduleGUID;
            GUID = itemData.GUID;
            AdminDate = selData.AdminDate;
            StatusCode = selData.StatusCode;
            UpdatedDateTime = selData.UpdateDateTime;
            ContactGUID = selData.ContactGUID;
            SelectionGUID = selData.GUID;
            PatientGUID = selData.PatientGUID;
            TreatmentName = itemData.OrderTitle;
            IsPRN = itemData.IsPRN;
            IsScanned = itemData.ScannedFlag;

            // See if we can re-use the list time.
            IsExpired = parent.IsExpired;
            IsAvailableToCurrentUser = parent.GetIsAvailableToCurrentUser(ContactGUID);
        }

        public DateTime AdminDate { get { return _adminDate; } private set { _adminDate = value; } }
        public string StatusCode { get { return _statusCode; } private set { _statusCode = value; } }
        public DateTime UpdatedDateTime { get { return _updatedDateTime; } private set { _updatedDateTime = value; } }
        public Guid PatientGUID { get { return _patientGUID; } private set { _patientGUID = value; } }
        public Guid ContactGUID { get { return _contactGUID; } private set { _contactGUID = value; } }
        public Guid SelectionGUID { get { return _selectionGUID; } private set { _selectionGUID = value; } }
        public Guid? TreatmentGUID { get { return _treatmentGUID; } private set { _treatmentGUID = value; } }
        public Guid? SplitGUID { get { return _splitGUID; } private set { _splitGUID = value; } }
        public Guid? ScheduleGUID { get { return _scheduleGUID; } private set { _scheduleGUID = value; } }
        public string EnteredBy { get { return _enteredBy; } private set { _enteredBy = value; } }
        public Guid? GUID { get { return _gUID; } private set { _gUID = value; } }
        public string TreatmentName { get { return _treatmentName; } private set { _treatmentName = value; } }
        public bool IsPRN { get { return _isPRN; } private set { _isPRN = value; } }
        public bool IsStock { get { return _isStock; } private set { _isStock = value; } }
        public bool? IsScanned { get { return _isScanned; } private set { _isScanned = value; } }
        /// <summary>
        /// Unset values read as false, for example on an item made through the private constructor.
        /// </summary>
        public bool IsExpired { get { return _isExpired ?? false; } private set { _isExpired = value; } }
        public bool IsAvailableToCurrentUser { get { return _isAvailableToCurrentUser ?? false; } private set { _isAvailableToCurrentUser = value; } }

        /// <summary>
        /// Identity is the item GUID, which is null when the row or the cache data had none.
        /// </summary>
        protected override object GetIdValue()
        {
            return GUID;
        }

        /// <summary>
        /// The treatment GUID must be present and equal to the pick item's. After that, a schedule
        /// GUID, when present, must match; otherwise a split GUID must match and the pick item must
        /// be PRN; with neither, only the PRN flag decides. For example, with no schedule GUID and
        /// split S, a pick item with the same treatment and split S but IsPRN false does not match.
        /// </summary>
        internal static bool IsMatch(Guid? treatGuid, Guid? schedGuid, Guid? splitGuid, PickListItem pickItem)
        {
            if (treatGuid.HasValue && pickItem.TreatmentGUID == treatGuid.Value)
            {
                if (schedGuid.HasValue)
                {
                    return schedGuid.Value == pickItem.ScheduleGUID;
                }
                else if (splitGuid.HasValue)
                {
                    return splitGuid.Value == pickItem.SplitGuid && pickItem.IsPRN;
                }
                else
                {
                    return pickItem.IsPRN;
                }
            }
            return false;
        }

        public bool Matches(PickListItem pickItem)
        {
            return IsMatch(TreatmentGUID, ScheduleGUID, SplitGUID, pickItem);
        }

        /// <summary>
        /// Recomputes the two parent-derived flags from the given list, the same way the
        /// constructors do.
        /// </summary>
        internal void SetParent(MedPassSelectedItemList parent)
        {
            // See if we can re-use the list time.
            IsExpired = parent.IsExpired;
            IsAvailableToCurrentUser = parent.GetIsAvailableToCurrentUser(ContactGUID);
        }

        /// <summary>
        /// Reads or writes each field by name, depending on getState, after the base state. The
        /// parent-derived flags are carried too, so a deserialized item keeps the values it had
        /// when sent until SetParent is called.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_adminDate), ref _adminDate, getState);
            GetOrSet(info, nameof(_statusCode), ref _statusCode, getState);
            GetOrSet(info, nameof(_updatedDateTime), ref _updatedDateTime, getState);
            GetOrSet(info, nameof(_patientGUID), ref _patientGUID, getState);
            GetOrSet(info, nameof(_contactGUID), ref _contactGUID, getState);
            GetOrSet(info, nameof(_selectionGUID), ref _selectionGUID, getState);
            GetOrSet(info, nameof(_treatmentGUID), ref _treatmentGUID, getState);
            GetOrSet(info, nameof(_splitGUID), ref _splitGUID, getState);
            GetOrSet(info, nameof(_scheduleGUID), ref _scheduleGUID, getState);
            GetOrSet(info, nameof(_enteredBy), ref _enteredBy, getState);
            GetOrSet(info, nameof(_gUID), ref _gUID, getState);
            GetOrSet(info, nameof(_treatmentName), ref _treatmentName, getState);
            GetOrSet(info, nameof(_isPRN), ref _isPRN, getState);
            GetOrSet(info, nameof(_isStock), ref _isStock, getState);
            GetOrSet(info, nameof(_isScanned), ref _isScanned, getState);
            GetOrSet(info, nameof(_isExpired), ref _isExpired, getState);
            GetOrSet(info, nameof(_isAvailableToCurrentUser), ref _isAvailableToCurrentUser, getState);
        }
    }
}
