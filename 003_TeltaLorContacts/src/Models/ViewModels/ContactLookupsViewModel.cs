/*
 * Lookup lists for contact screens. They cover categories, contact types, specialty categories,
 * specialties, relationship types and duties, plus the address, phone and email type enumerations.
 * Most lists use ContactLookupTypeListItem. Contact types add their category id, and specialties
 * add their contact type id.
 */
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class ContactLookupsViewModel
    {
        public IEnumerable<ContactLookupTypeListItem> ContactCategories { get; set; }
        public IEnumerable<ContactTypeListItem> ContactTypes { get; set; }
        public IEnumerable<ContactLookupTypeListItem> SpecialtyCategories { get; set; }
        public IEnumerable<SpecialtyTypeListItem> Specialties { get; set; }
        public IEnumerable<Enumerations.ContactAddressType> AddressTypes { get; set; }
        public IEnumerable<Enumerations.ContactPhoneType> PhoneTypes { get; set; }
        public IEnumerable<Enumerations.ContactEmailType> EmailTypes { get; set; }
        public IEnumerable<ContactLookupTypeListItem> RelationshipTypes { get; set; }
        public IEnumerable<ContactLookupTypeListItem> Duties { get; set; }
    }
}
