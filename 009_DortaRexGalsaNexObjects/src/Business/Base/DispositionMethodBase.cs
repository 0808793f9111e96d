using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for <c>DispositionMethod</c> entities, the method
    /// applied when destroying medications. This base class provides the
    /// identity (<c>Guid</c> via comb-GUID generator) and the
    /// <c>MedDestructionMethod</c> string property, capped at 100 characters.
    /// The discriminator column (<c>MedDestructionMethodType</c>) identifies
    /// the concrete subtype.
    /// <para />
    /// Disposition methods are stored in the <c>tblMedDestructionMethod</c>
    /// table.</summary>
    /// <typeparam name="T">The concrete disposition-method type (CRTP /
    /// curiously recurring template pattern).</typeparam>
    [Serializable]
    [Class(0, Table = "tblMedDestructionMethod", Lazy = false)]
    public abstract class DispositionMethodBase<T> : BusinessBase<T>
        where T : BusinessBase<T>
    {
        #region Fields
        // backing Fields
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// This is the NHibernate version column for optimistic concurrency. An update whose
        /// Version no longer matches the row fails instead of overwriting it.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        /// <summary>
        /// The attribute order numbers lay out the generated mapping as Id, Generator,
        /// Discriminator, then Property. Subtypes are told apart by the string value in this
        /// column.
        /// </summary>
        [Discriminator(3, Column = "MedDestructionMethodType", Type = "String", Length = 30)]
        [Property(4, Column = "MedDestructionMethod", Type = "String", Length = 100, Access = "field")]
        private string _method = string.Empty;
        #endregion

        #region Properties

        /// <summary>Gets or sets the destruction method name. Max 100 characters.</summary>
        public string MedDestructionMethod
        {
            get { return _method; }
            // The change is reported under the name MedDestructionMethod.
            set { SetPropertyValue(ref _method, value, nameof(MedDestructionMethod)); }
        }
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>Assigns a specific GUID to this disposition method.</summary>
        /// <param name="newGuid">The GUID string to assign.</param>
        protected void SetGuid(string newGuid)
        {
            // A string that is not a GUID throws FormatException. Any non-empty value makes
            // NHibernate treat the instance as already saved, because the unsaved value is the
            // empty Guid.
            _guid = new Guid(newGuid);
        }
        #endregion

        #region Business Rules

        /// <summary>Declares business validation rules. The base has no rules.</summary>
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
        /// DispositionMethod. All fields are registered in the
        /// <see cref="SerializationInfo"/> package via
        /// <see cref="GetOrSet{T}"/>.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Keys come from nameof, so a field rename changes the key that is exchanged.
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_method), ref _method, getState);
        }
        #endregion
    }
}
