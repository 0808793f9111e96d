using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    /// <summary>
    /// A duty assigned on a contact reference, with the duty's name.
    /// </summary>
    public class ContactReferenceDutyDetail
    {
        public Guid? Id { get; set; }
        public Guid? ContactReferenceId { get; set; }
        public Guid ContactDutyId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }
    }
}
