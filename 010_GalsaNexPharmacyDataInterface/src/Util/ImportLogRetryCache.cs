/*
 * Keeps ImportLog entries whose save failed and resubmits them until they save or grow too old.
 * The constructor subscribes to the static ImportLog events: a failure registers the log under a
 * new retry Guid, and a completion removes it. RetryPendingSaves drops entries past the give-up
 * age, then resaves those whose last attempt is older than the retry interval. RetryAllSaves
 * forces every pending entry to be resaved and waits for them to finish. All dictionary access
 * happens under _changeLock, and Dispose must be called to detach from the static events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Objects.Business;

namespace GalsaNex.Pharmacy.DataInterface.Util
{
    class ImportLogRetryCache : IDisposable
    {
        /// <summary>
        /// Keyed by SaveRetryReferenceId, which is assigned once at the first failure.
        /// </summary>
        private Dictionary<Guid, ImportLog> _pendingItems = new Dictionary<Guid, ImportLog>();
        private object _changeLock = new object();
        const int RETRY_MINUTES = 8;
        const int GIVEUP_MINUTES = 45;

        public ImportLogRetryCache()
        {
            ImportLog.SaveFailed += ImportLog_SaveFailed;
            ImportLog.SaveCompleted += ImportLog_SaveCompleted;
        }

        private void ImportLog_SaveCompleted(ImportLog log, Exception ex)
        {
            lock (_changeLock)
            {
                if (log.SaveRetryReferenceId.HasValue && _pendingItems.ContainsKey(log.SaveRetryReferenceId.Value))
                {
                    _pendingItems.Remove(log.SaveRetryReferenceId.Value);
                }
            }
        }

        private void ImportLog_SaveFailed(ImportLog log, Exception ex)
        {
            // A log that already has an id is not added again. This covers a failed retry and also
            // a log already given up by CleanupOldItems.
            if (!log.SaveRetryReferenceId.HasValue)
            {
                log.SaveRetryReferenceId = Guid.NewGuid();
                log.LastSaveAttemptTime = DateTime.Now;
                lock (_changeLock)
                {
                    _pendingItems.Add(log.SaveRetryReferenceId.Value, log);
                }
            }
        }

        public void RetryPendingSaves(int retryMinutes = RETRY_MINUTES)
        {
            CleanupOldItems();

            var retryItems = new ImportLog[0];
            lock (_changeLock)
            {
                // With the default of 8, a log last attempted 9 minutes ago is picked and one from
                // 5 minutes ago waits. ToArray takes a snapshot so SaveAsync runs outside the
                // lock.
                retryItems = _pendingItems.Values.Where(x => DateTime.Now.Subtract(x.LastSaveAttemptTime.Value).TotalMinutes > retryMinutes).ToArray();
            }

            if (retryItems.Length > 0)
            {
                ActivityLog.Trace(ActivityLog.LogLevel.Basic, $"Retrying save for {retryItems.Length} ImportLog entries.");
                foreach (var item in retryItems)
                {
                    // Resetting the time before saving keeps the next call from picking the entry
                    // again within the interval.
                    item.LastSaveAttemptTime = DateTime.Now;
                    item.SaveAsync();
                }
            }
        }

        public void RetryAllSaves(int waitSeconds = 30)
        {
            int count = 0;
            lock (_changeLock)
            {
                count = _pendingItems.Count;
            }

            if (count > 0)
            {
                ActivityLog.Trace(ActivityLog.LogLevel.Basic, $"Retrying ALL ImportLog saves. {count} Total.");
                // Passing 0 selects every entry with any elapsed time. The loop then polls every
                // 200 ms until completions empty the dictionary or waitSeconds pass, and entries
                // that fail again keep it waiting the full time.
                RetryPendingSaves(0);

                DateTime giveUpTime = DateTime.Now.AddSeconds(waitSeconds);

                while (count > 0 && DateTime.Now < giveUpTime)
                {
                    System.Threading.Thread.Sleep(200);
                    ActivityLog.Trace(ActivityLog.LogLevel.Verbose, "Waiting for Import Logs to Save...");
                    lock (_changeLock)
                    {
                        count = _pendingItems.Count;
                    }
                }
            }
        }

        public void CleanupOldItems()
        {
            var oldItems = new ImportLog[0];
            // Age counts from FinishDateTime rather than the failure: with 45 minutes, a log
            // finished 50 minutes ago is dropped.
            DateTime cutoffTime = DateTime.Now.AddMinutes(-GIVEUP_MINUTES);

            lock (_changeLock)
            {
                oldItems = _pendingItems.Values.Where(x => x.FinishDateTime.Value < cutoffTime).ToArray();
                if (oldItems.Length > 0)
                {
                    ActivityLog.Trace(ActivityLog.LogLevel.Basic, $"Giving up on saving {oldItems.Length} ImportLog entries.");
                    foreach (var item in oldItems)
                    {
                        _pendingItems.Remove(item.SaveRetryReferenceId.Value);
                    }
                }
            }
        }

        /// <summary>
        /// The static events hold a reference to this instance until these handlers are removed.
        /// </summary>
        public void Dispose()
        {
            ImportLog.SaveFailed -= ImportLog_SaveFailed;
            ImportLog.SaveCompleted -= ImportLog_SaveCompleted;
        }
    }
}
