/*
 * Counts how often each software feature is used, in a static dictionary guarded by one lock.
 * AddUse increments a feature's count, starting at 1. Flush turns the counts into serializable
 * SoftwareFeatureUsageInfo records and clears them, so each flush reports only the uses since the
 * previous one.
 */
using System;
using System.Collections.Generic;
using System.Linq;



namespace DortaRex.GalsaNex.Objects.Business.Common
{
    [Serializable]
    public class SoftwareFeatureUsageInfo : DortaRex.GalsaNex.Core.Serialization.Mobile.MobileObject
    {
        SoftwareFeature _feature;
        int _count;

        public SoftwareFeature Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }

        public int Count
        {
            get { return _count; }
            set { _count = value; }
        }

        protected override void RegisterState(DortaRex.GalsaNex.Core.Serialization.Mobile.SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_feature", ref _feature, getState);
            GetOrSet(info, "_count", ref _count, getState);
        }
    }
    

    public class SoftwareFeatureUsage
    {
        static readonly Dictionary<SoftwareFeature, int> _uses = new Dictionary<SoftwareFeature, int>();
        static readonly object _lockObject = new object();
        
        public static void AddUse(SoftwareFeature feature)
        {
            lock (_lockObject)
            {
                // Clear in Flush removes features entirely, so the next use of a feature re-enters
                // through Add.
                if (_uses.ContainsKey(feature))
                {
                    _uses[feature]++;
                }
                else
                {
                    _uses.Add(feature, 1);
                }
            }
        }

        public static SoftwareFeatureUsageInfo[] Flush()
        {
            lock (_lockObject)
            {
                // ToArray runs the Select before Clear; a lazy query would read the emptied
                // dictionary and return no records.
                IEnumerable<SoftwareFeatureUsageInfo> d = _uses.Select(x => new SoftwareFeatureUsageInfo() {Feature = x.Key, Count = x.Value}).ToArray();
                _uses.Clear();

                return d.ToArray();
            }
        }
    }
}
