using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    /// <summary>
    /// Any new values must be reviewed carefully, and also in stored procedure GetResidentPresence
    /// </summary>
    public enum PresenceStatusCode
    {
        /// <summary>
        /// Stub is -1, out of the normal range, and must not appear in the UI.
        /// </summary>
        [Description("Don't Use This Option in UI")]
        Stub = -1,

        [Description("Planned")]
        Planned = 0,

        /// <summary>
        /// Codes are spaced by ten; keep the values fixed as the summary asks.
        /// </summary>
        [Description("In Facility")]
        InFacility = 10,

        [Description("Out Of Facility")]
        OutOfFacility = 20,

        [Description("Discharged")]
        Discharged = 30,

        [Description("Deceased")]
        Deceased = 31
    }
}
