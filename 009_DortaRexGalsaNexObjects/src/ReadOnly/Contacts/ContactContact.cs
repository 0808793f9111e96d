using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// Links a contact to a parent contact, such as a physician to the company (practice) they
    /// work for.
    /// </summary>
    public class ContactContact : IEquatable<ContactContact>
    {
        public Guid? Id { get; set; }
        public Guid ParentContactId { get; set; }
        public bool IsDeleted { get; set; }

        public bool Equals(ContactContact other)
        {
            if (other == null)
                return false;

            return Id == other.Id
                 && ParentContactId == other.ParentContactId
                 && IsDeleted == other.IsDeleted;
        }

        public override bool Equals(object obj)
        {
            return Equals(obj as ContactContact);
        }

        public static bool operator ==(ContactContact lhs, ContactContact rhs)
        {
            if ((object)lhs == null) return (object)rhs == null;
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ContactContact lhs, ContactContact rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// True if both are null, or both hold equal links in any order.
        /// </summary>
        public static bool SequenceEqual(IEnumerable<ContactContact> a, IEnumerable<ContactContact> b)
        {
            if (a == null) return b == null;
            if (b == null) return false;
            return a.OrderBy(x => x.ParentContactId).ThenBy(x => x.Id).SequenceEqual(b.OrderBy(x => x.ParentContactId).ThenBy(x => x.Id));
        }

        public override int GetHashCode()
        {
            return -1526305390 + ParentContactId.GetHashCode();
        }
    }
}
