/*
 * Name-value pair for a contact; with no access modifier the class is internal.
 */
using System;

namespace TeltaLor.Contacts.Models.Domain
{
    class ContactAttributePostModel
    {
        public Guid ContactId { get; set; }
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
