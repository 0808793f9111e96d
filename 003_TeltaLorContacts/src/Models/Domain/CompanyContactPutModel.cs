/*
 * Update body for a company contact identified by Id; unlike the create model it has no PatientId,
 * and nested parts use Put models.
 */
using System;
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class CompanyContactPutModel
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Notes { get; set; }
        public ContactAddressPutModel Address { get; set; }
        public ContactAddressPutModel BillingAddress { get; set; }
        public ContactEmailPutModel Email { get; set; }
        public Guid ContactTypeId { get; set; }
        public IEnumerable<ContactPhonePutModel> Phones { get; set; }
    }
}
