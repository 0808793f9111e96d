/*
 * Maps a center-specific disposition reason as an NHibernate subclass of DispositionReasonBase,
 * selected by the discriminator CustomMedDestructionReason. CreateChild produces real entries
 * marked as list children of one center. CreateVirtualMethod builds a fixed-Guid in-memory reason
 * that DispositionReasons appends to every fetched list.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Commands;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Facility
{
    /// <summary>
	/// A DispositionReason object
	/// </summary>
	[Subclass(NameType = typeof(DispositionReason), 
        DiscriminatorValue = "CustomMedDestructionReason", ExtendsType = typeof(DispositionReasonBase<>),
        Lazy = false, SelectBeforeUpdate = true)]
    [Serializable]
    public class DispositionReason : DispositionReasonBase<DispositionReason>
    {
        #region Data Members

        [Property(3, Access = "field", Column = "AssistedLivingCenterGUID", Type = "Guid")]
        private Guid _alcGUID;
        /// <summary>
        /// Not-null column. The virtual reason uses int.MaxValue here so it orders after any real
        /// value.
        /// </summary>
        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;
        #endregion

        #region Properties

        public int SeqNo
        {
            get { return _seqNo; }
            set { SetPropertyValue(ref _seqNo, value, "SeqNo"); }
        }

        public static string GetNameOfVirtualReason()
        {
            return "-Inventory Adjustment -";
        }
        #endregion

        #region Factory Methods

        protected DispositionReason()
        {
        } //NO_DEPLOY prevent direct creation of objects

        #endregion


        #region Business Methods

        protected override void AddBusinessRules()
        {
        }

        /// <summary>
        /// Marks the reason as a child and stamps it with its center, which no setter exposes.
        /// </summary>
        internal static DispositionReason CreateChild(Guid assistedLivingCenterGUID)
        {
            var item = DataPortal.Create<DispositionReason>();
            item.MarkAsChild();
            item._alcGUID = assistedLivingCenterGUID;
            return item;
        }

        /// <summary>
        /// Sets the Guid, sequence number and reason text, then calls MarkOld last so the object
        /// ends up flagged as existing rather than new. Because the Guid is fixed, every call
        /// yields an entry with the same id.
        /// </summary>
        public static DispositionReason CreateVirtualMethod(string medDestructionReason)
        {
            var newItem = new DispositionReason();
            newItem.SetGuid("BBBBBBBB-AAAA-AAAA-AAAA-AAAAAAAAAAA1");
            newItem.SeqNo = int.MaxValue;
            newItem.MedDestructionReason = medDestructionReason;
            newItem.MarkOld();
            return newItem;
        }

        protected override void DataPortal_Create()
        {
        }

        #endregion
        /// <summary>
        /// Only the subclass fields are listed; base.RegisterState handles the inherited ones.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }
}
