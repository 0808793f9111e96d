/*
 * Maps one row of tblCart to a business object with the cart's GUID key, its name and an optional
 * cycle start date. NHibernate loads and saves the object through attributes on the private
 * fields. Changes to the name and start date pass through SetPropertyValue, while the key is
 * read-only and doubles as the object's identity. RegisterState lists the same three fields for
 * the framework's mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
    /// A class that represents a business object.
    /// </summary>
    [Serializable]
    [Class(0, Table = "tblCart", Lazy = false, SelectBeforeUpdate = true)]
    [OfflineClass(PreferFetchLocal = true)]
    public class CartAndCycle : BusinessBase<CartAndCycle>
    {
        /// <summary>
        /// NHibernate writes this field directly, because access is by field, and fills it from the
        /// guid.comb generator on insert. There is no setter, so other code can't change the key.
        /// </summary>
        [Id(Name = "_guid", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid;

        [Property(3, Column = "CartName", Type = "String", Access = "field")]
        private string _cartName = string.Empty;
        [Property(4, Column = "CycleStartDate", Type = "DateTime", Access = "field")]
        private DateTime? _cycleStartDate;

        /// <summary>
        /// Private, so other code can't construct a cart. The shown way to obtain carts is
        /// CartAndCycleList.Get.
        /// </summary>
        private CartAndCycle()
        {  /* Require use of factory methods */}

        #region Properties
        public Guid Guid
        {
            get { return _guid; }
        }
        public string CartName
        {
            get { return _cartName; }
            set { SetPropertyValue(ref _cartName, value, "CartName"); }
        }
        /// <summary>
        /// Nullable, so a cart may have no cycle start date at all.
        /// </summary>
        public DateTime? CycleStartDate
        {
            get { return _cycleStartDate; }
            set { SetPropertyValue(ref _cycleStartDate, value, "CycleStartDate"); }
        }
        #endregion

        #region Overrides
        protected override object GetIdValue()
        {
            return _guid;
        }
        #endregion

        #region Data Access

        /// <summary>
        /// A field added to this class must also be listed here to be part of this state.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_cartName", ref _cartName, getState);
            GetOrSet(info, "_cycleStartDate", ref _cycleStartDate, getState);
        }
        #endregion
    }
}
