/*
 * Copies the responsible party type and name from medication and physical treatment results. One
 * instance keeps the values from the last result it visited.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class SelfBageVisitor: BaseVisitor
    {
        public string SelfInfo { get; set; }
        public string PartyName { get; set; }

        public override void Visit(MedTreatmentResult result)
        {
            SelfInfo = result.ResponsiblePartyType;
            PartyName = result.ResponsiblePartyName;
        }

        public override void Visit(PhysicalTreatmentResult result)
        {
            SelfInfo = result.ResponsiblePartyType;
            PartyName = result.ResponsiblePartyName;
        }
    }
}
