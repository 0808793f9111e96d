using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.Serialization.Mobile
{
    /// <summary>
    /// Holds the named field values of one object while the MobileFormatter writes or reads it.
    /// Names are stored with the current Prefix in front, so base and derived classes can register
    /// fields of the same name.
    /// </summary>
    [Serializable]
    public class SerializationInfo
    {
        private readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        [NonSerialized]
        private Func<object, object> _resolve;
        private string _prefix = string.Empty;

        internal SerializationInfo() { }

        internal SerializationInfo(Dictionary<string, object> values, Func<object, object> resolve)
        {
            _values = values;
            _resolve = resolve;
        }

        internal Dictionary<string, object> Values
        {
            get { return _values; }
        }

        /// <summary>
        /// The values written so far (or read), by their full names, prefixes included.
        /// </summary>
        public IDictionary<string, object> State
        {
            get { return _values; }
        }

        /// <summary>
        /// Sets the prefix put before every name until the returned value is disposed, which puts
        /// back the prefix that was in force before.
        /// </summary>
        public PrefixValue Prefix
        {
            get { return new PrefixValue(_prefix); }
            set
            {
                value.Attach(this, _prefix);
                _prefix = value.Value;
            }
        }

        public void AddValue(string name, object value)
        {
            _values[_prefix + name] = value;
        }

        public bool TryGetValue(string name, out object value)
        {
            if (_values.TryGetValue(_prefix + name, out value))
            {
                if (_resolve != null) value = _resolve(value);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Writes the field into the info when getState is true; otherwise sets the field from the
        /// info, leaving it as it is when the name was not written.
        /// </summary>
        public static void GetOrSet<T>(SerializationInfo info, string name, ref T field, bool getState)
        {
            if (getState)
            {
                info.AddValue(name, field);
                return;
            }
            object value;
            if (info.TryGetValue(name, out value))
                field = ConvertValue<T>(value);
        }

        private static T ConvertValue<T>(object value)
        {
            if (value == null) return default(T);
            if (value is T) return (T)value;
            Type target = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (target.IsEnum) return (T)Enum.ToObject(target, value);
            return (T)Convert.ChangeType(value, target);
        }

        /// <summary>
        /// A prefix in force for a using block.
        /// </summary>
        public sealed class PrefixValue : IDisposable
        {
            private SerializationInfo _owner;
            private string _previous;

            public PrefixValue(string value)
            {
                Value = value ?? string.Empty;
            }

            public string Value { get; private set; }

            internal void Attach(SerializationInfo owner, string previous)
            {
                _owner = owner;
                _previous = previous;
            }

            public void Dispose()
            {
                if (_owner != null)
                {
                    _owner._prefix = _previous;
                    _owner = null;
                }
            }
        }
    }
}
