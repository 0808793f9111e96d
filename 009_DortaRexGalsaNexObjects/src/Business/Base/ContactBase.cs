using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;
using System;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for <c>Contact</c> entities. This class provides
    /// contact identity (<c>ContactId</c>, <c>ContactGUID</c>), personal details
    /// (<c>FirstName</c>, <c>LastName</c>, <c>Title</c>), and communication
    /// (<c>EMailAddress</c>).
    /// <para />
    /// Contacts are stored in the <c>tblContact</c> table. The identifier type is
    /// <c>Guid</c> (comb GUID generator); the <c>ContactId</c> integer column is
    /// neither inserted nor updated by this mapping.</summary>
    /// <typeparam name="T">The concrete contact type (CRTP /
    /// curiously recurring template pattern).</typeparam>
    [Serializable]
    [Class(Table = "tblContact", SelectBeforeUpdate = true, Lazy = false)]
    [MapToDatabase(DBConnectionGroup.Default)]
    public abstract class ContactBase<T> : BusinessBase<T> where T : ContactBase<T>
    {
        #region Fields
        /// <summary>
        /// Static fields in a generic class exist once per constructed type, so each concrete
        /// contact type T keeps its own counter.
        /// </summary>
        private static int _lastId;

        /// <summary>
        /// With guid.comb, NHibernate generates the identifier on save. An all-zero Guid marks the
        /// entity as unsaved, so a new contact must keep this field at its default until it is
        /// persisted.
        /// </summary>
        [Id(0, Name = "_contactGUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _contactGUID;

        // backing field for ContactId (int, non-insertable/updatable)
        [Property(Column = "ContactId", Type = "int", Insert = false, Update = false, Access = "field")]
        private int _contactId;

        // backing field for FirstName (string, max 50)
        [Property(Column = "FirstName", Type = "String", Length = 50, Access = "field")]
        private string _firstName = "";

        // backing field for LastName (string, required, max 50)
        [Property(Column = "LastName", Type = "String", Length = 50, Access = "field")]
        private string _lastName = "";

        // backing field for Title (string, max 50)
        [Property(Column = "Title", Type = "String", Length = 50, Access = "field")]
        private string _title = "";

        // backing field for EMailAddress (string, max 100, validated)
        [Property(Column = "EMailAddress", Type = "String", Length = 100, Access = "field")]
        private string _eMailAddress = "";
        #endregion


        #region Properties

        /// <summary>Gets the integer identity of this contact. New contacts
        /// created through <see cref="Create"/> have <c>-1</c>.</summary>
        public int ContactId
        {
            // ContactId has no setter, and its column is excluded from insert and update. Its
            // value therefore only comes from a fetch or from the -1 written at creation.
            get { return GetPropertyValue_Fast(_contactId); }
        }

        /// <summary>Gets the contact's GUID identity.</summary>
        public Guid ContactGUID => _contactGUID;

        // property for FirstName
        public string FirstName
        {
            get { return GetPropertyValue(_firstName); }
            // Null is stored as an empty string, so FullName and FullNameReverse always join two
            // non-null strings.
            set { SetPropertyValue(ref _firstName, value ?? "", nameof(FirstName)); }
        }


        // property for LastName (always treated as non-null)
        public string LastName
        {
            get { return GetPropertyValue(_lastName); }
            // The same null-to-empty rule applies here, so StringRequired sees "" rather than null
            // and reports the name as missing.
            set { SetPropertyValue(ref _lastName, value ?? "", nameof(LastName)); }
        }

        /// <summary>Gets the contact's display name in "First Last" order.</summary>
        public string FullName
        {
            // This is rebuilt from the getters on each read. With FirstName "Ann" and LastName
            // "Lee" it gives "Ann Lee"; with an empty FirstName it gives " Lee", with a leading
            // space.
            get { return GetPropertyValue_Fast(FirstName + " " + LastName); }
        }

        /// <summary>Gets the contact's display name in "Last, First" order.</summary>
        public string FullNameReverse
        {
            // For the same example this gives "Lee, Ann"; an empty FirstName leaves a trailing ",
            // ".
            get { return GetPropertyValue_Fast(LastName + ", " + FirstName); }
        }


        // property for Title (always treated as non-null)
        public string Title
        {
            get { return GetPropertyValue(_title); }
            set { SetPropertyValue(ref _title, value ?? "", nameof(Title)); }
        }


        // property for EMailAddress with email validation
        public string EMailAddress
        {
            get { return GetPropertyValue(_eMailAddress); }
            // Unlike the other text setters, null is passed through unchanged here.
            set { SetPropertyValue(ref _eMailAddress, value, nameof(EMailAddress)); }
        }
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            return _contactGUID;
        }

        /// <summary>Declares the business validation rules for Contact:
        /// <para />
        /// <list type="bullet">
        /// <item><c>LastName</c>: required and max 50 characters</item>
        /// <item><c>Title</c>: max 50 characters</item>
        /// <item><c>EMailAddress</c>: must match the email pattern</item>
        /// </list></summary>
        protected override void AddBusinessRules()
        {
            // Rules are attached by property name as a plain string, so the string must match the
            // property name exactly.
            ValidationRules.AddRule(CommonRules.StringRequired, "LastName");
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("LastName", 50));
            ValidationRules.AddRule(CommonRules.StringMaxLength, new CommonRules.MaxLengthRuleArgs("Title", 50));
            // The arguments run in this order: pattern, error message, then the property the rule
            // applies to.
            ValidationRules.AddRule(
                DataValidators.EMailsValidation,
                new DataValidators.PaternMatchRulesArgs(DataValidators.EmailPattern, "The email address is invalid", "EMailAddress"));
        }
        #endregion


        #region Factory Methods

        /// <summary>Creates a new, empty Contact. <c>ContactId</c> is set to
        /// <c>-1</c> and validation rules are checked once at the end.</summary>
        /// <returns>A new <typeparamref name="T"/> instance.</returns>
        public static T Create()
        {
            // The -1 is written to the field directly because ContactId exposes no setter.
            T dc = DataPortal.Create<T>();
            dc._contactId = -1;
            _lastId--;
            // Rules run after setup, so a fresh contact starts with LastName "" already broken
            // under StringRequired.
            dc.ValidationRules.CheckRules();
            return dc;
        }

        /// <summary>Creates a new child Contact: sets <c>ContactId</c> to
        /// <c>-1</c>, checks rules, and marks the instance as a child.</summary>
        /// <returns>A new child <typeparamref name="T"/> instance.</returns>
        protected static T CreateChild()
        {
            T dc = DataPortal.Create<T>();
            dc._contactId = -1;
            _lastId--;
            dc.ValidationRules.CheckRules();

            // The child mark comes last, after validation, so the owning object saves this
            // contact.
            dc.MarkAsChild();
            return dc;
        }

        /// <summary>Retrieves an existing Contact by its integer
        /// <c>ContactId</c>.</summary>
        /// <param name="contactId">The integer ID of the contact.</param>
        /// <returns>A <typeparamref name="T"/> instance loaded from the database.</returns>
        public static T Get(int contactId)
        {
            // The filter matches on the property name ContactId and the given integer value.
            return DataPortal.Fetch<T>(
                new IdentityCriteria(typeof(T))
                {
                    Filter = ExtraFilter.Equals(nameof(ContactId), contactId)
                });
        }

        /// <summary>Retrieves an existing Contact by its GUID.</summary>
        /// <param name="contactGuid">The GUID of the contact to retrieve.</param>
        /// <returns>A <typeparamref name="T"/> instance loaded from the database.</returns>
        public static T Get(Guid contactGuid)
        {
            return DataPortal.Fetch<T>(
                new IdentityCriteria(typeof(T))
                {
                    Filter = ExtraFilter.Equals(nameof(ContactGUID), contactGuid)
                });
        }

        internal static T GetChild(int contactId)
        {
            // The contact is fetched as a root and then marked as a child, so later saves go
            // through its parent.
            T dc = Get(contactId);
            dc.MarkAsChild();
            return dc;
        }
        #endregion

        #region Data Access - overrides

        /// <summary>Create handler, run locally via the
        /// <see cref="RunLocalAttribute"/>.</summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
        }

        protected override void Init()
        {
            base.Init();
        }
        #endregion

        #region Data Serialization Methods

        /// <summary>Implements the data-portal serialization contract.
        /// <para />
        /// All fields are registered in the <see cref="SerializationInfo"/>
        /// package via <see cref="GetOrSet{T}"/>.
        /// </summary>
        /// <param name="info">The data transfer package.</param>
        /// <param name="getState">Passed through to <see cref="GetOrSet{T}"/>.</param>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state goes first. One method serves both directions through getState, so both
            // reading and writing see the same key order.
            base.RegisterState(info, getState);

            // Keys are the field names taken through nameof, so renaming a field changes its
            // serialized key.
            GetOrSet(info, nameof(_contactGUID), ref _contactGUID, getState);
            GetOrSet(info, nameof(_contactId), ref _contactId, getState);
            GetOrSet(info, nameof(_firstName), ref _firstName, getState);
            GetOrSet(info, nameof(_lastName), ref _lastName, getState);
            GetOrSet(info, nameof(_title), ref _title, getState);
            GetOrSet(info, nameof(_eMailAddress), ref _eMailAddress, getState);
        }
        #endregion
    }
}
