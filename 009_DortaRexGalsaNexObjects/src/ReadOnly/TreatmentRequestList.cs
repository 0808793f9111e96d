/*
 * Loads treatment requests into a read-only list of TreatmentRequestItem objects, either for one
 * facility GUID with an optional status and end date, or for one patient. Both static methods
 * build a Criteria and pass it to DataPortal.Fetch, which reaches DataPortal_Fetch. That method
 * binds the criteria values to the parameters of the SQL in the SQLGetTreatmentRequests resource
 * and adds one item per row. Change events are silenced during the load and restored in a finally
 * block.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class TreatmentRequestList : ValmenexHibernateROBusinessListBase<TreatmentRequestList, TreatmentRequestItem>
    {
        /// <summary>
        /// Passes null as the patient GUID; status and endDate go through as given, and endDate is
        /// null when it is omitted.
        /// </summary>
        public static TreatmentRequestList Get(Guid alcGuid, DateTime startDate, RequestStatus? status, DateTime? endDate = null)
        {
            return DataPortal.Fetch<TreatmentRequestList>(new Criteria(alcGuid, null, status, startDate, endDate));
        }

        /// <summary>
        /// Passes Guid.Empty as the facility GUID and null for status and end date, so the patient
        /// GUID and start date are the only values the caller sets.
        /// </summary>
        public static TreatmentRequestList GetForPatient(Guid patGuid, DateTime startDate)
        {
            return DataPortal.Fetch<TreatmentRequestList>(new Criteria(Guid.Empty, patGuid, null, startDate));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                RaiseListChangedEvents = false;

                string query = Resources.SQLGetTreatmentRequests;

                using (var cn = DBMgr.GetDBConnection())
                {

                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = query;
                        // Every criteria value is bound on every call, nulls included. AlcGuid
                        // goes to @FacilityGUID. The status is sent as the text of its enum member
                        // name, or as null when no status was given.
                        Database.BuildCommandParameters(cmd,
                            "@FacilityGUID", criteria.AlcGuid,
                            "@StartDate", criteria.StartDate,
                            "@EndDate", criteria.EndDate,
                            "@PatientGUID", criteria.PatientGuid,
                            "@Status", criteria.Status != null ? criteria.Status.ToString() : null);

                        using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                                Add(new TreatmentRequestItem(dr));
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

        [Serializable]
        public class Criteria : MobileObject
        {
            private Guid _alcGuid;
            private DateTime _startDate;
            private DateTime? _endDate;
            private Guid? _patientGuid;
            private RequestStatus? _status;

            public Guid AlcGuid
            {
                get { return _alcGuid; }
                private set { _alcGuid = value; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
                private set { _startDate = value; }
            }

            public DateTime? EndDate
            {
                get { return _endDate; }
                private set { _endDate = value; }
            }

            public Guid? PatientGuid
            {
                get { return _patientGuid; }
                private set { _patientGuid = value; }
            }

            public RequestStatus? Status
            {
                get { return _status; }
                private set { _status = value; }
            }

            private Criteria() { }

            /// <summary>
            /// The patient GUID and status come before the start date here, unlike the property
            /// order, so positional calls must follow this signature.
            /// </summary>
            public Criteria(Guid alcGuid, Guid? patGuid, RequestStatus? status, DateTime startDate, DateTime? endDate = null)
            {
                AlcGuid = alcGuid;
                PatientGuid = patGuid;
                StartDate = startDate;
                EndDate = endDate;
                Status = status;
            }

            /// <summary>
            /// All five fields are registered by name, including the nullable ones.
            /// </summary>
            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_alcGuid", ref _alcGuid, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_status", ref _status, getState);
            }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
