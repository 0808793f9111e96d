/*
 * Holds the medication suppliers of one assisted living center. Get fetches them filtered by
 * center GUID and sorted by display name, then appends the virtual inventory adjustment supplier.
 * If no item is flagged as a pharmacy, it runs a command that creates a default supplier named
 * after the current pharmacy, and fetches again. The stored center GUID lets Add create children
 * bound to the same center.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Commands;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    public class MedicationSuppliers : BusinessListBase<MedicationSuppliers, MedicationSupplier>
    {
        private Guid _alcGUID;
        public MedicationSupplier Add() { return (MedicationSupplier)AddNewCore(); }
        protected override object AddNewCore()
        {
            MedicationSupplier item = MedicationSupplier.CreateChild(_alcGUID);
            this.Add(item);
            return item;
        }
        /// <summary>
        /// Enables editing, adding and removing items in the list.
        /// </summary>
        public MedicationSuppliers()
        {
            AllowEdit = true;
            AllowNew = true;
            AllowRemove = true;            
        }
        public static MedicationSuppliers Get(Guid assistedLivingCenterGUID)
        {
            var medSuppliers = QueryDispositions(assistedLivingCenterGUID);
            // The query is repeated at most once; the second result is returned without checking
            // for a default again.
            if (medSuppliers.AddDefaultIfNotExists())
            {
                medSuppliers = QueryDispositions(assistedLivingCenterGUID);
            }
            return medSuppliers;
        }

        private static MedicationSuppliers QueryDispositions(Guid assistedLivingCenterGuid){
            MedicationSuppliers medSuppliers = DataPortal.Fetch<MedicationSuppliers>(new ListCriteria(typeof(MedicationSuppliers))
            {
                Sorting = ExtraFilter.SortBy(Columns.MedicationOrderDisplayName, SortOrder.Ascending),
                Filter = ExtraFilter.Equals("AssistedLivingCenterGuid", assistedLivingCenterGuid)
            });
            medSuppliers.AddVirtualSupplier();
            // Set here, before Get calls AddDefaultIfNotExists, because that method passes
            // _alcGUID to the creation command.
            medSuppliers._alcGUID = assistedLivingCenterGuid;
            return medSuppliers;
        }
        private void AddVirtualSupplier()
        {
            // add oh-so-virtual supplier
            MedicationSupplier obj = MedicationSupplier.CreateVirtualSupplier();
            this.Add(obj);
        }
        private bool ContainsDefaultSupplier()
        {
            // The virtual supplier has IsPharmacy false, so only fetched suppliers can satisfy
            // this check.
            foreach (MedicationSupplier item in this.Items)
            {
                if (item.IsPharmacy)
                    return true;
            }
            return false;
        }

        private bool AddDefaultIfNotExists()
        {
            if (!ContainsDefaultSupplier())
            {
                //add default MedicationSupplier as a Pharmacy
                string medicationSupplier = EnvironmentInfo.CurrentPharmacy.Name;
                string pharmacyGuid = "CustomMedicationSupplier";
                CreateMedicationSupplierIfNotExists.CreateDefaultMedSupplierIfNotExists(_alcGUID, medicationSupplier, pharmacyGuid);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the center GUID to the base list state so added children stay bound to the right
        /// center after serialization.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
        }
    }
}
