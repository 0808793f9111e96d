/*
 * Summary row for choosing a contact. It holds type and category by id and name, and the ids of
 * the primary contact, address, billing address, phone and email. It also has a shared flag and
 * name fields. Every field also appears in ContactViewModel.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactSelectorViewModel
    {
        public Guid? Id { get; set; }
        public string ContactType { get; set; }
        public Guid? ContactTypeId { get; set; }
        public Guid? ContactCategoryId { get; set; }
        public string ContactCategory { get; set; }
        public Guid? PrimaryContactId { get; set; }
        public Guid? PrimaryAddressId { get; set; }
        public Guid? BillingAddressId { get; set; }
        public Guid? PrimaryPhoneId { get; set; }
        public Guid? PrimaryEmailId { get; set; }
        public bool IsShared { get; set; }
        public string DisplayName { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Description { get; set; }
    }
}
