/*
 * Loads every ImportSettings row for one pharmacy and indexes them by facility GUID, with
 * Guid.Empty as the key for the pharmacy-wide row. This gives direct lookup of the default or a
 * single facility's settings. The index is built once after the base fetch and carried through
 * mobile serialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NHibernate;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Description: Collection of Import Settings
    /// 
    /// </summary>
    [Serializable]
    public class PharmacyImportSettings : BusinessListBase<PharmacyImportSettings, ImportSettings>
    {
        /// <summary>
        /// Lookup keyed by facility GUID; the pharmacy-wide row, whose facility GUID is null, sits
        /// under Guid.Empty.
        /// </summary>
        private MobileDictionary<Guid, ImportSettings> _allSettings;

        private PharmacyImportSettings()
        {
        }

        public ImportSettings DefaultSettings 
        { 
            get
            {
                // Looks up the Guid.Empty key, so it depends on the pharmacy having a row with no
                // facility GUID.
                return _allSettings[Guid.Empty];
            }
        }

        public ImportSettings GetFacilitySettings(Guid facilityGuid)
        {
            return _allSettings[facilityGuid];
        }

        public List<Guid> GetFacilityGUIDs()
        {
            // Lists the keys of facility-specific rows by leaving out the Guid.Empty key of the
            // pharmacy-wide row.
            return _allSettings.Keys.Where(facilGuid => facilGuid != Guid.Empty).ToList();
        }

        #region Data Access
        public static PharmacyImportSettings Get(Guid pharmacyGuid)
        {
            ListCriteria criteria = new ListCriteria(typeof(PharmacyImportSettings));
            criteria.Filter = ExtraFilter.Equals("PharmacyGuid", pharmacyGuid);
            return DataPortal.Fetch<PharmacyImportSettings>(criteria);
        }
        #endregion

        #region Overrides
        /// <summary>
        /// The base fetch fills the list first, and only then is the lookup rebuilt from its items.
        /// Two rows for the same facility, or two with no facility, would map to the same key.
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            base.DataPortal_Fetch(criteria);

            _allSettings = new MobileDictionary<Guid, ImportSettings>();
            foreach (ImportSettings i in this)
            {
                _allSettings.Add(i.FacilityGUID.HasValue ? i.FacilityGUID.Value : Guid.Empty, i);
            }
        }

        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, 
            bool getState = false)
        {
            base.RegisterState(info, getState);
            // Included so the lookup is still filled in after mobile deserialization, since it is
            // built only by DataPortal_Fetch.
            GetOrSet<MobileDictionary<Guid, ImportSettings>>(info, "_allSettings", ref _allSettings, getState);
        }
        #endregion
    }
}
