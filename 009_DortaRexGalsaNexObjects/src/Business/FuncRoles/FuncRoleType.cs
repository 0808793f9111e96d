/*
 * Flags for selectable principals; All is 7, combining user, role and team.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.FuncRoles
{
    [Flags]
    public enum FuncRoleType
    {
        None = 0,
        User = 1,
        Role = 2,
        Team = 4,
        All = User | Role | Team
    }
}
