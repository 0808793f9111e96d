/*
 * Returns the disposition reasons for one assisted living center, sorted by SortOrder and then
 * MedDestructionReasonSysVal, followed by one extra named entry. The data access override only
 * forwards to the base fetch, so the list criteria built in Get drive the query.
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
    public class DispositionReasonList : ValmenexHibernateROBusinessListBase<DispositionReasonList, DispositionReasonInfo>
    {
        #region Methods

        #region Constructors

        private DispositionReasonList() { }

        #endregion

        #region Factory Methods

        public static DispositionReasonList Get(Guid assistedLivingCenterGuid)
        {
            var retValue = DataPortal.Fetch<DispositionReasonList>(new ListCriteria(typeof(DispositionReasonList))
                {
                    Sorting = ExtraFilter.SortBy(Columns.SortOrder, SortOrder.Asc).ThenBy(Columns.MedDestructionReasonSysVal, SortOrder.Asc),
                    Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
                });

            // Because it is added after the fetch, the extra reason always ends up last.
            // IsReadOnly is cleared only for this Add and set again before the list is handed
            // back.
            var item = DispositionReasonInfo.CreateVirtualReason(DispositionReason.GetNameOfVirtualReason());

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
        #region Serialization
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
        #endregion
    }
}
