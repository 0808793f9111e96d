/*
 * Two equality comparers: RoleInfo is identified by Id and ContactInfo by ContactId. LINQ set
 * operations such as Distinct therefore treat records with the same key as one. A null on either
 * side never counts as equal, even null against null.
 */
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    public class RoleInfoComparer : IEqualityComparer<RoleInfo>
    {
        public static RoleInfoComparer Default = new RoleInfoComparer();

        public bool Equals(RoleInfo x, RoleInfo y)
        {
            if (x == null || y == null)
                return false;

            return x.Id == y.Id;
        }

        public int GetHashCode(RoleInfo obj)
        {
            return obj.Id.GetHashCode();
        }
    }
    public class ContactInfoComparer : IEqualityComparer<ContactInfo>
    {
        public static ContactInfoComparer Default = new ContactInfoComparer();

        public bool Equals(ContactInfo x, ContactInfo y)
        {
            if (x == null || y == null)
                return false;

            return x.ContactId == y.ContactId;
        }

        public int GetHashCode(ContactInfo obj)
        {
            return obj.ContactId.GetHashCode();
        }
    }
}
