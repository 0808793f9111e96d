/*
 * Holds a single persisted quantity record per treatment and exposes it read-only, with its
 * columns mapped through NHibernate attributes. Lookups go through DataPortal.Fetch, either by id
 * or by a TreatmentGuid filter. Create passes a CreationCriteria to DataPortal.Create,
 * DataPortal_Create copies the treatment GUID from it, and the new object is saved at once through
 * the private SaveInternal. The public Save override throws. RegisterState copies every field to
 * or from SerializationInfo for mobile transfer.
 */
using System;
using System.Linq;
 
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate.Mapping.Attributes;
 
namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    [Class(Lazy = false, Table = "tblMedInventory")]
    public class MedInventory : BusinessBase<MedInventory>
    {

        #region fields

        /// <summary>
        /// The empty Guid marks an unsaved object, and the guid.comb generator assigns the key on
        /// insert; GetIdValue returns this field as the identity.
        /// </summary>
        [Id(Name = "_GUID", UnsavedValue = "{00000000-0000-0000-0000-000000000000}", Access = "field", Column = "GUID", Type = "Guid"), Generator(1, Class = "guid.comb")]
        protected Guid _GUID = System.Guid.Empty;


        /// <summary>
        /// Unique = true allows at most one row per treatment, so the filter in GetByTreatmentGUID
        /// can match no more than one record.
        /// </summary>
        [Property(Type = "Guid", Access = "field", Column = "TreatmentGUID", NotNull = false, Unique = true)]
        private Guid _treatmentGuid;

        [Property(Type = "Decimal", Column = "CurrentQuantity", Access = "field", NotNull = true)]
        private decimal _currentQuantity;

        [Property(Type = "Timestamp", Access = "field", Column = "LastUpdated", NotNull = false)]
        private DateTime _lastUpdated = MinDateTime;

 
        [Property(Type = "Guid", Access = "field", Column = "LastUpdateContactGUID", NotNull = false)]
        private Guid _lastUpdateContactGUID;

        [Property(Type = "Timestamp", Access = "field", Column = "LastReconciledDateTime", NotNull = false)]
        private DateTime _lastReconciledDateTime = MinDateTime;


        #endregion

        #region Initialize

        /// <summary>
        /// Protected, so instances come from the factory methods and DataPortal, not from callers.
        /// </summary>
        protected MedInventory()

        { /* require use of factory methods */
        }

        protected override object GetIdValue() => this._GUID;

        #endregion

        #region Properties

        internal Guid GUID => this._GUID;

        public Guid TreatmentGUID => _treatmentGuid;

        public decimal CurrentQuantity => _currentQuantity;

        public DateTime LastUpdated => _lastUpdated;

        public Guid LastUpdateContactGUID => _lastUpdateContactGUID;

        public DateTime LastReconciledDateTime => _lastReconciledDateTime;

        #endregion

        #region Factory Methods

        public static MedInventory GetById(Guid medInventoryGuid)
        {
            // An empty id returns null without a round trip to the data portal.
            if (medInventoryGuid == System.Guid.Empty)
        return null;

      return  DataPortal.Fetch<MedInventory>(new IdentityCriteria(typeof(MedInventory), medInventoryGuid));
    }

        public static MedInventory GetInventoryByTreatmentGUID(Guid pateintTreatmentGUID)
        {
            return GetByTreatmentGUID(pateintTreatmentGUID);
        }


        internal static MedInventory GetByTreatmentGUID(Guid treatmentGuid)
        {
            // The criteria carry no id, so the row is picked only by the TreatmentGuid filter.
            var result = DataPortal.Fetch<MedInventory>(new IdentityCriteria(typeof(MedInventory)) { Filter = ExtraFilter.Equals("TreatmentGuid", treatmentGuid) });

            // When no row matches, the fetched object still has an empty _GUID; that case is
            // turned into null.
            return result._GUID == System.Guid.Empty ? null : result;
        }

        internal static MedInventory Create(Guid treatmentGUID)
        {
            // The created object is saved before it is returned, so the caller receives the
            // instance that Save returns.
            return DataPortal.Create<MedInventory>(new CreationCriteria(treatmentGUID)).SaveInternal();
        }

        /// <summary>
        /// Carries the treatment GUID through the data portal to DataPortal_Create; RegisterState
        /// lets it serialize.
        /// </summary>
        [Serializable]
        internal class CreationCriteria : MobileObject
        {
            public Guid TreatmentGuid;

            CreationCriteria() { /* require use of factory methods */ }

            public CreationCriteria(Guid treatmentGuid)
            {
                TreatmentGuid = treatmentGuid;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "TreatmentGuid", ref TreatmentGuid, getState);
            }
        }
 

        /// <summary>
        /// Called with the criteria from Create; any other criteria object leaves _treatmentGuid
        /// empty.
        /// </summary>
        private void DataPortal_Create(object Criteria)
        {
            CreationCriteria crit = Criteria as CreationCriteria;
            if (crit != null)
            {
                this._treatmentGuid = crit.TreatmentGuid;
            }
        }

        /// <summary>
        /// we don't know when save fails or did not happen. So, we move this method to internal-access
        /// so that from the outside world, we have only transition activity to save medpassrecord 
        /// and inventory at the same time
        /// </summary>
        private MedInventory SaveInternal()
        {
            // Calls the base Save directly and so bypasses the throwing override below.
            return base.Save();
        }

        //// Overriden so that this external to this class can't call save().
        public override MedInventory Save()
        {
            // Every call from outside this class fails here; only SaveInternal can persist the
            // object.
            throw new NotSupportedException("This class is readonly and can be saved only by internal system.");
        }

        #endregion

        /// <summary>
        /// The keys must stay the same on both sides, because getState true writes the fields and
        /// false reads them back into the same refs.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_GUID", ref this._GUID, getState);


            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);

            GetOrSet(info, "_currentQuantity", ref _currentQuantity, getState);

            GetOrSet(info, "_lastUpdated", ref _lastUpdated, getState);

            GetOrSet(info, "_lastUpdateContactGUID", ref _lastUpdateContactGUID, getState);

            GetOrSet(info, "_lastReconciledDateTime", ref _lastReconciledDateTime, getState);
        }

        /// <summary>
        /// This static field is set before any instance exists, so the field initialisers of
        /// _lastUpdated and _lastReconciledDateTime can read it.
        /// </summary>
        internal static readonly DateTime MinDateTime = new DateTime(1900, 1, 1);
    }
}
