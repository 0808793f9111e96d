using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// A resident row whose review flags PatientListReviewInfo.UpdateReviewState fills in.
    /// </summary>
    public interface IPatientReviewInfo
    {
        Guid PatientGUID { get; }
        bool ReviewEnabled { get; set; }
        bool NeedsReview { get; set; }
        bool NeedsAcknowledgement { get; set; }
        bool PatientRedFlagged { get; set; }
        bool HasNewOrders { get; set; }
        bool HasOrdersNeedsReview { get; set; }
        void SetReviewNotes(string notes);
    }
}
