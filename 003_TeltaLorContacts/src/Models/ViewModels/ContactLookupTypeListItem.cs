using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    /// <summary>
    /// One entry of a lookup list: a category, type, specialty, duty or relationship.
    /// </summary>
    public class ContactLookupTypeListItem
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
