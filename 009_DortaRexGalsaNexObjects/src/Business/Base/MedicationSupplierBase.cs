using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for <c>MedicationSupplier</c> entities.
    /// This base class provides the identity (<c>Guid</c> via comb-GUID
    /// generator) and the <c>MedicationSupplier</c> name, mapped with a
    /// length of 100 characters. The discriminator column
    /// (<c>MedicationSupplierType</c>) identifies the concrete subtype.
    /// <para />
    /// Medication suppliers are stored in the <c>tblMedicationSupplier</c>
    /// table.</summary>
    /// <typeparam name="T">The concrete medication-supplier type (CRTP /
    /// curiously recurring template pattern).</typeparam>
    [Serializable]
    [Class(0, Table = "tblMedicationSupplier", Lazy = false)]
    public abstract class MedicationSupplierBase<T> : BusinessBase<T>
        where T : BusinessBase<T>
    {
        #region Fields
        // backing Fields
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// This is the optimistic-concurrency version column: an update against a changed row fails
        /// instead of overwriting it.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        /// <summary>
        /// Subtypes are told apart by MedicationSupplierType, up to 30 characters. The supplier
        /// name column holds up to 100.
        /// </summary>
        [Discriminator(3, Column = "MedicationSupplierType", Type = "String", Length = 30)]
        [Property(4, Column = "MedicationSupplier", Type = "String", Length = 100, Access = "field")]
        private string _medicationSupplier = string.Empty;
        #endregion

        #region Properties

        /// <summary>Gets or sets the name of the medication supplier.
        /// Max 100 characters.</summary>
        public string MedicationSupplier
        {
            get { return _medicationSupplier; }
            // The change is reported under the name "Supplier", not under MedicationSupplier.
            set { SetPropertyValue(ref _medicationSupplier, value, "Supplier"); }
        }
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>Assigns a specific GUID to this medication supplier.</summary>
        /// <param name="newGuid">The GUID string to assign.</param>
        protected void SetGuid(string newGuid)
        {
            // Throws FormatException for non-GUID text. A non-empty value means NHibernate treats
            // the object as already saved.
            _guid = new Guid(newGuid);
        }
        #endregion

        #region Factory Methods
        /// <summary>Returns the supplier name.</summary>
        /// <returns>The <c>MedicationSupplier</c> string value.</returns>
        public override string ToString()
        {
            // Displays as the supplier name, so a new instance shows as "".
            return MedicationSupplier;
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
        /// MedicationSupplier. All fields are registered in the
        /// <see cref="SerializationInfo"/> package via
        /// <see cref="GetOrSet{T}"/>.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Keys come from nameof, so a field rename changes the serialized key.
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_medicationSupplier), ref _medicationSupplier, getState);
        }
        #endregion
    }
}
