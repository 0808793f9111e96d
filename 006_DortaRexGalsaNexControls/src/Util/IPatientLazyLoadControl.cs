using System;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Controls.Util
{
    /// <summary>
    /// A patient tab's screen that PatientControlLazyLoader creates the first time its tab shows,
    /// then hands each patient chosen, and disposes with its parent.
    /// </summary>
    public interface IPatientLazyLoadControl : IDisposable
    {
        PatientInfo Patient { get; set; }
    }
}
