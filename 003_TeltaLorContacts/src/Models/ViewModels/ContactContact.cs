/*
 * Parent-child link between two contacts in view form, with a nullable Id and an IsDeleted flag.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactContact
    {
        public Guid? Id { get; set; }
        public Guid ParentContactId { get; set; }
        public Guid ChildContactId { get; set; }
        public bool IsDeleted { get; set; }
    }
}
