/*
 * Times one operation and reports it as a client metric. The clock starts when an instance is
 * constructed. A LogElapsed call measures the seconds since then, records the load factor, and
 * passes the instance to ClientMetrics.AppendMetric when the duration falls inside the given
 * window. AddAdditional folds another measurement into this one by summing value, load factor and
 * execution count. RegisterState carries every field across mobile serialization.
 */
using System;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Objects.Business.Security;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Objects.Business.Common
{
    [Serializable]
    public class MetricValue : MobileObject
    {
        #region fields
        private string _name;
        private int _keyVal;
        private DateTime _startTime;
        private MetricTypeEnum _metricType;
        private bool _combine;
        private float _value;
        /// <summary>
        /// Both start at 1, so a single measurement counts as one execution with a load of one.
        /// AddAdditional sums them, so merging three single measurements gives ExecCount 3.
        /// </summary>
        private int _loadFactor = 1;
        private int _execCount = 1;
        #endregion

        private MetricValue()
        {
            /* prevent default ctor */
        }
        internal MetricValue(string name, int keyVal,MetricTypeEnum metricType)
            : this(name, keyVal, metricType, false)
        {
        }

        internal MetricValue(string name, int keyVal, MetricTypeEnum metricType, bool combine)
        {
            _name = name;
            _metricType = metricType;
            // The timed interval starts at construction, so the metric should be created just
            // before the work being measured.
            _startTime = DateTime.Now;
            _combine = combine;
            if (combine)
            {
                // Combined metrics take their key from the name instead of keyVal, so within one
                // process every combined metric with the same name shares a key. The sign flip
                // keeps the key zero or below; for example, a hash of 12345 or -12345 both give
                // -12345.
                _keyVal = -Math.Abs(name.GetHashCode());
            }
            else
            {
                _keyVal = keyVal;
            }
        }

        public void LogElapsed()
        {
            LogElapsed(1);
        }

        public void LogElapsed(int loadFactor)
        {
            // The default window accepts any duration from 0 seconds up to, but not including,
            // 100000 seconds.
            LogElapsed(loadFactor, 0, 100000);
        }

        public  void  LogElapsed(int loadFactor, int minSeconds, int maxSeconds)
        {
            // Each call measures again from construction time and overwrites the previous value,
            // so a later call records a longer time. Example: a metric started 2.5 s ago gets 2.5,
            // which lies in [0, 100000) and is appended.
            _value = (float)(DateTime.Now.Subtract(_startTime)).TotalSeconds;
            _loadFactor = loadFactor;
            // The lower bound is inclusive and the upper bound exclusive. A duration outside the
            // window stays on the object but is not reported.
            if (Value >= minSeconds && Value < maxSeconds)
            { 
                ClientMetrics.AppendMetric(this);
            }
        }

        internal string Name
        {
            get { return _name; }
        }
        internal int KeyVal
        {
            get { return _keyVal; }
        }
        internal float Value
        {
            get { return _value; }
        }

        internal int ExecCount
        {
            get { return _execCount; }
        }

        internal int LoadFactor
        {
            get { return _loadFactor; }
        }

        internal bool Combine
        {
            get { return _combine; }
        }

        internal MetricTypeEnum MetricType
        {
            get { return _metricType; }
        }

        internal DateTime StartDateTime
        {
            get { return _startTime; }
        }

        /// <summary>
        /// Merging sums the fields, so Value becomes total seconds rather than an average. Example:
        /// 1.5 merged with 2.0 gives 3.5 with ExecCount 2.
        /// </summary>
        internal void AddAdditional(MetricValue newValue)
        {
            _value += newValue._value;
            _loadFactor += newValue._loadFactor;
            _execCount += newValue._execCount;
        }

        /// <summary>
        /// One method serves both directions of mobile serialization, chosen by getState. Each
        /// field needs its own GetOrSet line with a distinct key, and a field left out here is not
        /// carried by this mechanism.
        /// </summary>
        protected override void RegisterState(Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_name", ref _name, getState);
            GetOrSet(info, "_keyVal", ref _keyVal, getState);
            GetOrSet(info, "_startTime", ref _startTime, getState);
            GetOrSet(info, "_metricType", ref _metricType, getState);
            GetOrSet(info, "_combine", ref _combine, getState);
            GetOrSet(info, "_value", ref _value, getState);
            GetOrSet(info, "_loadFactor", ref _loadFactor, getState);
            GetOrSet(info, "_execCount", ref _execCount, getState);
        }
    }
}
