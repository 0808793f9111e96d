/*
 * Captures the description of a medication result's hazard level into HazardInfo. Only the
 * medication overload is overridden here.
 */
using DortaRex.GalsaNex.Objects.Business.Enums;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class HazardBageVisitor : BaseVisitor
    {
        public string HazardInfo { get; set; }

        public override void Visit(MedTreatmentResult result)
        {
            HazardInfo = result.HazardLevel.Description();
        }
    }
}
