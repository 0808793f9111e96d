/*
 * View of one link between a contact and a reference. It joins the payload fields: optional Id,
 * organization and reference ids, the contact id, type and relationship text, four flags and the
 * duties.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactReferenceDetail
    {
        public Guid? Id { get; set; }
        public Guid? OrganizationId { get; set; }
        public Guid? ReferenceId { get; set; }
        public Guid ContactId { get; set; }
        public string ReferenceType { get; set; }
        public string RelationshipType { get; set; }
        public bool IsPrimary { get; set; }
        public bool IsActive { get; set; }
        public bool DoNotContact { get; set; }
        public bool IsDeleted { get; set; }
        public IEnumerable<ContactReferenceDutyDetail> Duties { get; set; }
    }
}
