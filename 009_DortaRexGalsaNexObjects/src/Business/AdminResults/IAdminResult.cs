/*
 * Read-only shape shared by admin results: identity, owning patient, title, result type and a set
 * of enum-valued properties.
 */
using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Objects.Business.AdminResults
{
    public interface IAdminResult
    {
        Guid Id { get; }
        Guid PatientId { get; }
        String Title { get; }
        ISet<Enum> Properties { get; }
        AdminResultTypes Type { get; }
    }
}
