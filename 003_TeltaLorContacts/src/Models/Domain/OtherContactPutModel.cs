/*
 * Update body for an other-type contact identified by Id: a name, one address, one email and a
 * list of phones.
 */
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.Domain
{
    public class OtherContactPutModel
    {
        public System.Guid Id { get; set; }
        public string Name { get; set; }
        public ContactAddressPutModel Address { get; set; }
        public ContactEmailPutModel Email { get; set; }
        public IEnumerable<ContactPhonePutModel> Phones { get; set; }
    }
}
