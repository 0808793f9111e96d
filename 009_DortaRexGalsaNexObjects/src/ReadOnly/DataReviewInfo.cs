/*
 * Holds one read-only data review item, built from a data reader row, along with the changed
 * fields from that row and from later rows that share its GUID. The reader constructor maps the
 * row's columns to fields and passes the same row to AppendChangedField. DataReviewList calls
 * AppendChangedField again for each later row with an equal GUID. Equality and hashing use only
 * the GUID, which lets the list spot those repeat rows. Review type and status are kept as raw
 * strings and parsed on each read, and RegisterState carries every field through the mobile
 * serializer.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class DataReviewInfo : ReadOnlyBase<DataReviewInfo>
    {
        /// <summary>
        /// Created on first use by AppendChangedField; it stays null for an item whose rows carried
        /// no changed field, and ChangedFields then returns an empty dictionary.
        /// </summary>
        private MobileList<ChangedField> _changedFields;
        private bool _needsReview;
        private string _importNotes;
        private string _objectType;
        private Guid _guid;
        private Guid _patientGuid;
        private string _groupByValue;
        private Guid? _treatmentGuid;
        private Guid _objectGuid;
        private string _roomNumber;
        private string _patientName;
        private string _editUserName;
        private string _reviewTypeRaw;
        private string _cartName;
        private string _reviewStatusRaw;
        private string _itemID;
        private string _title;
        private string _orderTitle;
        private DateTime? _orderStartDate;
        private DateTime? _orderEndDate;
        private DateTime _eventDateTime;
        private string _eventDetails;
        private DateTime _dateOfBirth;
        private string _RXCode;
        private string _pharmacyPatientCode;
        private string _pharmacyFacilityCode;

        private DataReviewInfo() { }

        /// <summary>
        /// Expects the reader to be on a row and reads each column by name. It then records that
        /// row's changed field, so an item backed by a single row is complete without help from the
        /// list.
        /// </summary>
        internal DataReviewInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _objectType = dr.GetString("ObjectType");
            _objectGuid = dr.GetGuid("ObjectGUID");
            _reviewStatusRaw = dr.GetString("ReviewStatus");
            _reviewTypeRaw = dr.GetString("ReviewType");
            _eventDateTime = dr.GetDateTime("EventDateTime");
            _eventDetails = dr.GetString("EventDetails");
            _title = dr.GetString("ItemTitle");
            _patientGuid = dr.GetGuid("PatientGUID");
            _itemID = dr.GetString("ItemID");
            _treatmentGuid = dr.GetGuid("TreatmentGUID");
            _roomNumber = dr.GetString("RoomNumber");
            _dateOfBirth = dr.GetDateTime("DateOfBirth");
            _patientName = dr.GetString("PatientName");
            _editUserName = dr.GetString("EditUser");
            _orderTitle = dr.GetString("OrderName");
            // Order start and end dates are read through the overload that takes a default,
            // passing a null default, and they are kept as nullable values.
            _orderStartDate = dr.GetDateTime("OrderStartDate", default(DateTime?));
            _orderEndDate = dr.GetDateTime("OrderEndDate", default(DateTime?));
            _RXCode = dr.GetString("PharmacyRXCode");
            _pharmacyPatientCode = dr.GetString("PharmacyPatientCode");
            _pharmacyFacilityCode = dr.GetString("PharmacyFacilityCode");
            _importNotes = dr.GetString("ImportNotes");
            // Only the exact string Y sets the flag; an empty string or any other text leaves it
            // false.
            _needsReview = dr.GetString("NeedsReview") == "Y";
            _cartName = dr.GetString("CartName");
            AppendChangedField(dr);
        }

        /// <summary>
        /// Reads a ChangedField from the reader's current row and keeps it only when its name, new
        /// value or old value is non-empty, so a row with no changed field adds nothing. For
        /// example, an event returned as three rows, each with a name, gets three entries, appended
        /// in row order.
        /// </summary>
        internal void AppendChangedField(SafeDataReader dr)
        {
            var changedField = new ChangedField(dr);
            if (!string.IsNullOrEmpty(changedField.Name) || !string.IsNullOrEmpty(changedField.NewValue) || !string.IsNullOrEmpty(changedField.OldValue))
            {
                if (_changedFields == null)
                {
                    _changedFields = new MobileList<ChangedField>();
                }
                _changedFields.Add(changedField);
            }
        }

        /// <summary>
        /// The GUID column is the item's identity, the same value Equals and GetHashCode use.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>
        /// Equality and hash use only the item's guid, so DataReviewList's Contains and IndexOf find the item
        /// already read for another changed field of the same event.
        /// </summary>
        public override int GetHashCode()
        {
            return _guid.GetHashCode();
        }

        /// <summary>
        /// Two items are equal when their GUIDs are equal; a comparison with any other type falls
        /// back to the base implementation.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is DataReviewInfo)
                return ((DataReviewInfo)obj)._guid.Equals(_guid);
            return base.Equals(obj);
        }

        public Guid Guid => _guid;
        public Guid PatientGuid => _patientGuid;
        public string GroupByValue => _groupByValue;
        public Guid? TreatmentGuid => _treatmentGuid;
        public string ObjectType => _objectType;
        public Guid ObjectGuid => _objectGuid;
        public string RoomNumber => _roomNumber;
        public string PatientName => _patientName;
        public string EditUserName => _editUserName;
        public string CartName => _cartName;
        public string ReviewTypeRaw => _reviewTypeRaw;
        /// <summary>
        /// Parsed from the raw string on every read with None passed as the default; ReviewStatus
        /// does the same with New.
        /// </summary>
        public DataReviewType ReviewType => _reviewTypeRaw.TryParse(DataReviewType.None);
        public string ReviewStatusRaw => _reviewStatusRaw;
        public WorkflowStatus ReviewStatus => _reviewStatusRaw.TryParse(WorkflowStatus.New);
        public string ItemID => _itemID;
        public string Title => _title;
        public string OrderTitle => _orderTitle;
        public DateTime? OrderStartDate => _orderStartDate;
        public DateTime? OrderEndDate => _orderEndDate;
        public DateTime EventDateTime => _eventDateTime;
        public string EventDetails => _eventDetails;
        public DateTime DateOfBirth => _dateOfBirth;
        public string RXCode => _RXCode;
        public string PharmacyPatientCode => _pharmacyPatientCode;
        public string PharmacyFacilityCode => _pharmacyFacilityCode;
        /// <summary>
        /// NeedsReview and ImportNotes are the only settable properties, and their setters change
        /// only this object's fields.
        /// </summary>
        public bool NeedsReview { get => _needsReview; set => _needsReview = value; }
        public string ImportNotes { get => _importNotes; set => _importNotes = value; }

        /// <summary>
        /// Builds a new dictionary on each get, keyed by field name and filled in the order the
        /// fields were appended. When two changed fields share a name, the first one wins and later
        /// ones are skipped. Changes to the returned dictionary do not reach the item.
        /// </summary>
        public Dictionary<string, ChangedField> ChangedFields
        {
            get
            {
                var dict = new Dictionary<string, ChangedField>();
                if (_changedFields != null)
                {
                    foreach (var @field in _changedFields)
                    {
                        if (!dict.ContainsKey(@field.Name))
                        {
                            dict.Add(@field.Name, @field);
                        }
                    }
                }
                return dict;
            }
        }

        /// <summary>
        /// Reads or writes each field, depending on getState, after the base class state. The
        /// nameof keys tie each stored name to its field name, and a new field needs its own line
        /// here to be carried.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, nameof(_changedFields), ref _changedFields, getState);
            GetOrSet(info, nameof(_needsReview), ref _needsReview, getState);
            GetOrSet(info, nameof(_importNotes), ref _importNotes, getState);
            GetOrSet(info, nameof(_objectType), ref _objectType, getState);
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_patientGuid), ref _patientGuid, getState);
            GetOrSet(info, nameof(_groupByValue), ref _groupByValue, getState);
            GetOrSet(info, nameof(_treatmentGuid), ref _treatmentGuid, getState);
            GetOrSet(info, nameof(_objectGuid), ref _objectGuid, getState);
            GetOrSet(info, nameof(_roomNumber), ref _roomNumber, getState);
            GetOrSet(info, nameof(_patientName), ref _patientName, getState);
            GetOrSet(info, nameof(_editUserName), ref _editUserName, getState);
            GetOrSet(info, nameof(_reviewTypeRaw), ref _reviewTypeRaw, getState);
            GetOrSet(info, nameof(_cartName), ref _cartName, getState);
            GetOrSet(info, nameof(_reviewStatusRaw), ref _reviewStatusRaw, getState);
            GetOrSet(info, nameof(_itemID), ref _itemID, getState);
            GetOrSet(info, nameof(_title), ref _title, getState);
            GetOrSet(info, nameof(_orderTitle), ref _orderTitle, getState);
            GetOrSet(info, nameof(_orderStartDate), ref _orderStartDate, getState);
            GetOrSet(info, nameof(_orderEndDate), ref _orderEndDate, getState);
            GetOrSet(info, nameof(_eventDateTime), ref _eventDateTime, getState);
            GetOrSet(info, nameof(_eventDetails), ref _eventDetails, getState);
            GetOrSet(info, nameof(_dateOfBirth), ref _dateOfBirth, getState);
            GetOrSet(info, nameof(_RXCode), ref _RXCode, getState);
            GetOrSet(info, nameof(_pharmacyPatientCode), ref _pharmacyPatientCode, getState);
            GetOrSet(info, nameof(_pharmacyFacilityCode), ref _pharmacyFacilityCode, getState);
        }
    }
}
