/*
 * Phone entry of a contact view: the update payload's fields without ContactId, plus a PhoneText
 * string.
 */
using TeltaLor.Contacts.Enumerations;
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactPhone
    {
        public Guid? Id { get; set; }
        public ContactPhoneType PhoneType { get; set; }
        public bool IsPrimary { get; set; }
        public string Phone { get; set; }
        public string Extension { get; set; }
        public bool IsDeleted { get; set; }
        public string PhoneText { get; set; }
    }
}
