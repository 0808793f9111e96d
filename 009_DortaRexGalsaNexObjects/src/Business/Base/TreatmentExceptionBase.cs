using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for treatment exception reason entities, which
    /// document why a scheduled medication administration was not given.
    /// This base class provides the identity (<c>Guid</c> via comb-GUID
    /// generator) and two properties: <c>ExceptionDescription</c> (max 100
    /// characters) and <c>SeqNo</c> (display sort order). The discriminator
    /// column (<c>ExceptionType</c>) identifies the concrete subtype.
    /// <para />
    /// Treatment exceptions are stored in the <c>tblTreatmentException</c>
    /// table.</summary>
    /// <typeparam name="T">The concrete treatment-exception type (CRTP /
    /// curiously recurring template pattern).</typeparam>
    [Serializable]
    [Class(0, Table = "tblTreatmentException", Lazy = false)]
    public abstract class TreatmentExceptionBase<T> : BusinessBase<T>
        where T : BusinessBase<T>
    {
        #region Fields
        // backing Fields - Primary Key uses Guid
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// This is the optimistic-concurrency version column: an update whose Version is stale
        /// fails instead of overwriting.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        // backing field for SeqNo (display sort order, integer)
        [Property(Column = "SeqNo", Type = "Int32", Access = "field", NotNull = true)]
        private int _seqNo;

        // backing field for Exception (free-text description, max 100 chars)
        [Discriminator(3, Column = "ExceptionType", Type = "String", Length = 50)]
        [Property(4, Column = "Exception", Type = "String", Length = 100, Access = "field")]
        private string _ExceptionDescription = string.Empty;
        #endregion

        #region Properties

        /// <summary>Gets or sets the description of the exception.
        /// Maximum 100 characters.</summary>
        public string ExceptionDescription
        {
            get { return _ExceptionDescription; }
            // The change is reported under nameof(Exception), which is "Exception" (the column
            // name), not "ExceptionDescription".
            set { SetPropertyValue(ref _ExceptionDescription, value, nameof(Exception)); }
        }

        /// <summary>Gets or sets the sequence number used to control display order.</summary>
        public int SeqNo
        {
            get { return _seqNo; }
            // SeqNo maps to a NOT NULL column, so a new instance keeps its default of 0 unless one
            // is assigned.
            set { SetPropertyValue(ref _seqNo, value, nameof(SeqNo)); }
        }
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            // This is the same value exposed publicly through the Guid property below.
            return _guid;
        }

        /// <summary>Returns the treatment exception's <c>Guid</c> identity.</summary>
        public Guid Guid => _guid;
        #endregion

        #region Business Rules

        /// <summary>Declares business validation rules (none).</summary>
        protected override void AddBusinessRules()
        {
        }
        #endregion

        #region Data Access - overrides

        protected override void DataPortal_Create()
        {
        }
        #endregion

        #region Data Serialization Methods

        /// <summary>Implements the data-portal serialization contract for
        /// TreatmentException. All fields are registered in the
        /// <see cref="SerializationInfo"/> package via
        /// <see cref="GetOrSet{T}"/>.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Keys come from nameof, so renaming a field changes its serialized key.
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_ExceptionDescription), ref _ExceptionDescription, getState);
            GetOrSet(info, nameof(_seqNo), ref _seqNo, getState);
        }
        #endregion
    }
}
