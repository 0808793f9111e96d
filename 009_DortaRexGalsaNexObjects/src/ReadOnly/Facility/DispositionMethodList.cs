/*
 * Returns the disposition methods for one assisted living center, ordered by SortOrder and then
 * MedDestructionMethodSysVal, with one extra named entry added after the fetch. Loading is left to
 * the base class, since the DataPortal_Fetch override only forwards to it.
 */
using System;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Facility;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class DispositionMethodList : ValmenexHibernateROBusinessListBase<DispositionMethodList, DispositionMethodInfo>
    {
        #region Methods

        #region Constructors

        private DispositionMethodList() { }

        #endregion

        #region Factory Methods

        public static DispositionMethodList Get(Guid assistedLivingCenterGuid)
        {
            var retValue = DataPortal.Fetch<DispositionMethodList>(new ListCriteria(typeof(DispositionMethodList))
                {
                    Sorting = ExtraFilter.SortBy(Columns.SortOrder, SortOrder.Asc).ThenBy(Columns.MedDestructionMethodSysVal, SortOrder.Asc),
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
                });

            // The extra entry is added after the query, so it sits after all fetched rows whatever
            // their sort order. IsReadOnly is lifted just for that Add and restored before
            // returning.
            var item = DispositionMethodInfo.CreateVirtualMethod(DispositionMethod.GetNameOfVirtualMethod());

            retValue.IsReadOnly = false;
            retValue.Add(item);
            retValue.IsReadOnly = true;

            return retValue;
        }
        #endregion

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {
            base.DataPortal_Fetch(criteria);
        }
        #endregion

        #endregion

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
