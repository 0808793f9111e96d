/*
 * Builds lists of scheduled treatment occurrences for a facility, a cart, a patient or a single
 * treatment, and finds a patient's treatments that have more than one dosage. Each entry point
 * loads treatment results, and most also load suspension history, then builds SQL filter text and
 * a name/value parameter array and passes them to GetTreatmentsWithWhereClause. That method fills
 * three placeholders in a stored SQL template, runs it, and expands each returned row into
 * occurrences within the date window. The overload that takes suspensions attaches the matching
 * suspension to each occurrence as it is yielded. Results are iterators, so the query runs only
 * when the caller enumerates them.
 */
using System;
using System.Collections.Generic;
using System.Data;
using SysData = System.Data;

using NHibernate;

using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Security;
using DortaRex.GalsaNex.Core.Validation;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Objects.Utils;
using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.Business.Facility;
using System.Linq;

namespace DortaRex.GalsaNex.Objects.Business
{
    /// <summary>
    /// Loads <see cref="ScheduledTreatment"/> objects from the database.
    /// </summary>
    internal class ScheduledTreatmentsDO
    {
        /// <summary>
        /// Starts as the constructor's connection but is replaced with a new one from DBMgr
        /// whenever it is found not open, so later calls reuse the replacement.
        /// </summary>
        private IDbConnection _connection;

        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ScheduledTreatmentsDO"/> class.
        /// </summary>
        /// <param name="conn">A <see cref="IDbConnection"/> object which is required 
        /// when inserting/updating/deleting an object.</param>
        internal ScheduledTreatmentsDO(IDbConnection conn)
        {
            _connection = conn;
        }
        #endregion

        #region Get Scheduled Treatments

        /// <summary>
        /// Results are loaded up to 23:59:59 of the end day (end date plus one day minus one
        /// second). checkAllSuspensions picks all suspension types rather than order suspensions
        /// only, both starting at the start date's midnight.
        /// </summary>
        internal IEnumerable<ScheduledTreatment> GetTreatmentsForALC(
            int alcId, DateTime startDate, DateTime endDate, int includeDCDaysBack, bool includeDCReview, bool checkAllSuspensions, bool behaviorEnabled, bool adlEnabled)
        {
            var treats = TreatmentResultList.Get(alcId, false, Guid.Empty, null, null, Guid.Empty, startDate.Date, endDate.Date.AddDays(1).AddSeconds(-1));
            var suspensions = checkAllSuspensions ?
                TreatmentSuspensions.GetHistoryAllTypes(alcId, null, CartGroup.Med, startDate.Date) :
                TreatmentSuspensions.GetHistory(SuspensionType.Order, alcId, null, CartGroup.Med, startDate.Date, fetchLocal: true);
            object[] paramVals = { "@FacilityId", alcId };
            // Restricts to active patients of the facility who have no presence code or an
            // in-facility one.
            string where = "p.AssistedLivingCenterId = @FacilityId And p.IsActive = 'Y' AND (p.PresenceCode IS NULL OR " +
                                    $"p.PresenceCode IN ({PresenceStatusCodeHelper.GetAllInFacilityTypes()}))";
            string behaviorFilter = string.Empty;
            if (!behaviorEnabled)
            {
                behaviorFilter += "tblTreatment.OrderTypeCode <> 'B' AND ";
            }
            if (!adlEnabled)
            {
                behaviorFilter += "tblTreatment.OrderTypeCode <> 'A' AND ";
            }
            // Each filter fragment ends in "AND " so it can prefix the where text. The behavior
            // and ADL exclusions apply only to the first clause; the other two get the plain
            // facility filter.
            return GetTreatmentsWithWhereClause(behaviorFilter + where, where, where, startDate, endDate, treats, suspensions, includeDCDaysBack, includeDCReview, paramVals);

        }

        /// <summary>
        /// Returns only lab orders ('L') for patients on the cart or alternate cart, with no
        /// discharge days back and no discharge review. The second clause "0 = 1" matches no rows.
        /// Occurrences fully covered by a suspension or a patient leave are dropped.
        /// </summary>
        internal IEnumerable<ScheduledTreatment> GetLabsForCart(int alcId, Guid cartGuid,DateTime startDate, DateTime endDate)
        {
            var treats = TreatmentResultList.Get(alcId, true, cartGuid, null, null, Guid.Empty, startDate.Date, endDate.Date.AddDays(1).AddSeconds(-1));
            var suspensions = TreatmentSuspensions.GetHistoryAllTypes(null, cartGuid, CartGroup.Med, startDate.Date);
            
            object[] paramVals = { "@CartGUID", cartGuid };
            var where = "(p.CartGuid = @CartGUID OR p.AltCartGuid = @CartGUID)";
            string behaviorFilter = " tblTreatment.OrderTypeCode = 'L' AND ";
            var where2 = $"{where} AND p.IsActive = 'Y' AND (p.PresenceCode IS NULL OR " +
                                    $"p.PresenceCode IN ({PresenceStatusCodeHelper.GetAllInFacilityTypes()}))";
            var treatments = GetTreatmentsWithWhereClause(behaviorFilter + where2, "0 = 1", where2, startDate, endDate, treats, suspensions, 0, false, paramVals);
            // Caches leaves per patient so PatientLeaves.Get runs once per patient, not once per
            // occurrence.
            var leavesByPatient = new Dictionary<Guid, PatientLeaves>();
            foreach (var treat in treatments)
            {
                // A suspension only partly overlapping the slot does not hide the occurrence.
                if (!IsScheduledTimeInSuspensionRange(treat.Suspension, treat.ScheduledTime, treat.ScheduledTimeEnd))
                {
                    if (!leavesByPatient.ContainsKey(treat.PatientGUID))
                    {
                        var leaves = PatientLeaves.Get(treat.PatientGUID);
                        leavesByPatient.Add(treat.PatientGUID, leaves);
                    }

                    if (!IsScheduledTimeInPatientLeaveRange(leavesByPatient[treat.PatientGUID], treat.ScheduledTime, treat.ScheduledTimeEnd))
                    {
                        yield return treat;
                    }
                }
            }
        }

        /// <summary>
        /// True only when the whole slot lies inside a non-deleted suspension; a null suspension
        /// gives false. Example: suspension 08:00 to 12:00 covers a slot from 09:00 to 10:00 but
        /// not one from 11:00 to 13:00.
        /// </summary>
        private static bool IsScheduledTimeInSuspensionRange(TreatmentSuspension suspension, DateTime scheduledTime, DateTime? scheduledEndTime = null)
        {
            if (suspension == null)
            {
                return false;
            }

            // With no end time the slot is treated as a single instant.
            scheduledEndTime ??= scheduledTime;
            return suspension.StartDateTime <= scheduledTime && scheduledEndTime <= suspension.EndDateTime && !suspension.IsDeleted;
        }

        private static bool IsScheduledTimeInPatientLeaveRange(PatientLeaves patientLeaves, DateTime scheduledTime, DateTime? scheduledEndTime = null)
        {
            scheduledEndTime ??= scheduledTime;
            // True if any non-deleted leave contains the whole slot, using the same containment
            // rule as suspensions.
            return patientLeaves.Any(leave => leave.StartDateTime <= scheduledTime && scheduledEndTime <= leave.EndDateTime && !(leave as BusinessBase).IsDeleted);
        }

        /// <summary>
        /// Facility id 0 is passed, and only the cart for the chosen group is given to the results
        /// query. The cart lookup falls back to the ADL cart for any group other than Med or
        /// Treatment.
        /// </summary>
        internal IEnumerable<ScheduledTreatment> GetTreatmentsForCart(TreatmentReminders.CartOptions cartInfo, CartGroup cartGroup, DateTime startDate, DateTime endDate, int includeDCDaysBack, bool includeDCReview, bool checkAllSuspensions)
        {
            var alcId = 0;
            var altCartEnabled = cartInfo.AltMedCartEnabled;
            var medCart = (cartGroup == CartGroup.Med) ? cartInfo.MedCart : Guid.Empty;
            var treatCart = (cartGroup == CartGroup.Treatment) ? cartInfo.TreatCart : (Guid?)null;
            var adlCart = (cartGroup == CartGroup.ADL) ? cartInfo.ADLCart : (Guid?)null;
            var treats = TreatmentResultList.Get(alcId, altCartEnabled, medCart, treatCart, adlCart, Guid.Empty, startDate.Date, endDate.Date.AddDays(1).AddSeconds(-1));

            var cart = 
                cartGroup == CartGroup.Med ? cartInfo.MedCart :
                cartGroup == CartGroup.Treatment ? cartInfo.TreatCart :
                cartInfo.ADLCart;

            // The all-types branch always passes CartGroup.Med, while the order-only branch passes
            // the requested group.
            var suspensions = checkAllSuspensions ? 
                TreatmentSuspensions.GetHistoryAllTypes(null, cart, CartGroup.Med, startDate.Date)
                : TreatmentSuspensions.GetHistory(SuspensionType.Order, null, cart, cartGroup, startDate.Date, fetchLocal: true);

            // An empty cart Guid yields an empty list, although results and suspensions have
            // already been loaded by then.
            if (cart != Guid.Empty)
            {
                object[] paramVals = { "@CartGUID", cart };
                string where = string.Empty;
                string behaviorFilter = string.Empty;
                switch (cartGroup)
                {
                    // With alternate carts enabled, patients assigned to the cart as their
                    // alternate are included. Separated treatment carts remove 'T' orders unless
                    // their pass type is 'M'; separated ADL carts remove 'A' orders.
                    case CartGroup.Med:
                        where = cartInfo.AltMedCartEnabled ? "(p.CartGuid = @CartGUID OR p.AltCartGuid = @CartGUID)" : "p.CartGuid = @CartGUID";
                        if (cartInfo.TreatSeparated)
                        {
                            behaviorFilter += " (tblTreatment.OrderTypeCode <> 'T' OR tblTreatment.PassTypeCode = 'M') AND ";
                        }
                        if (cartInfo.ADLSeparated)
                        {
                            behaviorFilter += " tblTreatment.OrderTypeCode <> 'A' AND ";
                        }
                        break;
                    case CartGroup.Treatment:
                        where = "p.TreatmentCartGuid = @CartGUID";
                        // Treatment carts drop 'M' orders unless their pass type is 'T'.
                        behaviorFilter += " (tblTreatment.OrderTypeCode <> 'M' OR tblTreatment.PassTypeCode = 'T') AND ";
                        if (cartInfo.ADLSeparated)
                        {
                            behaviorFilter += " tblTreatment.OrderTypeCode <> 'A' AND ";
                        }
                        break;
                    case CartGroup.ADL:
                        where = "p.ADLCartGuid = @CartGUID";
                        // ADL carts keep only 'A' orders.
                        behaviorFilter += " tblTreatment.OrderTypeCode = 'A' AND ";
                        break;
                }
                var where2 = $"{where} AND p.IsActive = 'Y' AND (p.PresenceCode IS NULL OR " +
                                        $"p.PresenceCode IN ({PresenceStatusCodeHelper.GetAllInFacilityTypes()}))";
                // These exclusions are appended after the switch. For an ADL cart with ADL
                // disabled, the filter becomes "= 'A' AND <> 'A'", so no rows are returned.
                if (!cartInfo.BehaviorsEnabled)
                {
                    behaviorFilter += "tblTreatment.OrderTypeCode <> 'B' AND ";
                }
                if (!cartInfo.ADLEnabled)
                {
                    behaviorFilter += "tblTreatment.OrderTypeCode <> 'A' AND ";
                }

                // As for facilities, the order-type filter goes only into the first clause.
                return GetTreatmentsWithWhereClause(behaviorFilter + where2, where2, where2, startDate, endDate, treats, suspensions, includeDCDaysBack, includeDCReview, paramVals);
            }
            return new List<ScheduledTreatment>();
        }

        /// <summary>
        /// Results start one day before startDate, keeping its time of day. Suspensions start
        /// DaysForAttentionAfterSuspendEnded days before the start date. No active or presence
        /// filter is applied.
        /// </summary>
        internal IEnumerable<ScheduledTreatment> GetTreatmentsForPatient(Guid patientGUID, DateTime startDate, DateTime endDate, int includeDCDaysBack, bool includeDCReview)
        {
            var treats = TreatmentResultList.Get(0, false, Guid.Empty, null, null, patientGUID, startDate.AddDays(-1), endDate.Date.AddDays(1).AddSeconds(-1));
            var suspensions = TreatmentSuspensions.GetHistory(SuspensionType.Order, patientGUID, null, startDate.Date.AddDays(-TreatmentSuspensions.DaysForAttentionAfterSuspendEnded), fetchLocal: true);
            object[] paramVals = { "@PatientGUID", patientGUID };
            string where = "p.PatientGUID = @PatientGUID";
            return GetTreatmentsWithWhereClause(where, where, where, startDate, endDate, treats, suspensions, includeDCDaysBack, includeDCReview, paramVals);
        }

        /// <summary>
        /// Uses the overload without suspensions, so Suspension is never set on these occurrences.
        /// The second clause matches nothing and the third matches every row.
        /// </summary>
        internal IEnumerable<ScheduledTreatment> GetTreatments(Guid treatmentGuid, DateTime startDate, DateTime endDate, int includeDCDaysBack, bool includeDCReview)
        {
            var treats = TreatmentResultList.Get(treatmentGuid, startDate.Date, endDate.Date.AddDays(1).AddSeconds(-1), true);
            object[] paramVals = { "@TreatmentGUID", treatmentGuid };
            return GetTreatmentsWithWhereClause(
                "tblTreatment.GUID = @TreatmentGUID",
                "0 = 1",
                "1 = 1",
                startDate,
                endDate,
                treats,
                includeDCDaysBack,
                includeDCReview,
                paramVals);
        }

        /// <summary>
        /// Matches a suspension on patient, treatment and the occurrence's start and end times, and
        /// assigns it before the occurrence reaches the caller.
        /// </summary>
        internal IEnumerable<ScheduledTreatment> GetTreatmentsWithWhereClause(
            string whereClause1, string whereClause2, string whereClause3, DateTime startDate, DateTime endDate, TreatmentResultList results, TreatmentSuspensions suspensions, int includeDCDaysBack, bool includeDCReview, object[] paramVals)
        {
            var treats = GetTreatmentsWithWhereClause(whereClause1, whereClause2, whereClause3, startDate, endDate, results, includeDCDaysBack, includeDCReview, paramVals);
            foreach (ScheduledTreatment treat in treats)
            {
                treat.Suspension = FindCurrentSuspension(suspensions, treat);
                yield return treat;
            }
        }

        internal IEnumerable<ScheduledTreatment> GetTreatmentsWithWhereClause(
            string whereClause1, string whereClause2, string whereClause3, DateTime startDate, DateTime endDate, TreatmentResultList results,
            int includeDCDaysBack, bool includeDCReview, object[] paramVals)
        {
            // Clause text is spliced into the SQL verbatim. Only the date, discharge and caller
            // values are sent as parameters.
            string sql =
                Properties.Resources.SQLPopulatePickList
                .Replace("%%WHERE_CLAUSE_1%%", whereClause1)
                .Replace("%%WHERE_CLAUSE_2%%", whereClause2)
                .Replace("%%WHERE_CLAUSE_3%%", whereClause3);
            
            // Reopens by taking a fresh connection rather than calling Open on the current one.
            if (_connection.State != ConnectionState.Open)
            {
                _connection = DBMgr.GetDBConnection();
            }
            using (var cm = _connection.CreateCommand())
            {
                cm.CommandText = sql;
                cm.CommandType = SysData.CommandType.Text;

                // The discharge window is sent as a positive number, so -3 and 3 both become 3.
                // The caller's pairs are then added, and their names must match those used in the
                // clause text.
                Database.BuildCommandParameters(cm,
                    "@TimeSlotStartDate", startDate,
                    "@TimeSlotEndDate", endDate,
                    "@DCDaysBack", Math.Abs(includeDCDaysBack),
                    "@IncludeDCReview", includeDCReview);

                if (paramVals != null && paramVals.Length > 0)
                {
                    Database.BuildCommandParameters(cm, paramVals);
                }

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (!dr.IsClosed && dr.Read())
                    {
                         var treat = new ScheduledTreatment(dr);
                        var allDCDays = includeDCDaysBack;
                        // A pending discharge review widens the discharge window to 9999 days for
                        // this row only; other rows keep includeDCDaysBack.
                        if (includeDCReview && treat.IsReviewDCPending)
                        {
                            allDCDays = 9999;
                        }
                        // The window end is pushed out by the row's ShowEarlyHours. For example, 2
                        // early hours lets occurrences up to two hours after endDate be produced.
                        foreach (var treatSched in treat.GetTreatmentsForPeriod(startDate, endDate.AddHours((double)treat.ShowEarlyHours), results, allDCDays))
                        {
                            yield return treatSched;
                        }
                    }
                }
            }
        }

        private TreatmentSuspension FindCurrentSuspension(TreatmentSuspensions suspensions, ScheduledTreatment treat)
        {
            return suspensions.FindSuspension(treat.PatientGUID, treat.TreatmentGUID, treat.ScheduledTime, treat.ScheduledTimeEnd);
        }


        /// <summary>
        /// Returns the Guids of the patient's treatments whose schedules carry at least two
        /// distinct dosages; a patient with none gets an empty list.
        /// </summary>
        internal List<Guid> GetTreatmentsIdWithDifDosages(Guid patientGuid)
        {
            var firstTreatmentDosages = new Dictionary<Guid, decimal>();

            var treatIdsWithDifDosage = new List<Guid>();


            if (_connection.State != ConnectionState.Open)
            {
                _connection = DBMgr.GetDBConnection();
            }

            using (var cm = _connection.CreateCommand())
            {
                // NOLOCK reads without taking shared locks, so uncommitted schedule rows may be
                // seen. DISTINCT yields one row per dosage value per treatment.
                cm.CommandText = @"
                SELECT DISTINCT(ts.Dosage), ts.TreatmentGUID 
                FROM tblTreatmentSchedule ts WITH (NOLOCK)
                    INNER JOIN tblTreatment tr WITH (NOLOCK) on ts.TreatmentGUID = tr.GUID
                WHERE tr.PatientGUID = @patientId";

                cm.CommandType = SysData.CommandType.Text;

                Database.BuildCommandParameters(cm, "@patientId", patientGuid);

               

                using (var dr = new SafeDataReader(cm.ExecuteReader()))
                {
                    while (!dr.IsClosed && dr.Read())
                    {
                        var treatmentGuid = dr.GetGuid("TreatmentGUID");

                        var dosage = dr.GetDecimal("Dosage");

                        // The first dosage read for a treatment is the reference. Example: rows
                        // (T1, 5), (T1, 10) and (T1, 20) add T1 once, on the row with 10.
                        if (firstTreatmentDosages.ContainsKey(treatmentGuid))
                        {
                            //not first time 
                            if (firstTreatmentDosages[treatmentGuid] != dosage)
                            {
                                if (!treatIdsWithDifDosage.Contains(treatmentGuid))
                                {
                                    treatIdsWithDifDosage.Add(treatmentGuid);
                                }
                            }
                        }
                        else
                        {
                            firstTreatmentDosages[treatmentGuid] = dosage;
                        }

                    }
                }
            }

            return treatIdsWithDifDosage;
        }
        #endregion
    }
}
