/*
 * Holds either one value or a list of values for a query placeholder, together with two names
 * built from the placeholder's position and the naming scheme. Instances come only from the two
 * internal Create methods, which set the names through CreateParameter and fill either the single
 * value or the value list plus the multi-value flag. For a multi-value parameter Value stays the
 * default of TType, and for a single-value one Values is null. State is persisted through
 * RegisterState.
 */
using DortaRex.GalsaNex.Core.Serialization.Mobile;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DortaRex.GalsaNex.Core.Sql.Filtration {
    /// <summary>
    /// Represents special markers that are placed into queries that are being compiled into sql
    /// These markers are used by NHibernate or Ado.NET layers to replace them with real objects (which values are stored in this markers)
    /// Markers are compiled with prefix or parameters (like :Param_0 or @Param_0)
    /// </summary>
    [Serializable]
    public class FilterParameter<TType> : MobileObject, IFilterParameter {
        private FilterParameter() {
        }

        private TType _value;
        private MobileList<TType> _values;
        private string _innerName;
        private bool _isMultiValue;
        private string _outerName;

        public string InnerName {
            get { return _innerName; }
        }

        public bool IsMultiValue {
            get { return _isMultiValue; }
        }

        public string OuterName {
            get { return _outerName; }
        }

        public object Value {
            get { return _value; }
        }

        /// <summary>
        /// Returns a new boxed list on each call, so changes to the returned list do not reach the
        /// stored values.
        /// </summary>
        public IList<object> Values {
            get {
                var values = _values;
                if (values == null) {
                    return null;
                }

                return values.Select(v => (object)v).ToList();
            }
        }

        internal static IFilterParameter Create(int parameterOrder, ParametersNaming naming, TType value) {
            var names = CreateParameter(parameterOrder, naming);

            return new FilterParameter<TType> {
                _innerName = names.Value, 
                _outerName = names.Key, 
                _value = value
            };
        }

        /// <summary>
        /// Marks the parameter as multi-value, which switches ToString to the list form and leaves
        /// the single value at its default.
        /// </summary>
        internal static IFilterParameter Create(int parameterOrder, ParametersNaming naming, IList<TType> values) {
            var names = CreateParameter(parameterOrder, naming);

            return new FilterParameter<TType> {
                _innerName = names.Value, 
                _outerName = names.Key,
                _values = new MobileList<TType>(values), 
                _isMultiValue = true
            };
        }

        public override string ToString() {
            if (IsMultiValue) {
                // For outer name Param_0 holding 1 and 2 this yields "Param_0 (1, 2)"; a single
                // value of 5 gives "Param_0 (5)".
                return OuterName + " (" + string.Join(", ", Values) + ")";
            }

            return string.Format("{0} ({1})", OuterName, Value);
        }

        private static KeyValuePair<string, string> CreateParameter(int parameterOrder, ParametersNaming naming) {
            switch (naming) {
                case ParametersNaming.NHibernate: {
                        return new KeyValuePair<string, string>(
                            string.Format("Param_{0}", parameterOrder), 
                            string.Format(":Param_{0}", parameterOrder));
                    }
                case ParametersNaming.MsSql: {
                        return new KeyValuePair<string, string>(
                            string.Format("@Param_{0}", parameterOrder), 
                            string.Format("@Param_{0}", parameterOrder));
                    }
                default:
                    throw new NotSupportedException(string.Format("Unsupported parameters naming: {0}", naming));
            }
        }

        /// <summary>
        /// All five fields are registered after the base state, including _value and _values
        /// whether or not they were set.
        /// </summary>
        protected override void RegisterState(SerializationInfo info, bool getState = false) {
            base.RegisterState(info, getState);
            this.GetOrSet(info, "_value", ref _value, getState);
            this.GetOrSet(info, "_values", ref _values, getState);
            this.GetOrSet(info, "_innerName", ref _innerName, getState);
            this.GetOrSet(info, "_isMultiValue", ref _isMultiValue, getState);
            this.GetOrSet(info, "_outerName", ref _outerName, getState);
        }
    }
} // namespace DortaRex.GalsaNex.Core.Sql.Filtration
