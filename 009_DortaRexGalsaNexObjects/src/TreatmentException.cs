/*
 * Adds per-center treatment options to TreatmentExceptionBase: whether an exception affects
 * inventory and requires a note, a witness or a recorded disposition. NHibernate tells this type
 * apart by the "CustomTreatmentException" discriminator. Schedule type and order type codes are
 * stored as strings and converted to enum values by their properties. CreateChild binds new
 * children to one assisted living center. RegisterState carries all seven fields through mobile
 * serialization.
 */
using System;
using NHibernate.Mapping.Attributes;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Criterion;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Enums;
using System.Linq;

namespace DortaRex.GalsaNex.Objects
{
    [Serializable]
    [Subclass(DiscriminatorValue = "CustomTreatmentException", NameType = typeof(TreatmentException), ExtendsType = typeof(TreatmentExceptionBase<>), SelectBeforeUpdate = true, Lazy = false)]
    public class TreatmentException : TreatmentExceptionBase<TreatmentException>
    {
        /// <summary>
        /// Field access makes NHibernate load these columns straight into the fields, bypassing the
        /// setters.
        /// </summary>
        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _alcGUID;
        [Property(4, Column = "AffectsInventory", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _affectsInventory;
        [Property(5, Column = "RequireNote", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _requireNote;
        [Property(6, Column = "RequireWitness", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _requireWitness;
        [Property(7, Column = "RecordDisposition", Type = "Boolean", Access = "field", NotNull = true)]
        private bool _recordDisposition;
        /// <summary>
        /// Holds the enum name, or null when the setter receives null.
        /// </summary>
        [Property(8, Column = "OrderScheduleType", Type = "String", Access = "field")]
        private string _scheduleTypeStr;
        /// <summary>
        /// Holds a comma-separated list of flag names, the single name of All, or null for
        /// Undefined.
        /// </summary>
        [Property(9, Column = "OrderTypeCodes", Type = "String", Access = "field")]
        private string _orderTypeCodeStr;



        protected TreatmentException() { }


        public bool AffectsInventory { get { return _affectsInventory; } set { this.SetPropertyValue(ref _affectsInventory, value, "AffectsInventory"); } }
        public bool RequireNote { get { return _requireNote; } set { this.SetPropertyValue(ref _requireNote, value, "RequireNote"); } }

        public bool RequireWitness { get { return _requireWitness; } set { this.SetPropertyValue(ref _requireWitness, value, "RequireWitness"); } }

        public bool RecordDisposition { get { return _recordDisposition; } set { this.SetPropertyValue(ref _recordDisposition, value, "RecordDisposition"); } }
        public OrderScheduleType? ScheduleType
        {
            get
            {
                // Parsed back from the stored name, with OrderScheduleType.All passed as the
                // second argument.
                return _scheduleTypeStr.TryParse<OrderScheduleType>(OrderScheduleType.All);
            }
            set
            {
                this.SetPropertyValue(ref _scheduleTypeStr, value != null ? value.ToString() : null, "ScheduleType");
            }
        }
        public OrderTypeCode OrderTypeCode
        {
            get
            {
                // The parsed codes are combined with bitwise OR, starting from Undefined, so an
                // empty parsed list yields Undefined. For example, stored "X,Y" becomes X | Y.
                return _orderTypeCodeStr.TryParseList<OrderTypeCode>(',').Aggregate(OrderTypeCode.Undefined, (OrderTypeCode acc, OrderTypeCode v) =>
                {
                    return acc | v;
                });
                
            }
            set
            {
                // Undefined is stored as null, and All as its own name instead of being split. Any
                // other value is broken into its flags, leaving out Undefined and All, and joined
                // with commas. The getter ORs the names back into the same value.
                string useValue = value == OrderTypeCode.Undefined ? null : (value == OrderTypeCode.All ? OrderTypeCode.All.ToString() : value.GetFlags(OrderTypeCode.Undefined, OrderTypeCode.All).Cast<OrderTypeCode>().ToString(","));
                this.SetPropertyValue(ref _orderTypeCodeStr, useValue, "OrderTypeCode");
            }
        }
                

        #region Business Rules
        protected override void AddBusinessRules()
        {
            
        }
        #endregion //Business Rules

        #region Factory Methods

        /// <summary>
        /// The center GUID is written straight to the field, not through a property setter.
        /// </summary>
        internal static TreatmentException CreateChild(Guid assistedLivingCenterGUID)
        {
            TreatmentException obj = DataPortal.Create<TreatmentException>();
            obj.MarkAsChild();
            obj._alcGUID = assistedLivingCenterGUID;
            return obj;
        }
        protected override void DataPortal_Create()
        {
        }

        #endregion //Factory Methods

        /// <summary>
        /// getState selects the direction, so the same keys serve both writing and reading; keep
        /// them in step with the field list.
        /// </summary>
        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_alcGUID", ref _alcGUID, getState); 
            this.GetOrSet(info, "_affectsInventory", ref _affectsInventory, getState); 
            this.GetOrSet(info, "_requireNote", ref _requireNote, getState);
            this.GetOrSet(info, "_requireWitness", ref _requireWitness, getState);
            this.GetOrSet(info, "_recordDisposition", ref _recordDisposition, getState);
            this.GetOrSet(info, "_scheduleTypeStr", ref _scheduleTypeStr, getState);
            this.GetOrSet(info, "_orderTypeCodeStr", ref _orderTypeCodeStr, getState);
        }
    }
}
