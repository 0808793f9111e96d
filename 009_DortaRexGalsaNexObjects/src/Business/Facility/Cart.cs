/*
 * Represents a cart belonging to an assisted living center, mapped by NHibernate to tblCart and
 * selected again before each update. The cart group enum is stored as its name in a string column
 * and parsed back on every read. Static helpers fetch or delete a cart by Guid. CompareRoomNumber
 * orders room numbers by their leading number and then by the remaining text. DataPortal_Update
 * checks the logged-in user's EditFacilitySettings right for the cart's center before the base
 * update runs.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using GalsaNex.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
	/// A Cart object
	/// </summary>
	[Serializable, Class(Lazy = false, Table = "tblCart", SelectBeforeUpdate = true), OfflineClass(PreferFetchLocal = true)]
    public class Cart : BusinessBase<Cart>
    {
        #region Data Members

        /// <summary>
        /// Generated by guid.comb on save; both Guid and GetIdValue expose it.
        /// </summary>
        [Id(Access = "field", Name = "_GUID", Column = "GUID", Type = "Guid", 
            UnsavedValue="{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        [Property(2, Access = "field", Column = "AssistedLivingCenterGUID", Type = "Guid")]
        private Guid _alcGuid;
        [Property(3, Access = "field", Column = "CartName", Type = "String")]
        private string _cartName = string.Empty;
        /// <summary>
        /// Holds the CartGroup enum name as text, so the column can be filtered by string as
        /// Carts.Get does.
        /// </summary>
        [Property(4, Access = "field", Column = "CartGroup", Type = "String")]
        private string _cartGroup = string.Empty;
        [Property(4, Access = "field", Column = "IsDefault", Type = "Boolean")]
        private bool _isDefault;
        [Property(5, Access = "field", Column = "MinRoomNumber", Type = "String")]
        private string _minRoomNumber = string.Empty;
        [Property(6, Access = "field", Column = "MaxRoomNumber", Type = "String")]
        private string _maxRoomNumber = string.Empty;
        /// <summary>
        /// Nullable column, unlike the other string fields, which start as empty text.
        /// </summary>
        [Property(7, Access = "field", Column = "ExternalId", Type = "String", NotNull = false)]
        private string _externalId;
        #endregion

        #region Properties

        public Guid Guid
        {
            get { return _GUID; }
        }

        public string CartName
        {
            get { return _cartName; }
            set { SetPropertyValue(ref _cartName, value, "CartName"); }
        }

        public CartGroup CartGroup
        {
            // Parsed on every read. Enum.Parse throws ArgumentException if the text is empty or
            // names no member, so the group must be set, as CreateChild does, before this getter
            // is used.
            get { return (CartGroup)(Enum.Parse(typeof(CartGroup), _cartGroup)); }
            set { SetPropertyValue(ref _cartGroup, value.ToString(), "CartGroup"); }
        }

        internal Guid AssistedLivingCenterGUID
        {
            get { return _alcGuid; }
        }

        #endregion

        public bool ContainsActivePatients(bool altMedCartEnabled)
        {
            // Runs a fresh patient query on each call, filtered to this cart's active patients;
            // only the count is used.
            var patInfo = PatientList.GetForCart(_GUID, altMedCartEnabled, PatientList.Filter.Active, false, false);
            return patInfo.Count > 0;
        }

        protected override object GetIdValue()
        {
            return _GUID;
        }

        public override string ToString()
        {
            return CartName;
        }

        #region Factory Methods

        public bool IsDefault
        {
            get { return _isDefault; }
            set { SetPropertyValue(ref _isDefault, value, "IsDefault"); }
        }

        public string MinRoomNumber
        {
            get { return _minRoomNumber; }
            set { SetPropertyValue(ref _minRoomNumber, value, "MinRoomNumber"); }
        }

        public string MaxRoomNumber
        {
            get { return _maxRoomNumber; }
            set { SetPropertyValue(ref _maxRoomNumber, value, "MaxRoomNumber"); }
        }
        public string ExternalId
        {
            get { return _externalId; }
            set { SetPropertyValue(ref _externalId, value, "ExternalId"); }
        }

        /// <summary>
        /// Splits a room number into its leading digits and the rest. Examples: "12B" gives 12 and
        /// "B", "B12" gives 0 and "B12", and an empty string gives 0 and an empty string. A null
        /// room throws from ToCharArray, and a digit run too large for int makes int.Parse throw
        /// OverflowException.
        /// </summary>
        private static void ParseRoomNumber(string roomNumber,ref int digitalPart,ref string letterPart)
        {
            char[] roomArray = roomNumber.ToCharArray();

            int charDigitIndex =0;
            foreach (char ch in roomArray)
            {
                // Scanning stops at the first non-digit, so digits after a letter stay in the
                // letter part.
                if (!char.IsDigit(ch))
                {
                    break;
                }
                charDigitIndex++;                   
            }

            string digitalStr = roomNumber.Substring(0, charDigitIndex);
            if (string.IsNullOrEmpty(digitalStr))
            {
                digitalPart = 0;
            }
            else
            {
                digitalPart = int.Parse(digitalStr);
            }
      
            letterPart = roomNumber.Substring(charDigitIndex);
        }
        /// <summary>
        /// Numbers compare numerically before any text, so "9A" sorts before "10" although plain
        /// string order would put it after. Equal numbers, such as in "12A" and "12B", fall through
        /// to the text comparison.
        /// </summary>
        public static int CompareRoomNumber(string leftRoom,string rightRoom)
        {
            int leftDigitPart = 0;
            int rightDigitPart = 0;
            string leftLetterPart = "";
            string rightLetterPart = "";

            ParseRoomNumber(leftRoom, ref leftDigitPart, ref leftLetterPart);
            ParseRoomNumber(rightRoom, ref rightDigitPart, ref rightLetterPart);

            if (leftDigitPart < rightDigitPart)
            {
                return -1;
            }
            else if (leftDigitPart > rightDigitPart)
            {
                return 1;
            }

            // String.Compare uses the current culture and may return any negative or positive
            // value, unlike the -1 and 1 returned above.
            return String.Compare(leftLetterPart, rightLetterPart);
        }

        //NO_DEPLOY prevent creating objects without assistedLivingCenter obj
        private Cart() { }

        #endregion

        #region Business Methods

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Writes center and group straight into the fields, bypassing the property setters. It
        /// then runs the validation rules so the rule state reflects the new values.
        /// </summary>
        internal static Cart CreateChild(Guid orgGuid,CartGroup group)
        {
            var item = DataPortal.Create<Cart>();
            item._alcGuid = orgGuid;
            item._cartGroup = group.ToString();
            item.ValidationRules.CheckRules();
            
            return item;
        }

        public static Cart Get(Guid guid)
        {
            return DataPortal.Fetch<Cart>(new IdentityCriteria(typeof (Cart), guid));
        }

        public static void Delete(Guid guid)
        {
            DataPortal.Delete(new IdentityCriteria(typeof(Cart), guid));
        }

        /// <summary>
        /// RunLocal keeps creation on the calling side. Nothing is loaded, so the field
        /// initialisers supply the defaults.
        /// </summary>
        [RunLocal]
        protected override void DataPortal_Create()
        {
        }

        protected override void DataPortal_Update()
        {
            // The right is checked first, so the base update is reached only after this check
            // returns.
            ServerSecurityHelper.CheckUserAllowedByGUID(UserIdentity.LoggedInUser, 
                AssistedLivingCenterGUID, SecurityRight.EditFacilitySettings);
            base.DataPortal_Update();
        }

        #endregion

        /// <summary>
        /// Every mapped field is serialized under its own name; the group travels as its stored
        /// text.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_cartName", ref _cartName, getState);
            GetOrSet(info, "_cartGroup", ref _cartGroup, getState);
            GetOrSet(info, "_isDefault", ref _isDefault, getState);
            GetOrSet(info, "_minRoomNumber", ref _minRoomNumber, getState);
            GetOrSet(info, "_maxRoomNumber", ref _maxRoomNumber, getState);
            GetOrSet(info, "_externalId", ref _externalId, getState);
        }
    }
}
