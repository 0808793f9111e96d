/*
 * Holds the enums that describe how orders are reviewed, and static helpers that turn them to and
 * from text. It also builds a query clause for orders awaiting review and decides how a pending
 * order behaves. The ToString overloads produce the names that the To* parsers read back and that
 * GetNeedReviewClause writes into the clause. IsOrderCanBeReviewed and IsReviewNeededForOrder
 * choose which enum values enter that clause. IsOrderBehaveLikeActive, IsReviewEnabled and
 * NeedsReviewFlag turn a status or level into a policy decision.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using DortaRex.GalsaNex.Objects.Business.Base;
using NHibernate;
using DortaRex.GalsaNex.Objects.ReadOnly;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.CSLACore;
using DortaRex.GalsaNex.Core.Serialization;
using DortaRex.GalsaNex.Core.Offline;

namespace DortaRex.GalsaNex.Objects.Business
{
    public static class TreatmentReview
    {
        /// <summary>
        /// IsReviewEnabled is true for levels 1 to 3, while NeedsReviewFlag is true only for levels
        /// 2 and 3.
        /// </summary>
        public enum LevelOfReview
        {
            NoReview = 0,
            ReviewEnabled = 1,
            ReviewRequired = 2,
            ReviewRequiredTimed = 3
        }

        /// <summary>
        /// The values are powers of two so they can be combined; for example, Medications | Vitals
        /// is 5.
        /// </summary>
        [Flags]
        public enum ReviewScope
        {
            None = 0,
            Medications = 1,
            Treatments = 2,
            Vitals = 4,
            ManualByPharmacy = 8,
            ManualByFacility = 16,
            ADLs = 32,
            Lab = 64,
            // Not a kind of order: the creator of an order may not review it.
            CreatedByCurrentUser = 128
        }
        
        public enum ReviewType
        {
            None = -1,
            New = 0,
            Changed = 1,
            DC = 2,
            NoText = 3
        }

        public enum ReviewStatus
        {
            None = -1,
            Pending = 0,
            Reviewed = 1,
            Approved = 2,
            Rejected = 3
        }

        public static string ToString(LevelOfReview levelOfReview)
        {
            switch (levelOfReview)
            {
                case LevelOfReview.NoReview:
                    return "NoReview";
                case LevelOfReview.ReviewEnabled:
                    return "ReviewEnabled";
                case LevelOfReview.ReviewRequired:
                    return "ReviewRequired";
                case LevelOfReview.ReviewRequiredTimed:
                    return "ReviewRequiredTimed";
            }
            // Reached only for values outside the cases, such as an integer cast to the enum,
            // which gives its number as text, for example "7".
            return levelOfReview.ToString();
        }

        public static string ToString(ReviewType reviewType)
        {
            switch (reviewType)
            {
                case ReviewType.New:
                    return "New";
                case ReviewType.Changed:
                    return "Changed";
                case ReviewType.DC:
                    return "DC";
                case ReviewType.None:
                    return "None";
            }
            // NoText has no case, so it arrives here and still yields "NoText".
            return reviewType.ToString();
        }

        public static string ToString(ReviewStatus reviewStatus)
        {
            switch (reviewStatus)
            {
                case ReviewStatus.Pending:
                    return "Pending";
                case ReviewStatus.Reviewed:
                    return "Reviewed";
                case ReviewStatus.Approved:
                    return "Approved";
                case ReviewStatus.Rejected:
                    return "Rejected";
                case ReviewStatus.None:
                    return "None";
            }
            return reviewStatus.ToString();
        }

        /// <summary>
        /// Null or empty text gives NoReview. Other text is parsed ignoring case, so
        /// "reviewrequired" and "2" both give ReviewRequired, while an unknown name makes
        /// Enum.Parse throw.
        /// </summary>
        public static LevelOfReview ToLevelOfReview(string levelOfReview)
        {
            if (string.IsNullOrEmpty(levelOfReview))
                return LevelOfReview.NoReview;

            return (LevelOfReview)Enum.Parse(typeof(LevelOfReview), levelOfReview, true);
        }

        /// <summary>
        /// The same pattern is used, with None as the result for null or empty text.
        /// </summary>
        public static ReviewType ToReviewType(string reviewType)
        {
            if (string.IsNullOrEmpty(reviewType))
                return ReviewType.None;

            return (ReviewType)Enum.Parse(typeof(ReviewType), reviewType, true);
        }

        public static ReviewStatus ToReviewStatus(string reviewStatus)
        {
            if (string.IsNullOrEmpty(reviewStatus))
                return ReviewStatus.None;

            return (ReviewStatus)Enum.Parse(typeof(ReviewStatus), reviewStatus, true);
        }

        /// <summary>
        /// The clause is for the Treatment Life Span Type of criteria
        /// </summary>
        public static string GetNeedReviewClause()
        {
            List<string> reviewTypesCriteria = new List<string>();
            foreach (ReviewType type in Enum.GetValues(typeof(ReviewType)))
            {
                if (IsOrderCanBeReviewed(type))
                {
                    reviewTypesCriteria.Add(string.Format("t.ReviewType = '{0}'", ToString(type)));
                }
            }

            List<string> reviewStatusCriteria = new List<string>();
            foreach (ReviewStatus status in Enum.GetValues(typeof(ReviewStatus)))
            {
                if (IsReviewNeededForOrder(status))
                {
                    reviewStatusCriteria.Add(string.Format("t.ReviewStatus = '{0}'", ToString(status)));
                }
            }

            //Since we want to see orders that need to be reviewed [pending] OR ([New, DC] and Need Review), we have to 
            //create the OR clause for the new or DC, then AND them with the pending
            List<string> clause = new List<string>();
            // Each group is wrapped in parentheses, so its Or terms are grouped before the And
            // joins the two groups.
            clause.Add(string.Format("({0})", string.Join(" Or ", reviewTypesCriteria.ToArray())));
            clause.Add(string.Format("({0})", string.Join(" Or ", reviewStatusCriteria.ToArray())));
            return string.Join(" And ", clause.ToArray());
        }

        /// <summary>
        /// Only New and DC orders go into the clause; Changed, NoText and None are left out.
        /// </summary>
        public static bool IsOrderCanBeReviewed(ReviewType type)
        {
            switch (type)
            {
                case ReviewType.New:
                case ReviewType.DC:
                    return true;
            }
            return false;
        }

        public static bool IsReviewNeededForOrder(ReviewStatus status)
        {
            return status == ReviewStatus.Pending;
        }


        /// <summary>
        /// This function determines if an order, which under normal policy 
        /// would be blocked, will behave like it is active.
        /// 
        /// (null if no need to override policy, false: inactive - block, true: active - don't block.)
        /// </summary>
        public static bool? IsOrderBehaveLikeActive(
            ReviewStatus status, ReviewType reviewType, DateTime? releaseDateTime,
            DateTime currentDateTime,
            DateTime orderStartDate, DateTime orderEndDate,
            DateTime schedTime, DateTime schedTimeEnd)
        {
            // Only a Pending status with type DC or New gives true or false; every other case
            // gives null, meaning normal policy applies.
            switch (status)
            {
                case ReviewStatus.Pending:
                    
                    if (reviewType == ReviewType.DC)
                    {
                        // For example, take an order running from day 1 to day 5. A slot on day 3
                        // overlaps it, so the result is true. A slot on day 6 is true only when no
                        // release time is set, or when the release time is still in the future and
                        // the slot ends on or after day 1.
                        if (schedTimeEnd >= orderStartDate && schedTime <= orderEndDate)
                            return true; //policy - dc: active
                        else
                            return !releaseDateTime.HasValue || (releaseDateTime.Value > currentDateTime && schedTimeEnd >= orderStartDate); 

                    }
                    else if (reviewType == ReviewType.New)
                    {
                        // A new order's overlapping slot counts as active only once a release time
                        // is set and has already passed; a slot outside the order is always false.
                        if (schedTimeEnd >= orderStartDate && schedTime <= orderEndDate)
                            return releaseDateTime.HasValue && releaseDateTime.Value < currentDateTime; //policy - new: inactive
                        else
                            return false;
                    }
                    // A Pending order of any other type leaves the switch and returns null.
                    break;
            }
            return null;
        }

        public static bool IsReviewEnabled(LevelOfReview levelOfReview)
        {
            switch (levelOfReview)
            {
                case LevelOfReview.NoReview:
                    return false;
                case LevelOfReview.ReviewEnabled:
                case LevelOfReview.ReviewRequired:
                case LevelOfReview.ReviewRequiredTimed:
                    return true;
            }
            // Values outside the four defined levels, such as a cast integer, are treated as not
            // enabled.
            return false;
        }

        /// <summary>
        /// Will the treatment be flagged as needs Review.
        /// </summary>
        public static bool NeedsReviewFlag(LevelOfReview levelOfReview)
        {
            // ReviewEnabled permits review without flagging the treatment; only the two required
            // levels set the flag.
            switch (levelOfReview)
            {
                case LevelOfReview.ReviewRequired:
                case LevelOfReview.ReviewRequiredTimed:
                    return true;
            }
            return false;
        }
    }
}
