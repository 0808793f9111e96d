/*
 * Declares the base visitor for admin results: one empty virtual Visit overload per result type,
 * so a subclass overrides only the types it checks and every other type passes through untouched.
 * C# picks the overload from the argument's compile-time type, which is why subclasses cast a
 * subtype to TreatmentAdminResult to reach the shared overload.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors
{
    public class BaseVisitor : IVisitor
    {
        public virtual void Visit(BaseAdminResult result) { }
        public virtual void Visit(TreatmentAdminResult result) { }
        public virtual void Visit(ADLTreatmentResult result) { }
        public virtual void Visit(BehaviorTreatmentResult result) { }
        public virtual void Visit(BowelMovementResult result) { }
        public virtual void Visit(ChartingNoteResult result) { }
        public virtual void Visit(IntakeOutputResult result) { }
        public virtual void Visit(LabTreatmentResult result) { }
        public virtual void Visit(MedTreatmentResult result) { }
        public virtual void Visit(PhysicalTreatmentResult result) { }
        public virtual void Visit(ReAssessmentResult result) { }
        public virtual void Visit(ResidentTaskResult result) { }
        public virtual void Visit(TreatmentTaskResult result) { }
        public virtual void Visit(VitalSignTreatmentResult result) { }
        public virtual void Visit(WoundObservationResult result) { }
        public virtual void Visit(MedDispositionResult result) { }
    }
}
