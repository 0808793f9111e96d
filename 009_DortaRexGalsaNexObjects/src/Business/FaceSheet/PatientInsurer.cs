/*
 * Maps one row of tblPatientInsurer: an insurer entry for one patient with name, group number,
 * account number and a note, linked to a face sheet field by FieldGuid. Instances come from
 * CreateChild, which sets the patient and marks a child, and the field link can be set only inside
 * this assembly. RegisterState registers every mapped field and the version, base state first.
 */
using System;

using NHibernate;
using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;


using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Enums;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Helpers;
using DortaRex.GalsaNex.Objects.Business.FaceSheet.Interfaces;

namespace DortaRex.GalsaNex.Objects.Business.FaceSheet
{
    /// <summary>
    /// Field entry of the PatientRecord, contains values for non-blank/unchecked fields
    /// </summary>
    [Serializable]
    [Class(Table = "tblPatientInsurer", Lazy = false)]
    public class PatientInsurer : BusinessBase<PatientInsurer>, IFaceSheetItem
    {
        #region Business Properties
        /// <summary>
        /// NHibernate generates this key with guid.comb on save; no property exposes it.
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

            // Writes the field directly, bypassing the SetPropertyValue call that the other
            // setters make.
            internal set { _fieldGuid = value; }
        }

        [Property(Column = "Name", Type = "String", Length = 100, Access = "field")]
        private string _name;
        public string Name
        {
            get { return _name; }
            set { SetPropertyValue(ref _name, value, "Name"); }
        }

        /// <summary>
        /// GroupNo and AcctNo are text of up to 50 characters, so values with letters or leading
        /// zeros keep their form.
        /// </summary>
        [Property(Column = "GroupNo", Type = "String", Length = 50, Access = "field")]
        private string _groupNo;
        public string GroupNo
        {
            get { return _groupNo; }
            set { SetPropertyValue(ref _groupNo, value, "GroupNo"); }
        }

        [Property(Column = "AcctNo", Type = "String", Length = 50, Access = "field")]
        private string _acctNo;
        public string AcctNo
        {
            get { return _acctNo; }
            set { SetPropertyValue(ref _acctNo, value, "AcctNo"); }
        }

        /// <summary>
        /// Note allows 200 characters in the mapping; since AddBusinessRules adds no rules, no
        /// length is checked before saving.
        /// </summary>
        [Property(Column = "Note", Type = "String", Length = 200, Access = "field")]
        private string _note;
        public string Note
        {
            get { return _note; }
            set { SetPropertyValue(ref _note, value, "Note"); }
        }


        protected override object GetIdValue()
        {
            return _guid;
        }
        #endregion
        #region Client Data
        #endregion
        #region Business Methods
        #endregion
        #region Factory Methods
        /// <summary>
        /// An instance made with this public constructor has no patient and is not marked as a
        /// child; only CreateChild does both.
        /// </summary>
        public PatientInsurer()
            : base() { }

        internal static PatientInsurer CreateChild(Guid patientGuid)
        {
            PatientInsurer value = new PatientInsurer();
            value.MarkAsChild();
            value._patientGuid = patientGuid;
            return value;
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
            base.RegisterState(info, getState);
            // Reading and writing both pass through this one method, so the same keys are used
            // each way, and _recordVersion keeps the concurrency version across transfer.
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            GetOrSet(info, "_fieldGuid", ref _fieldGuid, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_groupNo", ref _groupNo, getState);
            GetOrSet(info, "_acctNo", ref _acctNo, getState);
            GetOrSet(info, "_note", ref _note, getState);
            GetOrSet(info, "_recordVersion", ref _recordVersion, getState);
        }
        /// <summary>
        /// NHibernate checks and increments this version on update for optimistic concurrency.
        /// </summary>
        [Version(Name = "_recordVersion", Column = "Version", Type = "Int32", Access = "field")]
        private int _recordVersion;
        #endregion
    }
}
