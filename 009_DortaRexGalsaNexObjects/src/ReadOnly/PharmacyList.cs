/*
 * Fetches pharmacy lists through the data portal, using a ListCriteria built from ExtraFilter
 * filters and sorting. A single pharmacy can be looked up by guid, which runs a new query, or by
 * id, which searches a list already loaded.
 */
using System;
using System.ComponentModel;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate;
using ValmenexHibernateBase=DortaRex.GalsaNex.Core.ValmenexHibernateROBusinessListBase<DortaRex.GalsaNex.Objects.ReadOnly.PharmacyList, DortaRex.GalsaNex.Objects.ReadOnly.PharmacyInfo>;
using SerializationInfo=DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class PharmacyList : ValmenexHibernateROBusinessListBase<PharmacyList, PharmacyInfo>
    {
        private PharmacyList() { }

        /// <summary>
        /// Returns all pharmacies, active or not, sorted by Columns.Name ascending.
        /// </summary>
        public static PharmacyList Get()
        {
            return DataPortal.Fetch<PharmacyList>(new ListCriteria(typeof(PharmacyList))
                                                  {
                                                      Sorting =
                                                          ExtraFilter.SortBy(Columns.Name,
                                                                             SortOrder.Ascending)
                                                  });
        }

        /// <summary>
        /// Same order as Get, limited to rows where IsActive equals true.
        /// </summary>
        public static PharmacyList GetActive()
        {
            return DataPortal.Fetch<PharmacyList>(new ListCriteria(typeof(PharmacyList))
            {
                Filter = ExtraFilter.Equals("IsActive", true),
                Sorting =
                    ExtraFilter.SortBy(Columns.Name,
                                       SortOrder.Ascending)
            });
        }

        /// <summary>
        /// Queries by guid and returns a clone of the first match, or null when none match. The
        /// fetched list itself is not kept.
        /// </summary>
        public static PharmacyInfo GetByID(Guid pharmacyGuid)
        {
            PharmacyList list = DataPortal.Fetch<PharmacyList>(
                new ListCriteria(typeof(PharmacyList))
                { Filter = ExtraFilter.Equals("PharmacyGuid", pharmacyGuid) });
            if (list.Count > 0)
                return list[0].Clone();
            return null;
        }

        /// <summary>
        /// Instance lookup by integer id that runs no query. It scans this loaded list in order and
        /// returns the first item with that Id, or null. It differs from the static GetByID only in
        /// letter case.
        /// </summary>
        public PharmacyInfo GetById(int orgId)
        {
            foreach (var pharmacyInfo in this)
            {
                if (pharmacyInfo.Id == orgId)
                    return pharmacyInfo;
            }

            return null;
        }

        #region SerializationNotes

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion
    }
}
