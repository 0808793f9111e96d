/*
 * Read-only NHibernate mapping of tblPharmacyFormulary rows, each linking a pharmacy to a
 * dispensable drug and an optional preferred NDC. PharmacyFormularyList.Get filters those rows by
 * pharmacy GUID through a ListCriteria sent to DataPortal.Fetch. RegisterState carries every
 * mapped field in both record and list.
 */
using System;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    [Class(0, Table = "tblPharmacyFormulary", Lazy = false)]
    public class PharmacyFormularyInfo : ReadOnlyBase<PharmacyFormularyInfo>
    {
        #region Nhibernate Members

        /// <summary>
        /// The assigned generator means NHibernate does not produce this key; the GUID value always
        /// comes from the row or from code.
        /// </summary>
        [Id(Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field"), Generator(1, Class = "assigned")]
        private Guid _guid;

        [Property(Column = "PharmacyGUID", Type = "Guid", Access = "field")]
        private Guid _pharmacyGuid;

        [Property(Column = "DispensableDrugID", Type = "Int32", Access = "field")]
        private int _dispDrugId;

        /// <summary>
        /// Nullable, so a row without a preferred NDC loads as null instead of zero.
        /// </summary>
        [Property(Column = "PreferredNDC", Type = "Int64", Access = "field")]
        private long? _preferredNDC;

        public Guid Id => _guid;

        public Guid PharmacyGUID => _pharmacyGuid;

        public int DispensableDrugID => _dispDrugId;

        public long? PreferredNDC => _preferredNDC;

        #endregion

        /// <summary>
        /// Identity comes from the row GUID exposed as Id.
        /// </summary>
        protected override object GetIdValue()
        {
            return Id;
        }
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_pharmacyGuid", ref _pharmacyGuid, getState);
            GetOrSet(info, "_dispDrugId", ref _dispDrugId, getState);
            GetOrSet(info, "_preferredNDC", ref _preferredNDC, getState);
        }

        public PharmacyFormularyInfo()
        { }
    }

    [Serializable]
    public class PharmacyFormularyList : ValmenexHibernateROBusinessListBase<PharmacyFormularyList, PharmacyFormularyInfo>
    {
#pragma warning disable S1144 // Unused private types or members should be removed
        private PharmacyFormularyList() { }
#pragma warning restore S1144 // Unused private types or members should be removed

        /// <summary>
        /// Sets a single equality filter on PharmacyGuid with no sort, so row order is whatever the
        /// fetch returns.
        /// </summary>
        public static PharmacyFormularyList Get(Guid pharmacyGuid)
        {
            return DataPortal.Fetch<PharmacyFormularyList>(new ListCriteria(typeof(PharmacyFormularyList))
            {
                Filter = ExtraFilter.Equals("PharmacyGuid", pharmacyGuid)
            });
        }
        /// <summary>
        /// Adds no list-level state beyond the base.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
