using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Dashboard.Enum;

namespace DortaRex.GalsaNex.Objects.Dashboard.Helper
{
    public static class TreatmentFilterHelper
    {
        /// <summary>
        /// The pick list filter that fetches every kind of item the dashboard filter names. Vital
        /// signs come with the med pass, or with the treatment pass when they are on one, so they
        /// need both. The caller then keeps only the items whose own type the filter names
        /// (PickListItem.IsFilterCanBeApplied).
        /// </summary>
        public static PickList.TypeFilter Convert(this TreatmentFilter filter)
        {
            if (filter == TreatmentFilter.ALL)
                return PickList.TypeFilter.ALL;

            PickList.TypeFilter result = 0;
            if ((filter & (TreatmentFilter.Medications | TreatmentFilter.Vitals)) != 0)
                result |= PickList.TypeFilter.ONLY_MEDS;
            if ((filter & (TreatmentFilter.PhysicalTreatments | TreatmentFilter.Vitals)) != 0)
                result |= PickList.TypeFilter.ONLY_TREATMENTS;
            if ((filter & TreatmentFilter.Behavior) != 0)
                result |= PickList.TypeFilter.ONLY_BEHAVIORS;
            if ((filter & TreatmentFilter.ADL) != 0)
                result |= PickList.TypeFilter.ONLY_ADLS;
            return result;
        }
    }
}
