/*
 * Abstract layer that adds a contact type id and name and a shared flag to BaseContact.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public abstract class CareTeamContact : BaseContact
    {
        public Guid ContactTypeId { get; set; }
        public string ContactTypeName { get; set; }
        public bool IsShared { get; set; }
    }
}
