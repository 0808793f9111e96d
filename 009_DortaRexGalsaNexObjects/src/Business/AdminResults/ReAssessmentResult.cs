/*
 * Records that a patient is flagged for reassessment, with the user who flagged it. The result can
 * be deleted, and it has a fixed title.
 */
namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
	using System;
	using DortaRex.GalsaNex.Objects.Commands;
    using DortaRex.GalsaNex.Objects.Business.AdminResults.Visitors;

    public class ReAssessmentResult : BaseAdminResult
    {
		private Guid _userId;

        public ReAssessmentResult(Guid patientId, Guid userId) : base(patientId)
		{
			_userId = userId;
            Properties.Add(AdminResultTags.Deletable);
        }

        public override string Title
        {
            get
            {
                return "Patient Flagged for Reassessment";
            }
        }

        public override AdminResultTypes Type
        {
            get
            {
                return AdminResultTypes.ReAssessment;
            }
        }

        public override void Accept(IVisitor visitor)
        {
            visitor.Visit(this);
        }

		public override void Save()
		{
			// Base Save is not called; saving only marks the patient for assessment by the stored
			// user, with Notes as the text.
			LogPatientNeedsAssessmentCommand.MarkForAssessment(PatientId, _userId, Notes);
		}
	}
}
