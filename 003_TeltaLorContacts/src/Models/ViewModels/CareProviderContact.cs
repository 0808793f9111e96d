/*
 * Care provider view model. It adds DEA and NPI, a primary contact id, parent contacts,
 * specialties and a nullable primary-care-provider flag to the care team fields.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class CareProviderContact : CareTeamContact
    {
        public string DEA { get; set; }
        public string NPI { get; set; }
        public Guid? PrimaryContactId { get; set; }
        public IEnumerable<ContactContact> ParentContacts { get; set; }
        public IEnumerable<ContactSpecialty> Specialties { get; set; }
        public bool? IsPrimaryCareProvider { get; set; }
    }
}
