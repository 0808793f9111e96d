/*
 * Fetches the interventions of one assisted living center, sorted by Description, through list
 * criteria that the base class handles. The flag chooses between all interventions and only those
 * whose IsMed column is 0.
 */
using System;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    public class InterventionList : ValmenexHibernateROBusinessListBase<InterventionList, InterventionInfo>
    {
        #region Methods

        #region Constructors

        private InterventionList() { }

        #endregion

        #region Factory Methods

        internal static InterventionList Get(Guid assistedLivingCenterGuid, bool onlyNonPharmInterventions)
        {
            // When onlyNonPharmInterventions is true, the center filter is combined with IsMed = 0
            // through And, so a row must match both. Otherwise only the center filter applies.
            // Both branches sort the same way.
            if (false == onlyNonPharmInterventions)
            {
                return DataPortal.Fetch<InterventionList>(
                    new ListCriteria(typeof(InterventionList))
                    {
                        Sorting = ExtraFilter.SortBy(Columns.Description, SortOrder.Asc),
                        Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
                    });
            }
            else
            {
                return DataPortal.Fetch<InterventionList>(
                    new ListCriteria(typeof(InterventionList))
                    {
                        Sorting = ExtraFilter.SortBy(Columns.Description, SortOrder.Asc),
                        Filter = ExtraFilter.And(
                            ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid),
                            ExtraFilter.Equals("IsMed", 0)
                        )
                    });
            }
        }
        #endregion

        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
