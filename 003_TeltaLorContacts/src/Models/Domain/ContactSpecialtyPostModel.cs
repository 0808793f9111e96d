/*
 * Specialty assignments for a contact; ContactId is nullable in both forms, and update adds a
 * nullable Id and an IsDeleted flag.
 */
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactSpecialtyPostModel
    {
        public Guid SpecialtyId { get; set; }
        public Guid? ContactId { get; set; }
    }

    public class ContactSpecialtyPutModel
    {
        public Guid? Id { get; set; } 
        public Guid? ContactId { get; set; }
        public Guid SpecialtyId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
