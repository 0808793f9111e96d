/*
 * Fills review, flag and new-order state onto an already loaded list of patients for one facility
 * or cart. UpdateReviewState first reads the facility's review settings, then builds three
 * lookups: patient IDs with reviewable orders (only when review is enabled), per-patient review
 * notes and flags, and patient IDs with recent new orders. Each lookup runs one query, whose
 * patient WHERE fragment comes from GetQueryClause and GetActiveFilterQuery and is spliced into a
 * resource SQL text. Finally the method walks the patient list once and copies the matching values
 * onto each item.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;

using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
	/// <summary>
	/// Class that is responsible for fetching patient review notes
	/// </summary>
    public class PatientListReviewInfo
    {
        /// <summary>
        /// Patients missing from the review notes keep whatever review values they already had.
        /// Only HasNewOrders is set on every patient, plus ReviewEnabled and HasOrdersNeedsReview
        /// when review is enabled.
        /// </summary>
        public static void UpdateReviewState(PatientList.PatientListCriteria crit, List<IPatientReviewInfo> patientList)
        {
            //load review settings
            bool reviewEnabled;
            bool preSelectEnabled;
            int showNewFlagDays;
            int showExpiringFlagDays;
            // If no facility row is found, the settings stay at their defaults: review off and
            // 7-day flags.
            GetFacilitySettings(crit.OrganizationId, crit.CartGuid, out reviewEnabled, out preSelectEnabled, out showNewFlagDays, out showExpiringFlagDays);

            //create prefetch dictionaries
            IList<Guid> patientIdsWithNeedsReviewOrders = reviewEnabled
                ? GetPatientsWithNeedsReviewOrders(crit.OrganizationId, crit.CartGuid, crit.PatientFilter)
                : null;

            // A non-empty CartGuid picks the cart path for notes and new orders, even when
            // OrganizationId is also set.
            var reviewNotes = crit.CartGuid!= Guid.Empty
                ? GetPatientReviewNotesForCart(crit.CartGuid, reviewEnabled, crit.PreferFetchLocal, crit.PatientFilter)
                : GetPatientReviewNotesForALC(crit.OrganizationId, reviewEnabled, crit.PreferFetchLocal, crit.PatientFilter);
            
            // A missing CurrentDateTime falls back to the local clock at call time.
            DateTime currentDateTime = crit.CurrentDateTime ?? DateTime.Now;
            var patientIdsWithNewOrders = crit.CartGuid!= Guid.Empty
                ? GetPatientsWithNewOrders(crit.CartGuid, showNewFlagDays, currentDateTime, crit.PatientFilter)
                : GetPatientsWithNewOrders(crit.OrganizationId, showNewFlagDays, currentDateTime, crit.PatientFilter);

            //update patient objects
            foreach (var readItem in patientList)
            {
                if(reviewNotes.ContainsKey(readItem.PatientGUID))
                {
                    var data = reviewNotes[readItem.PatientGUID];
                    readItem.SetReviewNotes(data.Notes);
                    readItem.NeedsReview = data.NeedsReview;
                    readItem.PatientRedFlagged = data.PatientRedFlagged;
                    readItem.NeedsAcknowledgement = data.NeedsAcknowledgement;
                    // This flag is set from the notes first and then widened below with the
                    // needs-review list, so the two steps must stay in this order.
                    readItem.HasOrdersNeedsReview = data.HasTreatmentsToReview;
                }
                readItem.HasNewOrders = patientIdsWithNewOrders.Contains(readItem.PatientGUID);
                if (reviewEnabled)
                {
                    readItem.ReviewEnabled = true; //reviewEnabled value is based on admission level.  Not available for pre-selects but info still needed
                    // patientIdsWithNeedsReviewOrders is non-null only when reviewEnabled is true,
                    // which is why it is read only inside this branch.
                    readItem.HasOrdersNeedsReview = readItem.HasOrdersNeedsReview || patientIdsWithNeedsReviewOrders.Contains(readItem.PatientGUID);
                }
            }
        }

        /// <summary>
        /// Find IDs of patients with orders that will show review flags
        /// </summary>
        /// <param name="organizationId"></param>
        /// <param name="cartGuid"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static IList<Guid> GetPatientsWithNeedsReviewOrders(int organizationId, Guid cartGuid, PatientList.Filter filter)
        {
            // A patient appears once per reviewable order row, so the list can hold duplicates;
            // the caller only tests membership.
            IList<Guid> guids = new List<Guid>();
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string filterQuery = GetActiveFilterQuery(filter);
                    string queryClause = GetQueryClause(organizationId, cartGuid, "p");
                    // For organization 12, no cart and the Active filter, this gives
                    // "p.AssistedLivingCenterId = @AssistedLivingCenterId AND IsActive = 'Y'",
                    // which replaces $(PatientQuery) in the resource text.
                    string patientQuery = string.IsNullOrEmpty(filterQuery)
                        ? queryClause
                        : queryClause + " AND " + filterQuery;
                    
                    cm.CommandText = Properties.Resources.SQLGetNeedsReviewTreatmentList.Replace("$(PatientQuery)", patientQuery);
                    cm.CommandType = CommandType.Text;

                    // An empty cart GUID is sent as a null parameter, and the status parameter
                    // carries the text form of the Pending review status.
                    Database.BuildCommandParameters(cm, new object[] {
                        "@reviewStatus", TreatmentReview.ToString(TreatmentReview.ReviewStatus.Pending),
                        "@cartGUID", cartGuid == Guid.Empty ? (Guid?)null : cartGuid, //switched to Guid?
                        "@assistedLivingCenterId", organizationId }, true);
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            var type = TreatmentReview.ToReviewType(dr.GetString("ReviewType"));
                            // Rows whose review type TreatmentReview does not treat as reviewable
                            // are dropped here, after the query, rather than in SQL.
                            if (TreatmentReview.IsOrderCanBeReviewed(type))
                            {
                                guids.Add(dr.GetGuid("PatientGuid"));
                            }
                        }
                    }
                    cn.Close();
                }
            }
            return guids;
        }

        internal static string GetActiveFilterQuery(PatientList.Filter filter)
        {
            // Active and any unknown filter value give the active-only condition, and Inactive
            // gives 'N'. All gives an empty string, which callers read as no filter.
            var result = string.Empty;
            switch (filter)
            {
                case PatientList.Filter.Active:
                    result = "IsActive = 'Y'";
                    break;
                case PatientList.Filter.Inactive:
                    result = "IsActive = 'N'";
                    break;
                case PatientList.Filter.All:
                    break;
                default:
                    result = "IsActive = 'Y'";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Find IDs of patients with orders that will show NEW flags
        /// </summary>
        /// <param name="alcId"></param>
        /// <param name="showNewFlagDays">Setting: Number of days to show new order flag</param>
        /// <param name="currentTime"></param>
        /// <returns></returns>
        private static List<Guid> GetPatientsWithNewOrders(int alcId, int showNewFlagDays, DateTime currentTime, PatientList.Filter filter)
        {
            // These two overloads null out the key they don't use, so GetQueryClause leaves that
            // key out of the WHERE fragment.
            return GetPatientsWithNewOrders(null, alcId, showNewFlagDays, currentTime, filter);
        }

        /// <summary>
        /// Find IDs of patients with orders that will show NEW flags
        /// </summary>
        /// <param name="cartGuid"></param>
        /// <param name="showNewFlagDays">Setting: Number of days to show new order flag</param>
        /// <param name="currentTime"></param>
        /// <returns></returns>
        private static List<Guid> GetPatientsWithNewOrders(Guid cartGuid, int showNewFlagDays, DateTime currentTime, PatientList.Filter filter)
        {
            return GetPatientsWithNewOrders(cartGuid, null, showNewFlagDays, currentTime, filter);
        }

        private static List<Guid> GetPatientsWithNewOrders(Guid? cartGuid, int? alcId, int showNewFlagDays, DateTime currentTime, PatientList.Filter filter)
        {
            List<Guid> guids = new List<Guid>();
            using (IDbConnection cn = DBMgr.GetDBConnection())
            {
                using (IDbCommand cm = cn.CreateCommand())
                {
                    string filterQuery = GetActiveFilterQuery(filter);
                    string queryClause = GetQueryClause(alcId, cartGuid, "p");
                    string patientQuery = string.IsNullOrEmpty(filterQuery)
                        ? queryClause
                        : queryClause + " AND p." + filterQuery;

                    cm.CommandText = Properties.Resources.SQLGetNewTreatmentList.Replace("$(PatientQuery)", patientQuery);
                    cm.CommandType = CommandType.Text;

                    // @StartDate reaches back showNewFlagDays days from the local clock (7 gives
                    // one week earlier), while @Now carries currentTime.
                    Database.BuildCommandParameters(cm, new object[] {
                        "@CartGUID", cartGuid,
                        "@AssistedLivingCenterId", alcId,
                        "@StartDate", DateTime.Now.AddDays(-showNewFlagDays),
                        "@Now", currentTime
                        }, true);
                    using (var dr = new SafeDataReader(cm.ExecuteReader()))
                    {
                        while (dr.Read())
                        {
                            var patientGuid = dr.GetGuid("PatientGUID");
                            // Duplicates are skipped, so each patient appears at most once however
                            // many new orders they have.
                            if (!guids.Contains(patientGuid))
                                guids.Add(patientGuid);
                        }
                    }
                    cn.Close();
                }
            }
            return guids;
        }

        /// <summary>
        /// The cart and organization variants differ only in which ReviewTextList.Get overload
        /// supplies the rows; both reduce those rows through GetPatientReviewNotes.
        /// </summary>
        private static Dictionary<Guid, ReviewNotesData> GetPatientReviewNotesForCart(Guid cartGuid, bool reviewEnabled, bool preferFetchLocal, PatientList.Filter filter)
        {
            return GetPatientReviewNotes(ReviewTextList.Get(cartGuid, reviewEnabled, preferFetchLocal, filter));
        }

		private static Dictionary<Guid, ReviewNotesData> GetPatientReviewNotesForALC(int organizationId, bool reviewEnabled, bool preferFetchLocal, PatientList.Filter filter)
        {
            return GetPatientReviewNotes(ReviewTextList.Get(organizationId, reviewEnabled, preferFetchLocal, filter));
        }

		private static Dictionary<Guid, ReviewNotesData> GetPatientReviewNotes(ReviewTextList reviewList)
        {
            Dictionary<Guid, ReviewNotesData> retVal = new Dictionary<Guid, ReviewNotesData>();
            // Entries that neither need review nor have a NoText or DC review type add nothing, so
            // a patient with only such entries gets no dictionary entry.
            foreach (var reviewText in reviewList)
            {
                string treatmentName = null;
                if (!string.IsNullOrEmpty(reviewText.TreatmentName))
                {
                    treatmentName = "[ " + reviewText.TreatmentName + " ]";
                }

                //make review text
                string note = null;
				var hasReviewNoTextType =  reviewText.ReviewType == TreatmentReview.ReviewType.NoText || reviewText.ReviewType == TreatmentReview.ReviewType.DC;
                if (reviewText.NeedsReview || hasReviewNoTextType)
                {
                    // The note is the entry's own text when it needs review and has text.
                    // Otherwise it is "Needs Review: " plus the type name for NoText or DC, and
                    // otherwise "<No Details>". With treatment name X, a DC entry becomes "[ X ]",
                    // a line break, then "Needs Review: DC".
                    if (reviewText.NeedsReview && !string.IsNullOrEmpty(reviewText.Text))
                    {
                        note = reviewText.Text;
                    }
                    else if (hasReviewNoTextType)
                    {
                        note = "Needs Review: " + reviewText.ReviewType.ToString();
                    }
                    else
                    {
                        note = "<No Details>";
                    }

                    if (treatmentName != null)
                    {
                        note = treatmentName + "\r\n" + note;
                    }
                   
                    //store data
                    var patientId = reviewText.PatientGUID;
                    // When the patient already has an entry, oldData and data are the same stored
                    // object, so the assignment below appends the new note after a CRLF. The first
                    // note has no leading line break.
                    ReviewNotesData oldData = null;
                    if (retVal.ContainsKey(patientId))
                    {
                        oldData = retVal[patientId];
                    }
                    //make/get data
                    ReviewNotesData data = null;
                    if (retVal.ContainsKey(patientId))
                    {
                        data = retVal[patientId];
                    }
                    else
                    {
                        data = new ReviewNotesData();
                    }
                    //update data fields
                    data.Notes = (oldData == null ? "" : (oldData.Notes + "\r\n")) + note; //append
					// Each flag is OR-ed, so once any entry sets it for a patient it stays true. A
					// needs-review entry counts as NeedsReview when tied to a treatment, and as
					// PatientRedFlagged when its TreatmentGUID is empty.
					data.NeedsReview = data.NeedsReview || (reviewText.NeedsReview && reviewText.TreatmentGUID != Guid.Empty);
					data.PatientRedFlagged = data.PatientRedFlagged || (reviewText.NeedsReview && reviewText.TreatmentGUID == Guid.Empty);
					data.NeedsAcknowledgement = data.NeedsAcknowledgement || reviewText.NeedsAcknowledgement;
					data.HasTreatmentsToReview = data.HasTreatmentsToReview || hasReviewNoTextType;
                    //store data
                    retVal[patientId] = data;
                }
            }
            return retVal;
        }

        internal static string GetQueryClause(int? orgId, Guid? cartGuid, string tablePrefix)
        {
            // With organization 12, a cart and prefix p, this gives "p.AssistedLivingCenterId =
            // @AssistedLivingCenterId AND p.CartGuid = @CartGuid". An organization ID of 0 or an
            // empty GUID counts as absent.
            var whereClauseStatements = new List<string>();

            if (orgId != null && orgId != 0)
            {
                whereClauseStatements.Add(tablePrefix + ".AssistedLivingCenterId = @AssistedLivingCenterId");
            }
            if (cartGuid != null && cartGuid != Guid.Empty)
            {
                whereClauseStatements.Add(tablePrefix + ".CartGuid = @CartGuid");
            }
            // With neither key, "1=0" makes the query match no patient at all rather than every
            // patient.
            if (whereClauseStatements.Count == 0) //avoid to show inactive patients
            {
                whereClauseStatements.Add("1=0");
            }

            return string.Join(" AND ", whereClauseStatements.ToArray());
        }

        private static void GetFacilitySettings(int organizationId, Guid cartGuid, out bool reviewEnabled, out bool preSelectEnabled, 
                                    out int showNewDays,out int showExpiringFlagDays)
        {
            reviewEnabled = false;
            preSelectEnabled = false;
            showNewDays = 7;
            showExpiringFlagDays = 7;

            Dictionary<string, Object> sqlParams = new Dictionary<string, object>();
            string sqlCmd = "";
            // A non-zero organization ID takes priority, and the cart's facility is looked up only
            // when the ID is 0. With neither, no query runs and the defaults stand.
            if (organizationId != 0)
            {
                sqlCmd = @"Select
                            alc.LevelOfReview
                            ,alc.PreSelectEnabled
                            ,COALESCE(alc.ShowNewFlagDays,7) AS ShowNewFlagDays
                            ,COALESCE(alc.ShowExpiringFlagDays, 7) AS ShowExpiringFlagDays
                        From tblOrganization o WITH (NOLOCK)
                            Inner Join tblAssistedLivingCenter alc WITH (NOLOCK) On o.GUID = alc.AssistedLivingCenterGuid
                        Where o.OrganizationId = @alcId";
                sqlParams.Add("@alcId", organizationId);
            }
            else if(cartGuid!= Guid.Empty)
            {
                sqlCmd = @"Select
                            alc.LevelOfReview
                            ,alc.PreSelectEnabled
                            ,COALESCE(alc.ShowNewFlagDays,7) AS ShowNewFlagDays
                            ,COALESCE(alc.ShowExpiringFlagDays, 7) AS ShowExpiringFlagDays
                        From tblCart c WITH (NOLOCK)
                            Inner Join tblAssistedLivingCenter alc WITH (NOLOCK) On c.AssistedLivingCenterGuid = alc.AssistedLivingCenterGuid
                        Where c.Guid = @cartGuid";
                sqlParams.Add("@cartGuid", cartGuid);
            }

            if (sqlCmd != "")
            {
                using (IDbConnection cn = DBMgr.GetDBConnection(true))
                {
                    using (IDbCommand cm = cn.CreateCommand())
                    {
                        cm.CommandText = sqlCmd;
                        cm.CommandType = CommandType.Text;
                        // The dictionary only ever holds one parameter, since each branch adds
                        // exactly one.
                        foreach (string key in sqlParams.Keys)
                            Database.BuildCommandParameters(cm, new object[] { key, sqlParams[key] }, true);
                        using (IDataReader dr = cm.ExecuteReader())
                        if (dr.Read())
                        {
                            // Only the first returned row is read; a null LevelOfReview or
                            // PreSelectEnabled leaves its default of false.
                            if (dr["LevelOfReview"] != DBNull.Value)
                            {
                                reviewEnabled = TreatmentReview.IsReviewEnabled(TreatmentReview.ToLevelOfReview((string)dr["LevelOfReview"]));
                            }
                            if (dr["PreSelectEnabled"] != DBNull.Value)
                            {
                                preSelectEnabled = (bool)dr["PreSelectEnabled"];
                            }

                            // COALESCE in the SQL keeps these columns non-null (the SQLite database standing
                            // in for SQL Server gives them back as longs, so they are converted); zero or
                            // negative keeps the 7-day default.
                            if (Convert.ToInt32(dr["ShowNewFlagDays"]) > 0)
                            {
                                showNewDays = Convert.ToInt32(dr["ShowNewFlagDays"]);
                            }
                            if (Convert.ToInt32(dr["ShowExpiringFlagDays"]) > 0)
                            {
                                showExpiringFlagDays = Convert.ToInt32(dr["ShowExpiringFlagDays"]);
                            }
                        }
                    }
                    cn.Close();
                }
            }
        }
    }

    /// <summary>
    /// GetPatientReviewNotes builds one of these per patient: Notes holds the CRLF-joined notes,
    /// and the flags only ever move from false to true.
    /// </summary>
    internal class ReviewNotesData
    {
        public string Notes;
        public bool NeedsReview;
        public bool NeedsAcknowledgement;
		public bool HasTreatmentsToReview;
		public bool PatientRedFlagged;
    }
}
