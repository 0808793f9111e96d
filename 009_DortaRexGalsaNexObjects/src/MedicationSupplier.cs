/*
 * Adds an assistedLivingCenter GUID, a pharmacy flag and a sequence number to the mapped
 * MedicationSupplierBase. NHibernate tells this type apart by the "CustomMedicationSupplier"
 * discriminator. CreateChild makes list children bound to one assisted living center.
 * CreateVirtualSupplier builds an unsaved entry with a fixed GUID that stands for inventory
 * adjustments. RegisterState carries the three fields through mobile serialization.
 */
using System;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Criterion;
using DortaRex.GalsaNex.Objects.Business;


namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
	[Subclass(DiscriminatorValue = "CustomMedicationSupplier", NameType = typeof(MedicationSupplier), ExtendsType = typeof(MedicationSupplierBase<>), SelectBeforeUpdate = true, Lazy = false)]
    public class MedicationSupplier : MedicationSupplierBase<MedicationSupplier>
    {        
        /// <summary>
        /// Field access makes NHibernate read and write the field directly, bypassing the property
        /// setters.
        /// </summary>
        [Property(3, Column="AssistedLivingCenterGUID", Type="Guid", Access="field")]
        private Guid _alcGUID;

        [Property(4, Column="IsPharmacy", Type="Boolean",  Access="field", NotNull = true)]
        private bool _isPharmacy;
        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;

        public const string INVENTORY_ADJUSTMENT_GUID = "AAAAAAAA-AAAA-AAAA-AAAA-AAAAAAAAAAA1";
        /// <summary>
        /// The entry is built in memory and never fetched. Its IsPharmacy stays false, so it never
        /// counts as the default pharmacy supplier in MedicationSuppliers.
        /// </summary>
        public static MedicationSupplier CreateVirtualSupplier()
        {
            var inventAdjust = new MedicationSupplier();
            inventAdjust.SetGuid(INVENTORY_ADJUSTMENT_GUID);
            // With the largest possible sequence number it orders after any real supplier sorted
            // by SeqNo.
            inventAdjust.SeqNo = int.MaxValue;
            inventAdjust.MedicationSupplier = GetNameOfVirtualSupplier();
            inventAdjust.MarkOld();
            return inventAdjust;
        }

        protected MedicationSupplier() {  }

        
        public int SeqNo { get { return _seqNo; } set { this.SetPropertyValue(ref _seqNo, value, "SeqNo"); } }
        public static string GetNameOfVirtualSupplier()
        {
            return "-Inventory Adjustment -";
        }
        public Guid MedicationSupplierGUID
        {
            get
            {
                return (Guid)GetIdValue();
            }
        }

        public bool IsPharmacy {
		    get{return _isPharmacy;}
		    set{
                this.SetPropertyValue(ref _isPharmacy, value, "IsPharmacy");
            }
        }
        
        #region Business Rules
        protected override void AddBusinessRules()
        {
            
        }
        #endregion //Business Rules

        #region Factory Methods

        /// <summary>
        /// Used by MedicationSuppliers.AddNewCore. The center GUID is written straight to the
        /// field, not through a property setter.
        /// </summary>
        internal static MedicationSupplier CreateChild(Guid assistedLivingCenterGUID)
        {
            MedicationSupplier obj = DataPortal.Create<MedicationSupplier>();
            obj.MarkAsChild();
            obj._alcGUID = assistedLivingCenterGUID;
            return obj;
        }
        
        protected override void DataPortal_Create()
        {
        }

        #endregion //Factory Methods

        /// <summary>
        /// One method serves both directions: getState selects whether the fields are written to
        /// info or read back from it. The keys must stay equal in both.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_alcGUID", ref _alcGUID, getState); 
            this.GetOrSet(info, "_isPharmacy", ref _isPharmacy, getState);
            this.GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }
}
