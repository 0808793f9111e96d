using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.Simple.Treatments
{
    /// <summary>
    /// Raised when the review status of an order changes (review control, order editors).
    /// </summary>
    public delegate void TreatmentReviewStatusChanged(Treatment treatment);
}
