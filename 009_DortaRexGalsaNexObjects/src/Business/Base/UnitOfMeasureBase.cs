using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for unit-of-measure entities. This base class
    /// provides the identity (<c>Guid</c> via comb-GUID generator) and the
    /// <c>UnitOfMeasureDescription</c> string property. The discriminator
    /// column (<c>UnitOfMeasureType</c>) identifies the concrete subtype.
    /// <para />
    /// Units of measure are stored in the <c>tblUnitOfMeasure</c> table.</summary>
    /// <typeparam name="T">The concrete unit-of-measure type (CRTP /
    /// curiously recurring template pattern).</typeparam>
    [Serializable]
    [Class(0, Table = "tblUnitOfMeasure", Lazy = false)]
    public abstract class UnitOfMeasureBase<T> : BusinessBase<T>
        where T : BusinessBase<T>
    {
        #region Fields
        // backing Fields
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// This is the optimistic-concurrency version column: a stale Version makes the update fail
        /// rather than overwrite.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        /// <summary>
        /// The discriminator allows only 20 characters, and the description column allows 100.
        /// </summary>
        [Discriminator(3, Column = "UnitOfMeasureType", Type = "String", Length = 20)]
        [Property(4, Column = "UnitOfMeasure", Type = "String", Length = 100, Access = "field")]
        private string _UnitOfMeasureDescription = string.Empty;
        #endregion

        #region Properties
        /// <summary>
        /// This is the unit text stored in the UnitOfMeasure column; a new instance holds "".
        /// </summary>
        public string UnitOfMeasureDescription
        {
            get { return _UnitOfMeasureDescription; }
            // The change is reported under the name "UnitOfMeasure", not under
            // UnitOfMeasureDescription.
            set { SetPropertyValue(ref _UnitOfMeasureDescription, value, "UnitOfMeasure"); }
        }
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            return _guid;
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
        /// UnitOfMeasure. All fields are registered in the
        /// <see cref="SerializationInfo"/> package via
        /// <see cref="GetOrSet{T}"/>.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Keys are the field names through nameof, so a field rename changes the serialized
            // key.
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_UnitOfMeasureDescription), ref _UnitOfMeasureDescription, getState);
        }
        #endregion
    }
}
