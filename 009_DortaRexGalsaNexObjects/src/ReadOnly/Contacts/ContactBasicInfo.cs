using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// The details of a contact being entered that the contact service compares with the stored
    /// contacts to find a possible duplicate before it is saved.
    /// </summary>
    [Serializable]
    public class ContactBasicInfo
    {
        public string DisplayName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Email { get; set; }

        public string WorkPhone { get; set; }

        public string Fax { get; set; }

        public string City { get; set; }

        public string State { get; set; }
    }
}
