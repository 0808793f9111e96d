using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// One row of a contact list: the contact's name, category, type, main phone and address,
    /// its flags, and the ids of its duties, specialties and parent contacts (filled from the
    /// extra result sets of the list's query).
    /// </summary>
    [Serializable]
    public class ContactInfoNS : ReadOnlyBase<ContactInfoNS>
    {
        private Guid _id;
        private string _displayName;
        private ContactCategoryType _categoryType;
        private Guid _contactTypeId;
        private string _contactType;
        private string _phone;
        private string _fullAddress;
        private bool _isActive;
        private bool _isPrimary;
        private bool _isShared;
        private Guid? _primaryContactId;
        private bool _unrecognizedInfoWarn;
        private string _emailAddress;
        private string _relationship;
        private MobileList<Guid> _dutyIds = new MobileList<Guid>();
        private MobileList<Guid> _specialtyIds = new MobileList<Guid>();
        private MobileList<Guid> _parentContactIds = new MobileList<Guid>();

        private ContactInfoNS() { }

        /// <summary>
        /// The row of a contact just saved, shown before the list is fetched again.
        /// </summary>
        public ContactInfoNS(ContactNS contact, ContactCategoryType categoryType)
        {
            _categoryType = categoryType;
            CopyFrom(contact);
        }

        internal ContactInfoNS(SafeDataReader dr)
        {
            _id = dr.GetGuid("Id");
            _displayName = dr.GetString("DisplayName");
            _categoryType = (ContactCategoryType)dr.GetInt32("CategoryType");
            _contactTypeId = dr.GetGuid("ContactTypeId");
            _contactType = dr.GetString("ContactType");
            _phone = dr.GetString("Phone");
            _fullAddress = dr.GetString("FullAddress");
            _isActive = dr.GetBoolean("IsActive");
            _isPrimary = dr.GetBoolean("IsPrimary");
            _isShared = dr.GetBoolean("IsShared");
            _primaryContactId = dr.GetValue("PrimaryContactId") == null ? (Guid?)null : dr.GetGuid("PrimaryContactId");
            _unrecognizedInfoWarn = dr.GetBoolean("UnrecognizedInfoWarn");
            _emailAddress = dr.GetString("EmailAddress");
            _relationship = dr.GetString("Relationship");
        }

        public Guid Id { get { return _id; } }
        public string DisplayName { get { return _displayName; } }
        public ContactCategoryType CategoryType { get { return _categoryType; } }
        public Guid ContactTypeId { get { return _contactTypeId; } }
        public string ContactType { get { return _contactType; } }
        public string Phone { get { return _phone; } }
        public string FullAddress { get { return _fullAddress; } }
        public bool IsShared { get { return _isShared; } }
        public Guid? PrimaryContactId { get { return _primaryContactId; } }

        /// <summary>
        /// The contact's primary e-mail address.
        /// </summary>
        public string EmailAddress { get { return _emailAddress; } }

        /// <summary>
        /// A personal contact's relationship to the resident the list is of.
        /// </summary>
        public string Relationship { get { return _relationship; } }

        /// <summary>
        /// The category's name ("Personal", "Care Provider", "Company"), by which a resident's
        /// contacts are grouped.
        /// </summary>
        public string GroupType { get { return _categoryType.Description(); } }

        /// <summary>
        /// A personal contact (next of kin, friend...) belongs to one resident; the others are
        /// library contacts of the organization.
        /// </summary>
        public bool IsPersonal { get { return _categoryType == ContactCategoryType.Personal; } }

        /// <summary>
        /// The contact holds details that fit no field (free-text duties, phone text), shown as a
        /// warning on the resident's contact list.
        /// </summary>
        public bool UnrecognizedInfoWarn { get { return _unrecognizedInfoWarn; } }

        public bool IsActive
        {
            get { return _isActive; }
            set { _isActive = value; }
        }

        public bool IsPrimary
        {
            get { return _isPrimary; }
            set { _isPrimary = value; }
        }

        public IEnumerable<Guid> DutyIds { get { return _dutyIds; } }
        public IEnumerable<Guid> SpecialtyIds { get { return _specialtyIds; } }
        public IEnumerable<Guid> ParentContactIds { get { return _parentContactIds; } }

        internal void AddDutyId(Guid dutyId)
        {
            if (!_dutyIds.Contains(dutyId)) _dutyIds.Add(dutyId);
        }

        internal void AddSpecialtyId(Guid specialtyId)
        {
            if (!_specialtyIds.Contains(specialtyId)) _specialtyIds.Add(specialtyId);
        }

        internal void AddParentContactId(Guid parentId)
        {
            if (!_parentContactIds.Contains(parentId)) _parentContactIds.Add(parentId);
        }

        /// <summary>
        /// Takes the values of an edited contact, so the row shows the saved contact without a
        /// reload. The category stays as it was.
        /// </summary>
        public void CopyFrom(ContactNS contact)
        {
            if (contact == null)
                return;

            _id = contact.Id ?? _id;
            _displayName = !string.IsNullOrWhiteSpace(contact.DisplayName)
                ? contact.DisplayName
                : string.Join(" ", new[] { contact.FirstName, contact.LastName }.Where(x => !string.IsNullOrWhiteSpace(x)));
            _contactTypeId = contact.ContactTypeId;
            _contactType = contact.ContactTypeName;
            var phone = contact.Phones?.Where(x => !x.IsDeleted).OrderByDescending(x => x.IsPrimary).FirstOrDefault();
            _phone = phone?.Phone;
            _fullAddress = contact.FullAddress;
            _isActive = contact.IsActive;
            _isPrimary = contact.IsPrimary;
            _isShared = contact.IsShared;
            _primaryContactId = contact.PrimaryContactId;
            _unrecognizedInfoWarn = contact.UnrecognizedInformation.Count > 0;
            _emailAddress = contact.Email?.EmailAddress;
            _relationship = contact.Relationship;
            _dutyIds = new MobileList<Guid>((contact.Duties ?? new List<ContactReferenceDuty>()).Where(x => !x.IsDeleted).Select(x => x.ContactDutyId).Distinct());
            _specialtyIds = new MobileList<Guid>((contact.Specialties ?? new List<ContactSpecialty>()).Where(x => !x.IsDeleted).Select(x => x.SpecialtyId).Distinct());
            _parentContactIds = new MobileList<Guid>((contact.ParentContacts ?? new List<ContactContact>()).Where(x => !x.IsDeleted).Select(x => x.ParentContactId).Distinct());
        }

        protected override object GetIdValue()
        {
            return _id;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_displayName", ref _displayName, getState);
            GetOrSet(info, "_categoryType", ref _categoryType, getState);
            GetOrSet(info, "_contactTypeId", ref _contactTypeId, getState);
            GetOrSet(info, "_contactType", ref _contactType, getState);
            GetOrSet(info, "_phone", ref _phone, getState);
            GetOrSet(info, "_fullAddress", ref _fullAddress, getState);
            GetOrSet(info, "_isActive", ref _isActive, getState);
            GetOrSet(info, "_isPrimary", ref _isPrimary, getState);
            GetOrSet(info, "_isShared", ref _isShared, getState);
            GetOrSet(info, "_primaryContactId", ref _primaryContactId, getState);
            GetOrSet(info, "_unrecognizedInfoWarn", ref _unrecognizedInfoWarn, getState);
            GetOrSet(info, "_emailAddress", ref _emailAddress, getState);
            GetOrSet(info, "_relationship", ref _relationship, getState);
            GetOrSet(info, "_dutyIds", ref _dutyIds, getState);
            GetOrSet(info, "_specialtyIds", ref _specialtyIds, getState);
            GetOrSet(info, "_parentContactIds", ref _parentContactIds, getState);
        }
    }
}
