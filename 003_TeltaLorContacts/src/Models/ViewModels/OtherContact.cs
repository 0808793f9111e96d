/*
 * Base contact tied to one reference, given by a required id and a type string.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class OtherContact : BaseContact
    {
        public Guid ReferenceId { get; set; }
        public string ReferenceType { get; set; }
        
    }
}
