/*
 * Holds one treatment row for a batch reorder screen. The internal constructor fills it once from
 * a data reader while BatchReorderList fetches. After loading, only ReorderQuantity and Reorder
 * can be changed by callers; every other value is read-only. Info and LastReorderDate turn stored
 * values into display text. RegisterState copies every field in and out under its own name, so the
 * whole state can be serialized and restored.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using System;
using System.Drawing;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// Represents a treatment that can be reordered in a batch.
    /// </summary>
    [Serializable()]
    public class BatchReorderInfo : ReadOnlyBase<BatchReorderInfo>
    {
        #region Private Fields
        /// <summary>
        /// Not read from the data reader, so it starts at zero for every loaded row until a caller
        /// sets ReorderQuantity.
        /// </summary>
        private decimal _reorderQuantity = 0;
        /// <summary>
        /// The data reader constructor sets this to true, so every fetched row starts out marked
        /// for reorder.
        /// </summary>
        private bool _reorder = false;
        private Guid _treatmentGuid;
        private DateTime? _lastReorder;
        private DateTime _endDate;
        private DateTime? _endDateOverride;
        private DateTime _endDateActual;
        private string _description;
        private string _drugStrength;
        private string _drugForm;
        private string _barCode;
        private string _altBarCode;
        private string _pharmacyRXCode;
        private string _pharmacyUniqueId;
        private Guid _patientGuid;
        private bool _isControlled;
        private bool _prn;
        private string _instructions;
        private decimal? _currentQuantity;

        #endregion

        #region Factory Methods

        /// <summary>
        /// Private, so outside code cannot create an empty instance; loaded objects come from the
        /// data reader constructor.
        /// </summary>
        private BatchReorderInfo()
        {
            /* require use of factory method */
        }

        /// <summary>
        /// Reads one row of the batch reorder query and is called by BatchReorderList once per row,
        /// with the reader already positioned on that row. The column names used here must match
        /// the names in the query text kept in the resources.
        /// </summary>
        internal BatchReorderInfo(SafeDataReader dr)
        {
            _treatmentGuid = dr.GetGuid("GUID");
            _lastReorder = dr.GetValue("LastReorder") == default(DBNull) ? (DateTime?)null : dr.GetDateTime("LastReorder");
            _description = dr.GetString("Description");
            _drugStrength = dr.GetString("DrugStrength");
            _drugForm = dr.GetString("DrugForm");
            _barCode = dr.GetString("BarCode");
            _altBarCode = dr.GetString("AltBarCode");
            _pharmacyRXCode = dr.GetString("PharmacyRXCode");
            _pharmacyUniqueId = dr.GetString("PharmacyUniqueId");
            _patientGuid = dr.GetGuid("PatientGuid");
            _endDateOverride = dr.GetValue("EndDateOverride") == default(DBNull) ? (DateTime?)null : dr.GetDateTime("EndDateOverride");
            _endDate = dr.GetDateTime("EndDate");
            _endDateActual = dr.GetDateTime("EndDateActual");
            _isControlled = dr.GetBoolean("IsControlled");
            // PRN is stored as text and only the exact string "Y" gives true; "y", "N", an empty
            // string or any other value give false.
            _prn = dr.GetString("PRN") == "Y";
            _instructions = dr.GetString("Instructions");
            _currentQuantity = dr.GetDecimal("CurrentQuantity");
            // Every loaded row starts marked for reorder; a caller can clear the flag through the
            // Reorder property.
            _reorder = true;
        }
        #endregion

        #region Properties
        public decimal ReorderQuantity
        {
            get { return _reorderQuantity; }
            set { _reorderQuantity = value; }
        }
        public bool Reorder
        {
            get { return _reorder; }
            set { _reorder = value; }
        }
        /// <summary>
        /// Returns the short date of LastReorder in the current culture's format, or an empty
        /// string when no reorder date was loaded.
        /// </summary>
        public string LastReorderDate
        {
            get
            {
                if (!LastReorder.HasValue)
                    return "";
                else
                    return LastReorder.Value.ToShortDateString();
            }
        }
        /// <summary>
        /// Builds a tag from the two flags: controlled and PRN gives "CTRLD PRN", controlled alone
        /// gives "CTRLD", PRN alone gives "PRN", and neither gives an empty string. The combined
        /// case is tested first because either single test would also match it.
        /// </summary>
        public string Info
        {
            get
            {
                if (IsControlled && PRN)
                    return "CTRLD PRN";
                else if (IsControlled)
                    return "CTRLD";
                else if (PRN)
                    return "PRN";
                else
                    return "";
            }
        }
        public Guid TreatmentGuid
        {
            get { return _treatmentGuid; }
        }
        public DateTime? LastReorder
        {
            get { return _lastReorder; }
        }
        public DateTime EndDate
        {
            get { return _endDate; }
        }
        public DateTime? EndDateOverride
        {
            get { return _endDateOverride; }
        }
        public DateTime EndDateActual
        {
            get { return _endDateActual; }
        }
        public string Description
        {
            get { return _description; }
        }
        public string DrugStrength
        {
            get { return _drugStrength; }
        }
        public string DrugForm
        {
            get { return _drugForm; }
        }
        public string BarCode
        {
            get { return _barCode; }
        }
        public string AltBarCode
        {
            get { return _altBarCode; }
        }
        public string PharmacyRXCode
        {
            get { return _pharmacyRXCode; }
        }
        public string PharmacyUniqueId
        {
            get { return _pharmacyUniqueId; }
        }
        public Guid PatientGuid
        {
            get { return _patientGuid; }
        }
        public bool IsControlled
        {
            get { return _isControlled; }
        }
        public bool PRN
        {
            get { return _prn; }
        }
        public string Instructions
        {
            get { return _instructions; }
        }
        public decimal? CurrentQuantity
        {
            get { return _currentQuantity; }
        }
        /// <summary>
        /// Gets the information icon.
        /// </summary>
        public Image InfoImage
        {
            get { return Properties.Resources.info_small; }
        }
        #endregion

        #region Overrides
        /// <summary>
        /// Uses the treatment guid as this object's identity value.
        /// </summary>
        protected override object GetIdValue()
        {
            return TreatmentGuid;
        }

        /// <summary>
        /// Writes each field into info or reads it back, depending on getState. A field added to
        /// the class needs its own line here to be carried, and each key string must be the same in
        /// both directions.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_reorderQuantity", ref _reorderQuantity, getState);
            this.GetOrSet(info, "_reorder", ref _reorder, getState);
            this.GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            this.GetOrSet(info, "_lastReorder", ref _lastReorder, getState);
            this.GetOrSet(info, "_endDate", ref _endDate, getState);
            this.GetOrSet(info, "_endDateOverride", ref _endDateOverride, getState);
            this.GetOrSet(info, "_endDateActual", ref _endDateActual, getState);
            this.GetOrSet(info, "_description", ref _description, getState);
            this.GetOrSet(info, "_drugStrength", ref _drugStrength, getState);
            this.GetOrSet(info, "_drugForm", ref _drugForm, getState);
            this.GetOrSet(info, "_barCode", ref _barCode, getState);
            this.GetOrSet(info, "_altBarCode", ref _altBarCode, getState);
            this.GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            this.GetOrSet(info, "_pharmacyUniqueId", ref _pharmacyUniqueId, getState);
            this.GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
            this.GetOrSet(info, "_isControlled", ref _isControlled, getState);
            this.GetOrSet(info, "_prn", ref _prn, getState);
            this.GetOrSet(info, "_instructions", ref _instructions, getState);
            this.GetOrSet(info, "_currentQuantity", ref _currentQuantity, getState);
        }
        #endregion
    }
}
