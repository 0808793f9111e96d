using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// An e-mail address of a contact.
    /// </summary>
    public class ContactEmail : IEquatable<ContactEmail>
    {
        public Guid? Id { get; set; }
        public ContactEmailType EmailType { get; set; }
        public bool IsPrimary { get; set; }
        public string EmailAddress { get; set; }
        public bool IsDeleted { get; set; }

        public bool Equals(ContactEmail other)
        {
            if (other == null)
                return false;

            return Id == other.Id
                 && EmailType == other.EmailType
                 && IsPrimary == other.IsPrimary
                 && EmailAddress == other.EmailAddress
                 && IsDeleted == other.IsDeleted;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ContactEmail);
        }

        public static bool operator ==(ContactEmail lhs, ContactEmail rhs)
        {
            if ((object)lhs == null) return (object)rhs == null;
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ContactEmail lhs, ContactEmail rhs)
        {
            return !(lhs == rhs);
        }

        public override int GetHashCode()
        {
            return 1969571243 + EqualityComparer<Guid?>.Default.GetHashCode(Id);
        }
    }
}
