using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// A patient tab's screen that PatientControlLazyLoader creates the first time its tab shows,
    /// then hands each patient chosen.
    /// </summary>
    public interface IPatientLazyLoadControl
    {
        PatientInfo Patient { get; set; }
    }
}
