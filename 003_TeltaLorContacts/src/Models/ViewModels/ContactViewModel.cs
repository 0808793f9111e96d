/*
 * Full contact record, also used as the new contact in a merge request. It holds identity, type
 * and category by id and name, and nullable ids of the primary contact, address, billing address,
 * phone and email. It also has name fields, NPI, DEA and notes, and collections of specialties,
 * addresses, phones, emails, attributes, contact links and references.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactViewModel
    {
        public Guid? Id { get; set; }
        public Guid? ContactTypeId { get; set; }
        public Guid? ContactCategoryId { get; set; }
        public Guid? PrimaryContactId { get; set; }
        public Guid? PrimaryAddressId { get; set; }
        public Guid? BillingAddressId { get; set; }
        public Guid? PrimaryPhoneId { get; set; }
        public Guid? PrimaryEmailId { get; set; }
        /// <summary>
        /// IsShared, IsActive and IsDeleted are plain bools, so an omitted value reads as false.
        /// </summary>
        public bool IsShared { get; set; }
        public bool IsActive { get; set; }
        public string ContactType { get; set; }
        public string ContactCategory { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Description { get; set; }
        public string NPI { get; set; }
        public string DEA { get; set; }
        public string Notes { get; set; }
        public bool IsDeleted { get; set; }


        /// <summary>
        /// One reference detail held on its own, next to the References collection below.
        /// </summary>
        public ContactReferenceDetail ContactReference { get; set; }
        public IEnumerable<ContactSpecialty> Specialties { get; set; }
        public IEnumerable<ContactAddress> Addresses { get; set; }
        public IEnumerable<ContactPhone> Phones { get; set; }
        public IEnumerable<ContactEmail> Emails { get; set; }
        public IEnumerable<ContactAttribute> Attributes { get; set; }
        /// <summary>
        /// Contacts, ParentContacts and ChildContacts all use the same ContactContact link type.
        /// </summary>
        public IEnumerable<ContactContact> Contacts { get; set; }
        public IEnumerable<ContactContact> ParentContacts { get; set; }
        public IEnumerable<ContactContact> ChildContacts { get; set; }
        public IEnumerable<ContactReferenceDetail> References { get; set; }
        /// <summary>
        /// DuplicateContact derives from this class and adds a Count beside this flag.
        /// </summary>
        public bool HasPossibleDuplicate { get; set; }

    }
}
