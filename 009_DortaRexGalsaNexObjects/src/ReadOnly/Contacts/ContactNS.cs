using System;
using System.Linq;

using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Collections.Generic;

using DortaRex.GalsaNex.Core.Util;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Contacts
{
    /// <summary>
    /// A contact is an *importable*/sharable unit of contact information.
    /// 
    /// Can contact either be a unit of contact information attached directly to a patient (Resource=Patient && IsPrimary) then each physical contact property is stored in the system. 
    /// Or a contact can be specific and not related to the patient directly (IE a Physician) with 'IsPrimary == false'. Then the physician information would be in a different Entity not
    /// Directly Tied to contact info.
    /// </summary>
    [Serializable]
    public class ContactNS : IEquatable<ContactNS>
    {
        public Guid? Id { get; set; }

        public Guid CategoryId { get; set; }

        public string DisplayName { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public string Notes { get; set; }

        public ContactAddress Address { get; set; }

        public ContactEmail Email { get; set; }

        public IList<ContactPhone> Phones { get; set; }

        public string Relationship { get; set; }

        public IList<ContactReferenceDuty> Duties { get; set; }

        public string DutiesText { get; set; }

        public bool IsActive { get; set; }

        public bool IsPrimary { get; set; }

        public bool IsDeleted { get; set; }

        public bool HasPossibleDuplicate { get; set; }

        #region First Generation Provider Fields
        public string NPI { get; set; }
        public string DEA { get; set; }
        #endregion First Generation Provider Fields

        #region *** Physician/Provider Fields ***

        /// <summary>
        /// The managing physician
        /// This Contact Npi should exist in the ContactInfo table
        /// </summary>
        public Guid? PrimaryContactId { get; set; }

        public IList<ContactContact> ParentContacts { get; set; }

        public IList<ContactSpecialty> Specialties { get; set; }
        #endregion Physician/Provider Fields

        /// <summary>
        /// The global categorization of this contact (IE Physician, Official, Friend, Family, Personal, ContactType, Relationship, CareProviderCategory)
        /// </summary>
        public Guid ContactTypeId { get; set; }

        /// <summary>
        /// The global categorization of this contact (IE Physician, Official, Friend, Family, Personal, ContactType, Relationship, CareProviderCategory)
        /// </summary>
        public string ContactTypeName { get; set; }

        public bool IsShared { get; set; }

        public ContactAddress BillingAddress { get; set; }

        IDictionary<string, string> _unrecognizedInfo;

        public IDictionary<string, string> UnrecognizedInformation
        {
            get
            {
                // Collects, as labeled text, the details that have no structured field: free-text
                // duties, phone text and extensions of phones other than Work phones.
                IDictionary<string, String> getInfo()
                {
                    //    Duties, Work, Vendor, Home, Mobile, Fax, Work Extension, Memo, Code, Second Work, Work Ext    
                    var result = new Dictionary<string, string>();

                    if (!string.IsNullOrWhiteSpace(DutiesText))
                    {
                        result.Add("Duties", DutiesText);
                    }

                    // Phones that share a PhoneType are joined under one key.
                    Phones?.Where(x => !string.IsNullOrWhiteSpace(x.PhoneText))
                        ?.GroupBy(x => x.PhoneType)
                        ?.ForEach(g => result.Add($"{g.Key} Phone", string.Join(", ", g.Select(x => x.PhoneText))));

                    // Work phone extensions are left out here.
                    Phones?.Where(x =>
                        x.PhoneType != ContactPhoneType.Work && !string.IsNullOrWhiteSpace(x.Extension))
                        ?.GroupBy(x => x.PhoneType)
                        ?.ForEach(g => result.Add($"{g.Key} Phone Extension", string.Join(", ", g.Select(x => x.Extension))));

                    return result;
                }

                // The result is built once and cached, so later changes to Phones or DutiesText do
                // not show in it.
                return _unrecognizedInfo ?? (_unrecognizedInfo = getInfo());
            }
        }

        /// <summary>
        /// This is to help in displaying a full address
        /// </summary>
        public virtual string FullAddress
        {
            get
            {
                // The state and postal code are added only when one of them has text; for example,
                // "MA" with "02139" gives "MA 02139".
                string addressEnd = !string.IsNullOrWhiteSpace(Address?.StateProvince) || !string.IsNullOrWhiteSpace(Address?.PostalCode) ? string.Join(" ", new[] { Address?.StateProvince, Address?.PostalCode }) : string.Empty;
                // Null parts become empty strings in the join; for example, "1 Main St", null and
                // "Boston" give "1 Main St  Boston MA 02139".
                return string.Join(" ", new[] { Address?.Address1, Address?.Address2, Address?.City }) + " " + addressEnd;
            }
        }

        #region Equality

        /// <summary>
        /// Returns a value indicating whether the specified <see cref="ContactNS"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="ContactNS"/> to compare.</param>
        /// <returns>True if the value of the parameter is the same as the value of this instance; otherwise, false.</returns>
        public bool Equals(ContactNS other)
        {
            if (other == null)
                return false;

            // Address, Email and BillingAddress are compared with ==, which depends on how those
            // types define equality.
            return Id == other.Id
                 && CategoryId == other.CategoryId
                 && DisplayName == other.DisplayName
                 && FirstName == other.FirstName
                 && LastName == other.LastName
                 && Notes == other.Notes
                 && Address == other.Address
                 && Email == other.Email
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
        public static bool operator ==(ContactNS lhs, ContactNS rhs)
        {
            if ((object)lhs == null) return (object)rhs == null;
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ContactNS lhs, ContactNS rhs)
        {
            return !(lhs == rhs);
        }

        #endregion

        /// <summary>
        /// Sets the email, address and contact type name of the given duplicate contact from its primary entries.
        /// </summary>
        /// <param name="duplicateContact">The duplicate contact to fill in and return</param>
        public static ContactNS CopyFrom(DuplicateContactNS duplicateContact)
        {
            // This does not copy the contact: it fills in the passed duplicate itself and returns
            // that same object.
            var copyTo = duplicateContact;
            // Gives null when no email has the primary id; the Emails list must not be null.
            copyTo.Email = duplicateContact.Emails.Where(e => e.Id == duplicateContact.PrimaryEmailId).FirstOrDefault();
            copyTo.Address = duplicateContact.PrimaryAddress;
            copyTo.ContactTypeName = duplicateContact.ContactType;
            return copyTo;
        }

        /// <summary>
        /// Builds a contact from physician data, with a work address, one email, a primary work
        /// phone and a fax phone. Returns null for a null physician.
        /// </summary>
        public static ContactNS CopyFrom(Commands.GetPhysicianInfoCommand.PhysicianInfo physician)
        {
            if (physician == null)
                return null;

            var c = new ContactNS();

            c.Id = physician.Id;
            c.Address = new ContactAddress()
            {
                Address1 = physician.Address1,
                City = physician.City,
                StateProvince = physician.State,
                PostalCode = physician.ZipCode,
                AddressType = ContactAddressType.Work
            };

            c.NPI = physician.NPI;
            c.DEA = physician.DeaNumber;
            c.FirstName = physician.FirstName;
            c.LastName = physician.LastName;
            c.Email = new ContactEmail()
            {
                EmailAddress = physician.Email
            };
            // An array is fixed in size, so adding a phone to this contact's Phones throws.
            c.Phones = new ContactPhone[]
            {
                new ContactPhone(){PhoneType = ContactPhoneType.Work, Phone = physician.PhoneNumber, IsPrimary = true},
                new ContactPhone(){PhoneType = ContactPhoneType.Fax, Phone = physician.FaxNumber}
            };
            return c;
        }

        /// <summary>
        /// One instance shared by all callers, so changing any of its properties changes it
        /// everywhere.
        /// </summary>
        public static readonly ContactNS EmptyContact = new ContactNS();
    }

    public class ContactPhone : IEquatable<ContactPhone>
    {
        public Guid? Id { get; set; }
        public ContactPhoneType PhoneType { get; set; }
        public bool IsPrimary { get; set; }
        public string Phone { get; set; }
        public string Extension { get; set; }
        public bool IsDeleted { get; set; }
        public string PhoneText { get; set; }
        public ContactPhone() { }

        public ContactPhone(ContactPhone source)
        {
            Id = source.Id;
            PhoneType = source.PhoneType;
            IsPrimary = source.IsPrimary;
            Phone = source.Phone;
            Extension = source.Extension;
            IsDeleted = source.IsDeleted;
            PhoneText = source.PhoneText;
        }

        /// <summary>
        /// Returns a value indicating whether the specified <see cref="ContactPhone"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="ContactPhone"/> to compare.</param>
        /// <returns>True if the value of the parameter is the same as the value of this instance; otherwise, false.</returns>
        public bool Equals(ContactPhone other)
        {
            if (other == null)
                return false;

            return Id == other.Id
                 && PhoneType == other.PhoneType && IsPrimary == other.IsPrimary
                 && Phone == other.Phone
                 && Extension == other.Extension
                 && IsDeleted == other.IsDeleted
                 && PhoneText == other.PhoneText;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ContactPhone);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(ContactPhone lhs, ContactPhone rhs)
        {
            if ((object)lhs == null) return (object)rhs == null;
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ContactPhone lhs, ContactPhone rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Used to determine if 'a' and 'b' are the same.
        /// </summary>
        /// <param name="a">The A ContactPhone enumerable.</param>
        /// <param name="b">The B ContactPhone enumerable.</param>
        /// <returns>True if both are null, or both hold equal items when ordered by id; otherwise, false.</returns>
        public static bool SequenceEqual(IEnumerable<ContactPhone> a, IEnumerable<ContactPhone> b)
        {
            if (a == null) return b == null;
            if (b == null) return false;
            // Order is ignored by sorting both sides by Id before comparing; lists of different
            // lengths are never equal.
            return a.OrderBy(x => x.Id).SequenceEqual(b.OrderBy(x => x.Id));
        }
        public override int GetHashCode()
        {
            // The hash uses only Id, which is a subset of what Equals compares, so objects that
            // are equal always get the same hash.
            return 2108858624 + EqualityComparer<Guid?>.Default.GetHashCode(Id);
        }
    }

    public class ContactReferenceDuty : IEquatable<ContactReferenceDuty>
    {
        public Guid? Id { get; set; }
        public Guid ContactReferenceId { get; set; }
        public Guid ContactDutyId { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool IsDeleted { get; set; }

        /// <summary>
        /// Returns a value indicating whether the specified <see cref="ContactReferenceDuty"/> is equal to the current instance.
        /// </summary>
        /// <param name="other">The <see cref="ContactReferenceDuty"/> to compare.</param>
        /// <returns>True if the value of the parameter is the same as the value of this instance; otherwise, false.</returns>
        public bool Equals(ContactReferenceDuty other)
        {
            if (other == null)
                return false;

            return Id == other.Id
                 && ContactReferenceId == other.ContactReferenceId
                 && ContactDutyId == other.ContactDutyId
                 && Name == other.Name && Description == other.Description
                 && IsDeleted == other.IsDeleted;
        }

        /// <summary>
        /// Determines whether the specified <see cref="object"/>, is equal to this instance.
        /// </summary>
        /// <param name="obj">The <see cref="object"/> to compare with this instance.</param>
        /// <returns><c>true</c> if the specified <see cref="object"/> is equal to this instance; otherwise, <c>false</c>.</returns>
        public override bool Equals(object obj)
        {
            return Equals(obj as ContactReferenceDuty);
        }

        /// <summary>
        /// Implements the operator ==.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator ==(ContactReferenceDuty lhs, ContactReferenceDuty rhs)
        {
            if ((object)lhs == null) return (object)rhs == null;
            return lhs.Equals(rhs);
        }

        /// <summary>
        /// Implements the operator !=.
        /// </summary>
        /// <param name="lhs">The LHS.</param>
        /// <param name="rhs">The RHS.</param>
        /// <returns>The result of the operator.</returns>
        public static bool operator !=(ContactReferenceDuty lhs, ContactReferenceDuty rhs)
        {
            return !(lhs == rhs);
        }

        /// <summary>
        /// Used to determine if 'a' and 'b' are the same.
        /// </summary>
        /// <param name="a">The A ContactReferenceDuty enumerable.</param>
        /// <param name="b">The B ContactReferenceDuty enumerable.</param>
        /// <returns>True if both are null, or both hold equal items when ordered by id; otherwise, false.</returns>
        public static bool SequenceEqual(IEnumerable<ContactReferenceDuty> a, IEnumerable<ContactReferenceDuty> b)
        {
            if (a == null) return b == null;
            if (b == null) return false;
            // Order is ignored by sorting both sides by Id before comparing.
            return a.OrderBy(x => x.Id).SequenceEqual(b.OrderBy(x => x.Id));
        }
        public override int GetHashCode()
        {
            // The hash uses only Id, so objects that are equal always get the same hash.
            return 2108858624 + EqualityComparer<Guid?>.Default.GetHashCode(Id);
        }
    }
}
