/*
 * Read-only NHibernate-mapped records for assisted living centers and a list type that fetches
 * them by pharmacy, by affiliated organization or by key. Each fetch builds a ListCriteria with a
 * name sort and equality filters and hands it to DataPortal.Fetch. The affiliated fetch can then
 * prune the loaded list in place against a division tree. RegisterState moves every mapped field
 * in and out of the mobile serialization state, so the records survive the trip between tiers.
 */
using System;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Maps a center as a joined subclass of the organization base type, so its own columns come
    /// from tblAssistedLivingCenter, joined on AssistedLivingCenterGUID.
    /// </summary>
    [Serializable]
    [JoinedSubclass(0, Table="tblAssistedLivingCenter", NameType=typeof(AssistedLivingCenterInfo), ExtendsType=typeof(OrganizationInfoBase<>), Lazy=false)]
    public class AssistedLivingCenterInfo : OrganizationInfoBase<AssistedLivingCenterInfo>
    {
        #region NHibernate Members
        [Key(1, Column = "AssistedLivingCenterGUID")]
        private Guid _alcGuid;
        /// <summary>
        /// Can hold several codes separated by commas, which PharmacyALCCodeArray splits apart.
        /// </summary>
        [Property(Column = "PharmacyALCCode", Type = "String", Length = 30, Access = "field")]
        private string _pharmacyALCCode;
        /// <summary>
        /// Insert and Update are false, so this column is loaded but never written back through
        /// this mapping; the same holds for AutoUploadData.
        /// </summary>
        [Property(Column = "PharmacyId", Type = "int", Insert = false, Update = false, Access = "field")]
        private int _pharmacyId;
        [Property(Column = "AutoUploadData", Type = "Boolean", Insert = false, Update = false, Access = "field")]
        private bool _autoUpload;
        [Property(Column = "ServerInstanceName", Type = "String", Length = 30, Access = "field")]
        private string _serverGroup;
        /// <summary>
        /// Nullable; RemoveItemsNotInDivision treats a null division as Guid.Empty when it checks
        /// the tree.
        /// </summary>
        [Property(Column = "CorporateDivisionGUID", Type = "Guid", NotNull = false, Access = "field")]
        private Guid? _corpDivisionGuid;
        #endregion

        public string PharmacyALCCode {
            get { return _pharmacyALCCode; }
        }

        public string ServerGroup {
            get { return _serverGroup; }
        }

        public Guid? DivisionGuid {
            get { return _corpDivisionGuid; }
        }

        /// <summary>
        /// Splits the raw code string on commas and trims each piece, so "A1, B2 ,C3" gives
        /// ["A1","B2","C3"]. Empty pieces stay, so "A1,,B2" gives ["A1","","B2"]. A null or empty
        /// string gives an empty array, and each call builds a new array.
        /// </summary>
        public string[] PharmacyALCCodeArray {
            get {                
                if (!string.IsNullOrEmpty(PharmacyALCCode)) {
                    var codes = PharmacyALCCode.Split(',');
                    for (int i = 0; i < codes.Length; i++) {
                        codes[i] = codes[i].Trim();
                    }
                    return codes;
                }
                return new string[] { };
            }
        }

        /// <summary>
        /// Matches either one trimmed entry or the whole untrimmed string. Both tests use ordinal,
        /// case-sensitive equality, so for "A1, B2" the code "B2" matches but "b2" does not.
        /// </summary>
        public bool PharmacyCodeExists(string code) {            
            return Array.IndexOf(PharmacyALCCodeArray, code) >= 0 || code == PharmacyALCCode;
        }


        public int PharmacyId
        {
            get { return _pharmacyId; }
        }

        public bool AutoUpload
        {
            get { return _autoUpload; }
        }

        public override string ToString()
        {
            return Name;
        }

#pragma warning disable S1144 // Unused private types or members should be removed
        private AssistedLivingCenterInfo()
        { /* require use of factory methods */ }
#pragma warning restore S1144 // Unused private types or members should be removed

        /// <summary>
        /// Calls the base first, then passes each field under a fixed key; getState picks whether
        /// values are read out or written back, so the key strings must stay unchanged. A new field
        /// that gets no line here is lost in mobile serialization.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_pharmacyALCCode", ref _pharmacyALCCode, getState);
            GetOrSet(info, "_pharmacyId", ref _pharmacyId, getState);
            GetOrSet(info, "_autoUpload", ref _autoUpload, getState);
            GetOrSet(info, "_serverGroup", ref _serverGroup, getState);
            GetOrSet(info, "_corpDivisionGuid", ref _corpDivisionGuid, getState);
        }
    }

    /// <summary>
    /// Read-only list of center records; the static methods below are how it gets filled.
    /// </summary>
    [Serializable]
    public class AssistedLivingCenterList : ValmenexHibernateROBusinessListBase<AssistedLivingCenterList, AssistedLivingCenterInfo>
    {
        public AssistedLivingCenterList()
        { }

        public static AssistedLivingCenterList Get() {
            return Get(false);
        }

        /// <summary>
        /// Always sorts by name, and adds the IsActive = true filter only when inactive centers are
        /// excluded.
        /// </summary>
        public static AssistedLivingCenterList Get(bool includeInactive) {
            var criteria = new ListCriteria(typeof(AssistedLivingCenterList)) { Sorting = ExtraFilter.SortBy(Columns.Name) };

            if (!includeInactive)
            {
                criteria.Filter = ExtraFilter.Equals("IsActive", true);
            }

            return DataPortal.Fetch<AssistedLivingCenterList>(criteria);
        }

        /// <summary>
        /// Starts from a PharmacyId filter and ANDs IsActive onto it, so the pharmacy filter is
        /// kept rather than replaced.
        /// </summary>
        public static AssistedLivingCenterList Get(int pharmacyId, bool includeInactive)
        {
            var criteria = new ListCriteria(typeof(AssistedLivingCenterList))
            { 
                Sorting = ExtraFilter.SortBy(Columns.Name),
                Filter = ExtraFilter.Equals("PharmacyId", pharmacyId)
            };

            if (!includeInactive)
            {
                criteria.Filter = ExtraFilter.And(criteria.Filter, ExtraFilter.Equals("IsActive", true));
            }
            return DataPortal.Fetch<AssistedLivingCenterList>(criteria);
        }

        /// <summary>
        /// Filters on CorporateOrganizationId and also sets ForceRemote, which the other queries in
        /// this class leave unset.
        /// </summary>
        public static AssistedLivingCenterList GetAffiliated(int affiliateOrgId, bool includeInactive)
        {
            var criteria = new ListCriteria(typeof(AssistedLivingCenterList))
            {
                Sorting = ExtraFilter.SortBy(Columns.Name),
                Filter = ExtraFilter.Equals("CorporateOrganizationId", affiliateOrgId),
                ForceRemote = true
            };

            if (!includeInactive)
            {
                criteria.Filter = ExtraFilter.And(criteria.Filter, ExtraFilter.Equals("IsActive", true));
            }
            return DataPortal.Fetch<AssistedLivingCenterList>(criteria);
        }

        /// <summary>
        /// Loads the affiliated list first, then prunes it only when a division is given; with a
        /// null division the full affiliated list is returned.
        /// </summary>
        public static AssistedLivingCenterList GetAffiliated(int affiliateOrgId, Guid? filterDivisionGuid, bool includeInactive) {
            var instance = GetAffiliated(affiliateOrgId, includeInactive);

            if (filterDivisionGuid.HasValue) {
                var tree = GetDivisionTreeCommand.GetList(affiliateOrgId);
                instance.RemoveItemsNotInDivision(filterDivisionGuid.Value, tree);
            }
            return instance;
        }

        /// <summary>
        /// Walks backward so RemoveAt never shifts an item that has not been checked yet. The list
        /// is made writable only for the loop, and finally turns read-only back on even if the tree
        /// lookup throws.
        /// </summary>
        public void RemoveItemsNotInDivision(Guid divisionGuid, GuidTree tree) {
            try {
                this.IsReadOnly = false;
                for (var i = this.Count - 1; i >= 0; i--) {
                    if (!tree.IsContainedBy(this[i].DivisionGuid ?? Guid.Empty, divisionGuid)) {
                        RemoveAt(i);
                    }
                }
            }
            finally {
                this.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Filters on the key with no sort and returns the first row, or null when nothing matches.
        /// </summary>
        public static AssistedLivingCenterInfo GetByID(Guid alcGuid)
        {
            var list = DataPortal.Fetch<AssistedLivingCenterList>(
                new ListCriteria(typeof(AssistedLivingCenterList))
                {
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", alcGuid)
                });

            if (list.Count == 0)
            {
                return null;
            }
            return list[0];
        }
    }
}
