/*
 * Loads the PRNs given for a facility or a cart within a date range, one PRNsGivenInfo per row of
 * the resource query, and can build a copy narrowed to treatment categories. Get passes a Criteria
 * to DataPortal.Fetch. DataPortal_Fetch binds the dates and the scope and reads rows through
 * SafeDataReader. GetFilteredList works in memory on a list that has already been fetched,
 * matching each item's treatment type string against the filter flags. It never changes the list
 * it is called on.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Properties;


namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// PRNsGivenInfo read only.
    /// </summary>
    [Serializable]
    public class PRNsGivenInfo : ReadOnlyBase<PRNsGivenInfo>
    {
        #region Members
        /// <summary>
        /// Read from the row's Guid column and returned by GetIdValue, so the identity comes from
        /// the data rather than being generated.
        /// </summary>
        private Guid _guid;
        private Guid _treatmentGuid;
        private DateTime _administeredTime;
        private string _reasonGiven;
        /// <summary>
        /// Nullable; DosesGivenString shows nothing for both null and zero.
        /// </summary>
        private decimal? _dosesGiven;
        private string _firstName;
        private string _lastName;
        private string _roomNumber;
        private string _description;
        private string _treatmentType;
        private string _results;
        private string _caregiver;

        #endregion Members

        #region Constructors

        private PRNsGivenInfo()
        {
        }

        /// <summary>
        /// Reads one row by column name, so the query must return every column named here. The
        /// reader must already be positioned on a row by Read.
        /// </summary>
        internal PRNsGivenInfo(SafeDataReader dr)
        {
            _guid = dr.GetGuid("Guid");
            _treatmentGuid = dr.GetGuid("TreatmentGuid");
            _administeredTime = dr.GetDateTime("AdministeredTime");
            _reasonGiven = dr.GetString("ReasonGiven");
            _dosesGiven = dr.GetDecimal("DosesGiven");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _treatmentType = dr.GetString("TreatmentType");
            _results = dr.GetString("Results");
            _caregiver = dr.GetString("Caregiver");
        }

        #endregion Constructors

        protected override object GetIdValue()
        {
            return _guid;
        }

        #region Properties

        public Guid Guid
        {
            get { return _guid; }
        }

        public string RoomNumber
        {
            get { return _roomNumber; }
        }

        public string FirstName
        {
            get { return _firstName; }
        }

        public string LastName
        {
            get { return _lastName; }
        }

        public string FullName
        {
            get { return string.Format("{0}, {1}", LastName, FirstName); }
        }

        public string Description
        {
            get { return _description; }
        }

        public string GroupExpression
        {
            // The same name-and-room text as MissedMedInfo's grouping key, for example "X, Y: Rm
            // 12", so residents who share a name but not a room group apart.
            get { return string.Format("{0}, {1}: Rm {2}", _lastName, _firstName, _roomNumber); }
        }

        public string Time
        {
            // Time and Date both derive from the single administered timestamp; there is no end
            // time for a given dose.
            get { return TreatmentSchedule.TimeToString(_administeredTime); }
        }

        public string Date
        {
            get { return _administeredTime.ToString(FacilityDashboardHelper.DateFormat); }
        }

        public Decimal? DosesGiven
        {
            get { return _dosesGiven; }
        }

        public string DosesGivenString
        {
            // Blank when the value is null or numerically zero; 0 and 0.00 are both blank because
            // decimal equality ignores scale. Any other value uses its own ToString, which keeps
            // the stored scale, so 1.50 shows as "1.50".
            get { return _dosesGiven.HasValue && _dosesGiven != 0.0M ? _dosesGiven.ToString() : string.Empty; }
        }

        public string ReasonGiven
        {
            get { return _reasonGiven; }
        }

        public string Results
        {
            get { return _results; }
        }

        public string Caregiver
        {
            get { return _caregiver; }
        }

        public string TreatmentType
        {
            get { return _treatmentType; }
        }

        #endregion Properties

        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            // Every field declared in this class is registered after the base state. A field added
            // to the class needs a matching line here to travel with the object.
            base.RegisterState(info, getState);

            GetOrSet(info, "_guid", ref _guid, getState);
            GetOrSet(info, "_treatmentGuid", ref _treatmentGuid, getState);
            GetOrSet(info, "_administeredTime", ref _administeredTime, getState);
            GetOrSet(info, "_reasonGiven", ref _reasonGiven, getState);
            GetOrSet(info, "_dosesGiven", ref _dosesGiven, getState);
            GetOrSet(info, "_firstName", ref _firstName, getState);
            GetOrSet(info, "_lastName", ref _lastName, getState);
            GetOrSet(info, "_roomNumber", ref _roomNumber, getState);
            GetOrSet(info, "_description", ref _description, getState);
            GetOrSet(info, "_treatmentType", ref _treatmentType, getState);
            GetOrSet(info, "_results", ref _results, getState);
            GetOrSet(info, "_caregiver", ref _caregiver, getState);
        }
    }

    /// <summary>
    /// PRNs given list read only.
    /// </summary>
    [Serializable]
    public class PRNsGivenList : ValmenexHibernateROBusinessListBase<PRNsGivenList, PRNsGivenInfo>
    {
        #region Factory Methods

        public static PRNsGivenList Get(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate)
        {
            // The facility id, guid, cart guid and dates go into a plain Criteria, which
            // DataPortal_Fetch casts back directly.
            return DataPortal.Fetch<PRNsGivenList>(new Criteria(alcId, alcGuid, cartGuid, startDate, endDate));
        }
        #endregion Factory Methods

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // As in the other dashboard lists, per-row change events are suppressed during
                // loading and restored in finally.
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand command = cn.CreateCommand())
                    {
                        Criteria searchCriteria = (Criteria)criteria;

                        command.CommandType = CommandType.Text;
                        command.CommandText = Resources.SQLGetPRNsGivenList;

                        // An empty cart guid and a zero facility id are bound as DBNull, so the
                        // query receives NULL for whichever scope is unset.
                        Database.BuildCommandParameters(command, "@startDate", searchCriteria.StartDate, "@endDate",
                            searchCriteria.EndDate, "@cartGuid",
                            searchCriteria.CartGuid != Guid.Empty ? searchCriteria.CartGuid : (object)DBNull.Value,
                            "@assistedLivingCenterId",
                            searchCriteria.ALCId != 0 ? searchCriteria.ALCId : (object)DBNull.Value);

                        using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                        {
                            // The list is writable only while rows are added and is locked again
                            // before it is returned.
                            IsReadOnly = false;
                            while (dr.Read())
                                this.Add(new PRNsGivenInfo(dr));
                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                this.RaiseListChangedEvents = true;
            }
        }

        /// <summary>
        /// Returns the items whose treatment type falls in one of the categories set in filter. The
        /// result is built from the list already loaded, without another query.
        /// </summary>
        public PRNsGivenList GetFilteredList(Dashboard.Enum.TreatmentFilter filter)
        {
            TreatmentFilter allFilters = TreatmentFilter.ALL;
            // ALL returns this same instance rather than a copy, so the result and the source are
            // one object.
            if (filter == allFilters)
                return this;

            // Any other filter builds a new list. A filter with none of the five category bits set
            // yields an empty list.
            PRNsGivenList filteredList = new PRNsGivenList();
            filteredList.IsReadOnly = false;

            foreach (var item in this)
            {
                // Each item is checked against the categories in order and added at most once, by
                // the first branch whose type substring it contains and whose flag is set. With
                // Medications|Vitals, a type containing "VitalSignTreatment" is kept and one
                // containing only "ADLTreatment" is dropped. Types matching none of the five
                // substrings are never kept.
                if (item.TreatmentType.Contains("MedicationTreatment") && (filter & TreatmentFilter.Medications) == TreatmentFilter.Medications)
                   filteredList.Add(item);
                else if (item.TreatmentType.Contains("PhysicalTreatment") && (filter & TreatmentFilter.PhysicalTreatments) == TreatmentFilter.PhysicalTreatments)
                    filteredList.Add(item);
                else if (item.TreatmentType.Contains("VitalSignTreatment") && (filter & TreatmentFilter.Vitals) == TreatmentFilter.Vitals)
                    filteredList.Add(item);
                else if (item.TreatmentType.Contains("ADLTreatment") && (filter & TreatmentFilter.ADL) == TreatmentFilter.ADL)
                    filteredList.Add(item);
                else if (item.TreatmentType.Contains("Behavior") && (filter & TreatmentFilter.Behavior) == TreatmentFilter.Behavior)
                    filteredList.Add(item);
            }

            // The filtered copy is made read-only again, as the fetched list is.
            filteredList.IsReadOnly = true;
            // The copy holds the same PRNsGivenInfo objects as this list, not new ones.
            return filteredList;
        }

    }
}
