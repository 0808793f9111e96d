/*
 * Loads shift change attempts for a center, and optionally one cart, within a date range by
 * running raw SQL rather than a mapped query. The factory methods wrap their arguments in a nested
 * Criteria that the data portal carries to DataPortal_Fetch. There the query text comes from one
 * of two resource strings, depending on whether detail is wanted. Its %%WHERE_CLAUSE%% marker is
 * replaced with fixed AND conditions for whichever Guids are present, and all four values are
 * bound as parameters. Each reader row becomes a ShiftChangeAttemptInfo added while the list is
 * briefly writable, with list-change events switched off during the load.
 */
#region Using Directives
using System;
using System.Data.SqlTypes;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;

using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Properties;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

#endregion

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    [Serializable()]
    public class ShiftChangeAttemptList : ValmenexHibernateROBusinessListBase<ShiftChangeAttemptList, ShiftChangeAttemptInfo>
    {
        #region Factory Methods

        /// <summary>
        /// Without the detail flag, this uses the plain query resource.
        /// </summary>
        public static ShiftChangeAttemptList Get(Guid alcGUID, Guid? cartGUID, DateTime startDate, DateTime endDate)
        {
            return Get(alcGUID, cartGUID, startDate, endDate, false);
        }

        public static ShiftChangeAttemptList Get(Guid alcGUID, Guid? cartGUID, DateTime startDate, DateTime endDate, bool getDetail)
        {
            return DataPortal.Fetch<ShiftChangeAttemptList>(new ShiftChangeAttemptList.Criteria(alcGUID, cartGUID, startDate, endDate, getDetail));
        }

        #endregion

        #region Data Access

        protected override void DataPortal_Fetch(object criteria)
        {

            var existingCriteria = (Criteria)criteria;
            // Throws only when both Guids are missing. Criteria's public constructor always sets
            // AlcGUID, so only state arriving another way could reach this.
            if (!existingCriteria.CartGUID.HasValue)
            {
                if (!existingCriteria.AlcGUID.HasValue)
                    throw new ArgumentException("Wrong criteria was used for querying ShiftChangeAttemptList.");
            }

            // Switched off so that the Add calls below raise no per-row list events. It is
            // switched back on at the end of the method.
            this.RaiseListChangedEvents = false;

            using (System.Data.IDbConnection conn = Core.NHibernate.DBMgr.GetDBConnection())
            {
                using (System.Data.IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandType = System.Data.CommandType.Text;

                    #region Get query statement
                    // Both resource strings must contain the %%WHERE_CLAUSE%% marker for the
                    // filters below to take effect.
                    string query = existingCriteria.ReturnDetail ? GalsaNex.Objects.Properties.Resources.SQLGetShiftChangeAttemptsWithDetails : GalsaNex.Objects.Properties.Resources.SQLGetShiftChangeAttempts;
                    string whereClause = string.Empty;

                    /* Set the AL filter if available */
                    if (existingCriteria.AlcGUID.HasValue)
                        whereClause += " AND sc.AssistedLivingCenterGUID = @AlcGUID ";

                    if (existingCriteria.CartGUID.HasValue)
                        whereClause += " AND sc.CartGUID = @CartGUID ";
                        
                    query = query.Replace("%%WHERE_CLAUSE%%", whereClause);
                    cmd.CommandText = query;
                    #endregion

                    // All four name/value pairs are passed even when a Guid is null and its
                    // condition was left out of the query. Start and end dates are always bound,
                    // so both resource queries are expected to use them.
                    Utils.Database.BuildCommandParameters(cmd, new object[] {
                        "@AlcGUID", existingCriteria.AlcGUID,
                        "@CartGUID", existingCriteria.CartGUID,
                        "@StartDate", existingCriteria.StartDate,
                        "@EndDate", existingCriteria.EndDate }, true);

                    using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                    {
                        // The list is made writable only while rows are added and is locked again
                        // afterwards.
                        IsReadOnly = false;
                        while (dr.Read())
                        {
                            var attempt = new ShiftChangeAttemptInfo(dr);
                            Add(attempt);
                        }
                        IsReadOnly = true;
                    }
                }

                conn.Close();
            }

            this.RaiseListChangedEvents = true;

        }
        #endregion

        #region MobileObject overrides

        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
        }

        #endregion

        #region Helper types
        /// <summary>
        /// Carries the fetch arguments from the factory to DataPortal_Fetch through the data
        /// portal, so it derives from MobileObject and registers every field.
        /// </summary>
        [Serializable()]
        internal class Criteria : MobileObject
        {
            private Guid? _alcGUID;
            private Guid? _cartGUID;
            private DateTime _startDate;
            private DateTime _endDate;
            private bool _returnDetail;

            public Guid? AlcGUID
            {
                get { return _alcGUID; }
            }

            public Guid? CartGUID
            {
                get { return _cartGUID; }
            }

            public DateTime StartDate
            {
                get { return _startDate; }
            }

            public DateTime EndDate
            {
                get { return _endDate; }
            }

            public bool ReturnDetail
            {
                get { return _returnDetail; }
            }

            /// <summary>
            /// Left private, so code outside this class builds a Criteria only through the public
            /// constructor.
            /// </summary>
            private Criteria()
            { /* require use of factory methods */ }

            /// <summary>
            /// The center Guid is required here, though stored as nullable. The cart Guid may be
            /// null, which means no cart filter.
            /// </summary>
            public Criteria(Guid alcGUID, Guid? cartGUID, DateTime startDate, DateTime endDate, bool returnDetail = false)
            {
                _alcGUID = alcGUID;
                _cartGUID = cartGUID;
                _startDate = startDate;
                _endDate = endDate;
                _returnDetail = returnDetail;
            }

            /// <summary>
            /// The keys must stay in step with the field names used by the other side of
            /// serialization. A new field needs its own line here.
            /// </summary>
            protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_alcGUID", ref _alcGUID, getState);
                GetOrSet(info, "_cartGUID", ref _cartGUID, getState);
                GetOrSet(info, "_startDate", ref _startDate, getState);
                GetOrSet(info, "_endDate", ref _endDate, getState);
                GetOrSet(info, "_returnDetail", ref _returnDetail, getState);
            }

        }
        #endregion
    }
}
