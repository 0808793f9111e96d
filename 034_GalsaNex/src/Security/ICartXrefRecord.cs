using System;
using System.Collections.Generic;

namespace GalsaNex.Security
{
    /// <summary>
    /// This interface is expected to be implemented by the LINQ records to support
    /// GalsaNex.Security.CartXref information.
    /// </summary>
    public interface ICartXrefRecord
    {
        /// <summary>
        /// Gets the patient id.
        /// </summary>
        /// <value>The patient id.</value>
        Guid PatientId { get; }
        /// <summary>
        /// Gets all cart ids.
        /// </summary>
        IEnumerable<Guid> GetAllCartIDs();
    }
}
