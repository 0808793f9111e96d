/*
 * Email payloads for a contact. The create form names its owning contact. The update form drops
 * ContactId and adds a nullable Id and an IsDeleted flag.
 */
using TeltaLor.Contacts.Enumerations;
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactEmailPostModel
    {
        public Guid ContactId { get; set; }
        public ContactEmailType EmailType { get; set; }
        public bool IsPrimary { get; set; }
        public string EmailAddress { get; set; }
    }

    public class ContactEmailPutModel
    {
        public Guid? Id { get; set; }
        public ContactEmailType EmailType { get; set; }
        public bool IsPrimary { get; set; }
        public string EmailAddress { get; set; }
        public bool IsDeleted { get; set; }
    }
}
