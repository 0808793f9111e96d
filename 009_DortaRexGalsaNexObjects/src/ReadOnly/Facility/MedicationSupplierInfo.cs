/*
 * Describes one medication supplier row of tblMedicationSupplier, mapped by NHibernate attributes
 * that read and write the private fields directly. The getters expose the id, the name and the
 * IsPharmacy flag, and GetIdValue makes the GUID the object's identity. RegisterState moves all
 * four mapped fields.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Facility
{
    [Serializable()]
    [Class(Table = "tblMedicationSupplier", Lazy = false)]
    public class MedicationSupplierInfo : ReadOnlyBase<MedicationSupplierInfo>
    {
        #region Business Properties

        /// <summary>
        /// The guid.comb generator makes ids for new rows, and UnsavedValue tells NHibernate which
        /// id marks an object that has not yet been saved.
        /// </summary>
        [Id(0, Name = "_GUID", Column = "GUID", Type = "Guid", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [Property(2, Column = "MedicationSupplier", Type = "String", Length = 100, Access = "field")]
        private string _medicationSupplier;

        [Property(3, Column = "AssistedLivingCenterGUID", Type = "Guid", Length = 100, Access = "field")]
        private Guid _alcGUID;

        /// <summary>
        /// Unlike the other fields, this one has no leading underscore, and RegisterState uses the
        /// same name, isPharmacy, as its key, so the two must be renamed together.
        /// </summary>
        [Property(4, Column = "IsPharmacy", Type = "Boolean", Access = "field")]
        private bool isPharmacy;

        #region Business Related Properties

        public Guid Guid
        {
            get
            {
                return this._GUID;
            }
        }

        public string MedicationSupplier
        {
            get
            {
                return _medicationSupplier;
            }
        }

        public bool IsPharmacy
        {
            get { return isPharmacy; }
        }
        #endregion
        #endregion

        #region Base Overrides

        protected override object GetIdValue()
        {
            return this._GUID;
        }

        #endregion
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_GUID", ref this._GUID, getState);
            this.GetOrSet(info, "_medicationSupplier", ref this._medicationSupplier, getState);
            this.GetOrSet(info, "_alcGUID", ref this._alcGUID, getState);
            this.GetOrSet(info, "isPharmacy", ref this.isPharmacy, getState);
        }
    }
}
