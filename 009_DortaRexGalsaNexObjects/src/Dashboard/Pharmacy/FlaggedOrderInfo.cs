/*
 * Holds one flagged order row for the pharmacy dashboard, built from a SafeDataReader row and
 * serialized as a MultiServerItem. The reader fills every field except the ALC name. That name
 * stays null until LoadAlc is called with the matching AssistedLivingCenter. Display properties
 * such as FullName and GroupExpression are formatted from the stored names and room each time they
 * are read.
 */
using System;
using System.Drawing;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    /// <summary>
    /// One red-flagged order of the pharmacy dashboard: the resident, the order and its import
    /// notes, grouped by facility. The facility name comes from LoadAlc.
    /// </summary>
    [Serializable]
    public class FlaggedOrderInfo : MultiServerItem<FlaggedOrderInfo>
    {
        private Guid _treatmentGuid;
        private int _alcId;
        private string _alcName;
        private string _firstName;
        private string _lastName;
        private string _roomNumber;
        private string _description;
        private string _pharmacyRXCode;
        private string _importNotes;

        private FlaggedOrderInfo() { }

        /// <summary>
        /// Columns are read by name. _alcName is not among them, so it is left for LoadAlc.
        /// </summary>
        internal FlaggedOrderInfo(SafeDataReader dr)
        {
            _treatmentGuid = dr.GetGuid("TreatmentGuid");
            _alcId = dr.GetInt32("AlcId");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _roomNumber = dr.GetString("RoomNumber");
            _description = dr.GetString("Description");
            _pharmacyRXCode = dr.GetString("PharmacyRXCode");
            _importNotes = dr.GetString("ImportNotes");
        }

        public int AlcId { get { return _alcId; } }
        public string AlcName { get { return _alcName; } }
        /// <summary>
        /// Every row returns the same Flag image from the resources.
        /// </summary>
        public Image FlagPicture { get { return Properties.Resources.Flag; } }
        public string FullName { get { return string.Format("{0}, {1}", _lastName, _firstName); } }
        /// <summary>
        /// A two-line group caption. For example, last name X, first name Y and room 12 give "X,
        /// Y", then a line break, then " - Rm 12".
        /// </summary>
        public string GroupExpression { get { return string.Format("{0}, {1}\r\n - Rm {2}", _lastName, _firstName, _roomNumber); } }
        public string Description { get { return _description; } }
        public string PharmacyRXCode { get { return _pharmacyRXCode; } }
        public string ImportNotes { get { return _importNotes; } }

        /// <summary>
        /// Takes the facility's name for the row.
        /// </summary>
        internal void LoadAlc(AssistedLivingCenter alc)
        {
            // A null ALC leaves an empty name rather than null.
            _alcName = alc == null ? string.Empty : alc.Name;
        }

        /// <summary>
        /// Rows are identified by the order's guid, so two rows for the same order share an id.
        /// </summary>
        protected override object GetIdValue()
        {
            return _treatmentGuid;
        }

        /// <summary>
        /// _alcName is registered too, so a name set by LoadAlc before transfer survives it.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_alcId", ref _alcId, getState);
            GetOrSet(info, "_alcName", ref _alcName, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_pharmacyRXCode", ref _pharmacyRXCode, getState);
            GetOrSet(info, "_importNotes", ref _importNotes, getState);
        }
    }
}
