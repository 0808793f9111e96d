using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
using System.Threading;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for <c>Organization</c> entities. This class
    /// provides organization identity (<c>OrganizationId</c>,
    /// <c>OrganizationGUID</c>), address and contact details (<c>Address1</c>,
    /// <c>City</c>, <c>State</c>, <c>ZipCode</c>, <c>PhoneNumber</c>, e-mail
    /// addresses), status (<c>Status</c>, <c>TimezoneCode</c>, <c>IsActive</c>),
    /// and a company logo image.
    /// <para />
    /// Organizations are stored in the <c>tblOrganization</c> table. The
    /// identifier type is <c>Guid</c> (comb GUID generator); new organizations
    /// get a negative <c>OrganizationId</c> in <see cref="DataPortal_Create"/>.</summary>
    [Serializable]
    [Class(Table = "tblOrganization", Lazy = false)]
    [MapToDatabase(DBConnectionGroup.Default)]
    public abstract class OrganizationBase : BusinessBase<OrganizationBase>, IOrganization
    {
        /// <summary>
        /// OrganizationBase is not generic, so this one counter is shared by every organization
        /// subtype. Each new organization takes the next lower number.
        /// </summary>
        private static int _lastId;

        // backing Fields
        [Id(0, Name = "_orgGUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        protected Guid _orgGUID;

        // backing field for OrganizationId (int, non-insertable/updatable)
        [Property(Column = "OrganizationId", Type = "int", Insert = false, Update = false, Access = "field")]
        protected int _organizationId;

        // backing field for Name (string, max 50)
        [Property(Column = "OrganizationName", Type = "String", Length = 50, Access = "field")]
        protected string _name;

        // backing field for CompanyLogo (byte[])
        [Property(Column = "CompanyLogo", Type = "BinaryBlob", Access = "field")]
        protected byte[] _logo;

        // backing field for WebSiteURL (string, max 100)
        [Property(Column = "WebSiteURL", Type = "String", Length = 100, Access = "field")]
        protected string _webSiteURL;

        // backing field for IsActive (bool)
        [Property(Column = "IsActive", Type = "Boolean", Access = "field")]
        private bool _isActive;

        // backing field for Status (string, max 20, nullable)
        [Property(Column = "Status", Type = "String", Length = 20, Access = "field", NotNull = false)]
        private string _status;

        // backing field for TimezoneCode (string, max 20, nullable)
        [Property(Column = "TimezoneCode", Type = "String", Length = 20, Access = "field", NotNull = false)]
        private string _timezoneCode;

        // backing field for Address1 (string, max 100)
        [Property(Column = "Address1", Type = "String", Length = 100, Access = "field")]
        private string _address1;

        // backing field for Address2 (string, max 100)
        [Property(Column = "Address2", Type = "String", Length = 100, Access = "field")]
        private string _address2;

        // backing field for City (string, max 50)
        [Property(Column = "City", Type = "String", Length = 50, Access = "field")]
        private string _city;

        // backing field for State (string, max 2)
        [Property(Column = "State", Type = "String", Length = 2, Access = "field")]
        private string _state;

        // backing field for ZipCode (string, max 10)
        [Property(Column = "ZipCode", Type = "String", Length = 10, Access = "field")]
        private string _zipCode;

        // backing field for PhoneNumber (string, max 20)
        [Property(Column = "PhoneNumber", Type = "String", Length = 20, Access = "field")]
        private string _phoneNumber;

        // backing field for ContactEmail (string, max 500)
        [Property(Column = "ContactEmail", Type = "String", Length = 500, Access = "field")]
        private string _contactEmail;

        // backing field for BusinessEmail (string, max 500)
        [Property(Column = "BusinessEmail", Type = "String", Length = 500, Access = "field")]
        private string _businessEmail;

        // backing field for TechEmail (string, max 500)
        [Property(Column = "TechEmail", Type = "String", Length = 500, Access = "field")]
        private string _techEmail;

        /// <summary>
        /// This field is not mapped itself. It backs OrganizationClassType and is carried in
        /// serialization.
        /// </summary>
        private string _type;

        /// <summary>Initializes the OrganizationBase with empty strings for the
        /// text fields, <c>IsActive</c> set to true, then calls
        /// <see cref="InitChildren"/> and adds the business rules.</summary>
        protected OrganizationBase()
        {
            // Text fields start as "" so a new organization's getters return empty text.
            // _timezoneCode and _logo are left null.
            _name = "";
            _webSiteURL = "";
            _isActive = true;
            _status = "";
            _address1 = "";
            _address2 = "";
            _city = "";
            _state = "";
            _zipCode = "";
            _phoneNumber = "";
            _contactEmail = "";
            _businessEmail = "";
            _techEmail = "";
            // The virtual InitChildren and AddBusinessRules are called from this constructor.
            // Their overrides therefore run before the derived class's constructor body.
            InitChildren();
            AddBusinessRules();
        }

        #region Child Initialization
        /// <summary>Initializes child collections. The base implementation
        /// is empty; concrete classes may override it.</summary>
        protected virtual void InitChildren()
        {
        }
        #endregion

        #region Properties

        /// <summary>Gets the integer identity of this organization.
        /// New organizations have negative IDs assigned in
        /// <see cref="DataPortal_Create"/>.</summary>
        public int OrganizationId => _organizationId;

        /// <summary>Gets or sets the organization name, maximum 50 characters.</summary>
        public string Name
        {
            get { return _name; }
            set { SetPropertyValue(ref _name, value, nameof(Name)); }
        }

        /// <summary>Gets or sets the timezone code for this organization.
        /// Max 20 characters; nullable.</summary>
        public string TimezoneCode
        {
            get { return GetPropertyValue(_timezoneCode); }
            set { SetPropertyValue(ref _timezoneCode, value, nameof(TimezoneCode), true); }
        }


        /// <summary>Gets a readonly list of the users in this organization.</summary>
        /// <param name="activeOnly">True to return only active users.</param>
        /// <returns>A readonly list of users.</returns>
        public UserList GetUserList(bool activeOnly)
        {
            return UserList.Get(OrganizationId, activeOnly);
        }

        /// <summary>Gets a readonly list of the contacts in this organization.</summary>
        /// <param name="activeOnly">True to return only active contacts.</param>
        /// <returns>A readonly list of contact records.</returns>
        public ContactList GetContactList(bool activeOnly)
        {
            return ContactList.GetListForOrganization(OrganizationId, activeOnly);
        }

        #region Non-Business

        /// <summary>Gets or sets the organization's company logo as a
        /// <c>System.Drawing.Image</c>. The image is stored as a byte array
        /// in the <c>CompanyLogo</c> column. Setting this property
        /// saves the image as a JPEG and marks the property as changed.</summary>
        public Image CompanyLogo
        {
            get
            {
                try
                {
                    // Any failure to read an image yields null instead of an exception. That
                    // includes a null _logo and bytes that are not an image.
                    return Image.FromStream(new MemoryStream(_logo));
                }
                catch
                {
                    return null;
                }
            }
            set
            {
                Image companyImg = value;
                using (MemoryStream memoryStream = new MemoryStream())
                {
                    // The image is always re-encoded as JPEG whatever its source format. Each set
                    // recompresses it, and transparency is not kept.
                    companyImg.Save(memoryStream, ImageFormat.Jpeg);
                    // Save leaves the stream at its end, so it must be rewound before copying the
                    // bytes out.
                    memoryStream.Position = 0;
                    _logo = new byte[memoryStream.Length];
                    memoryStream.Read(_logo, 0, (int)memoryStream.Length);
                }

                // The setter writes _logo directly instead of through SetPropertyValue, so the
                // change must be signalled here.
                PropertyHasChanged();
            }
        }

        /// <summary>Gets or sets the organization's website URL, maximum
        /// 100 characters.</summary>
        public string WebSiteURL
        {
            get { return _webSiteURL; }
            set { SetPropertyValue(ref _webSiteURL, value ?? "", nameof(WebSiteURL)); }
        }

        /// <summary>Gets or sets whether this organization record is active.</summary>
        public bool IsActive
        {
            // NoInlining keeps each accessor as its own stack frame. This matters because the
            // setter passes no property name, so the name has to come from the calling method.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue(_isActive); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _isActive, value); }
        }

        /// <summary>
        /// This maps through a private property. When nothing has been loaded into _type, the
        /// runtime type name of the concrete class is stored.
        /// </summary>
        [Property(Name = "OrganizationClassType", Type = "String", Length = 200)]
        private string OrganizationClassType
        {
            get { return _type ?? GetType().Name; }
            set { _type = value; }
        }

        /// <summary>
        /// This is the stored class type reduced to a readable label by
        /// GetOrganizationClassTypeName.
        /// </summary>
        public string OrganizationClassTypeName
            => GetOrganizationClassTypeName(OrganizationClassType);
        #endregion
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            return _orgGUID;
        }

        /// <summary>Gets the organization's GUID identity.</summary>
        public Guid OrganizationGUID => _orgGUID;
        #endregion    

        #region Addresses

        /// <summary>Gets or sets the status of the organization, stored as the
        /// name of an <c>OrganizationStatus</c> value. Defaults to
        /// <c>Active</c> when the stored text cannot be read.</summary>
        public OrganizationStatus Status
        {
            // Empty or unrecognized text reads as Active. The setter stores the enum name, for
            // example "New".
            get => Types.GetEnumFromString(_status, OrganizationStatus.Active);
            set => SetPropertyValue(ref _status, value.ToString(), nameof(Status));
        }

        /// <summary>Gets or sets the mailing address line 1, maximum 100 characters.</summary>
        public string Address1
        {
            get { return _address1; }
            set { SetPropertyValue(ref _address1, value ?? "", nameof(Address1)); }
        }


        /// <summary>Gets or sets the mailing address line 2, maximum
        /// 100 characters.</summary>
        public string Address2
        {
            get { return _address2; }
            set { SetPropertyValue(ref _address2, value ?? "", nameof(Address2)); }
        }


        /// <summary>Gets or sets the city name, maximum 50 characters.</summary>
        public string City
        {
            get { return _city; }
            set { SetPropertyValue(ref _city, value ?? "", nameof(City)); }
        }


        /// <summary>Gets or sets the state code, maximum 2 characters.</summary>
        public string State
        {
            get { return _state; }
            set { SetPropertyValue(ref _state, value ?? "", nameof(State)); }
        }


        /// <summary>Gets or sets the ZIP code, maximum 10 characters.</summary>
        public string ZipCode
        {
            get { return _zipCode; }
            set { SetPropertyValue(ref _zipCode, value ?? "", nameof(ZipCode)); }
        }
        #endregion

        #region General Contact Details

        /// <summary>Gets or sets the contact phone number, maximum
        /// 20 characters.</summary>
        public string PhoneNumber
        {
            get { return GetPropertyValue(_phoneNumber); }
            set { SetPropertyValue(ref _phoneNumber, value); }
        }


        /// <summary>Gets or sets the contact email address.</summary>
        public string ContactEmail
        {
            get { return GetPropertyValue(_contactEmail); }
            set { SetPropertyValue(ref _contactEmail, value); }
        }


        /// <summary>Gets or sets the email address designated for business
        /// correspondence.</summary>
        public string BusinessEmail
        {
            get { return GetPropertyValue(_businessEmail); }
            set { SetPropertyValue(ref _businessEmail, value); }
        }


        /// <summary>Gets or sets the email address designated for technical
        /// correspondence.</summary>
        public string TechEmail
        {
            get { return GetPropertyValue(_techEmail); }
            set { SetPropertyValue(ref _techEmail, value); }
        }
        #endregion

        #region Business Rules
        /// <summary>Adds business validation rules. The base has no rules.</summary>
        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates a new Organization.
        /// </summary>
        public static T Create<T>() where T : OrganizationBase
        {
            return DataPortal.Create<T>();
        }

        /// <summary>
        /// Retrieves an existing Organization.
        /// </summary>
        public static T Get<T>(int organizationId) where T : OrganizationBase
        {
            return DataPortal.Fetch<T>(new IdentityCriteria(typeof(T), organizationId));
        }

        /// <summary>
        /// Retrieves an existing Organization by its GUID.
        /// </summary>
        public static T GetByUid<T>(Guid organizationGuid) where T : OrganizationBase
        {
            return DataPortal.Fetch<T>(new IdentityCriteria(typeof(T), organizationGuid));
        }

        /// <summary>
        /// Delete a Organization.
        /// </summary>
        /// <param name="organizationId">Organization identity.</param>
        public static void Delete<T>(int organizationId) where T : OrganizationBase
        {
            DataPortal.Delete(new IdentityCriteria(typeof(T), organizationId));
        }

        /// <summary>
        /// Gets readable type name from full Type name.
        /// </summary>
        public static string GetOrganizationClassTypeName(string organizationClassType)
        {
            var name = organizationClassType;

            // Any exception, including one from a null argument, is swallowed, and the input is
            // returned unchanged.
            try
            {
                // The checks run in this order, so a name containing both "Pharmacy" and
                // "Corporate" yields "Pharmacy". A name containing only "AssistedLivingCenter"
                // yields "Facility".
                if (name.Contains("Pharmacy"))
                    return "Pharmacy";

                if (name.Contains("Corporate"))
                    return "Corporate";

                if (name.Contains("AssistedLivingCenter"))
                    return "Facility";

                if (name.Contains("."))
                {
                    var parts = name.Split(',')[0].Split('.');
                    name = parts[parts.Length - 1];

                    if (name.Contains(","))
                        name = name.Split(',')[0];
                }
            }
            catch { }

            return name;
        }
        #endregion

        #region Data Access - overrides

        protected override void Init()
        {
            base.Init();
        }

        /// <summary>
        /// Called by the DataPortal to create a new Organization
        /// </summary>
        protected override void DataPortal_Create()
        {
            // Starting from zero, the first new organization gets -1 and the next gets -2.
            // Negative IDs set unsaved organizations apart from stored rows.
            _organizationId = Interlocked.Decrement(ref _lastId);
            // A new organization starts as New, whereas unreadable stored text reads back as
            // Active.
            _status = OrganizationStatus.New.ToString();
        }

        /// <summary>
        /// Called by the DataPortal to get Organization
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            var identity = (IdentityCriteria)criteria;
            // An identity carrying an integer ObjectId means a fetch by integer ID. That ID must first
            // be turned into the mapped GUID identifier.
            if (identity != null && identity.ObjectId is int)
            {
                // Lookup GUID
                var result =
                    Database.GetSQLData_SingleRow(
                        DBConnectionGroup.Default,
                        "SELECT GUID FROM tblOrganization WITH (NOLOCK) WHERE OrganizationId = @OrganizationId",
                        new object[] { "@OrganizationId", identity.ObjectId });

                // A missing row, a NULL GUID and an empty GUID all end in KeyNotFoundException.
                if (result != null && !(result["GUID"] is DBNull) && (Guid)result["GUID"] != Guid.Empty)
                {
                    var orgGuid = (Guid)result["GUID"];
                    // The fetch is repeated by GUID, the mapped identifier, keeping the requested
                    // object type.
                    base.DataPortal_Fetch(new IdentityCriteria(identity.ObjectType, orgGuid));
                    return;
                }

                throw new KeyNotFoundException($"Unable to Lookup GUID for Organization {identity.ObjectId}");
            }

            // Normal Fetch by GUID
            base.DataPortal_Fetch(criteria);
        }

        /// <summary>
        /// Loads a OrganizationBase object from the database, based on given criteria.
        /// </summary>
        /// <param name="criteria">Org Id.</param>
        protected virtual void Fetch(IdentityCriteria criteria)
        {
        }

        /// <summary>
        /// Inserts a new Organization object in the database.
        /// </summary>
        protected virtual void Insert()
        {
        }

        /// <summary>
        /// Updates in the database all changes made to the OrganizationBase object.
        /// </summary>
        protected virtual void Update()
        {
        }
        #endregion

        #region Data Serialization Methods

        /// <summary>Implements the data-portal serialization contract for
        /// Organization. All top-level fields are registered in the
        /// <see cref="SerializationInfo"/> package via
        /// <see cref="GetOrSet{T}"/> under the <c>"ob."</c> prefix.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            // Keys get the prefix "ob.", for example "ob._name", so they cannot collide with
            // same-named fields registered by base or derived classes. The prefix is disposed when
            // the using block ends.
            using (var ip = info.Prefix = new SerializationInfo.PrefixValue("ob."))
            {
                // _type is carried so the class type name survives a round trip.
                GetOrSet(info, nameof(_type), ref _type, getState);
                GetOrSet(info, nameof(_orgGUID), ref _orgGUID, getState);
                GetOrSet(info, nameof(_organizationId), ref _organizationId, getState);
                GetOrSet(info, nameof(_name), ref _name, getState);
                GetOrSet(info, nameof(_logo), ref _logo, getState);
                GetOrSet(info, nameof(_webSiteURL), ref _webSiteURL, getState);
                GetOrSet(info, nameof(_isActive), ref _isActive, getState);
                GetOrSet(info, nameof(_status), ref _status, getState);
                GetOrSet(info, nameof(_timezoneCode), ref _timezoneCode, getState);
                GetOrSet(info, nameof(_address1), ref _address1, getState);
                GetOrSet(info, nameof(_address2), ref _address2, getState);
                GetOrSet(info, nameof(_city), ref _city, getState);
                GetOrSet(info, nameof(_state), ref _state, getState);
                GetOrSet(info, nameof(_zipCode), ref _zipCode, getState);
                GetOrSet(info, nameof(_phoneNumber), ref _phoneNumber, getState);
                GetOrSet(info, nameof(_contactEmail), ref _contactEmail, getState);
                GetOrSet(info, nameof(_businessEmail), ref _businessEmail, getState);
                GetOrSet(info, nameof(_techEmail), ref _techEmail, getState);
            }
        }
        #endregion
    }
}
