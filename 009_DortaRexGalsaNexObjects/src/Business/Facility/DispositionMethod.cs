/*
 * Maps a center-specific disposition method as an NHibernate subclass of DispositionMethodBase,
 * told apart by the discriminator value CustomMedDestructionMethod. Real entries come from
 * CreateChild, which marks them as list children and stamps the owning center. CreateVirtualMethod
 * instead builds an unsaved in-memory entry with a fixed Guid and the highest sequence number.
 * DispositionMethods appends that entry to every fetched list.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
	/// A DispositionMethod object
	/// </summary>
	[Subclass(NameType = typeof(DispositionMethod), 
        DiscriminatorValue = "CustomMedDestructionMethod", ExtendsType = typeof(DispositionMethodBase<>),
        Lazy = false, SelectBeforeUpdate = true)]
    [Serializable]
    public class DispositionMethod : DispositionMethodBase<DispositionMethod>
    {
        [Property(3, Access = "field", Column = "AssistedLivingCenterGUID", Type = "Guid")]
        private Guid _alcGUID;

        /// <summary>
        /// DispositionMethods checks this flag to decide whether a pharmacy default exists; the
        /// virtual entry leaves it false.
        /// </summary>
        [Property(4,Column = "IsPharmacy", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _isPharmacy;
        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;

        #region Properties
        public bool IsPharmacy
        {
            get { return _isPharmacy; }
            set { SetPropertyValue(ref _isPharmacy, value, "IsPharmacy"); }
        }

        public int SeqNo
        {
            get { return _seqNo; }
            set { SetPropertyValue(ref _seqNo, value, "SeqNo"); }
        }

        public static string GetNameOfVirtualMethod()
        {
            // Returns the same text as DispositionReason.GetNameOfVirtualReason.
            return "-Inventory Adjustment -";
        }
        #endregion

        #region Factory Methods

        protected DispositionMethod()
        {
        } //NO_DEPLOY prevent direct creation of objects

        #endregion


        #region Business Methods

        protected override void AddBusinessRules()
        {
        }

        internal static DispositionMethod CreateChild(Guid assistedLivingCenterGUID)
	    {
            var item = DataPortal.Create<DispositionMethod>();
            item.MarkAsChild();
            item._alcGUID = assistedLivingCenterGUID;
            return item;
        }

        public static DispositionMethod CreateVirtualMethod(string medDestructionMethod)
        {
            // int.MaxValue places the entry after any real sequence number. The object initializer
            // runs the property setters before MarkOld is reached.
            var newItem = new DispositionMethod
                {SeqNo = int.MaxValue, MedDestructionMethod = medDestructionMethod};
            newItem.SetGuid("CCCCCCCC-AAAA-AAAA-AAAA-AAAAAAAAAAA1");
            // Called last, after the setters, so the object ends up flagged as existing rather
            // than new.
            newItem.MarkOld();
            return newItem;
        }

        protected override void DataPortal_Create() 
        {
        }

        #endregion
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Only the subclass fields are listed; base.RegisterState handles the inherited ones.
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_isPharmacy", ref _isPharmacy, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }
}
