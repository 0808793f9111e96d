/*
 * Maps a center's units of measure to read-only items and fetches them as a list.
 * UnitOfMeasureList.Get filters by center and sorts by description ascending, and DataPortal.Fetch
 * then fills the list from the mapped table. Each UnitOfMeasureInfo exposes only its description,
 * and RegisterState carries its three fields in both directions.
 */
using System;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core;
using NHibernate.Mapping.Attributes;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.NHibernate;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    #region Business Class
    [Serializable]
    [Class(Table = "tblUnitOfMeasure", Lazy = false)]
    public class UnitOfMeasureInfo : ReadOnlyBase<UnitOfMeasureInfo>
    {
        /// <summary>
        /// Key filled by the guid.comb generator on insert and returned by GetIdValue as the item's
        /// identity.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        #region Attributes

        [Property(2, Column = "UnitOfMeasure", Type = "String", Length = 100, Access = "field")]
        private string _UnitOfMeasureDescription;
        /// <summary>
        /// Mapped and serialized, but no getter here exposes it.
        /// </summary>
        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 100, Access = "field")]
        private Guid _alcGUID;

        #endregion

        #region Properties

        public string UnitOfMeasureDescription { get { return _UnitOfMeasureDescription; } }
        #endregion

        #region Data Access
        protected override object GetIdValue()
        {
            return this._GUID;
        }
        #region Serialization
        /// <summary>
        /// One call handles both writing and reading, as getState selects, so a single key per
        /// field covers both directions.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref this._GUID, getState);
            GetOrSet(info, "_UnitOfMeasureDescription", ref this._UnitOfMeasureDescription, getState);
            GetOrSet(info, "_alcGUID", ref this._alcGUID, getState);
        }
        #endregion

        #endregion
    }

    #endregion
    #region Collection Class

    [Serializable]
    public class UnitOfMeasureList : ValmenexHibernateROBusinessListBase<UnitOfMeasureList, UnitOfMeasureInfo>
    {
        private UnitOfMeasureList()
        { /* require use of factory method */ }

        /// <summary>
        /// Unlike the treatment exception list, no placeholder is added and no local-fetch
        /// preference is set; only the center filter and the description sort apply.
        /// </summary>
        internal static UnitOfMeasureList Get(Guid assistedLivingCenterGuid)
        {
            var listCriteria = new ListCriteria(typeof(UnitOfMeasureList))
            {
                Sorting = ExtraFilter.SortBy(Columns.UnitOfMeasureDescription, SortOrder.Asc),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            };
            return DataPortal.Fetch<UnitOfMeasureList>(listCriteria);

        }

        #region Data Access
        #region Serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion

        #endregion

    }

    #endregion
}
