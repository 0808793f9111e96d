/*
 * Lookup item for a contact type that also records the id of its category.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactTypeListItem : ContactLookupTypeListItem

    {
        public Guid ContactCategoryId { get; set; }
    }
}
