/*
 * Selectable user, role or team entry with identity, display names, an optional organization, an
 * opaque tag and a selection flag the UI can set.
 */
using System;

namespace DortaRex.GalsaNex.Objects.Business.FuncRoles
{
    public interface IFuncRoleSelector
    {
        Guid Guid { get; }
        FuncRoleType Type { get; }
        string Name { get; }
        string Title { get; }

        string Organization { get; }
        int? OrganizationId { get; }

        // Allow UI to store selection state.
        bool Selected { get; set; }

        object Tag { get; }
    }
}
