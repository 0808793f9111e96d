/*
 * Maps one row of tblPatientContact: a contact of a given type for one patient, with name,
 * address, phone, mobile, fax, email, duties and notes, linked to a face sheet field by FieldGuid.
 * ContactType is kept as a native string and converted through ContactTypeHelper in both
 * directions, so the column and the filter in PatientContacts use the same form. PatientContacts
 * creates entries through CreateChild and then sets the contact type and field link.
 */
using System;

using NHibernate;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// Field entry of the PatientRecord, contains values for non-blank/unchecked fields
    /// </summary>
    [Serializable]
    [Class(Table = "tblPatientContact", Lazy = false)]
    public class PatientContact : BusinessBase<PatientContact>, IFaceSheetItem
    {
        #region Business Properties
        /// <summary>
        /// The key has no public property; NHibernate assigns it with guid.comb on save and
        /// accesses the field directly, as with every mapped field here.
        /// </summary>
        [Id(Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(Class = "guid.comb")]
        private Guid _guid;

        [Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
        private Guid _patientGuid;
        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }

        [Property(Column = "ContactType", Type = "String", Length = 50, Access = "field")]
        private string _contactType;
        /// <summary>
        /// The setter converts the enum before storing it, so it writes only ContactTypeHelper's
        /// native form into the field; the getter converts back on each read.
        /// </summary>
        public ContactType ContactType
        {
            get { return ContactTypeHelper.Native2Model(_contactType); }
            set 
            { 
                string nativeVal = ContactTypeHelper.Model2Native(value);
                SetPropertyValue(ref _contactType, nativeVal, "ContactType", false);
            }
        }

        [Property(Column = "FieldGUID", Type = "Guid", Access = "field")]
        private Guid _fieldGuid;
        public Guid FieldGuid
        {
            get { return _fieldGuid; }

            // The internal setter assigns the field directly without SetPropertyValue, unlike the
            // other setters in this class.
            internal set { _fieldGuid = value; }
        }

        [Property(Column = "Name", Type = "String", Length = 100, Access = "field")]
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetPropertyValue(ref _name, value, "Name"); }
        }

        /// <summary>
        /// Address1, Address2, City, State and Zip are plain strings mapped to 50, 50, 50, 10 and
        /// 10 characters; nothing in this class shortens or rejects a longer value, since
        /// AddBusinessRules adds no rules.
        /// </summary>
        [Property(Column = "Address1", Type = "String", Length = 50, Access = "field")]
        private string _address1;
        public string Address1
        {
            get { return _address1; }
            set { SetPropertyValue(ref _address1, value, "Address1"); }
        }

        [Property(Column = "Address2", Type = "String", Length = 50, Access = "field")]
        private string _address2;
        public string Address2
        {
            get { return _address2; }
            set { SetPropertyValue(ref _address2, value, "Address2"); }
        }

        [Property(Column = "City", Type = "String", Length = 50, Access = "field")]
        private string _city;
        public string City
        {
            get { return _city; }
            set { SetPropertyValue(ref _city, value, "City"); }
        }

        [Property(Column = "State", Type = "String", Length = 10, Access = "field")]
        private string _state;
        public string State
        {
            get { return _state; }
            set { SetPropertyValue(ref _state, value, "State"); }
        }

        [Property(Column = "Zip", Type = "String", Length = 10, Access = "field")]
        private string _zip;
        public string Zip
        {
            get { return _zip; }
            set { SetPropertyValue(ref _zip, value, "Zip"); }
        }

        /// <summary>
        /// The four numbers are free text of up to 20 characters in the mapping; no format is
        /// checked here.
        /// </summary>
        [Property(Column = "PhoneNumber1", Type = "String", Length = 20, Access = "field")]
        private string _phoneNumber1;
        public string PhoneNumber1
        {
            get { return _phoneNumber1; }
            set { SetPropertyValue(ref _phoneNumber1, value, "PhoneNumber1"); }
        }

        [Property(Column = "PhoneNumber2", Type = "String", Length = 20, Access = "field")]
        private string _phoneNumber2;
        public string PhoneNumber2
        {
            get { return _phoneNumber2; }
            set { SetPropertyValue(ref _phoneNumber2, value, "PhoneNumber2"); }
        }

        [Property(Column = "MobileNumber", Type = "String", Length = 20, Access = "field")]
        private string _mobileNumber;
        public string MobileNumber
        {
            get { return _mobileNumber; }
            set { SetPropertyValue(ref _mobileNumber, value, "MobileNumber"); }
        }

        [Property(Column = "FaxNumber", Type = "String", Length = 20, Access = "field")]
        private string _faxNumber;
        public string FaxNumber
        {
            get { return _faxNumber; }
            set { SetPropertyValue(ref _faxNumber, value, "FaxNumber"); }
        }

        /// <summary>
        /// Duties and Notes share a mapped length of 500; EmailAddress below allows 100 and is not
        /// checked for format.
        /// </summary>
        [Property(Column = "Duties", Type = "String", Length = 500, Access = "field")]
        private string _duties;
        public string Duties
        {
            get { return _duties; }
            set { SetPropertyValue(ref _duties, value, "Duties"); }
        }

        [Property(Column = "Notes", Type = "String", Length = 500, Access = "field")]
        private string _notes;
        public string Notes
        {
            get { return _notes; }
            set { SetPropertyValue(ref _notes, value, "Notes"); }
        }

        [Property(Column = "EmailAddress", Type = "String", Length = 100, Access = "field")]
        private string _emailAddress;
        public string EmailAddress
        {
            get { return _emailAddress; }
            set { SetPropertyValue(ref _emailAddress, value, "EmailAddress"); }
        }

        protected override object GetIdValue()
        {
            return _guid;
        }
        #endregion
        #region Client Properies
        #endregion
        #region Business Methods
        #endregion
        #region Factory Methods
        /// <summary>
        /// The constructor is public; CreateChild is the only member here that sets _patientGuid,
        /// and it also marks the object as a child.
        /// </summary>
        public PatientContact()
            : base() { }

        internal static PatientContact CreateChild(Guid patientGuid)
        {
            PatientContact value = new PatientContact();
            value.MarkAsChild();
            value._patientGuid = patientGuid;
            return value;
        }
        #endregion

        /// <summary>
        /// Loads a new object.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // nothing to do - we just save information in the database
        }
        #region Validation Rules
        /// <summary>
        /// No validation rules are added, so every property accepts any value, null included.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }
        #endregion
        #region Framework Support

        /// <summary>
        /// Serialize collections of this object
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // All eighteen fields, version included, are registered after the base state; each key
            // repeats the field name and serves both writing and reading.
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            // The contact type is registered in its stored string form, not as the enum.
            GetOrSet(info, "_contactType", ref _contactType, getState);
            GetOrSet(info, "_fieldGuid", ref _fieldGuid, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_address1", ref _address1, getState);
            GetOrSet(info, "_address2", ref _address2, getState);
            GetOrSet(info, "_city", ref _city, getState);
            GetOrSet(info, "_state", ref _state, getState);
            GetOrSet(info, "_zip", ref _zip, getState);
            GetOrSet(info, "_phoneNumber1", ref _phoneNumber1, getState);
            GetOrSet(info, "_phoneNumber2", ref _phoneNumber2, getState);
            GetOrSet(info, "_mobileNumber", ref _mobileNumber, getState);
            GetOrSet(info, "_faxNumber", ref _faxNumber, getState);
            GetOrSet(info, "_duties", ref _duties, getState);
            GetOrSet(info, "_notes", ref _notes, getState);
            GetOrSet(info, "_emailAddress", ref _emailAddress, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
        }
        /// <summary>
        /// NHibernate's version column for optimistic concurrency on this table.
        /// </summary>
        [Version(Name = "_recordVersion", Column = "Version", Type = "Int32", Access = "field")]
        private int _recordVersion;
        #endregion
    }
}
