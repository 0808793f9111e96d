/*
 * Value-style link between a contact and a specialty, compared field by field. Equals, the == and
 * != operators and SequenceEqual all build on the typed Equals, which matches Id, SpecialtyId,
 * ContactId and IsDeleted. SequenceEqual treats two collections as equal when, after each is
 * sorted by Id, their elements pair up one by one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    public class ContactSpecialty : IEquatable<ContactSpecialty>
    {
        /// <summary>
        /// Nullable; two items whose Id is null still compare equal when their other fields match.
        /// </summary>
        public Guid? Id { get; set; } 
        public Guid SpecialtyId { get; set; }
        public Guid ContactId { get; set; }
        public bool IsDeleted { get; set; }

        public bool Equals(ContactSpecialty other)
        {
            if (other == null)
                return false;

            return this.Id == other.Id
                && this.SpecialtyId == other.SpecialtyId
                && this.ContactId == other.ContactId
                && this.IsDeleted == other.IsDeleted;
        }

        /// <summary>
        /// Any object that is not a ContactSpecialty becomes null through the as cast, so the typed
        /// Equals returns false.
        /// </summary>
        public override bool Equals(object obj)
        {
            return Equals(obj as ContactSpecialty);
        }

        /// <summary>Checks for equality among <see cref="ContactSpecialty"/> class objects.</summary>
        /// <param name="lhs">left</param>
        /// <param name="rhs">right</param>
        /// <returns>true if equal</returns>
        public static bool operator ==(ContactSpecialty lhs, ContactSpecialty rhs)
        {
            if ((object)lhs == null)
            {
                // null == null = true.
                if ((object)rhs == null)
                {
                    return true;
                }
                // Only the left side is null.
                return false;
            }
            // Equals handles the case of null on right side.
            return lhs.Equals(rhs);
        }

        public static bool operator !=(ContactSpecialty lhs, ContactSpecialty rhs)
        {
            return !(lhs == rhs);
        }


        /// <summary>
        /// Order does not matter but counts do: {A,B} equals {B,A}, while {A} and {A,A} differ. Two
        /// null collections are equal; a null against a non-null collection is not. Items with
        /// equal Id keep their input order, since OrderBy is a stable sort.
        /// </summary>
        public static bool SequenceEqual(IEnumerable<ContactSpecialty> a, IEnumerable<ContactSpecialty> b)
        {
            if (a == null)
            {
                if (b == null)
                    return true;

                return false;
            }

            if (b == null)
                return false;

            return a.OrderBy(x => x.Id).SequenceEqual(b.OrderBy(x => x.Id));
        }

        /// <summary>
        /// Hashes only Id; because Equals also requires the same Id, equal items always share a
        /// hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return 2108858624 + EqualityComparer<Guid?>.Default.GetHashCode(this.Id);
        }
    }
}
