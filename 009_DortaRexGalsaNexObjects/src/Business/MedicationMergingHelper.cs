/*
 * Gathers the rules for merging medications: the start-date window a user may merge within,
 * whether the current user holds the order-editing right, and whether a treatment's start and end
 * dates make it eligible.
 */
using System;
using DortaRex.GalsaNex.Objects.Business.Security;
using GalsaNex.Security;

namespace DortaRex.GalsaNex.Objects.Business
{
    public static class MedicationMergingHelper
    {
        public static Guid DummyPatientGuid = new Guid("99999999-8888-7777-6666-555555555555");
        /// <summary>
        /// Gives 90 days to users with MergeMedicationsAllDates and 14 to others; any exception
        /// during the rights check also falls back to 14.
        /// </summary>
        public static int MaximumStartDateDaysAgo
        {
            get
            {
                try
                {
                    return UserIdentity.LoggedInUser.IsAllowed(SecurityRight.MergeMedicationsAllDates) 
                        ? 90 : 14;
                }
                catch (Exception)
                {
                    return 14;
                }
            }
        }

        /// <summary>
        /// The principal passed in is only checked for null; the right itself is checked on
        /// UserIdentity.LoggedInUser.
        /// </summary>
        public static bool IsUserCanMergingMedications(UserPrincipal principal)
        {
            if (principal == null)
                return false;

            return UserIdentity.LoggedInUser.IsAllowed(SecurityRight.EditOrders);
        }

        public static bool IsTreatmentCanBeMerged(MedicationTreatment treatment)
        {
            if (treatment == null)
                return false;

            if (treatment.IsSplitted)
                return false;

            // Midnight two days ago is the cutoff. For example, on the 10th, an actual end on the
            // 8th at 12:00 qualifies, but one on the 7th does not.
            return treatment.EndDateActual > DateTime.Today.AddDays(-2);           
        }

        /// <summary>
        /// Needs a start time. A treatment that ends before now plus allowFutureDCDays and after
        /// midnight two days ago qualifies at once. Any other treatment must have started within
        /// MaximumStartDateDaysAgo: started 10 days ago passes the 14-day limit, while 20 days ago
        /// needs the 90-day right.
        /// </summary>
        public static bool IsTreatmentNotOlderForMerging(MedicationTreatment treatment, int allowFutureDCDays)
        {
            if (treatment == null || !treatment.StartDateTime.HasValue)
                return false;

            if (treatment.EndDateTime.HasValue) // treatment ended...
            {
                if (treatment.EndDateTime.Value < DateTime.Now.AddDays(allowFutureDCDays)) // is not in the future
                {
                    if (treatment.EndDateTime.Value > DateTime.Today.AddDays(-2)) // is not older than X days
                    {
                        return true;
                    }
                }
            }

            return treatment.StartDateActual.AddDays(MaximumStartDateDaysAgo) > DateTime.Now;
        }
    }
}
