/*
 * Loads a patient's merged treatment entries from a start date into a read-only list of
 * TreatmentMergedItem objects. Get packs the patient GUID and start date into a Criteria and
 * passes it to DataPortal.Fetch, which reaches DataPortal_Fetch. That method runs the SQL stored
 * in the SQLGetTreatmentMergedList resource, binds @StartDate and @PatientGUID from the criteria,
 * and adds one item per returned row. Change events stay off for the whole load and are restored
 * in a finally block.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Data;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable]
    public class TreatmentMergedList : ValmenexHibernateROBusinessListBase<TreatmentMergedList, TreatmentMergedItem>
    {
        public static TreatmentMergedList Get(Guid patientGuid, DateTime startDate)
        {
            return DataPortal.Fetch<TreatmentMergedList>(new Criteria(patientGuid, startDate));
        }

        private void DataPortal_Fetch(Criteria criteria)
        {
            try
            {
                RaiseListChangedEvents = false;

                // The query text lives in the project resources, so its parameter names must stay
                // @StartDate and @PatientGUID to match the binding below.
                string query = Resources.SQLGetTreatmentMergedList;

                using (var cn = DBMgr.GetDBConnection())
                {

                    using (var cmd = cn.CreateCommand())
                    {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = query;
                        Database.BuildCommandParameters(cmd,
                            "@StartDate", criteria.StartDate,
                            "@PatientGUID", criteria.PatientGuid);

                        using (var dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            // IsReadOnly is lifted only around the Add loop and set again once
                            // every row has been read.
                            IsReadOnly = false;
                            while (dr.Read())
                                Add(new TreatmentMergedItem(dr));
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

        /// <summary>
        /// The class is public so callers can build criteria, but its values are fixed at
        /// construction by the private setters; the parameterless constructor is private.
        /// </summary>
        [Serializable]
        public class Criteria : MobileObject
        {
            private Guid _patientGuid;
            private DateTime _startDate;

            public Guid PatientGuid
            {
                get { return _patientGuid; }
                private set { _patientGuid = value; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
                private set { _startDate = value; }
            }

            private Criteria() { }

            public Criteria(Guid patGuid, DateTime startDate)
            {
                PatientGuid = patGuid;
                StartDate = startDate;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);

                GetOrSet(info, "_patientGuid", ref _patientGuid, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
            }
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }
    }
}
