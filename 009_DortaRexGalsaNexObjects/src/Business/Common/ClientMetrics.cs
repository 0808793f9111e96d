/*
 * Keeps a static, lock-guarded table of timing metrics keyed by integer id. StartMetric hands out
 * MetricValue objects with increasing ids. AppendMetric records them, merging into an existing
 * entry when Combine is set, and Flush returns and clears everything recorded so far. Entries
 * older than ten minutes are pruned from time to time during appends.
 */
using System;
using System.Collections.Generic;


namespace DortaRex.GalsaNex.Objects.Business.Common
{
    public class ClientMetrics
    {
        private static Dictionary<int, MetricValue> _metrics = new Dictionary<int, MetricValue>();
        /// <summary>
        /// Incremented on each StartMetric; its value also decides when AppendMetric prunes.
        /// </summary>
        private static int _counterId;
        private static object _lockObject = new object();

        public static MetricValue StartMetric(string name)
        {
            return StartMetric(name, false);
        }

        public static MetricValue StartMetric(string name, bool combine)
        {
            lock (_lockObject)
            {
                return new MetricValue(name, _counterId++, MetricTypeEnum.Elapsed, combine);
            }
        }

        internal static MetricValue[] Flush()
        {
            lock (_lockObject)
            {
                MetricValue[] newData = new MetricValue[_metrics.Count];
                _metrics.Values.CopyTo(newData, 0);

                _metrics.Clear();
                return newData;
            }
        }

        public static void AppendMetric(MetricValue newValue)
        {
            lock (_lockObject)
            {
                // A second value with the same key is merged only when its Combine flag is set;
                // otherwise it is dropped.
                if (_metrics.ContainsKey(newValue.KeyVal))
                {
                    if (newValue.Combine)
                    {
                        _metrics[newValue.KeyVal].AddAdditional(newValue);
                    }
                }
                else
                {
                    _metrics.Add(newValue.KeyVal, newValue);
                }

                // Pruning follows the count of started metrics, not the table size: when
                // _counterId is 200, every append prunes until another metric is started, and the
                // same holds at 0 before any StartMetric call.
                if (_counterId%100 == 0)
                {
                    ClearOldCounters(10);
                }
            }
        }

        /// <summary>
        /// Takes _lockObject itself; the lock is re-entrant, so AppendMetric may call it while holding it. Entries are
        /// collected first because the dictionary cannot be modified while it is enumerated.
        /// </summary>
        public static void ClearOldCounters(int minutesToKeep)
        {
            lock (_lockObject)
            {
                List<MetricValue> remList = new List<MetricValue>();

                foreach (MetricValue m in _metrics.Values)
                {
                    if (m.StartDateTime < DateTime.Now.AddMinutes(-minutesToKeep))
                    {
                        remList.Add(m);
                    }
                }

                foreach (MetricValue m in remList)
                {
                    _metrics.Remove(m.KeyVal);
                }
            }
        }
    }
}
