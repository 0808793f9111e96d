/*
 * Represents one stock medication inventory line: name, strength, controlled and inventory flags,
 * give units, current quantity and cycle usage. It implements InventoryInfoInterface with fixed
 * answers for the patient-related members: the resident is always "All Patients", the patient GUID
 * is Guid.Empty, the treatment GUID is the item's own Guid, and Type is StockInventory. After
 * loading, two paths change state. UpdateCurrentQuantity shifts the quantity and raises
 * PropertyChanged for CurrentQuantity. The public ManualCount setter stores a value without
 * raising any event.
 */
using System;
using System.ComponentModel;
using System.Data;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class StockInventoryInfo : ReadOnlyBase<StockInventoryInfo>, INotifyPropertyChanged, InventoryInfoInterface
    {
        #region Events
        /// <summary>
        /// The attribute applies to the event's backing field, so subscribers are not serialized;
        /// after transfer the event starts with no handlers.
        /// </summary>
        [field: DortaRex.GalsaNex.Core.Serialization.Mobile.NonMobileSerialized]
        public event PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Fields
        string _medicationName;
        string _drugStrength;
        bool _isControlled;
        bool _isInventoryItem;
        string _giveUnits;
        decimal _currentQuantity;
        decimal _cycleUsage;
        /// <summary>
        /// new Guid() is Guid.Empty; the reader constructor overwrites it with the row's Guid
        /// column.
        /// </summary>
        Guid _guid = new Guid();
        decimal? _manualCount = null;
        #endregion

        #region Properties
        /// <summary>
        /// E.g. "Aceteaminophen 500mg IV"
        /// </summary>
        public string MedicationName { get { return _medicationName; } private set { _medicationName = value; } }
        /// <summary>
        /// E.g. "Aceteaminophen 100-20mg / ml 1 ml (Ivy)"
        /// </summary>
        public string DrugStrength { get { return _drugStrength; } private set { _drugStrength = value; } }
        public bool IsControlled { get { return _isControlled; } private set { _isControlled = value; } }
        public bool IsInventoryItem { get { return _isInventoryItem; } private set { _isInventoryItem = value; } }
        public string GiveUnits { get { return _giveUnits; } private set { _giveUnits = value; } }
        /// <summary>
        /// Returns the same placeholder text for every item.
        /// </summary>
        public string HiddenValue { get { return "..."; } }
        public decimal CurrentQuantity { get { return _currentQuantity; } private set { _currentQuantity = value; } }
        public decimal CycleUsage { get { return _cycleUsage; } private set { _cycleUsage = value; } }
        public Guid Guid { get { return _guid; } private set { _guid = value; } }
        public string ResidentFullName { get { return "All Patients"; } }
        /// <summary>
        /// Uses the item's own Guid as the treatment GUID, so each stock line reports a distinct
        /// value through the interface.
        /// </summary>
        public Guid TreatmentGUID { get { return Guid; } }
        public Guid PatientGUID { get { return Guid.Empty; } }
        public InventoryTypes Type { get { return InventoryTypes.StockInventory; } }
        /// <summary>
        /// Null until a count is entered. Unlike the other properties its setter is public, and it
        /// raises no PropertyChanged.
        /// </summary>
        public decimal? ManualCount
        {
            get { return _manualCount; }
            set { _manualCount = value; }
        }
        #endregion


        protected override object GetIdValue()
        {
            return Guid;
        }

        #region Constructors and Factory Methods
        private StockInventoryInfo() { }

        /// <summary>
        /// The columns read here must all be present in the row, including the two booleans and the
        /// two decimals.
        /// </summary>
        public StockInventoryInfo(SafeDataReader dr)
        {
            Guid = dr.GetGuid("Guid");
            MedicationName = dr.GetString("MedicationName");
            DrugStrength = dr.GetString("DrugStrength");
            IsControlled = dr.GetBoolean("IsControlled");
            IsInventoryItem = dr.GetBoolean("IsInventoryItem");
            GiveUnits = dr.GetString("GiveUnits");
            CurrentQuantity = dr.GetDecimal("CurrentQuantity");
            CycleUsage = dr.GetDecimal("CycleUsage");
        }
        #endregion

        #region Public Functions

        /// <summary>
        /// Updates strictly the current quantity by ammount and fires property changed
        /// </summary>
        /// <param name="byValue">May be Negative</param>
        public void UpdateCurrentQuantity(decimal byValue)
        {
            // Adds the delta; for example, a quantity of 10 with byValue -2.5 becomes 7.5. No
            // lower bound is checked, so the result can go below zero.
            this.CurrentQuantity += byValue;
            // The null check skips notification when no handler is attached, since invoking a null
            // event would throw.
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs("CurrentQuantity"));
        }
        #endregion

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_medicationName", ref _medicationName, getState);
            GetOrSet(info, "_drugStrength", ref _drugStrength, getState);
            GetOrSet(info, "_isControlled", ref _isControlled, getState);
            GetOrSet(info, "_isInventoryItem", ref _isInventoryItem, getState);
            GetOrSet(info, "_giveUnits", ref _giveUnits, getState);
            GetOrSet(info, "_currentQuantity", ref _currentQuantity, getState);
            GetOrSet(info, "_cycleUsage", ref _cycleUsage, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            // A manual count entered before transfer is carried along with the loaded values.
            GetOrSet(info, "_manualCount", ref _manualCount, getState);
        }


    }
}
