/*
 * Name-value attribute shown on a contact, with a nullable Id.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactAttribute
    {
        public Guid? Id { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
