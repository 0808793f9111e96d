/*
 * Maps NDC codes to GPI codes through a process-wide DrugIdentifierList and treats two NDCs as the
 * same medication when their GPIs match. LoadCache starts a background reload when the list is
 * missing or empty, older than 24 hours, or a refresh is forced. Until that thread swaps in the
 * new list, lookups read the old one, or an empty list on first use. An NDC missing from the list
 * falls back to a database lookup, and the first result is added to the list.
 */
using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.ReadOnly;
using System.Threading;

namespace GalsaNex.Pharmacy.DataInterface
{
    public class UploadSupportDrugCache
    {
        private static object _lock = new object();
        private static DateTime _lastCacheReloaded = DateTime.MinValue;

        private static DrugIdentifierList _cache;
        private static bool _isLoadingCache = false;

        public static void LoadCache(bool forceRefresh=false)
        {
            // While _isLoadingCache is set, no second thread is started. The flag is cleared in
            // LoadCacheThread's finally block, so a failed load lets a later call try again.
            if (_cache == null || _cache.Count == 0 || forceRefresh || (DateTime.Now - _lastCacheReloaded).TotalHours > 24)
            {
                if (_cache == null)
                {
                    lock (_lock)
                    {
                        _cache = new DrugIdentifierList();
                    }
                }
                if (_isLoadingCache == false)
                {
                    _isLoadingCache = true;
                    (new Thread(LoadCacheThread) { IsBackground = true }).Start();
                }
            }
        }

        private static void LoadCacheThread()
        {
            try
            {
                // The new list is built outside the lock and swapped in under it, so lookups
                // holding _lock see either the old list or the new one. After an exception,
                // _lastCacheReloaded is left unchanged.
                var newCache = DrugIdentifierList.Get(true);
                lock (_lock)
                {
                    _cache = newCache;
                }
                _lastCacheReloaded = DateTime.Now;
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("{0}", ex));
            }
            finally
            {
                _isLoadingCache = false;
            }
        }

        /// <summary>
        /// Returns the GPI from the list or from the database. An empty string is returned when
        /// neither knows the NDC or an error occurs, and the error is logged.
        /// </summary>
        public static string GetGpiByNdc(string ndc)
        {
            try
            {
                LoadCache();
                lock (_lock)
                {
                    DrugIdentifier drug = _cache?.FirstOrDefault((DrugIdentifier d) => d.Ndc == ndc);
                    if (drug != null)
                    {
                        return drug.Gpi;
                    }
                    //Not in our list - call the database lookup
                    DrugIdentifierList assocDrugs = DrugIdentifierList.Get(ndc);
                    if (assocDrugs != null && assocDrugs.Count > 0)
                    {
                        _cache?.Add(assocDrugs[0]);
                        return assocDrugs[0].Gpi;
                    }
                }
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("{0}", ex));
            }

            return string.Empty;
        }

        public static bool IsSameMedication(string ndc1, string ndc2)
        {
            try
            {
                if (string.IsNullOrEmpty(ndc1) || string.IsNullOrEmpty(ndc2))
                {
                    return false;
                }
                if (ndc1.Equals(ndc2))
                {
                    return true;
                }

                // The two NDCs match only when the first has a non-empty GPI equal to the
                // second's. Two NDCs whose GPIs are both unknown never match.
                string ndc1Gpi = GetGpiByNdc(ndc1);
                string ndc2Gpi = GetGpiByNdc(ndc2);
                return !string.IsNullOrEmpty(ndc1Gpi) && ndc1Gpi.Equals(ndc2Gpi);
            }
            catch (Exception ex)
            {
                ActivityLog.Trace(ActivityLog.TracingLevel.ERROR, string.Format("{0}", ex));
                return false;
            }
        }
    }
}
