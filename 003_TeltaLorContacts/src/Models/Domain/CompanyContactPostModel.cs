/*
 * Request body for creating a company contact: name, notes, separate primary and billing
 * addresses, one email, phones and an optional patient link.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class CompanyContactPostModel
    {
        public string Name { get; set; }
        public string Notes { get; set; }
        public ContactAddressPostModel Address { get; set; }
        public ContactAddressPostModel BillingAddress { get; set; }

        public ContactEmailPostModel Email { get; set; }
        public Guid ContactTypeId { get; set; }
        public IEnumerable<ContactPhonePostModel> Phones { get; set; }
        public Guid? PatientId { get; set; }
    }
}
