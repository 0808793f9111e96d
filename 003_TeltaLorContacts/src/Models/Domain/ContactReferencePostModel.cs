/*
 * Payloads linking a contact to a reference record, given by a ReferenceId and a free-text
 * ReferenceType. They also carry relationship text, primary, active and do-not-contact flags, and
 * a list of duties. In the create form every id is nullable.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactReferencePostModel
    {
        public Guid? OrganizationId { get; set; }
        public Guid? ContactId { get; set; }
        public Guid? ReferenceId { get; set; }
        public string ReferenceType { get; set; }
        public string RelationshipType { get; set; }
        public bool IsPrimary { get; set; }
        public bool IsActive { get; set; }
        public bool DoNotContact { get; set; }
        public IEnumerable<ContactReferenceDutyPostModel> Duties { get; set; }
    }

    public class ContactReferencePutModel
    {
        /// <summary>
        /// Id, ContactId and OrganizationId are non-nullable here, so an omitted value arrives as
        /// Guid.Empty rather than null.
        /// </summary>
        public Guid Id { get; set; }
        public Guid ContactId { get; set; }
        public Guid OrganizationId { get; set; }
        public Guid? ReferenceId { get; set; }
        public string ReferenceType { get; set; }
        public string RelationshipType { get; set; }
        public bool IsPrimary { get; set; }        
        public bool IsActive { get; set; }
        public bool DoNotContact { get; set; }
        public bool IsDeleted { get; set; }
        public IEnumerable<ContactReferenceDutyPutModel> Duties { get; set; }
    }
}
