/*
 * Specialty linked to a contact in view form, with a nullable Id, a required contact id and an
 * IsDeleted flag.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactSpecialty
    {
        public Guid? Id { get; set; }
        public Guid SpecialtyId { get; set; }
        public Guid ContactId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
