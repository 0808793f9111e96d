using DortaRex.GalsaNex.Objects.Business;

namespace DortaRex.GalsaNex.Controls.OrderMgmt
{
    /// <summary>
    /// The order editor's check that an order may be saved (ReviewOrderControlcs runs it before a
    /// review action); ignoreRequiredFields skips the facility's required-field rule.
    /// </summary>
    public delegate bool CheckTreatmentValidToSave(Treatment treatment, bool ignoreRequiredFields);
}
