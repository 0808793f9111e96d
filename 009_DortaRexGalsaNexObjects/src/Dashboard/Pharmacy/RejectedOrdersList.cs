/*
 * Fetches the rejected order list for a pharmacy, an alc and a date range, with three flags that
 * each exclude one status. Get packs the arguments into the nested RejectedListCriteria.
 * DataPortal_Fetch splices TreatmentReview.GetNeedReviewClause into the resource SQL at
 * %whereClause% and binds the filters. For each row it builds a RejectedOrderInfo, loads its
 * treatment and adds it to the list. Treatment data is therefore fetched during the load, one call
 * per non-standing row, rather than on first display.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Core.NHibernate;
using System.Data;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Base;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.Dashboard.Pharmacy
{
	#region RejectedOrdersList

	/// <summary>
    /// Provides list of rejected orders
	/// </summary>
	[Serializable]
    public class RejectedOrdersList : MultiServerList<RejectedOrdersList, RejectedOrderInfo>
    {
        /// <summary>
        /// Extends PharmacyCriteria with the three exclusion flags and registers them after the
        /// base state, so they go through serialization along with the pharmacy filters.
        /// </summary>
        [Serializable]
        private class RejectedListCriteria : PharmacyCriteria
        {
            private bool _excludeCompleted;
            private bool _excludeNew;
            private bool _excludeInWork;
            public bool ExcludeCompleted { get { return _excludeCompleted; } }
            public bool ExcludeNew { get { return _excludeNew; } }
            public bool ExcludeInWork { get { return _excludeInWork; } }

            /// <summary>
            /// Outside code cannot create criteria without the constructor arguments.
            /// </summary>
            private RejectedListCriteria() { }

            /// <summary>
            /// The three flags are positional booleans in the order completed, new, in-work, so
            /// swapping arguments silently changes the filter. The parameter spelled exlcudeNew
            /// fills ExcludeNew.
            /// </summary>
            public RejectedListCriteria(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate
                , bool excludeCompleted, bool exlcudeNew, bool excludeInWork)
                : base( pharmacyId,alcGuid, startDate, endDate)
            {
                _excludeCompleted = excludeCompleted;
                _excludeNew = exlcudeNew;
                _excludeInWork = excludeInWork;
            }

            protected override void RegisterState(SerializationInfo info, bool getState = false)
            {
                base.RegisterState(info, getState);
                GetOrSet(info, "_excludeCompleted", ref _excludeCompleted, getState);
                GetOrSet(info, "_excludeNew", ref _excludeNew, getState);
                GetOrSet(info, "_excludeInWork", ref _excludeInWork, getState);
            }
        }
		#region Factory Methods

		public static RejectedOrdersList Get(int pharmacyId, Guid alcGuid, DateTime startDate, DateTime endDate
                                , bool excludeCompleted, bool exlcudeNew, bool excludeInWork)
		{
            return DataPortal.Fetch<RejectedOrdersList>(
                    new RejectedListCriteria(pharmacyId, alcGuid, startDate, endDate, excludeCompleted, exlcudeNew, excludeInWork));
        }
		#endregion

		#region Data Access

		/// <summary>
		/// Load a RejectedOrdersList collection from the database.
		/// </summary>
		protected override void DataPortal_Fetch(object criteria)
		{
            
            try
            {
                RaiseListChangedEvents = false;
                using (var conn = DBMgr.GetDBConnection())
                {
                    using (var cmd = conn.CreateCommand())
                    {
                        // Set the command text
                        var crit = (RejectedListCriteria) criteria;
                        cmd.CommandType = CommandType.Text;
                        // The clause is spliced in as SQL text, not as a parameter. If the
                        // resource lacks the %whereClause% placeholder, Replace leaves the text
                        // unchanged.
                        cmd.CommandText = Properties.Resources.SQLGetPharmacyRejectedOrdersList.Replace(
                            "%whereClause%", Business.TreatmentReview.GetNeedReviewClause());
                        // Zero and empty ids become DBNull as in the other lists; the three flags
                        // and both dates are always bound as given.
                        Database.BuildCommandParameters(cmd
                            , "@PharmacyId", crit.PharmacyId != 0 ? (object) crit.PharmacyId : DBNull.Value
                            , "@AssistedLivingCenterGuid", crit.AlcGuid != Guid.Empty ? (object) crit.AlcGuid : DBNull.Value
                            , "@StartDate", crit.StartDate
                            , "@EndDate", crit.EndDate
                            , "@ExcludeCompleted", crit.ExcludeCompleted
                            , "@ExcludeNew", crit.ExcludeNew
                            , "@ExcludeInWork", crit.ExcludeInWork);

                        using (SafeDataReader dr = new SafeDataReader(cmd.ExecuteReader()))
                        {
                            IsReadOnly = false;
                            while (dr.Read())
                            {
                                var item = new RejectedOrderInfo(dr);
                                // This fetches each non-standing row's treatment inside the read
                                // loop, so load time grows with the row count. A failure here
                                // aborts the whole fetch, while the finally block still turns
                                // notifications back on.
                                item.LoadTreatment();
                                Add(item);
                            }
                            IsReadOnly = true;
                        }
                    }
                    conn.Close();
                }
            }
            finally
            {
                // This restores list change notifications whether the fetch succeeds or throws.
                RaiseListChangedEvents = true;
            }
		}
        #endregion
	}

	#endregion
}
