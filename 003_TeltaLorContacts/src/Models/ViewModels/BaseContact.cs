/*
 * Shared shape of a contact: identity, category, names, notes, address, email, phones, and active
 * and deleted flags. Concrete subclasses add category-specific data.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public abstract class BaseContact
    {
        public Guid? Id { get; set; }
        public Guid CategoryId { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Notes { get; set; }
        public bool HasPossibleDuplicate { get; set; }
        public ContactAddress Address { get; set; }
        public ContactEmail Email { get; set; }
        public IEnumerable<ContactPhone> Phones { get; set; }
        public bool IsActive { get; set; }
        public bool IsDeleted { get; set; }

    }
}
