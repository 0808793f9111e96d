/*
 * Update body for a care provider contact identified by Id. It mirrors the create model with Put
 * variants of the nested models. The shown variants carry a nullable Id and an IsDeleted flag on
 * each item.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class CareProviderContactPutModel
    {
        /// <summary>
        /// Non-nullable, so a body that omits it arrives as Guid.Empty.
        /// </summary>
        public System.Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public string NPI { get; set; }
        public string DEA { get; set; }
        public string Notes { get; set; }
        public System.Guid ContactTypeId { get; set; }
        public ContactAddressPutModel Address { get; set; }
        public ContactEmailPutModel Email { get; set; }
        public IEnumerable<ContactPhonePutModel> Phones { get; set; }
        public IEnumerable<ContactSpecialtyPutModel> Specialties { get; set; }
        public Guid? PatientId { get; set; }
        public bool? IsPrimaryCareProvider { get; set; }
        public System.Guid? PrimaryContactId { get; set; }
        public IEnumerable<ContactContactPutModel> ParentContacts { get; set; }
    }
}
