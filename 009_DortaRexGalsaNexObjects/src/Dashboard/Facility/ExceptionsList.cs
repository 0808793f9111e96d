/*
 * Loads treatment exceptions for a facility or a single cart over a date range, and can keep only
 * rows whose treatment type matches a TreatmentFilter. Get packs the ids, dates and optional
 * filter into a FilteredCriteria, which extends Criteria with the filter and its serialization.
 * DataPortal_Fetch splices a patient clause into the resource SQL, binds the dates and scope, and
 * then tests each row in memory before adding it. Because filtering happens after the query, rows
 * that fail the filter are still read from the database.
 */
using System;
using System.Data;
using System.Data.SqlServerCe;
using System.Linq;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.FacilityDashboard;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Dashboard.Facility
{
    /// <summary>
    /// Treatment exceptions list read only.
    /// </summary>
    [Serializable]
    public class ExceptionsList : ValmenexHibernateROBusinessListBase<ExceptionsList, ExceptionInfo>
    {
        /// <summary>
        /// Criteria plus a nullable treatment filter, where null means no type filtering.
        /// </summary>
        [Serializable]
        internal class FilteredCriteria : Criteria
        {
            private TreatmentFilter? _treatmentFilter;

            private FilteredCriteria() { }

            public FilteredCriteria(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate,
                TreatmentFilter? filter)
                : base(alcId, alcGuid, cartGuid, startDate, endDate)
            {
                _treatmentFilter = filter;
            }

            public TreatmentFilter? TreatmentFilter
            {
                get { return _treatmentFilter; }
            }

            protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info,
                bool getState = false)
            {
                base.RegisterState(info, getState);

                // The filter is registered after the base state, so GetOrSet reads or writes it
                // together with the inherited criteria fields.
                GetOrSet(info, "_treatmentFilter", ref _treatmentFilter, getState);
            }
        }

        /// <summary>
        /// Get list of treatment exceptions from the data portal.
        /// </summary>
        /// <returns>The list.</returns>
        public static ExceptionsList Get(int alcId, Guid alcGuid, Guid cartGuid, DateTime startDate, DateTime endDate,
            TreatmentFilter? filter = null)
        {
            // The filter defaults to null, which keeps every row the query returns.
            return DataPortal.Fetch<ExceptionsList>(new FilteredCriteria(alcId, alcGuid, cartGuid, startDate, endDate, filter));
        }

        protected override void DataPortal_Fetch(object criteria)
        {
            try
            {
                this.RaiseListChangedEvents = false;

                using (IDbConnection cn = DBMgr.GetDBConnection())
                {
                    using (IDbCommand command = cn.CreateCommand())
                    {
                        var searchCriteria = criteria as FilteredCriteria;
                        command.CommandType = CommandType.Text;

                        // The patient clause is built from the facility id and cart guid with the
                        // alias "p". It is substituted as text for the $(PatientQuery) placeholder
                        // rather than bound as a parameter.
                        string patientQuery = PatientListReviewInfo.GetQueryClause(searchCriteria.ALCId, searchCriteria.CartGuid, "p");
                        command.CommandText = Resources.SQLGetTreatmentExceptionsList.Replace("$(PatientQuery)", patientQuery);

                        // An empty cart guid or a zero facility id is bound as DBNull instead of
                        // its value; for example, ALCId 0 sends @assistedLivingCenterId as NULL.
                        Database.BuildCommandParameters(command, "@startDate", searchCriteria.StartDate, "@endDate",
                            searchCriteria.EndDate, "@cartGuid", searchCriteria.CartGuid != Guid.Empty ? searchCriteria.CartGuid : (object)DBNull.Value,
                            "@assistedLivingCenterId", searchCriteria.ALCId != 0 ? searchCriteria.ALCId : (object)DBNull.Value);

                        // A row matches when its treatment type string contains the Description of
                        // any flag set in the filter. With two flags set, either description is
                        // enough. A null treatment type never matches.
                        Func<string, DortaRex.GalsaNex.Objects.Dashboard.Enum.TreatmentFilter, bool> isTreatmentTypeMatchesFilter = 
                            (string treatmentType, DortaRex.GalsaNex.Objects.Dashboard.Enum.TreatmentFilter filter) => 
                            {
                                return filter.GetFlags().Select(ev => ev.Description()).Any(d => treatmentType?.Contains(d) ?? false);
                            };

                        using (SafeDataReader dr = new SafeDataReader(command.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                var exceptionInfo = new ExceptionInfo(dr);

                                // A row is dropped only when a filter is present, is neither None
                                // nor ALL, and no flag matches. A null, None or ALL filter keeps
                                // every row.
                                if (searchCriteria.TreatmentFilter.HasValue && searchCriteria.TreatmentFilter != TreatmentFilter.None 
                                    && searchCriteria.TreatmentFilter != TreatmentFilter.ALL 
                                    && !isTreatmentTypeMatchesFilter(exceptionInfo.TreatmentType, searchCriteria.TreatmentFilter.Value))
                                    continue;

                                this.Add(exceptionInfo);
                            }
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
    }
}
