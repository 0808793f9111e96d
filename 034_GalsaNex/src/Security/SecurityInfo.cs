/*
 * Describes each registered right, with its group, title, optional parent right and alternative
 * rights, and stores these entries in a collection keyed by the right's integer value.
 * SecurityHelper reads InheritFromRight and AlternativeRights from the entries when it builds and
 * checks profiles. IsViewRight reads the ViewRight marker from the SecurityRight enum through
 * reflection only once, and caches the answer for every right in a static dictionary that all
 * instances share.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace GalsaNex.Security
{

    [Serializable]
    public class SecurityInfo
    {
        private static readonly object CachedViewRightsLock = new object();

        private static IDictionary<SecurityRight, bool> _cachedViewRights;

        public SecurityInfo(SecurityGroup group, SecurityRight right, string title, SecurityRight? inheritFromRight)
        {
            Group = group;
            Right = right;
            Title = title;
            InheritFromRight = inheritFromRight;
        }

        public SecurityGroup Group { get; set; }
        public SecurityRight Right { get; set; }
        public string Title { get; set; }
        public SecurityRight? InheritFromRight { get; set; }
        public SecurityRight[] AlternativeRights { get; set; }
        /// <summary>
        /// The lock lets only one thread build the cache. A Right that is not a named enum member,
        /// such as a cast integer, throws KeyNotFoundException.
        /// </summary>
        public bool IsViewRight
        {
            get
            {
                var right = this.Right;
                lock (CachedViewRightsLock)
                {
                    if (_cachedViewRights == null)
                    {
                        _cachedViewRights = typeof(SecurityRight)
                            .GetFields(BindingFlags.Static | BindingFlags.Public)
                            .Select(f =>
                                new KeyValuePair<SecurityRight, bool>((SecurityRight)f.GetRawConstantValue(),
                                    f.GetCustomAttribute(typeof(ViewRightAttribute)) != null))
                            .ToDictionary(i => i.Key, i => i.Value);
                    }
                    return _cachedViewRights[right];
                }
            }
        }
    }

    [Serializable]
    public class SecurityInfoCollection : IEnumerable<SecurityInfo>
    {
        private readonly Dictionary<int, SecurityInfo> _securityInfos = new Dictionary<int, SecurityInfo>();

        public SecurityInfoCollection(int maxRightValue)
        {
            MaxRightValue = maxRightValue;
        }

        public int MaxRightValue { get; protected set; }

        /// <summary>
        /// Accepts values from 0 to MaxRightValue inclusive and replaces any entry already stored
        /// for the same right, so the last registration wins.
        /// </summary>
        public SecurityInfo Add(SecurityInfo info)
        {
            if (info == null) throw new ArgumentNullException(nameof(info));
            if ((int)info.Right > MaxRightValue || (int)info.Right < 0)
                throw new ArgumentOutOfRangeException(nameof(info), info.Right,
                    "Right value must be less than or equal to MaxRightValue and greater than 0");

            _securityInfos[(int)info.Right] = info;
            return info;
        }

        /// <summary>
        /// Returns null rather than throwing for an unregistered value.
        /// </summary>
        public SecurityInfo this[int right] => _securityInfos.ContainsKey(right) ? _securityInfos[right] : null;

        public IEnumerator<SecurityInfo> GetEnumerator()
        {
            return _securityInfos.Values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _securityInfos.Values.GetEnumerator();
        }
    }

}
