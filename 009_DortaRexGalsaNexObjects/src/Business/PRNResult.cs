/*
 * A persisted child business object for the tblPRNResult table that holds a result code, a
 * sequence number and the key of its owning assisted living center. CreateChild builds each new
 * instance through the data portal and marks it as a child. It then assigns the center key
 * directly to the field, because AssistedLivingCenterGUID exposes only a getter. RegisterState
 * round-trips all four mapped fields through the mobile serialization info, so state rebuilt by
 * MobileFormatter matches the original.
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
    [Class(Table = "tblPRNResult", Lazy = false)]
    public class PRNResult : BusinessBase<PRNResult>
    {
        #region Property Backing Vars

        /// <summary>
        /// The key is generated as a comb GUID at first insert; it is exposed unchanged by both
        /// GUID and GetIdValue.
        /// </summary>
        [Id(0, Name = "_guid", Column = "GUID", Access = "field", Type = "Guid", UnsavedValue = ("{" + "00000000-0000-0000-0000-000000000000" + "}"))]
        [Generator(1, Class = "guid.comb")]
        private Guid _guid = Guid.Empty;

        [Property(Column = "AssistedLivingCenterGUID", Access = "field", Type = "Guid")]
        private Guid _assistedLivingCenterGUID;

        [Property(Column = "ResultCode", Access = "field", Type = "String", Length = 200)]
        private string _resultCode;

        [Property(Column = "SeqNo", Access = "field", Type = "Int32", NotNull = true)]
        private int _seqNo;

        #endregion Property Backing Vars

        #region Constructors

        internal PRNResult()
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

        public String ResultCode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetPropertyValue<String>(_resultCode); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { SetPropertyValue(ref _resultCode, value); }
        }

        public int SeqNo
        {
            get { return _seqNo; }
            set
            {
                // SeqNo names its property when calling SetPropertyValue; the ResultCode setter
                // does not pass a name.
                SetPropertyValue(ref _seqNo, value, "SeqNo");
            }
        }

        /// <summary>
        /// Writing the field rather than a property is the only shown way to set the center key,
        /// since the property has no setter.
        /// </summary>
        internal static PRNResult CreateChild(Guid assistedLivingCenterGuid)
        {
            PRNResult PRNResult = DataPortal.Create<PRNResult>();

            PRNResult.MarkAsChild();

            PRNResult._assistedLivingCenterGUID = assistedLivingCenterGuid;

            return PRNResult;
        }

        /// <summary>
        /// No initialisation happens here, so a new result starts with SeqNo 0 and a null
        /// ResultCode.
        /// </summary>
        protected override void DataPortal_Create()
        {
        }

        #endregion Business Methods

        /// <summary>
        /// Each GetOrSet key must stay unchanged, or state serialized under the old name will no
        /// longer be read back into the field.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_assistedLivingCenterGUID", ref _assistedLivingCenterGUID, getState);
            GetOrSet(info, "_resultCode", ref _resultCode, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
        }
    }
}
