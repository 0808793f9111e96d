/*
 * Loads, through the data portal, the read-only list of received-med flags that belong to one
 * assisted living center, in ascending order.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class ReceivedMedFlagList : ValmenexHibernateROBusinessListBase<ReceivedMedFlagList, ReceivedMedFlagInfo>
    {
        private ReceivedMedFlagList() { }

        /// <summary>
        /// Only callers inside this assembly can use this method. The filter keeps rows whose
        /// AssistedLivingCenterGuid equals the argument, and the sort orders them by Columns.Number
        /// ascending.
        /// </summary>
        internal static ReceivedMedFlagList Get(Guid assistedLivingCenterGuid)
        {
            return DataPortal.Fetch<ReceivedMedFlagList>(
                new ListCriteria(typeof(ReceivedMedFlagList)) 
                {
                    Sorting = Core.Sql.Filtration.ExtraFilter.SortBy(Core.Sql.Filtration.Columns.Number, Core.Sql.Filtration.SortOrder.Ascending),
                    Filter = Core.Sql.Filtration.ExtraFilter.Equals<Guid>("AssistedLivingCenterGuid", assistedLivingCenterGuid)
                });
        }
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
