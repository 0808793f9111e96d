/*
 * A center-specific unit of measure, mapped by NHibernate as a subclass of the shared
 * unit-of-measure base and told apart by the "CustomUnitOfMeasure" discriminator value. It adds
 * the owning center's GUID and a required sequence number. New instances are made only through
 * CreateChild, which marks them as children of a list. RegisterState carries the two added fields
 * through mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    [Subclass(ExtendsType = typeof(Business.Base.UnitOfMeasureBase<>),
        NameType = typeof(UnitOfMeasure),
        DiscriminatorValue = "CustomUnitOfMeasure",
        SelectBeforeUpdate=true,
        Lazy = false)]
    public class UnitOfMeasure : Business.Base.UnitOfMeasureBase<UnitOfMeasure>
    {
        #region Private Fields
        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _alcGUID;

        /// <summary>
        /// The column is NotNull, so every saved row needs a sequence number, and a new instance
        /// has 0 until it is given one.
        /// </summary>
        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;
        #endregion

        #region Properties

        public Int32 SeqNo
        {
            get => _seqNo;
            set => SetPropertyValue(ref _seqNo, value);
        }

        /// <summary>
        /// Shows the description, for example in list and combo bindings.
        /// </summary>
        public override string ToString()
        {
            return UnitOfMeasureDescription;
        }

        #endregion

        #region Validation Rules

        /// <summary>
        /// Adds business rules to ensure object is in valid state.
        /// </summary>
        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Constructors
        /// <summary>
        /// Constructor disallowed to force use of factory methods
        /// </summary>
        protected UnitOfMeasure()
        { }
        #endregion

        #region Factory Methods

        /// <summary>
        /// Marks the instance as a child so that it is saved through its parent list. The center
        /// GUID is set on the field directly, without a change notice.
        /// </summary>
        internal static UnitOfMeasure CreateChild(Guid assistedLivingCenterGUID)
        {
            var inst = DataPortal.Create<UnitOfMeasure>();
            inst.MarkAsChild();
            inst._alcGUID = assistedLivingCenterGUID;
            return inst;
        }

        #endregion

        protected override void DataPortal_Create()
        {
        }

        /// <summary>
        /// Serializes the base state first, then the two subclass fields.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }
}
