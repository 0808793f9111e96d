/*
 * Row pairing a contact with a patient. It holds both ids, resident, first and last name text,
 * cart and relationship text, and the IsPCP and IsPrescriber flags.
 */
using System;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ResidentContact
    {
        public Guid ContactId { get; set; }

        public Guid PatientGuid { get; set; }

        public string Resident { get; set; }
        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Cart { get; set; }
        public string RelationShip { get; set; }

        public bool IsPCP { get; set; }

        public bool IsPrescriber { get; set; }
    }
}
