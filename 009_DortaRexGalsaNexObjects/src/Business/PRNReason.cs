/*
 * A persisted child business object for the tblPRNReason table that holds a reason code, a
 * sequence number and the key of its owning assisted living center. New instances come from
 * CreateChild. It gets a blank object from the data portal, marks it as a child and writes the
 * center key straight into the field, because the AssistedLivingCenterGUID property has no setter.
 * RegisterState moves all four mapped fields in and out of the mobile serialization info, so a
 * copy rebuilt by MobileFormatter carries the same data.
 */
namespace DortaRex.GalsaNex.Objects.Business
{
    using System;
    using System.Runtime.CompilerServices;
    using DortaRex.GalsaNex.Core;
    using DortaRex.GalsaNex.Core.Serialization.Mobile;
    using DortaRex.GalsaNex.Objects.Business.Base;
    using NHibernate.Mapping.Attributes;

    [Serializable]
    [Class(Table = "tblPRNReason", Lazy = false)]
    public class PRNReason : BusinessBase<PRNReason>
    {
        #region Property Backing Vars

        /// <summary>
        /// The guid.comb generator fills this key when the row is first inserted; GetIdValue and
        /// GUID both read this field.
        /// </summary>
        [Id(0, Name = "_guid", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = ("{" + "00000000-0000-0000-0000-000000000000" + "}"))]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid = Guid.Empty;

        [Property(Column = "AssistedLivingCenterGUID", Access = "field", Type = "Guid")]
        private Guid _assistedLivingCenterGUID;

        [Property(Column = "ReasonCode", Access = "field", Type = "String", Length = 200)]
        private string _reasonCode;

        [Property(Column = "SeqNo", Access = "field", Type = "Int32", NotNull = true)]
        private int _seqNo;

        #endregion Property Backing Vars

        #region Constructors

        internal PRNReason()
        { /* Required by MobileFormatter */
        }

        #endregion Constructors

        #region Business Methods

        protected override object GetIdValue()
        {
            return _guid;
        }

        public Guid GUID
        {
            get { return _guid; }
        }

        public Guid AssistedLivingCenterGUID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<Guid>(_assistedLivingCenterGUID); }
        }

        public String ReasonCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<String>(_reasonCode); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _reasonCode, value); }
        }

        public int SeqNo
        {
            get { return _seqNo; }
            set
            {
                // This setter passes the property name "SeqNo" to SetPropertyValue, while the
                // ReasonCode setter uses the overload without a name.
                SetPropertyValue(ref _seqNo, value, "SeqNo");
            }
        }

        /// <summary>
        /// The center key goes into the field directly because the property is read-only, so this
        /// method is the only shown way to give a reason its center.
        /// </summary>
        internal static PRNReason CreateChild(Guid assistedLivingCenterGuid)
        {
            PRNReason PRNReason = DataPortal.Create<PRNReason>();

            PRNReason.MarkAsChild();

            PRNReason._assistedLivingCenterGUID = assistedLivingCenterGuid;

            return PRNReason;
        }

        /// <summary>
        /// Left empty, so a created reason keeps field defaults: SeqNo is 0 and ReasonCode is null
        /// until they are set.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        #endregion Business Methods

        /// <summary>
        /// The string passed to each GetOrSet is the key for that field in the serialized state, so
        /// renaming one stops it from matching state written under the old name.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, "_reasonCode", ref _reasonCode, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }
}
