/*
 * Loads the disposition methods of one assisted living center and makes sure a pharmacy method
 * exists. Get queries once. If no entry is flagged IsPharmacy, it runs a command that creates a
 * default method named after the current pharmacy, then queries again and returns that second list
 * without checking further. Each query sorts by pharmacy flag and sort order, appends the virtual
 * method at the end, and remembers the center Guid for AddNewCore.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
    /// A DispositionMethodList object
    /// </summary>
    [Serializable]
    public class DispositionMethods : BusinessListBase<DispositionMethods, DispositionMethod>
    {
        #region Data Members

        private Guid _alcGUID;
        #endregion

        #region Properties

        #endregion


        #region Factory Methods

        public DispositionMethod Add()
        {
            return (DispositionMethod) AddNewCore();
        }
        protected override object AddNewCore()
        {
            var newItem = DispositionMethod.CreateChild(_alcGUID);
            Add(newItem);

            return newItem;
        }

        //NO_DEPLOY prevent creating objects without assistedLivingCenter obj
        private DispositionMethods() { /* require use of factory methods */ AllowEdit = true; AllowNew = true; AllowRemove = true; }

        internal static DispositionMethods Get(Guid assistedLivingCenterGUID)
        {
            var retVal = QueryDispositions(assistedLivingCenterGUID);
            // Queries again only when a default was requested, so a created row appears in the
            // returned list. There is no second check, so Get cannot loop.
            if (retVal.AddDefaultIfNotExists())
            {
                retVal = QueryDispositions(assistedLivingCenterGUID);
            }

            return retVal;
        }

        private static DispositionMethods QueryDispositions(Guid assistedLivingCenterGuid)
        {
            var retVal = DataPortal.Fetch<DispositionMethods>(
                new ListCriteria(typeof (DispositionMethods))
                    {
                        Sorting = ExtraFilter.SortBy(Columns.IsPharmacyFlag, SortOrder.Ascending)
                                        .ThenBy(Columns.SortOrder, SortOrder.Ascending),
                        Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
                    }
                );
            DispositionMethod virtualDispMethod =
                    DispositionMethod.CreateVirtualMethod(DispositionMethod.GetNameOfVirtualMethod());

            // Added after the fetch, so it sits at the end regardless of the sort and is present
            // in both queries Get may run.
            retVal.Add(virtualDispMethod);

            // Must be set here because AddDefaultIfNotExists reads _alcGUID right after this
            // method returns.
            retVal._alcGUID = assistedLivingCenterGuid;
            return retVal;
        }

        private bool ContainsDefaultSupplier()
        {
            // The virtual entry never has IsPharmacy set, so only fetched rows can satisfy this
            // check.
            foreach (DispositionMethod method in Items)
            {
                if (method.IsPharmacy)
                {
                    return true;
                }
            }

            return false;
        }

        private bool AddDefaultIfNotExists()
        {
            if (!ContainsDefaultSupplier())
            {
                // Example: a current pharmacy named Main gives "Returned to Main".
                var medDestructOtherName = string.Format("Returned to {0}", EnvironmentInfo.CurrentPharmacy.Name);
                string medDestructMethod = "CustomMedDestructionMethod";
                // Passes the center, display name and discriminator value to the command. Whether
                // a row is written is up to the command; this method reports true either way.
                CreateDispositionMethodIfNotExists.CreateDefaultDispMethodIfNotExists
                                (_alcGUID, medDestructOtherName, medDestructMethod);
                return true;
            }

            return false;
        }
        #endregion
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
