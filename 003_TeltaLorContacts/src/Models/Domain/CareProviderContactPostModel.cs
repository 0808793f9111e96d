/*
 * Request body for creating a care provider contact. It holds names, NPI and DEA, notes, one
 * address and one email, and lists of phones, specialties and parent contact links.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class CareProviderContactPostModel
    {

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public System.Guid ContactTypeId { get; set; }
        public string NPI { get; set; }
        public string DEA { get; set; }
        public string Notes { get; set; }
        public ContactAddressPostModel Address { get; set; }
        public ContactEmailPostModel Email { get; set; }
        public IEnumerable<ContactPhonePostModel> Phones { get; set; }
        public IEnumerable<ContactSpecialtyPostModel> Specialties { get; set; }
        public System.Guid? PrimaryContactId { get; set; }
        public IEnumerable<ContactContactPostModel> ParentContacts { get; set; }
        /// <summary>
        /// Nullable, so a contact can be created without a patient link; IsPrimaryCareProvider is
        /// optional too.
        /// </summary>
        public Guid? PatientId { get; set; }
        public bool? IsPrimaryCareProvider { get; set; }
    }
}
