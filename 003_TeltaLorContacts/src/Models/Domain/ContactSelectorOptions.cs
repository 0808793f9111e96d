/*
 * Public filter for choosing contacts: an optional reference, whether personal contacts appear,
 * which other categories are allowed, and two flags about contacts already linked.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactSelectorOptions
    {
        public Guid? ReferenceId { get; set; }
        public string ReferenceType { get; set; }
        public bool IncludePersonalContacts { get; set; }
        public List<Guid> NonPersonalCategoryIds { get; set; }
        public bool RestrictToOnlyExitingReferencedContacts { get; set; }
        public bool ExcludeExistingReferencedContacts { get; set; }
    }
}
