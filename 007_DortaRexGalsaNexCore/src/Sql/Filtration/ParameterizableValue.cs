/*
 * Compiling appends one parameter per stored value to the caller's shared list and puts that
 * parameter's inner name into the format. CompileToString instead writes the values in as SQL
 * literals. RegisterState carries the format and the values through the MobileFormatter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRex.GalsaNex.Core.Properties;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Sql.Filtration
{
    /// <summary>
    /// A filter value that is SQL text, its values standing in it as {0}, {1}, ... (as in
    /// string.Format); compiled, each value becomes a query parameter, e.g.
    /// Create("DATEADD(day, -{0}, {1})", 7, today) gives "DATEADD(day, -@Param_3, @Param_4)".
    /// </summary>
    [Serializable]
    public class ParameterizableValue : MobileObject, IParameterizableValue
    {
        private string _format;
        private MobileList<object> _values;

        private ParameterizableValue() { }

        public static IParameterizableValue Create(string format, params object[] values)
        {
            if (format == null) throw new ArgumentNullException(nameof(format));
            // A null values array becomes an empty list, so a format that still holds {0} throws
            // FormatException when it is compiled.
            return new ParameterizableValue { _format = format, _values = new MobileList<object>(values ?? new object[0]) };
        }

        public string CompileToNHibernateQuery(IList<IFilterParameter> parameters)
        {
            return Compile(parameters, ParametersNaming.NHibernate);
        }

        public string CompileToMsSqlQuery(IList<IFilterParameter> parameters)
        {
            return Compile(parameters, ParametersNaming.MsSql);
        }

        private string Compile(IList<IFilterParameter> parameters, ParametersNaming naming)
        {
            if (parameters == null) throw new ArgumentNullException(nameof(parameters));
            var names = new List<object>();
            foreach (object value in _values)
            {
                // The index is the list's current count, so numbering carries on after parameters
                // that other expressions added before. With three already present, this value's
                // parameters get indexes 3, 4 and so on.
                IFilterParameter parameter = FilterParameter<object>.Create(parameters.Count, naming, value);
                parameters.Add(parameter);
                names.Add(parameter.InnerName);
            }
            // Each parameter is added before the format runs, so if the format throws, the
            // parameters from this call stay in the list.
            return string.Format(_format, names.ToArray());
        }

        /// <summary>
        /// The text with the values written in as SQL literals.
        /// </summary>
        public string CompileToString()
        {
            // The invariant culture fixes how numbers come out, so 1.5 stays "1.5" whatever the
            // thread's culture.
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, _format, _values.Select(ToLiteral).ToArray());
        }

        private static object ToLiteral(object value)
        {
            if (value == null) return "NULL";
            if (value is DateTime) return "'" + ((DateTime)value).ToString(Resources.SQL_TIME_FORMAT) + "'";
            // Single quotes are doubled so that the text stays one literal, e.g. it's gives
            // 'it''s'.
            if (value is Guid || value is string) return "'" + value.ToString().Replace("'", "''") + "'";
            // Numbers, booleans and other values are left for string.Format to write as they are.
            return value;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_format", ref _format, getState);
            GetOrSet(info, "_values", ref _values, getState);
        }
    }
}
