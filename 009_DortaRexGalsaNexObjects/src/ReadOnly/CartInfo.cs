/*
 * Holds one row of tblCart as a read-only object: NHibernate mapping attributes bind the private
 * fields to columns, and the object exposes the cart's key, name, group, room range and default
 * flag. IsAppliedForRoom decides whether a room number falls inside the cart's inclusive min/max
 * range by comparing room sort strings. GetItem turns the read-only row into the editable Cart
 * with the same key. RegisterState passes every mapped field to GetOrSet so the whole row travels
 * with the mobile serializer.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System.Data.SqlTypes;

using DortaRex.GalsaNex.Objects;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Core.Security;


namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [Class(0, Table = "tblCart", Lazy = false, SelectBeforeUpdate = true)]
    public class CartInfo : ReadOnlyBase<CartInfo>
    {
        #region Fields

        /// <summary>
        /// Primary key, filled by the guid.comb generator and read and written through the field
        /// rather than a property.
        /// </summary>
        [Generator(1, Class = "guid.comb")]
        [Id(Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        private Guid _GUID;

        [Property(2, Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 250, Access = "field")]
        private Guid _alcGuid;

        [Property(3, Column = "CartName", Type = "String", Access = "field")]
        private string _cartName = string.Empty;

        /// <summary>
        /// Unlike its neighbours, this field has no initial value, so it stays null until a row or
        /// serialized state fills it, and CartGroup then parses whatever it holds.
        /// </summary>
        [Property(4, Column = "CartGroup", Type = "String", Access = "field")]
        private string _cartGroup;

        [Property(5, Column = "MinRoomNumber", Type = "String", Access = "field")]
        private string _minRoomNumber = string.Empty;

        [Property(6, Column = "MaxRoomNumber", Type = "String", Access = "field")]
        private string _maxRoomNumber = string.Empty;

        [Property(7, Column = "IsDefault", Type = "Boolean", Access = "field")]
        private bool _isDefault;
        #endregion

        #region Properties

        public Guid CartGuid
        {
            get { return _GUID; }
        }

        public string CartName
        {
            get
            {
                return _cartName;
            }
        }

        public CartGroup CartGroup
        {
            // The stored text is turned into the enum by the TryParse extension, with
            // CartGroup.Med passed as its second argument.
            get { return _cartGroup.TryParse(CartGroup.Med); }
        }
        #endregion

        #region Business Methods

        protected override object GetIdValue()
        {
            return _GUID;
        }

        /// <summary>
        /// Fetches a separate editable Cart through Cart.Get on this row's key. This object caches
        /// nothing, so each call asks Cart.Get again.
        /// </summary>
        public Business.Facility.Cart GetItem()
        {
            return GalsaNex.Objects.Business.Facility.Cart.Get(CartGuid);
        }

        #endregion

        #region MobileObject overrides

        /// <summary>
        /// Each field goes by ref under its own key. A new mapped field needs its own line here, or
        /// it will not travel with the object.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_cartName", ref _cartName, getState);
            GetOrSet(info, "_cartGroup", ref _cartGroup, getState);
            GetOrSet(info, "_minRoomNumber", ref _minRoomNumber, getState);
            GetOrSet(info, "_maxRoomNumber", ref _maxRoomNumber, getState);
            GetOrSet(info, "_isDefault", ref _isDefault, getState);
        }

        #endregion

        public string MinRoomNumber
        {
            get { return _minRoomNumber; }
        }

        public string MaxRoomNumber
        {
            get { return _maxRoomNumber; }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
        }

        /// <summary>
        /// Both bounds must be set. A cart with either bound null or empty matches no room at all.
        /// </summary>
        public bool IsAppliedForRoom(string roomNumber)
        {
            if (String.IsNullOrEmpty(_minRoomNumber) || String.IsNullOrEmpty(_maxRoomNumber))
                return false;

            // The room and both bounds are compared as the strings from Patient.GetRoomSortString,
            // using culture-aware string.CompareTo. Both ends are inclusive, so a room whose sort
            // string equals the max's sort string counts as inside.
            string roomSort = Patient.GetRoomSortString(roomNumber);
            return roomSort.CompareTo(Patient.GetRoomSortString(_maxRoomNumber)) <= 0 &&
                   roomSort.CompareTo(Patient.GetRoomSortString(_minRoomNumber)) >= 0;
        }
    }
}
