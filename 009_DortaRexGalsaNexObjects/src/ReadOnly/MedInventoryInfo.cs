/*
 * Holds one medication inventory line for shift-change counting as a read-only object. It has two
 * sources: an NHibernate mapping on tblMedInventory, and a constructor that reads a SafeDataReader
 * row. The stored quantity can be replaced by an offline value through UpdateOfflineQuantity, and
 * a manual count can be entered by the user. The barcode fields and pharmacy codes together form
 * the codes a scan is matched against. RegisterState lists every field by name for mobile
 * serialization.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Text;

using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;
using NHibernate.Mapping.Attributes;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// The class is mapped to tblMedInventory without lazy loading, so NHibernate loads it fully
    /// instead of through a proxy.
    /// </summary>
    [Class(Table = "tblMedInventory", Lazy = false)]
    [Serializable]
    public class MedInventoryInfo : ReadOnlyBase<MedInventoryInfo>, InventoryInfoInterface
    {
        #region Fields

        /// <summary>
        /// NHibernate treats the empty Guid as the "not yet saved" marker and generates comb Guids
        /// for new rows.
        /// </summary>
        [Id(1, Name = "_guid", Column = "GUID", Type = "Guid", Access = "field", UnsavedValue = "{00000000-0000-0000-0000-000000000000}")]
        [Generator(2, Class = "guid.comb")]
        private Guid _guid;

        private Guid _treatmentGUID;
        private decimal _currentQuantity;
        /// <summary>
        /// When this is null, CurrentQuantity falls back to the database value. Once it is set, it
        /// takes precedence.
        /// </summary>
        private decimal? _offlineQuantity;
        private string _residentFullName;
        private string _medicationName;
        /// <summary>
        /// This is null until the user enters a count. MedInventoryList.AllManualValuesEntered
        /// checks it on every row.
        /// </summary>
        private decimal? _manualCount;
        private string _pharmacyRXCode;
        private string _pharmacyAltRXCode;
        private bool _prn;
        private bool _splitted;
        private string _barcode;
        private string _altBarcode;
        private Guid _patientGUID;
        private bool _isControlled;
        private string _drugStrength;
        private string _giveUnits;
        private DateTime dcDate;
        private string _roomNumber;
        private string _sortableRoomNumber;

        #endregion


        #region Constructors

        /* force use of factory methods */
        private MedInventoryInfo()
        {
        }

        /// <summary>
        /// Column names must match the result of the list query. PRN and Splitted are stored as
        /// text and count as true only for exactly "Y". The sortable room number is worked out once
        /// here from the raw room number.
        /// </summary>
        internal MedInventoryInfo(SafeDataReader dr)
        {
            this._guid = dr.GetGuid("GUID");
            this._treatmentGUID = dr.GetGuid("TreatmentGUID");
            this._currentQuantity = dr.GetDecimal("CurrentQuantity");
            this._medicationName = dr.GetString("MedicationName");
            this._residentFullName = dr.GetString("ResidentFullName");
            this._pharmacyRXCode = dr.GetString("PharmacyRXCode");
            this._pharmacyAltRXCode = dr.GetString("AltPharmacyRXCode");
            this._prn = dr.GetString("PRN") == "Y";
            this._splitted = dr.GetString("Splitted") == "Y";
            this._barcode = dr.GetString("BarCode");
            this._altBarcode = dr.GetString("AltBarCode");
            this._patientGUID = dr.GetGuid("PatientGUID");
            this._isControlled = dr.GetBoolean("IsControlled");
            this._drugStrength = dr.GetString("DrugStrength");
            this._giveUnits = dr.GetString("GiveUnits");
            this.dcDate = dr.GetDateTime("DcDate");
            this._roomNumber = dr.GetString("RoomNumber");
            this._sortableRoomNumber = Patient.GetRoomSortString(this._roomNumber);
        }

        protected override object GetIdValue()
        {
            // Rows without a stored Guid fall back to the integer hash of resident name,
            // medication name and treatment Guid joined together. Equal identity then depends on
            // those three values alone.
            if (_guid == Guid.Empty)
            {
                return (this._residentFullName + this._medicationName + this._treatmentGUID.ToString()).GetHashCode();
            }
            return this._guid;
        }

        #endregion


        #region Properties

        public Guid MedInventoryGUID
        {
            get => this._guid;
            internal set
            {
                this._guid = value;
            }
        }
        public Guid TreatmentGUID => this._treatmentGUID;
        public decimal CurrentQuantity
        {
            // An offline quantity, once set, hides the fetched quantity entirely, even when it is
            // zero.
            get => this._offlineQuantity ?? this._currentQuantity;
        }
        public void UpdateOfflineQuantity(decimal value)
        {
            // MedInventoryList calls this after a fetch for rows whose treatment Guid matches an
            // offline inventory entry.
            this._offlineQuantity = value;
        }
        public string MedicationName => this._medicationName;
        public string ResidentFullName => this._residentFullName;
        public decimal? ManualCount
        {
            get => this._manualCount;
            set
            {
                this._manualCount = value;
            }
        }
        public string HiddenValue => "...";
        /// <summary>
        /// The barcodes, the alternate barcode and both pharmacy codes are gathered on each read,
        /// and IsBarcodeMatch checks a scan against them.
        /// </summary>
        public string[] Barcodes => PickListItem.CollectCodes(this._barcode, this._altBarcode, this.PharmacyRXCode, this.PharmacyAltRXCode);
        public string PharmacyRXCode => this._pharmacyRXCode;
        public string PharmacyAltRXCode => this._pharmacyAltRXCode;
        public bool IsDiscontinued
        {
            get
            {
                // Discontinuation is checked against the current local time on every read, so the
                // same object can turn from active to discontinued while it is in use.
                return dcDate < DateTime.Now;
            }
        }
        public string DcDate
        {
            get
            {
                // Active lines show an empty string. Discontinued ones show the date as a
                // two-digit day, the short month name and a four-digit year, joined by hyphens.
                return IsDiscontinued ? string.Format("{0:dd-MMM-yyyy}", dcDate) : String.Empty;
            }
        }
        public bool PRN => this._prn;
        public string PRNValue
        {
            get
            {
                // Split takes precedence over the PRN flag, so a split PRN line shows "Split" and
                // not "Y".
                if (this._splitted)
                {
                    return "Split";
                }
                return this._prn ? "Y" : "N";
            }
        }
        public Guid PatientGUID => this._patientGUID;
        public bool IsControlled => this._isControlled;
        public bool IsBarcodeMatch(string scannedString)
        {
            return PickListItem.IsBarcodeMatch(scannedString, this.Barcodes);
        }
        public string DrugStrength => this._drugStrength;
        public string GiveUnits => this._giveUnits;
        public InventoryTypes Type => InventoryTypes.MedInventory;
        public string RoomNumber => this._roomNumber;
        public string SortableRoomNumber => this._sortableRoomNumber;

        #endregion


        #region Methods

        #region Mobile Stuff

        /// <summary>
        /// Base state is registered first, and then every field under a key equal to its name. The
        /// same method covers both directions through getState. Because the offline quantity and
        /// the manual count are listed too, they travel with the object along with the fetched
        /// data.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentGUID", ref _treatmentGUID, getState);
            GetOrSet(info, "_currentQuantity", ref _currentQuantity, getState);
            GetOrSet(info, "_offlineQuantity", ref _offlineQuantity, getState);
            GetOrSet(info, "_residentFullName", ref _residentFullName, getState);
            GetOrSet(info, "_medicationName", ref _medicationName, getState);
            GetOrSet(info, "_manualCount", ref _manualCount, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_pharmacyAltRXCode", ref _pharmacyAltRXCode, getState);
            GetOrSet(info, "_prn", ref _prn, getState);
            GetOrSet(info, "_splitted", ref _splitted, getState);
            GetOrSet(info, "_barcode", ref _barcode, getState);
            GetOrSet(info, "_altBarcode", ref _altBarcode, getState);
            GetOrSet(info, "_patientGUID", ref _patientGUID, getState);
            GetOrSet(info, "_isControlled", ref _isControlled, getState);
            GetOrSet(info, "_drugStrength", ref _drugStrength, getState);
            GetOrSet(info, "_giveUnits", ref _giveUnits, getState);
            GetOrSet(info, "dcDate", ref dcDate, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_sortableRoomNumber", ref _sortableRoomNumber, getState);
        }

        #endregion


        #endregion
    }
}
