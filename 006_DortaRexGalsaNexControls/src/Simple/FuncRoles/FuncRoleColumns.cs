using System;

namespace DortaRex.GalsaNex.Controls.Simple.FuncRoles
{
    /// <summary>
    /// The columns a user/role/team list shows (UserFuncRolesFrm), and the ones it sorts by.
    /// </summary>
    [Flags]
    public enum FuncRoleColumns
    {
        None = 0,
        Name = 1,
        Title = 2,
        Organization = 4,
        All = Name | Title | Organization
    }
}
