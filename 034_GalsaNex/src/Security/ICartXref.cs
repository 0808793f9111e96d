using System;
using System.Collections.Generic;

namespace GalsaNex.Security
{
    /// <summary>
    /// Supplies a patient's carts so that cart-based restrictions can also cover that patient.
    /// </summary>
    public interface ICartXref
    {
        /// <summary>
        /// Gets the patient current cart ids.
        /// </summary>
        /// <param name="patientGuid">The patient unique id.</param>
        IEnumerable<Guid> GetPatientCarts(Guid patientGuid);
    }
}
