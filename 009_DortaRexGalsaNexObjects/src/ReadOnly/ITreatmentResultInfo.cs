using System;

namespace DortaRex.GalsaNex.Objects.ReadOnly
{
    /// <summary>
    /// A recorded result of a treatment (from the results table or from a stock item's results).
    /// </summary>
    public interface ITreatmentResultInfo
    {
        DateTime ScheduledTime { get; }
        DateTime AdministeredTime { get; }
        string Exception { get; }
        string VitalSignResults { get; }
        string VitalSignResults2 { get; }
        string VitalSignResults3 { get; }
        string VitalSignResults4 { get; }
        string VitalSignResults5 { get; }
        string VitalSignResults6 { get; }
    }
}
