/*
 * Holds one import provider row from tblImportProvider. Each row has a provider name, the GUID of
 * the owning import settings, and three integer bit sets for supported methods and for order and
 * patient change fields. Objects are created as children through CreateChild and identified by a
 * GUID that the guid.comb generator supplies on insert. Supports tests bits of SupportedMethods,
 * and MarkNew returns the object to the new state and clears its settings link. RegisterState
 * copies every mapped field for the serializer.
 */
using System;

using NHibernate.Mapping.Attributes;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Extensions;
using DortaRex.GalsaNex.Core.Sql;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable()]
    [Class(Table = "tblImportProvider", Lazy=false)]
    [MapToDatabase(DBConnectionGroup.Default)]
    public class ImportProvider : BusinessBase<ImportProvider>
    {
        #region Business Methods

        [Id(0, Name = "_GUID", Type = "Guid", Column="GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field")]
        [Generator(1, Class = "guid.comb")]
        private Guid _GUID;

        [Property(Column = "ImportSettingsGUID", Type = "Guid", Access = "field")]

        private Guid _importSettingsGuid;

        /// <summary>
        /// Bit set of import methods; ImportProviders refuses to save a list in which two providers
        /// share any of these bits.
        /// </summary>
        [Property(Column = "SupportedMethods", Type = "Int32", Access = "field")]
        private int _supportedMethods;

        [Property(Column = "OrderChangeFields", Type = "Int32", Access = "field")]
        private int _orderChangeFields;

        [Property(Column = "PatientChangeFields", Type = "Int32", Access = "field")]
        private int _patientChangeFields;

        [Property(Column = "ProviderName", Type = "String", Access = "field")]
        private string _providerName = string.Empty;

        protected ImportProvider()
        { /* require use of factory methods */ }

        internal Guid SettingsGuid
        {
            get
            {
                return GetPropertyValue_Fast(this._importSettingsGuid);
            }
            set
            {
                // Writes the field behind the ImportSettingsGUID column; MarkNew clears the same
                // field without going through this setter.
                SetPropertyValue(ref _importSettingsGuid, value, "ImportSettingsGUID", false);
            }
        }

        public string ProviderName
        {
            get
            {
                return GetPropertyValue_Fast(this._providerName);
            }
            set
            {
                SetPropertyValue(ref _providerName, value, "ProviderName");
            }
        }

        public int SupportedMethods
        {
            get
            {
                return GetPropertyValue_Fast(this._supportedMethods);
            }
            set
            {
                SetPropertyValue(ref _supportedMethods, value, "SupportedMethods");
            }
        }

        /// <summary>
        /// Exposes the PatientChangeFields column under a different property name, and the setter
        /// reports the change as "PatientFields"; OrderFields below follows the same pattern.
        /// </summary>
        public int PatientFields
        {
            get
            {
                return GetPropertyValue_Fast(this._patientChangeFields);
            }
            set
            {
                SetPropertyValue(ref _patientChangeFields, value, "PatientFields");
            }
        }

        public int OrderFields
        {
            get
            {
                return GetPropertyValue_Fast(this._orderChangeFields);
            }
            set
            {
                SetPropertyValue(ref _orderChangeFields, value, "OrderFields");
            }
        }

        #endregion

        #region BO Overrides

        /// <summary>
        /// The generated GUID key is the identity the base class uses for this object.
        /// </summary>
        protected override object GetIdValue()
        {
            return this._GUID;
        }

        protected override void AddBusinessRules()
        {
        }

        #endregion

        #region Factory Methods

        /// <summary>
        /// Creates the object through the data portal and marks it as a child, so the owning
        /// ImportProviders list manages it.
        /// </summary>
        internal static ImportProvider CreateChild()
        {
            ImportProvider item = DataPortal.Create<ImportProvider>();
            item.MarkAsChild();
            return item;
        }

        protected override void  DataPortal_Create()
        {
        }

        #endregion

        /// <summary>
        /// True only when every bit of method is also set in SupportedMethods. With
        /// SupportedMethods 6 (binary 110), method 2 gives 2 &amp; 6 = 2 and returns true, while
        /// method 3 gives 3 &amp; 6 = 2 and returns false; method 0 always returns true.
        /// </summary>
        public bool Supports(int method)
        {
            return (method & this.SupportedMethods) == method;
        }

        /// <summary>
        /// Calls the base MarkNew, then clears the settings GUID by writing the field directly,
        /// bypassing SetPropertyValue.
        /// </summary>
        internal void MarkNew()
        {
            base.MarkNew();

            _importSettingsGuid = Guid.Empty;

        }

        /// <summary>
        /// Registers the base state, then every mapped field; the key strings must stay stable to
        /// read state written earlier.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);

            GetOrSet(info, "_GUID", ref _GUID, getState);
            GetOrSet(info, "_importSettingsGuid", ref _importSettingsGuid, getState);
            GetOrSet(info, "_providerName", ref _providerName, getState);
            GetOrSet(info, "_supportedMethods", ref _supportedMethods, getState);
            GetOrSet(info, "_orderChangeFields", ref _orderChangeFields, getState);
            GetOrSet(info, "_patientChangeFields", ref _patientChangeFields, getState);
        }
    }
}
