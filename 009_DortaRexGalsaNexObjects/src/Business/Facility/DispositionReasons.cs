/*
 * Loads the disposition reasons of one assisted living center, sorted by pharmacy flag and then by
 * reason sort order, and appends the virtual reason at the end. Unlike the disposition method
 * list, no default entry is created. The remembered center Guid lets AddNewCore create new reasons
 * for the same center.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
    /// A DispositionReasonList object
    /// </summary>
    [Serializable]
    public class DispositionReasons : BusinessListBase<DispositionReasons, DispositionReason>
    {
        #region Data Members
        private Guid _alcGUID;
        #endregion

        #region Properties


        #endregion
        #region Methods
        public DispositionReason Add()
        {
            return (DispositionReason)AddNewCore();
        }
        #endregion

        #region Factory Methods

        protected override object AddNewCore()
        {
            var newItem = DispositionReason.CreateChild(_alcGUID);
            Add(newItem);

            return newItem;
        }

        //NO_DEPLOY prevent creating objects without assistedLivingCenter obj
        private DispositionReasons() { /* require use of factory methods */ AllowEdit = true; AllowNew = true; AllowRemove = true; }

        internal static DispositionReasons Get(Guid assistedLivingCenterGuid)
        {
            var retVal = DataPortal.Fetch<DispositionReasons>(
                new ListCriteria(typeof(DispositionReasons))
                    {
                        Sorting = ExtraFilter.SortBy(Columns.IsPharmacyFlag, SortOrder.Ascending)
                                        .ThenBy(Columns.MedDestructReasonSortOrder, SortOrder.Ascending),
                        Filter = ExtraFilter.Equals("AssistedLivingCenterGUID", assistedLivingCenterGuid)
                    }
                );

            // Appended after the fetch, so it stays last whatever the sort; each Get creates a
            // fresh virtual object.
            DispositionReason virtualDispMethod =
                    DispositionReason.CreateVirtualMethod(DispositionReason.GetNameOfVirtualReason());

            retVal.Add(virtualDispMethod);

            // Set after the fetch because the portal builds the instance; AddNewCore reads it for
            // every new reason.
            retVal._alcGUID = assistedLivingCenterGuid;

            return retVal;
        }
        #endregion
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Carries the center Guid so a serialized copy still assigns new reasons to the same
            // center.
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
