/*
 * Phone payloads for a contact: number, optional extension, type and a primary flag. Unlike the
 * email update, the phone update keeps ContactId beside its nullable Id and IsDeleted flag.
 */
using TeltaLor.Contacts.Enumerations;
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    public class ContactPhonePostModel
    {
        public Guid ContactId { get; set; }
        public ContactPhoneType PhoneType { get; set; }
        public bool IsPrimary { get; set; }
        public string Phone { get; set; }
        public string Extension { get; set; }
    }

    public class ContactPhonePutModel
    {
        public Guid? Id { get; set; }
        public Guid ContactId { get; set; }
        public ContactPhoneType PhoneType { get; set; }
        public bool IsPrimary { get; set; }
        public string Phone { get; set; }
        public string Extension { get; set; }
        public bool IsDeleted { get; set; }
    }
}
