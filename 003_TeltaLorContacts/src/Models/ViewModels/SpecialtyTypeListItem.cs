/*
 * Lookup item for a specialty that also records the id of its contact type.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class SpecialtyTypeListItem : ContactLookupTypeListItem
    {
        public Guid ContactTypeId { get; set; }
    }
}
