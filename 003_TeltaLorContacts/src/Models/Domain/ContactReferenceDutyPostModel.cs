/*
 * Duty assignments on a contact reference; creation may name the reference, and update adds an
 * IsDeleted flag.
 */
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactReferenceDutyPostModel
    {
        public Guid? Id { get; set; }
        public Guid ContactDutyId { get; set; }
        public Guid? ContactReferenceId { get; set; }
    }

    public class ContactReferenceDutyPutModel
    {
        public Guid? Id { get; set; }
        public Guid ContactDutyId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
