/*
 * Maps one row of tblFaceSheetField through NHibernate attributes: a field definition with its
 * group, title, sequence number, entry type, free-text flag and value list, owned by an assisted
 * living center. Enum-valued properties are kept in private string fields and converted by helper
 * classes on every get and set, so the database holds the native strings while callers see enums.
 * New instances come from CreateChild, which FaceSheetFields calls when a field is added to its
 * list. RegisterState copies each persisted field, the version included, in both directions of
 * serialization.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// Field entry of the FaceSheetDefinition, entries have field blank/unchecked
    /// </summary>
    [Serializable]
    [Class(Table = "tblFaceSheetField", Lazy = false)]
    public class FaceSheetField : BusinessBase<FaceSheetField>
    {
        #region Business Properties
        /// <summary>
        /// NHibernate assigns this key with its guid.comb generator on save and, because Access is
        /// field, writes the private field directly; the public Guid property has no setter.
        /// </summary>
        [Id(Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(Class = "guid.comb")]
        private Guid _guid;
        public Guid Guid
        {
            get { return _guid; }
        }

        [Property(Column = "AssistedLivingCenterGUID", Type = "Guid", Access = "field")]
        private Guid _alcGuid;
        public Guid AssistedLivingCenterGuid
        {
            get { return _alcGuid; }
        }

        [Property(Column = "GroupName", Type = "String", Length = 50, Access = "field")]
        private string _groupName;
        /// <summary>
        /// The getter converts the stored GroupName string on every read, and the setter stores
        /// only the converted native string, so the private field keeps the same form as the
        /// GroupName column.
        /// </summary>
        public FaceSheetGroup Group
        {
            get { return FaceSheetGroupHelper.Native2Model(_groupName); }
            set { SetPropertyValue(ref _groupName, FaceSheetGroupHelper.Model2Native(value), "Group"); }
        }

        [Property(Column = "Title", Type = "String", Length = 100, Access = "field")]
        private string _title;
        public string Title
        {
            get { return _title; }
            set { SetPropertyValue(ref _title, value, "Title"); }
        }

        [Property(Column = "SeqNo", Type = "Int32", Access = "field")]
        private int _seqNo;
        public int SeqNo
        {
            get { return _seqNo; }
            set { SetPropertyValue(ref _seqNo, value, "SeqNo"); }
        }

        [Property(Column = "DataEntryType", Type = "String", Length = 20, Access = "field")]
        private string _dataEntryType;
        /// <summary>
        /// Same pattern as Group: the DataEntryType column holds up to 20 characters of the native
        /// form that FaceSheetFieldTypeHelper produces.
        /// </summary>
        public FaceSheetFieldType DataEntryType
        {
            get { return FaceSheetFieldTypeHelper.Native2Model(_dataEntryType); }
            set { SetPropertyValue(ref _dataEntryType, FaceSheetFieldTypeHelper.Model2Native(value), "DataEntryType"); }
        }

        [Property(Column = "AllowFreeText", Type = "Int32", Access = "field")]
        private int _allowFreeText;
        /// <summary>
        /// Stored in an Int32 column: the setter writes 1 or 0, and the getter treats only 1 as
        /// true, so any other stored number, such as 2, reads as false.
        /// </summary>
        public bool AllowFreeText
        {
            get { return _allowFreeText == 1; }
            set { SetPropertyValue(ref _allowFreeText, (value ? 1 : 0), "AllowFreeText"); }
        }

        [Property(Column = "ValueList", Type = "String", Length = 1000, Access = "field")]
        private string _valueList;
        public string ValueList
        {
            get { return _valueList; }
            set { SetPropertyValue(ref _valueList, value, "ValueList"); }
        }


        protected override object GetIdValue()
        {
            return _guid;
        }
        #endregion
        #region Client Properties
        public string DataEntryTypeAsText
        {
            // Display text built from the entry type and ValueList together, so a change to either
            // one changes this text.
            get { return FaceSheetFieldTypeHelper.Model2HumanReadable(DataEntryType, ValueList); }
        }

        public int TitleMaxLenght
        {
            // Matches the Length of 100 on the Title column mapping; if one changes, the other has
            // to change with it.
            get { return 100; }
        }
        #endregion
        #region Business Methods
        #endregion
        #region Factory Methods
        protected FaceSheetField()
            : base() { /* require use of factory methods */ }

        internal static FaceSheetField CreateChild(Guid assistedLivingCenterGuid, FaceSheetGroup group)
        {
            // The object is marked as a child before its center and group are set; _alcGuid is
            // written directly because AssistedLivingCenterGuid has no setter, while Group goes
            // through its setter and SetPropertyValue.
            FaceSheetField field = DataPortal.Create<FaceSheetField>();
            field.MarkAsChild();
            field._alcGuid = assistedLivingCenterGuid;
            field.Group = group;
            return field;
        }
        #endregion
        #region DataAccess

        /// <summary>
        /// Loads a new object.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // nothing to do - we just save information in the database
        }

        #endregion
        #region Validation Rules
        protected override void AddBusinessRules()
        {
        }

        #endregion
        #region Framework Support

        /// <summary>
        /// Serialize collections of this object
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // Base state is registered first, then each field under a key equal to its name; one
            // method serves both writing and reading, so the keys match in both directions.
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
            GetOrSet(info, "_groupName", ref _groupName, getState);
            GetOrSet(info, "_title", ref _title, getState);
            GetOrSet(info, "_seqNo", ref _seqNo, getState);
            GetOrSet(info, "_dataEntryType", ref _dataEntryType, getState);
            GetOrSet(info, "_allowFreeText", ref _allowFreeText, getState);
            GetOrSet(info, "_valueList", ref _valueList, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
        }
        /// <summary>
        /// NHibernate uses this Version column for optimistic concurrency, which is why it is
        /// carried through RegisterState above.
        /// </summary>
        [Version(Name = "_recordVersion", Column = "Version", Type = "Int32", Access = "field")]
        private int _recordVersion;
        #endregion
    }
}
