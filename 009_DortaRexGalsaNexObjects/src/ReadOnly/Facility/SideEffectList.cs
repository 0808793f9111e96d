/*
 * Returns the side effects of one assisted living center through list criteria that the base class
 * executes.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class SideEffectList : ValmenexHibernateROBusinessListBase<SideEffectList, SideEffectInfo>
    {
        #region Methods

        #region Constructors

        private SideEffectList() { }

        #endregion

        #region Factory Methods

        internal static SideEffectList Get(Guid assistedLivingCenterGuid)
        {
            // Rows are ordered by Priority first, and Description breaks ties, both ascending; for
            // example, two effects with Priority 1 come back in alphabetical order of their
            // descriptions.
            return DataPortal.Fetch<SideEffectList>(
                new ListCriteria(typeof(SideEffectList))
                {
                    Sorting = ExtraFilter.SortBy(Columns.Priority, SortOrder.Asc).ThenBy(Columns.Description, SortOrder.Asc),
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
