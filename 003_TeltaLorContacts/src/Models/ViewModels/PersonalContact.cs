/*
 * Base contact with relationship text, a primary flag, and duties both as detail records and as
 * one text string.
 */
using System.Collections.Generic;

namespace TeltaLor.Contacts.Models.ViewModels
{
    public class PersonalContact : BaseContact
    {
        public string Relationship { get; set; }
        public IEnumerable<ContactReferenceDutyDetail> Duties { get; set; }
        public bool IsPrimary { get; set; }
        public string DutiesText { get; set; }
    }
}
