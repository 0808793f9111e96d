/*
 * Treatment result for vital-sign items. It always tags HasVitals and HasPrescriber, and allows
 * exceptions unless the item is PRN and the current facility disallows exceptions for PRN.
 * Visitors are dispatched to the vital-sign overload.
 */
using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    public class VitalSignTreatmentResult : TreatmentAdminResult
    {
        public VitalSignTreatmentResult(PickListItem pickListItem) : base(pickListItem)
        {
            if (!_pickListItem.IsPRN || EnvironmentInfo.CurrentFacility.AllowExceptionForPRN)
            {
                Properties.Add(AdminResultTags.ExceptionAcceptable);
            }

            Properties.Add(AdminResultTags.HasVitals);
            Properties.Add(AdminResultTags.HasPrescriber);
        }

        public override AdminResultTypes Type => AdminResultTypes.VitalSign;

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
