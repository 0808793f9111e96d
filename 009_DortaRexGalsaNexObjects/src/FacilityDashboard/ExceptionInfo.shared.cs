/*
 * Read-only dashboard row for one treatment exception of a resident, built from a single
 * SafeDataReader row. The constructor copies the columns into fields, and the properties format
 * them for display and grouping: the full name as "Last, First", a group key that adds the room,
 * and the scheduled date and time shown as two separate strings. RegisterState carries every field
 * through mobile serialization, including the administered time, so a copy sent across the data
 * portal keeps the whole row.
 */
using System;
using System.Text;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;

namespace DortaRex.GalsaNex.Objects.FacilityDashboard
{
    [Serializable]
    public class ExceptionInfo : ReadOnlyBase<ExceptionInfo>
    {
        #region Private Fields
        private Guid _guid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _description;
        private DateTime _scheduledDateTime;
        private string _exception;
        private DateTime _administeredTime;
        private string _caregiver;
        private string _additionalComments;
        private string _treatmentType;
        #endregion

        #region Constructors

        private ExceptionInfo() { }

        /// <summary>
        /// Columns are read by name, and this reader expects the identifier column to be named
        /// "Guid".
        /// </summary>
        internal ExceptionInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _scheduledDateTime = dr.GetDateTime("ScheduledDateTime");
            _exception = dr.GetString("Exception");
            _administeredTime = dr.GetDateTime("AdministeredTime");
            _caregiver = dr.GetString("Caregiver");
            _additionalComments = dr.GetString("AdditionalComments");
            _treatmentType = dr.GetString("TreatmentType");
        }
        #endregion

        /// <summary>
        /// The row GUID is the identity the base class uses for equality.
        /// </summary>
        protected override object GetIdValue() { return _guid; }

        #region Properties

        public Guid Guid { get { return _guid; } }
        public string RoomNumber { get { return _roomNumber; } }
        public string FirstName { get { return _firstName; } }
        public string LastName { get { return _lastName; } }
        public string Caregiver { get { return _caregiver; } }

        /// <summary>
        /// Built from the LastName and FirstName properties, so "Last" and "First" give "Last,
        /// First".
        /// </summary>
        public string FullName { get { return string.Format("{0}, {1}", LastName, FirstName); } }

        public string Description { get { return _description; } }

        /// <summary>
        /// Shows only the scheduled time; Date shows the scheduled date.
        /// </summary>
        public string Time { get { return TreatmentSchedule.TimeToString(_scheduledDateTime); } }

        public string Exception { get { return _exception; } }

        /// <summary>
        /// Grouping key that puts together the rows for one resident in one room. For example, last
        /// name "Last", first name "First" and room "12" give "Last, First: Rm 12".
        /// </summary>
        public string GroupExpression { get { return string.Format("{0}, {1}: Rm {2}", _lastName, _firstName, _roomNumber); } }

        /// <summary>
        /// Formatted with the dashboard DateFormat, so it pairs with Time to show the full
        /// scheduled moment.
        /// </summary>
        public string Date { get { return _scheduledDateTime.ToString(FacilityDashboardHelper.DateFormat); } }

        public string AdditionalComments { get { return _additionalComments; } }
        public string TreatmentType { get { return _treatmentType; } }
        #endregion

        /// <summary>
        /// Both directions of mobile serialization go through this method. The keys must stay the
        /// same on both ends.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_scheduledDateTime", ref _scheduledDateTime, getState);
            GetOrSet(info, "_exception", ref _exception, getState);
            GetOrSet(info, "_administeredTime", ref _administeredTime, getState);
            GetOrSet(info, "_caregiver", ref _caregiver, getState);
            GetOrSet(info, "_additionalComments", ref _additionalComments, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
        }
    }
}
