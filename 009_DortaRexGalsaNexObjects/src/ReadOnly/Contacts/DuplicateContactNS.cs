using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// A contact shaped for the duplicate-merge screen, holding lists of addresses and emails with
    /// ids that mark which entry is primary.
    /// </summary>
    [Serializable]
    public class DuplicateContactNS : ContactNS
    {
        public IList<ContactAddress> Addresses { get; set; }
        
        public IList<ContactEmail> Emails {get; set;}

        public int Count { get; set; }
        
        public Guid? PrimaryPhoneId {get; set;}
        
        public Guid? PrimaryEmailId {get; set;}
        
        public Guid? PrimaryAddressId {get; set;}
        
        public string ContactType {get; set;}

        public bool Selected { get; set; }

        public string EmailAddress
        {
            get 
            { 
                // Returns an empty string when no email has the primary id. Emails must not be
                // null, or this throws.
                return Emails.Where(a => a.Id == PrimaryEmailId).Any() ? Emails.Where(a => a.Id == PrimaryEmailId).FirstOrDefault()?.EmailAddress : string.Empty; 
            }
        }

        public ContactAddress PrimaryAddress
        {
            get 
            {
                // Falls back to an empty address rather than null when no address has the primary
                // id, so callers get an object to read in either case.
                return Addresses.Where(a => a.Id == PrimaryAddressId).Any() ? Addresses.Where(a => a.Id == PrimaryAddressId).First() : ContactAddress.EmptyAddress();
            }
        }

        public override string FullAddress
        {
            get
            {
                // The state and postal code are added only when one of them has text; for example,
                // "MA" with "02139" gives "MA 02139".
                string addressEnd = !string.IsNullOrWhiteSpace(PrimaryAddress?.StateProvince) || !string.IsNullOrWhiteSpace(PrimaryAddress?.PostalCode) ? string.Join(" ", new[] { PrimaryAddress?.StateProvince, PrimaryAddress?.PostalCode }) : string.Empty;
               // Null parts become empty strings in the join, so spacing stays fixed; for example,
               // "1 Main St", null and "Boston" give "1 Main St  Boston MA 02139".
               return string.Join(" ", new[] { PrimaryAddress?.Address1, PrimaryAddress?.Address2, PrimaryAddress?.City }) + " " + addressEnd;
            }
        }
        #region Equality

        /// <summary>
        /// Returns a value indicating whether the specified <see cref="DuplicateContactNS"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="DuplicateContactNS"/> to compare.</param>
        /// <returns>True if the value of the parameter is the same as the value of this instance; otherwise, false.</returns>
        public bool Equals(DuplicateContactNS other)
        {
            if (other == null)
                return false;

            // Compares EmailAddress, worked out from the primary email, instead of the Email
            // object the base class compares.
            return Id == other.Id
                 && CategoryId == other.CategoryId 
                 && DisplayName == other.DisplayName 
                 && FirstName == other.FirstName 
                 && LastName == other.LastName
                 && Notes == other.Notes
                 && Address == other.Address
                 && EmailAddress == other.EmailAddress
                 && ContactPhone.SequenceEqual(Phones, other.Phones)
                 && Relationship == other.Relationship 
                 && ContactReferenceDuty.SequenceEqual(Duties, other.Duties)
                 && DutiesText == other.DutiesText
                 && IsPrimary == other.IsPrimary
                 && NPI == other.NPI
                 && DEA == other.DEA
                 && PrimaryContactId == other.PrimaryContactId
                 && ContactContact.SequenceEqual(ParentContacts, other.ParentContacts)
                 && ContactSpecialty.SequenceEqual(Specialties, other.Specialties)
                 && ContactTypeId == other.ContactTypeId 
                 && IsShared == other.IsShared
                 && BillingAddress == other.BillingAddress;
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(DuplicateContactNS lhs, DuplicateContactNS rhs)
        {
            // The cast to object avoids calling this operator again when checking for null.
            if ((object)lhs == null) return (object)rhs == null;
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(DuplicateContactNS lhs, DuplicateContactNS rhs)
        {
            return !(lhs == rhs);
        }

        #endregion

        /// <summary>
        /// Added to enable to use of elvis probing in javascript, see 'js/directives/ContactCityStateZip.js'
        /// </summary>
        public DuplicateContactNS @this
        {
            get { return this; }
        }


        /// <summary>
        /// Copies the basic properties from the given ContactNS to this contact.
        /// </summary>
        /// <param name="src">The ContactNS whose properties are copied</param>
        public void CopyFrom(ContactNS src)
        {
            // The email is taken from src.Email, and src.Emails is not copied.
            Id = src.Id;

            // Copy basic contact fields
            FirstName = src.FirstName;
            LastName = src.LastName;
            DisplayName = src.DisplayName;
            NPI = src.NPI;
            DEA = src.DEA;
            Relationship = src.Relationship;

            // Copy Address fields
            // We keep backward compatibility with the single address user interface, but managing multiple
            // addresses would require a list. Therefore, we create a dummy address structure with
            // a simple bidirectional binding to the properties of the existing direct address
            Address = src.Address;
            // A one-item list is built from the single address, and the primary id points at it so
            // PrimaryAddress resolves to the same object.
            Addresses = new List<ContactAddress>();
            if (src.Address != null)
            {
                Addresses.Add(src.Address);
                PrimaryAddressId = src.Address.Id;
            }

            // Copy phones fields
            Phones = src.Phones;

            // Copy Email fields
            Emails = new List<ContactEmail>();
            if (src.Email != null)
            {
                Emails.Add(src.Email);
                PrimaryEmailId = src.Email.Id;
            }
            
            ContactType = src.ContactTypeName;
            ContactTypeId = src.ContactTypeId;
            IsShared = src.IsShared;

            HasPossibleDuplicate = src.HasPossibleDuplicate;

            //...contact extended...
            PrimaryContactId = src.PrimaryContactId;
            // Specialties, duties and parent contacts are shared references with src.
            Specialties = src.Specialties;
            Duties = src.Duties;
            ParentContacts = src.ParentContacts;
            Notes = src.Notes;
        }
    }
}
