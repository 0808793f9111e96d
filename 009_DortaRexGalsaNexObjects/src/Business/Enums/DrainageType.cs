/*
 * Kinds of wound drainage with display text; there is no Undefined member, so the zero default is
 * FoulPurulent.
 */
using System.ComponentModel;

namespace DortaRex.GalsaNex.Objects.Business.Enums
{
    public enum DrainageType
    {
        [Description("Foul Purulent")]
        FoulPurulent,

        [Description("Purulent")]
        Purulent,

        [Description("Sanguineous")]
        Sanguineous,

        [Description("Serosanguineous")]
        Serosanguineous,

        [Description("Serous")]
        Serous,
    }
}
