/*
 * Indexes cart IDs by patient ID once, from the records passed in, and skips null records.
 * GetPatientCarts reads that index and returns a new empty list for any patient not present.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace GalsaNex.Security
{
    public class CartXref : ICartXref
    {
        private readonly ConcurrentDictionary<Guid, IEnumerable<Guid>> _xref;

        public CartXref(IEnumerable<ICartXrefRecord> patients)
        {
            _xref = new ConcurrentDictionary<Guid, IEnumerable<Guid>>();
            // ReSharper disable once PossibleNullReferenceException
            foreach (var c in patients.Where(x => x != null))
            {
                // If two records share a PatientId, the later record replaces the earlier one's
                // carts.
                _xref[c.PatientId] = c.GetAllCartIDs();
            }
        }

        public IEnumerable<Guid> GetPatientCarts(Guid patientGuid)
        {
            return _xref.ContainsKey(patientGuid) ? _xref[patientGuid] : new List<Guid>();
        }
    }
}
