/*
 * Caches med pass time slots by GUID and drug identifier lists by the commonOnly flag for the life
 * of the process. The first request for a key loads it through the type's Get and stores it. Later
 * requests return the stored object without reloading.
 */
using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// Keeps data that rarely changes (med pass time slots, the drug identifier list) for the
    /// life of the process, so business objects read each once.
    /// </summary>
    public static class DataCache
    {
        /// <summary>
        /// One lock guards both dictionaries and is held during the load, so concurrent callers
        /// wait rather than load the same key twice.
        /// </summary>
        private static readonly object _lock = new object();
        private static readonly Dictionary<Guid, MedPassTimeSlot> _timeSlots = new Dictionary<Guid, MedPassTimeSlot>();
        private static readonly Dictionary<bool, DrugIdentifierList> _drugIdentifiers = new Dictionary<bool, DrugIdentifierList>();

        public static MedPassTimeSlot GetMedPassTimeSlot(Guid slotGuid)
        {
            lock (_lock)
            {
                MedPassTimeSlot slot;
                if (!_timeSlots.TryGetValue(slotGuid, out slot))
                {
                    // The result is stored only after Get returns, so if Get throws nothing is
                    // cached and the next call tries again.
                    slot = MedPassTimeSlot.Get(slotGuid);
                    _timeSlots[slotGuid] = slot;
                }
                return slot;
            }
        }

        public static DrugIdentifierList GetDrugIdentifiers(bool commonOnly)
        {
            lock (_lock)
            {
                DrugIdentifierList list;
                if (!_drugIdentifiers.TryGetValue(commonOnly, out list))
                {
                    list = DrugIdentifierList.Get(commonOnly);
                    _drugIdentifiers[commonOnly] = list;
                }
                return list;
            }
        }
    }
}
