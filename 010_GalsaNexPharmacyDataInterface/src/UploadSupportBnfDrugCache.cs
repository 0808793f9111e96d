/*
 * Decides whether two drug identifiers name the same medication by looking each one up in a
 * process-wide list of BNF identifiers and comparing the VmpId of the two matches. The list loads
 * on first use and reloads once more than 24 hours have passed since the last load, measured in
 * UTC.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.ReadOnly;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class UploadSupportBnfDrugCache
    {
        private static readonly object _lock = new object();
        private static DateTime _lastCacheReloaded = DateTime.MinValue;

        private static BnfDrugIdentifierList _cache;
        public static void LoadBnfIdentifiers()
        {
            // A null list or one older than 24 hours is replaced by a synchronous
            // BnfDrugIdentifierList.Get before the lookups below use it.
            if (_cache == null || (DateTime.UtcNow - _lastCacheReloaded).TotalHours > 24)
            {
                lock (_lock)
                {
                    _cache = BnfDrugIdentifierList.Get();
                }
                _lastCacheReloaded = DateTime.UtcNow;
            }
        }

        /// <summary>
        /// Equal non-empty ids return true at once. Otherwise each id picks the first entry whose
        /// VmpId, AmppId or VmppId equals it, and the two entries must share a VmpId. Empty input,
        /// an id with no entry, or any exception (which is logged) gives false.
        /// </summary>
        public static bool IsSameMedication(string drugId1, string drugId2)
        {
            try
            {
                if (string.IsNullOrEmpty(drugId1) || string.IsNullOrEmpty(drugId2))
                {
                    return false;
                }
                if (drugId1.Equals(drugId2))
                {
                    return true;
                }
                //Get BNF IDs
                LoadBnfIdentifiers();
                BnfDrugIdentifier d1 = _cache.FirstOrDefault((BnfDrugIdentifier b) => b.VmpId.Equals(drugId1) || b.AmppId.Equals(drugId1) || b.VmppId.Equals(drugId1));
                BnfDrugIdentifier d2 = _cache.FirstOrDefault((BnfDrugIdentifier b) => b.VmpId.Equals(drugId2) || b.AmppId.Equals(drugId2) || b.VmppId.Equals(drugId2));
                return (d2 != null && d1 != null && (d1.VmpId.Equals(d2.VmpId)));
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("{0}", ex));
                return false;
            }
        }
    }
}
