/*
 * Returns the suppliers of one assisted living center, ordered by SortOrder ascending, by handing
 * list criteria to the base class fetch. Unlike the disposition lists, no extra entry is added
 * after loading.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class MedicationSupplierList : ValmenexHibernateROBusinessListBase<MedicationSupplierList, MedicationSupplierInfo>
    {
        #region Methods

        #region Constructors

        private MedicationSupplierList() { }

        #endregion

        #region Factory Methods

        internal static MedicationSupplierList Get(Guid assistedLivingCenterGuid)
        {
            // Only the center filter applies, so pharmacy and non-pharmacy suppliers both come
            // back.
            return DataPortal.Fetch<MedicationSupplierList>(
                new ListCriteria(typeof(MedicationSupplierList))
                {
                    Sorting = ExtraFilter.SortBy(Columns.SortOrder, SortOrder.Asc),
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)

                });
        }
        #endregion

        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
