/*
 * Visitor over the admin result classes, with one Visit overload per result class. The overload is
 * picked at compile time from the argument's static type, so a result that passes itself to the
 * visitor from an Accept method lands in its own overload.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public interface IVisitor
    {
        /// <summary>
        /// Catch-all overload, picked when the argument's static type is BaseAdminResult rather
        /// than one of the listed classes.
        /// </summary>
        void Visit(BaseAdminResult result);
        void Visit(TreatmentTaskResult result);
        void Visit(VitalSignTreatmentResult result);
        void Visit(MedTreatmentResult result);
        void Visit(LabTreatmentResult result);
        void Visit(PhysicalTreatmentResult result);
        void Visit(BehaviorTreatmentResult result);
        void Visit(ADLTreatmentResult result);
        void Visit(BowelMovementResult result);
        void Visit(ChartingNoteResult result);
        void Visit(WoundObservationResult result);
        void Visit(IntakeOutputResult result);
        void Visit(ReAssessmentResult result);
        void Visit(ResidentTaskResult result);
        void Visit(MedDispositionResult result);
    }
}
