using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// A resident linked to a contact, as the contact service lists them (for example the
    /// residents a merge of duplicate contacts touches).
    /// </summary>
    [Serializable]
    public class ResidentContactInfo
    {
        public Guid ContactId { get; set; }

        public Guid PatientGuid { get; set; }

        /// <summary>
        /// The resident's name as shown.
        /// </summary>
        public string Resident { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Cart { get; set; }

        public string RelationShip { get; set; }

        public bool IsPCP { get; set; }

        public bool IsPrescriber { get; set; }
    }
}
