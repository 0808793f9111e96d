/*
 * Represents one component result of a patient lab result, keyed to the parent result and to a lab
 * type component, holding raw text and an optional numeric value. Add builds a new instance with
 * both keys, and Save fills the audit fields according to IsNew before the base save writes the
 * row.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Sql.Filtration;

namespace DortaRex.GalsaNex.Objects.Business {
    [ClassAttribute(Table = "PatientLabResultComponent", Lazy = false)]
    [Serializable]
    public class PatientLabResultComponent : BusinessBase<PatientLabResultComponent> {

        #region Properties

        /// <summary>
        /// Nothing in this class assigns the id; it is filled through the mapping, whose generator
        /// is guid.comb, or through RegisterState.
        /// </summary>
        [IdAttribute(0, Name = "_id",
          Column = "Id",
          Type = "Guid",
          UnsavedValue = "{00000000-0000-0000-0000-000000000000}",
          Access = "field")]
        [GeneratorAttribute(1, Class = "guid.comb")]
        private Guid _id;

        [PropertyAttribute(Column = "PatientLabResultId", Type = "Guid", Access = "field")]
        private Guid _patientLabResultId;

        [PropertyAttribute(Column = "LabTypeComponentId", Type = "Guid", Access = "field")]
        private Guid _labTypeComponentId;

        [PropertyAttribute(Column = "RawResult", Type = "String", Length = 1000, Access = "field")]
        private string _rawResult;

        /// <summary>
        /// Null means there is no numeric value. RawResult and NumericResult are set independently,
        /// so nothing here keeps them consistent with each other.
        /// </summary>
        [PropertyAttribute(Column = "NumericResult", Type = "Decimal", Access = "field", NotNull = false)]
        private decimal? _numericResult;

        /// <summary>
        /// The four audit fields are nullable, and their columns allow nulls, since Save fills only
        /// the created pair for a new row and only the modified pair for an existing one.
        /// </summary>
        [PropertyAttribute(Column = "CreatedByUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _createdByUserId;

        [PropertyAttribute(Column = "CreatedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _createdDateTime;

        [PropertyAttribute(Column = "LastModifiedUserId", Type = "Guid", Access = "field", NotNull = false)]
        private Guid? _lastModifiedUserId;

        [PropertyAttribute(Column = "LastModifiedDateTime", Type = "DateTime", Access = "field", NotNull = false)]
        private DateTime? _lastModifiedDateTime;

        public Guid Id {
            get { return _id; }
        }

        public string RawResult {
            get { return _rawResult; }
            set {
                SetPropertyValue(ref _rawResult, value, "RawResult");
            }
        }

        public decimal? NumericResult {
            get { return _numericResult; }
            set {
                SetPropertyValue(ref _numericResult, value, "NumericResult");
            }
        }

        public Guid PatientLabResultId {
            get {
                return _patientLabResultId;
            }
        }

        public Guid LabTypeComponentId {
            get {
                return _labTypeComponentId;
            }
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// The parameterless constructor is used directly rather than DataPortal.Create. The object
        /// initializer can set the private keys because it runs inside the class.
        /// </summary>
        public static PatientLabResultComponent Add(Guid patientLabResultId, Guid labTypeComponentId) {
            return new PatientLabResultComponent() {
                _patientLabResultId = patientLabResultId,
                _labTypeComponentId = labTypeComponentId
            };
        }

        #endregion

        public override PatientLabResultComponent Save() {
            // A new row gets only the created stamps and keeps null modified stamps; an existing
            // row gets only the modified stamps. For example, an insert followed by one update
            // leaves one created pair and one modified pair. The stamps are set before base.Save,
            // so they are saved with the row.
            if (IsNew) {
                _createdDateTime = DateTime.Now;
                _createdByUserId = UserIdentity.LoggedInUser.ContactGUID;
            }
            else {
                _lastModifiedDateTime = DateTime.Now;
                _lastModifiedUserId = UserIdentity.LoggedInUser.ContactGUID;
            }
            return base.Save();
        }
        protected override object GetIdValue() {
            return _id;
        }

        #region Serialization

        /// <summary>
        /// After the base state, every mapped field is listed by name, so all of them are carried
        /// through serialization in either direction.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);

            GetOrSet(info, "_id", ref _id, getState);
            GetOrSet(info, "_patientLabResultId", ref _patientLabResultId, getState);
            GetOrSet(info, "_labTypeComponentId", ref _labTypeComponentId, getState);
            GetOrSet(info, "_rawResult", ref _rawResult, getState);
            GetOrSet(info, "_numericResult", ref _numericResult, getState);
            GetOrSet(info, "_createdByUserId", ref _createdByUserId, getState);
            GetOrSet(info, "_createdDateTime", ref _createdDateTime, getState);
            GetOrSet(info, "_lastModifiedUserId", ref _lastModifiedUserId, getState);
            GetOrSet(info, "_lastModifiedDateTime", ref _lastModifiedDateTime, getState);
        }

        #endregion
    }
}
