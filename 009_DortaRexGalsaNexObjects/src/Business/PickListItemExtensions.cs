/*
 * Maps a single pick-list item onto the order flag enums and filters treatment exceptions for it,
 * using the same superset rule that PickListExtensions applies to a whole list.
 */
using System.Collections.Generic;
using System.Linq;

using DortaRex.GalsaNex.Objects.Business.Enums;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;

namespace DortaRex.GalsaNex.Objects.Business
{
    public static class PickListItemExtensions
    {
        /// <summary>
        /// Keeps an exception if includeDummy is set and it is a dummy item, or if its flags
        /// include this item's order type code and schedule type. Unlike the list version, this
        /// method does not check FatalError.
        /// </summary>
        public static IEnumerable<TreatmentExceptionInfo> GetCompatibleExceptions(this PickListItem @this,
            IEnumerable<TreatmentExceptionInfo> exceptions, bool includeDummy = false)
        {
            var orderTypeCode = @this.GetOrderTypeCode();
            var orderScheduleType = @this.GetOrderScheduleType();

            return exceptions.Where(exc =>
                (includeDummy && exc.IsDummyItem) ||
                (((exc.OrderTypeCode & orderTypeCode) == orderTypeCode) &&
                 ((exc.OrderScheduleType & orderScheduleType) == orderScheduleType)));
        }

        public static OrderScheduleType GetOrderScheduleType(this PickListItem @this)
        {
            return @this.IsPRN ? OrderScheduleType.PRN : OrderScheduleType.Routine;
        }

        /// <summary>
        /// Task and any unlisted treatment type map to Undefined, and a physical treatment maps to
        /// T.
        /// </summary>
        public static OrderTypeCode GetOrderTypeCode(this PickListItem @this)
        {
            switch (@this.TypeOfTreatment)
            {
                case PickListItem.PickListTypeEnum.MedicationTreatment:
                    return OrderTypeCode.M;

                case PickListItem.PickListTypeEnum.VitalSignTreatment:
                    return OrderTypeCode.V;

                case PickListItem.PickListTypeEnum.PhysicalTreatment:
                    return OrderTypeCode.T;

                case PickListItem.PickListTypeEnum.BehaviorTreatment:
                    return OrderTypeCode.B;

                case PickListItem.PickListTypeEnum.ADLTreatment:
                    return OrderTypeCode.A;

                case PickListItem.PickListTypeEnum.LabTreatment:
                    return OrderTypeCode.L;

                default:
                    return OrderTypeCode.Undefined;
            }
        }
    }
}
