/*
 * Sorts pick-list items for two screens and narrows treatment exceptions to those that suit a
 * whole set of items. Both sort methods copy the input into a new list and sort it with one of two
 * private comparers, each kept as a single static instance. GetCommonExceptions builds two flag
 * filters by OR-ing the order type code and schedule type of each item that has no fatal error.
 * These use the per-item mappings from PickListItemExtensions, and an exception is kept only when
 * its flags cover every bit of both filters.
 */
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

namespace DortaRex.GalsaNex.Objects.Business
{
    public static class PickListExtensions
    {



        /// <summary>
        /// Returns a new sorted list and leaves the source untouched. List.Sort is not stable, so
        /// items the comparer ranks equal may change their relative order.
        /// </summary>
        public static IList<PickListItem> GetSortedList(
            this IEnumerable<PickListItem> @this)
        {
            var sorted = new List<PickListItem>(@this);
            sorted.Sort(PickListComparer.Comparer);
            return sorted;
        }

        /// <summary>
        /// Copies and sorts in the same way as GetSortedList, but with the confirmation-screen
        /// ordering.
        /// </summary>
        public static IList<PickListItem> GetSortedListForConfirmationScreen(
            this IEnumerable<PickListItem> @this)
        {
            var sorted = new List<PickListItem>(@this);
            sorted.Sort(PickListComparerForCondirmationScreen.Comparer);
            return sorted;
        }

        /// <summary>
        /// An exception passes when includeDummy is set and it is a dummy item, or when it carries
        /// every flag the items need. Example: a medication item and a vital sign item give an
        /// order type filter of M|V, so an exception marked only M fails and one marked M|V|T
        /// passes. Items with a fatal error add nothing to either filter.
        /// </summary>
        public static IEnumerable<TreatmentExceptionInfo> GetCommonExceptions(this IEnumerable<PickListItem> @this,
            IEnumerable<TreatmentExceptionInfo> exceptions, bool includeDummy = false)
        {
            var orderTypeFilter = @this.GetOrdersTypeCodes();

            var scheduleTypeFilter = @this.GetOrdersScheduleTypes();

            return exceptions.Where(exc =>
                (includeDummy && exc.IsDummyItem) ||
                (((exc.OrderTypeCode & orderTypeFilter) == orderTypeFilter) &&
                 ((exc.OrderScheduleType & scheduleTypeFilter) == scheduleTypeFilter)));
        }

        /// <summary>
        /// Starts from Undefined and ORs in PRN or Routine for each item whose FatalError is null
        /// or whitespace, so a mix of PRN and routine items yields both flags. An empty input, or
        /// one where every item has a fatal error, returns Undefined.
        /// </summary>
        public static OrderScheduleType GetOrdersScheduleTypes(this IEnumerable<PickListItem> @this)
        {
            return @this
                .Where(pli => string.IsNullOrWhiteSpace(pli.FatalError))
                .Select(pli => pli.GetOrderScheduleType())
                .Aggregate(OrderScheduleType.Undefined, (acc, c) => (acc | c));
        }

        /// <summary>
        /// Performs the same fold over order type codes, so items of several treatment types yield
        /// the union of their codes.
        /// </summary>
        public static OrderTypeCode GetOrdersTypeCodes(this IEnumerable<PickListItem> @this)
        {
            return @this
                .Where(pli => string.IsNullOrWhiteSpace(pli.FatalError))
                .Select(pli => pli.GetOrderTypeCode())
                .Aggregate(OrderTypeCode.Undefined, (acc, c) => (acc | c));
        }

        /// <summary>
        /// Gives the ordering used by GetSortedList. Each rule below runs only when every earlier
        /// rule found the two items equal.
        /// </summary>
        class PickListComparer : IComparer<PickListItem>
        {
            public static readonly PickListComparer Comparer = new PickListComparer();

            public int Compare(PickListItem x, PickListItem y)
            {
                if (x == null)
                {
                    return -1;
                }

                if (y == null)
                {
                    return 1;
                }

                int result = 0;

                // Puts items with pre-selection active first, because the operands are reversed
                // and true sorts ahead of false.
                if (x.IsPreSelectionActive != y.IsPreSelectionActive)
                {
                    return y.IsPreSelectionActive.CompareTo(x.IsPreSelectionActive);
                }

                // Puts scheduled items before PRN items, since false sorts ahead of true.
                if (x.IsPRN != y.IsPRN)
                {
                    return x.IsPRN.CompareTo(y.IsPRN);
                }

                // Ranks medication, vital sign, physical and behavior treatments in that order.
                // Every other type shares rank 10 and falls after them.
                result = CovertToInt(x.TypeOfTreatment).CompareTo(CovertToInt(y.TypeOfTreatment));
                if (result != 0)
                {
                    return result;
                }

                // From here IsPRN is equal on both sides. Items that are neither discontinued nor
                // PRN sort first, so for two non-PRN items the discontinued one follows the active
                // one.
                var xDisPrn = x.Discontinued || x.IsPRN;
                var yDisPrn = y.Discontinued || y.IsPRN;
                var xBothDisPrn = x.Discontinued && x.IsPRN;
                var yBothDisPrn = y.Discontinued && y.IsPRN;
                result = xDisPrn.CompareTo(yDisPrn);
                if (result != 0)
                {
                    return result;
                }

                if ((!xDisPrn && !yDisPrn) || (xBothDisPrn && yBothDisPrn) ||
                    ((x.Discontinued == y.Discontinued) && (x.IsPRN == y.IsPRN)))
                {
                    return string.Compare(x.Description, y.Description, true);
                }

                // This point is reached for two PRN items that differ in Discontinued, and the one
                // that is both discontinued and PRN goes last. Example: x is PRN and discontinued
                // while y is PRN and active, so the method returns 1 and y sorts first.
                if (xBothDisPrn)
                {
                    return 1;
                }

                if (yBothDisPrn)
                {
                    return -1;
                }

                if (x.Discontinued)
                {
                    return -1;
                }

                return 1;
            }


            /// <summary>
            /// Compares only the time-of-day parts of two dates. DateTime.MinValue counts as no
            /// value and sorts after any real time, and two MinValues are equal.
            /// </summary>
            private static int CompareByTime(System.DateTime x, System.DateTime y)
            {

                //If not default value (01/01/0001) then compare
                if (!x.Equals(System.DateTime.MinValue) && !y.Equals(System.DateTime.MinValue))
                {
                    return x.TimeOfDay.CompareTo(y.TimeOfDay);
                }

                //If both default value, they are equal
                if (x.Equals(System.DateTime.MinValue) && y.Equals(System.DateTime.MinValue))
                {
                    return 0;
                }

                //Actually only x is default, since we know they aren't both.  Return 1 since x is default
                if (x.Equals(System.DateTime.MinValue))
                {
                    return 1;
                }

                //Return -1 since y is default, because it's not equal from the first check, and x isn't default
                return -1;
            }


            private static int CovertToInt(PickListItem.PickListTypeEnum type)
            {
                switch (type)
                {
                    case PickListItem.PickListTypeEnum.MedicationTreatment:
                        return 0;
                    case PickListItem.PickListTypeEnum.VitalSignTreatment:
                        return 1;
                    case PickListItem.PickListTypeEnum.PhysicalTreatment:
                        return 2;
                    case PickListItem.PickListTypeEnum.BehaviorTreatment:
                        return 3;
                    default:
                        return 10;
                }
            }
        }

        /// <summary>
        /// Sort for confimration screen
        /// Medication
        /// VitalSigns
        /// Physical
        /// LabTreatment
        /// Task
        /// Behavior
        /// ADL
        /// 
        /// Scheduled meds
        /// PRN meds
        /// PRN Vitalsigns
        /// pRN Physical
        /// PRN LabTreatment
        /// PRN Behavior
        /// PRN ADL
        /// 
        /// Shared alpha numeric
        /// </summary>
        class PickListComparerForCondirmationScreen : IComparer<PickListItem>
        {
            public static readonly PickListComparerForCondirmationScreen Comparer = new PickListComparerForCondirmationScreen();

            /// <summary>
            /// Handles nulls the same way as PickListComparer. The group index decides first, and
            /// only when the indexes are equal do the PRN flag and then a case-insensitive
            /// description break the tie.
            /// </summary>
            public int Compare(PickListItem x, PickListItem y)
            {
                if (x == null)
                {
                    return -1;
                }

                if (y == null)
                {
                    return 1;
                }

                int xi = GetIndexByOrderType(x);
                int yi = GetIndexByOrderType(y);

                if (xi != yi) return xi.CompareTo(yi);

                //Different prn
                if (x.IsPRN != y.IsPRN)
                {
                    // Equal indexes with different PRN flags arise only for Task items, which
                    // ignore the PRN offset, or for unlisted types that share 1000. In those cases
                    // scheduled items come first.
                    return x.IsPRN.CompareTo(y.IsPRN);
                }

                return string.Compare(x.Description, y.Description, true);
            }

            /// <summary>
            /// PRN items get 10 added, so PRN medication, vital sign, physical and lab items (10 to
            /// 13) follow all scheduled ones of those types (0 to 3) but come before Task at 40.
            /// Behavior takes 50 or 60, ADL takes 100 or 110, and unlisted types take 1000.
            /// </summary>
            private static int GetIndexByOrderType(PickListItem x)
            {
                int prnOffset = x.IsPRN ? 10 : 0;

                switch (x.TypeOfTreatment)
                {
                    case PickListItem.PickListTypeEnum.MedicationTreatment:
                        return 0 + prnOffset;

                    case PickListItem.PickListTypeEnum.VitalSignTreatment:
                        return 1 + prnOffset;

                    case PickListItem.PickListTypeEnum.PhysicalTreatment:
                        return 2 + prnOffset;

                    case PickListItem.PickListTypeEnum.LabTreatment:
                        return 3 + prnOffset;

                    case PickListItem.PickListTypeEnum.Task:
                        return 40;

                    case PickListItem.PickListTypeEnum.BehaviorTreatment:
                        return 50 + prnOffset;

                    case PickListItem.PickListTypeEnum.ADLTreatment:
                        return 100 + prnOffset;


                    default:
                        return 1000;
                }
            }
        }
    }
}
