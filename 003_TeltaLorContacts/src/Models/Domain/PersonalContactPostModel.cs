using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    /// <summary>
    /// Payload to create a personal contact of a patient, with its relationship and duties.
    /// </summary>
    public class PersonalContactPostModel
    {
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public ContactAddressPostModel Address { get; set; }
        public ContactEmailPostModel Email { get; set; }
        public IEnumerable<ContactPhonePostModel> Phones { get; set; }
        public string Relationship { get; set; }
        public bool IsPrimary { get; set; }
        public IEnumerable<ContactReferenceDutyPostModel> Duties { get; set; }
        public Guid? PatientId { get; set; }
    }

    /// <summary>
    /// Payload to update a personal contact; child items carry their own id and delete flag.
    /// </summary>
    public class PersonalContactPutModel
    {
        public Guid Id { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public ContactAddressPutModel Address { get; set; }
        public ContactEmailPutModel Email { get; set; }
        public IEnumerable<ContactPhonePutModel> Phones { get; set; }
        public string Relationship { get; set; }
        public bool IsPrimary { get; set; }
        public IEnumerable<ContactReferenceDutyPutModel> Duties { get; set; }
        public Guid? PatientId { get; set; }
    }
}
