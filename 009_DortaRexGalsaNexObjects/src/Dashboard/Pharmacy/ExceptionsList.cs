/*
 * Loads read-only treatment-exception rows for a pharmacy dashboard and exposes them as display
 * strings. ExceptionsList.Get packs a pharmacy id, a center guid and a date range into a
 * PharmacyCriteria and passes it to DataPortal.Fetch, which routes to DataPortal_Fetch. That
 * method fills the SQL resource's placeholder with the need-review clause, binds the parameters,
 * and builds one ExceptionInfo per reader row. Each ExceptionInfo copies its columns once in its
 * constructor and afterwards only formats them. RegisterState names the same fields for
 * serialization.
 */
#region

using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Dashboard.Helper;

#endregion

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
    [Serializable()]
    public class ExceptionInfo : ReadOnlyBase<ExceptionInfo>
    {
        /// <summary>
        /// Names of the properties the dashboard grids bind their columns to.
        /// </summary>
        public static class Prop
        {
            /// <summary>
            /// Each constant uses nameof, so renaming a property changes the binding name at
            /// compile time instead of leaving a grid column bound to a name that no longer exists.
            /// </summary>
            public const string AlcName = nameof(ExceptionInfo.AlcName);
            public const string GroupExpression = nameof(ExceptionInfo.GroupExpression);
            public const string FullName = nameof(ExceptionInfo.FullName);
            public const string Description = nameof(ExceptionInfo.Description);
            public const string Time = nameof(ExceptionInfo.Time);
            public const string Date = nameof(ExceptionInfo.Date);
            public const string Exception = nameof(ExceptionInfo.Exception);
            public const string Caregiver = nameof(ExceptionInfo.Caregiver);
        }

        #region Variables & Properties

        #region Private

        /// <summary>
        /// The row key: GetIdValue returns it, so it identifies the item inside ExceptionsList.
        /// </summary>
        private Guid _guid;
        private string _roomNumber;
        private string _firstName;
        private string _lastName;
        private string _description;
        private DateTime _scheduledDateTime;
        private string _exception;
        private DateTime _administeredTime;
        private string _caregiver;
        private string _alcName;

        #endregion

        #region Public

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

        public string Caregiver
        {
            get { return _caregiver; }
        }

        /// <summary>
        /// Formats as "Last, First"; for example, LastName "Doe" and FirstName "Jane" give "Doe,
        /// Jane".
        /// </summary>
        public string FullName
        {
            get { return string.Format("{0}, {1}", LastName, FirstName); }
        }

        public string Description
        {
            get { return _description; }
        }

        /// <summary>
        /// Shows the scheduled time; Date below shows the scheduled date.
        /// </summary>
        public string Time
        {
            // Formatting is delegated to TreatmentSchedule.TimeToString, and the value is the
            // scheduled date-time, not _administeredTime.
            get { return TreatmentSchedule.TimeToString(_scheduledDateTime); }
        }

        public string Exception
        {
            get { return _exception; }
        }

        public string GroupExpression
        {
            // Rows with the same resident and room produce an identical string, such as "Doe,
            // Jane: Rm 12", so a grid grouping on this property puts them under one header.
            get { return string.Format("{0}, {1}: Rm {2}", _lastName, _firstName, _roomNumber); }
        }

        public string Date
        {
            // Uses FacilityDashboardHelper.DateFormat, the same format OrderExpiringSoonInfo uses
            // for its dates.
            get { return _scheduledDateTime.ToString(FacilityDashboardHelper.DateFormat); }
        }

        public string AlcName
        {
            get { return _alcName; }
        }

        #endregion

        #endregion

        #region Constructor

        /// <summary>
        /// Creates an instance of the <see cref="ExceptionInfo"/> type
        /// </summary>
        private ExceptionInfo()
        {
        }


        /// <summary>
        /// Creates an instance of the <see cref="ExceptionInfo"/> type
        /// </summary>
        /// <param name="dr">The data reader allowing the object to
        /// populate itself.</param>
        internal ExceptionInfo(SafeDataReader dr)
        {
            // The reader looks columns up by name, so each string here must match an alias in the
            // SQL resource text.
            _guid = dr.GetGuid("Guid");
            _roomNumber = dr.GetString("RoomNumber");
            _firstName = dr.GetString("FirstName");
            _lastName = dr.GetString("LastName");
            _description = dr.GetString("Description");
            _scheduledDateTime = dr.GetDateTime("ScheduledDateTime");
            _exception = dr.GetString("Exception");
            _administeredTime = dr.GetDateTime("AdministeredTime");
            _caregiver = dr.GetString("Caregiver");
            _alcName = dr.GetString("AlcName");
        }

        #endregion

        #region Business Logic  /  BO Implementations

        /// <summary>
        /// Returns the key on which the item is to be uniquely identified
        /// within its collection.
        /// </summary>
        protected override object GetIdValue()
        {
            return _guid;
        }

        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            // The same method serves both directions: getState selects whether values are written
            // to or read from info. Each key string must therefore stay identical across both
            // passes. The base call registers inherited state first.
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
            GetOrSet(info, "_alcName", ref _alcName, getState);
        }

        #endregion
    }

    [Serializable()]
    public class ExceptionsList : ValmenexHibernateROBusinessListBase<ExceptionsList, ExceptionInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Gets the exceptions list
        /// </summary>
        /// <returns>A <see cref="ExceptionsList"></see> collection containing all of the exceptions.</returns>
        public static ExceptionsList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate)
        {
            // The criteria object carries all four filters through the data portal into
            // DataPortal_Fetch.
            var criteria = new PharmacyCriteria(pharmacyId, alcGuid, startDate, endDate);

            return DataPortal.Fetch<ExceptionsList>(criteria);
        }

        #endregion

        #region Data Access

        /// <summary>
        /// Load the exceptions from database
        /// </summary>
        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                // Stops a list-changed notification for every added row while loading; the finally
                // block turns events back on even if the query throws.
                RaiseListChangedEvents = false;

                using (var cn = DBMgr.GetDBConnection())
                {
                    using (var cm = cn.CreateCommand())
                    {
                        var c = (PharmacyCriteria)criteria;

                        cm.CommandType = System.Data.CommandType.Text;
                        // The %whereClause% token in the SQL resource is replaced with the text
                        // from TreatmentReview.GetNeedReviewClause before the command runs.
                        cm.CommandText = Properties.Resources.SQLGetPharmacyTreatmentExceptionsList.Replace("%whereClause%", TreatmentReview.GetNeedReviewClause());
                        // The array alternates parameter name and value. A pharmacy id of 0 and an
                        // empty guid are sent as DBNull rather than as 0 or Guid.Empty. For
                        // example, PharmacyId 0 binds @PharmacyId to NULL.
                        Utils.Database.BuildCommandParameters(cm, new object[] { "@PharmacyId", c.PharmacyId != 0 ? (object)c.PharmacyId : DBNull.Value, "@AssistedLivingCenterGuid", c.AlcGuid != Guid.Empty ? (object)c.AlcGuid : DBNull.Value, "@StartDate" , c.StartDate, "@EndDate" , c.EndDate });

                        using (var dr = new SafeDataReader(cm.ExecuteReader()))
                        {
                            // The list is writable only for the Add loop and is made read-only
                            // again once all rows are added.
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                var orderEntry = new ExceptionInfo(dr);

                                Add(orderEntry);
                            }
                            IsReadOnly = true;
                        }
                    }

                    cn.Close();
                }
            }
            finally
            {
                RaiseListChangedEvents = true;
            }
        }

        #endregion
    }
}
