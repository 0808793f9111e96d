using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.Business.Base
{
    /// <summary>Abstract base for <c>DispositionReason</c> entities, the reason for
    /// medication destruction. This base class provides the identity
    /// (<c>Guid</c> via comb-GUID generator) and the <c>MedDestructionReason</c>
    /// string property, capped at 100 characters. The discriminator column
    /// (<c>MedDestructionReasonType</c>) identifies the concrete subtype.
    /// <para />
    /// Disposition reasons are stored in the <c>tblMedDestructionReason</c>
    /// table.</summary>
    /// <typeparam name="T">The concrete disposition-reason type (CRTP /
    /// curiously recurring template pattern).</typeparam>
    [Serializable]
    [Class(0, Table = "tblMedDestructionReason", Lazy = false)]
    public abstract class DispositionReasonBase<T> : BusinessBase<T>, IAdminConfigItem
        where T : BusinessBase<T>
    {
        #region Fields
        // backing Fields
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        /// <summary>
        /// This is the optimistic-concurrency version: a stale Version makes the update fail rather
        /// than overwrite the row.
        /// </summary>
        [Version(Name = "_recordVersion", Access = "field", Column = "Version", Type = "Int32")]
        private int _recordVersion;

        /// <summary>
        /// The subtype is stored as a string of up to 30 characters in MedDestructionReasonType.
        /// The ordering numbers place it after Id and Generator.
        /// </summary>
        [Discriminator(3, Column = "MedDestructionReasonType", Type = "String", Length = 30)]
        [Property(4, Column = "MedDestructionReason", Type = "String", Length = 100, Access = "field")]
        private string _reason = string.Empty;
        #endregion

        #region Properties

        /// <summary>Gets or sets the destruction reason. Max 100 characters.</summary>
        public string MedDestructionReason
        {
            get { return _reason; }
            // The change is reported under the name "Reason", not under MedDestructionReason.
            set { SetPropertyValue(ref _reason, value, "Reason"); }
        }
        #endregion

        #region CRUD - overrides

        /// <summary>Returns the identity value, the <c>Guid</c> backing field
        /// mapped to the <c>GUID</c> column.</summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        /// <summary>Assigns a specific GUID to this disposition reason.</summary>
        /// <param name="newGuid">The GUID string to assign.</param>
        protected void SetGuid(string newGuid)
        {
            // Throws FormatException for text that is not a GUID. A non-empty value makes
            // NHibernate treat the instance as already persisted.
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

        #region IAdminConfigItem
        /// <summary>
        /// For the admin configuration interface, Name is the reason text itself; a new instance
        /// returns "".
        /// </summary>
        public string Name => MedDestructionReason;
        #endregion

        #region Data Serialization Methods

        /// <summary>Implements the data-portal serialization contract for
        /// DispositionReason. All fields are registered in the
        /// <see cref="SerializationInfo"/> package via
        /// <see cref="GetOrSet{T}"/>.</summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            // Keys are the field names through nameof, so renaming a field changes the serialized
            // key.
            GetOrSet(info, nameof(_guid), ref _guid, getState);
            GetOrSet(info, nameof(_recordVersion), ref _recordVersion, getState);
            GetOrSet(info, nameof(_reason), ref _reason, getState);
        }
        #endregion
    }
}
