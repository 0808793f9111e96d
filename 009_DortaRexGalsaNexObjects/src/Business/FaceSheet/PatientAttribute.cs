/*
 * Maps one row of tblPatientAttributeValue: the value a patient has for one face sheet field,
 * linked by patient and field GUIDs. FieldType is client data with no column mapping; it is filled
 * from the joined DataEntryType either by the SafeDataReader constructor or by PatientAttributes
 * after its query, and it travels in RegisterState with the persisted fields. New entries come
 * from CreateChild, which sets only the patient and leaves the field link and value to the caller.
 */
using System;
using System.Text;

using NHibernate;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;


using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// Field entry of the PatientRecord, contains values for non-blank/unchecked FaceSheetFields
    /// </summary>
    [Serializable]
    [Class(Table = "tblPatientAttributeValue", Lazy = false)]
    public class PatientAttribute : BusinessBase<PatientAttribute>, IFaceSheetItem
    {
        #region Business Properties
        /// <summary>
        /// No public property exposes this key; NHibernate fills it with its guid.comb generator on
        /// save and reads it through the field.
        /// </summary>
        [Id(Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(Class = "guid.comb")]
        private Guid _guid;

        [Property(Column = "PatientGUID", Type = "Guid", Access = "field")]
        private Guid _patientGuid;
        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }

        [Property(Column = "FieldGUID", Type = "Guid", Access = "field")]
        private Guid _fieldGuid;
        public Guid FieldGuid
        {
            get { return _fieldGuid; }
            // Only this assembly can change the link; PatientAttributes sets it from the chosen
            // FaceSheetField.
            internal set { SetPropertyValue(ref _fieldGuid, value, "FieldGuid", false); }
        }

        [Property(Column = "ItemValue", Type = "String", Length = 2000, Access = "field")]
        private string _itemValue;
        public string ItemValue
        {
            get { return _itemValue; }
            set { SetPropertyValue(ref _itemValue, value, "ItemValue"); }
        }

        protected override object GetIdValue()
        {
            return _guid;
        }
        #endregion
        #region Client Data
        private FaceSheetFieldType _fieldType;
        /// <summary>
        /// Not mapped to a column, so NHibernate neither loads nor saves it; the owning list sets
        /// it after each load or add.
        /// </summary>
        public FaceSheetFieldType FieldType
        {
            get { return _fieldType; }
            set { _fieldType = value; }
        }
        #endregion
        #region Business Methods
        #endregion
        #region Factory Methods
        private PatientAttribute()
            : base() { /* require use of factory methods */ }

        /// <summary>
        /// Reads the row by column name, including DataEntryType, which exists only in rows joined
        /// with tblFaceSheetField; that string is converted to the enum with the same helper
        /// FaceSheetField uses.
        /// </summary>
        internal PatientAttribute(SafeDataReader dr)
        {
            _guid = dr.GetGuid("GUID");
            _patientGuid = dr.GetGuid("PatientGuid");
            _fieldGuid = dr.GetGuid("FieldGuid");
            _itemValue = dr.GetString("ItemValue");
            _recordVersion = dr.GetInt32("Version");
            _fieldType = FaceSheetFieldTypeHelper.Native2Model(dr.GetString("DataEntryType"));
        }
        #endregion
        #region Validation Rules
        protected override void AddBusinessRules()
        {
        }
        #endregion
        #region DataAccess
        internal static PatientAttribute CreateChild(Guid patientGuid)
        {
            // Uses the private constructor directly rather than going through the data portal.
            PatientAttribute value = new PatientAttribute();
            value.MarkAsChild();
            value._patientGuid = patientGuid;
            return value;
        }

        internal void Init(bool lazyInit)
        {
            Init();
        }

        /// <summary>
        /// Loads a new object.
        /// </summary>
        protected override void DataPortal_Create()
        {
            // nothing to do - we just save information in the database
        }
        #endregion
        #region Framework Support

        /// <summary>
        /// Serialize collections of this object
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_fieldGuid", ref _fieldGuid, getState);
            GetOrSet(info, "_itemValue", ref _itemValue, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
            // _fieldType is the only unmapped field registered here, so it survives serialization
            // although the database never holds it.
            GetOrSet(info, "_fieldType", ref _fieldType, getState);
        }
        [Version(Name = "_recordVersion", Column = "Version", Type = "Int32", Access = "field")]
        private int _recordVersion;
        #endregion
    }
}
