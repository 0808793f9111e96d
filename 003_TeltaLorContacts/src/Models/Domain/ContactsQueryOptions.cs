/*
 * Internal query filter shaped like ContactSelectorOptions. It adds a PersonalCategoryId and names
 * the category list Categories. It also renames the two linked-contact flags.
 */
using TeltaLor.Contacts.Models.ViewModels;
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    internal class ContactsQueryOptions
    {
        public Guid? ReferenceId { get; set; }
        public string ReferenceType { get; set; }
        public bool IncludePersonalContacts { get; set; }
        public Guid? PersonalCategoryId { get; set; }
        public List<Guid> Categories { get; set; }
        public bool RestrictToReference { get; set; }
        public bool ExcludeExistingReferences { get; set; }
    }
}
