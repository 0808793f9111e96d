/*
 * Email entry of a contact view, matching ContactEmailPutModel field for field, including the
 * nullable Id and IsDeleted.
 */
using TeltaLor.Contacts.Enumerations;
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactEmail
    {
        public Guid? Id { get; set; }
        public ContactEmailType EmailType { get; set; }
        public bool IsPrimary { get; set; }
        public string EmailAddress { get; set; }
        public bool IsDeleted { get; set; }
    }
}
