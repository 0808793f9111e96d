/*
 * Treatments is a list of Treatment rows for one patient, loaded through factory methods that
 * filter on PatientGuid and OrderTypeCode. Each factory returns an empty list, without a query,
 * when the patient guid is empty. The active-order lookups keep rows whose EndDateOverride, or
 * EndDate when the override is null, is at or after the current time. QueryDatabase runs the query
 * built from a ListCriteria in a session that never flushes and reads uncommitted data.
 */
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Commands;
using NHibernate;
using NHibernate.Mapping.Attributes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web.UI.WebControls;

namespace DortaRex.GalsaNex.Objects.Business
{
    [Serializable]
    public class Treatments : BusinessListBase<Treatments, Treatment>
    {
        private Treatments() { /* require use of factory methods */ }

        #region Factory Methods
        /// <summary>
        /// Loads codes M, V, T and B with no end-date filter, so ended orders are included.
        /// </summary>
        public static Treatments Get(Guid patientGuid)
        {
            Treatments items = new Treatments();
            if (patientGuid != Guid.Empty)
            {
                items = DataPortal.Fetch<Treatments>(
                    new ListCriteria(typeof(Treatments))
                    {
                        Filter = ExtraFilter.And(
                            ExtraFilter.Equals("PatientGuid", patientGuid),
                            ExtraFilter.In("OrderTypeCode", new List<String> { "M", "V", "T", "B" }))
                    });
            }
            return items;
        }

        public static Treatments GetActiveOrders(Guid patientId, OrderTypeCode orderTypes)
        {
            Treatments items = new Treatments();
            if (patientId != Guid.Empty)
            {
                // Each flag name returned by GetFlags becomes an OrderTypeCode value in the IN
                // filter, so the enum names must match the stored codes.
                List<String> otc = orderTypes.GetFlags(OrderTypeCode.All, OrderTypeCode.Undefined).Select(x => x.ToString()).ToList();
                var crit = new ListCriteria(typeof(Treatments))
                {
                    Filter = ExtraFilter.And(
                        ExtraFilter.In("OrderTypeCode", otc),
                        ExtraFilter.Equals("PatientGuid", patientId),
                            ExtraFilter.GreaterThanOrEqual("COALESCE(EndDateOverride, EndDate)", DateTime.Now))
                };
                items = DataPortal.Fetch<Treatments>(crit);
            }
            return items;
        }

        /// <summary>
        /// M, V and T are always included, and each flag adds one code; for example, loadBehaviors
        /// alone gives M, V, T and B.
        /// </summary>
        public static Treatments GetActiveOrders(Guid patientId, bool loadADLs, bool loadBehaviors, bool loadLabs)
        {
            Treatments items = new Treatments();
            if (patientId != Guid.Empty)
            {
                List<String> otc = new List<String> { "M", "V", "T" };
                if (loadADLs)
                {
                    otc.Add("A");
                }

                if (loadBehaviors)
                {
                    otc.Add("B");
                }

                if (loadLabs)
                {
                    otc.Add("L");
                }

                var crit = new ListCriteria(typeof(Treatments))
                {
                    Filter = ExtraFilter.And(
                            ExtraFilter.In("OrderTypeCode", otc),
                            ExtraFilter.Equals("PatientGuid", patientId),
                            ExtraFilter.GreaterThanOrEqual("COALESCE(EndDateOverride, EndDate)", DateTime.Now))
                };
                items = DataPortal.Fetch<Treatments>(crit);
            }

            return items;
        }

        public static Treatments GetOrdersToDC(Int32 facilityId, Guid patientId, OrderTypeCode orderTypes)
        {
            Treatments items = new Treatments();
            if (patientId != Guid.Empty)
            {
                // The work is passed to GetPatientOrdersToDCCommand along with the facility id and
                // flags.
                items = GetPatientOrdersToDCCommand.GetOrders(facilityId, patientId, orderTypes);
            }

            return items;
        }

        #endregion

        #region Data Access

        internal static System.Collections.IList QueryDatabase(ListCriteria crit)
        {
            IList<IFilterParameter> @params;
            System.Collections.IList result;
            using (ISession session = DBMgr.OpenSession())
            {
                // Never flushing and reading uncommitted rows keeps this read from writing pending
                // changes. The transaction it opens is never committed and ends when the session
                // closes.
                session.FlushMode = FlushMode.Never;
                session.BeginTransaction(IsolationLevel.ReadUncommitted);
                var query = session.CreateQuery(crit.GetFromStatement(out @params));
                NHibernateUtils.BuildQueryParameters(query, @params, false);
                // The rows are materialized before the session closes, so the returned list does
                // not depend on the session.
                result = query.List();
                session.Close();
            }
            return result;
        }

        #endregion

        #region Business Methods

        protected override Boolean MarkItemsAsChildren { get { return false; } }
        #endregion

        #region Serialization

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }


        #endregion
    }
}
