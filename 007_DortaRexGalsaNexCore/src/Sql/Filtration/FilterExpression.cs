using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Sql.Filtration
{
#if ClientApp || ServerApp
  /// <summary>
  /// Provides a per-expression search criteria.
  /// </summary>
  [Serializable]
  public class FilterExpression<TType> : MobileObject, IFilterExpression, ICompiledObject
  {
    private static readonly string _columnNamePattern = "(?:[a-zA-Z_][\\w]{0,127}[.])?(?:[a-zA-Z_][\\w]{0,127})";
    private static readonly Regex _columnNameRegex = new Regex(string.Concat("(?i)^(", _columnNamePattern, ")$"), RegexOptions.Compiled);

    private static readonly string _numValuePattern = "(?:[\\d]{1,20}[.])?(?:[\\d]{1,20})";
    private static readonly Regex _numValueRegex = new Regex(string.Concat("(?i)^(", _numValuePattern, ")$"), RegexOptions.Compiled);

    private static readonly string _strValuePattern = "\\'[\\w\\s\\.\\-\\:]{0,60}\\'";

    private static readonly string _coalescePattern = $"(?<function>COALESCE)\\s?\\((?<params>\\s?{_columnNamePattern}\\s?)(?:[{','}]\\s?(?:(?<params>{_columnNamePattern})|(?<params>{_strValuePattern})|(?<params>{_numValuePattern}))\\s?)*\\)";
    private static readonly Regex _coalesceRegex = new Regex(string.Concat("(?i)^(", _coalescePattern, ")$"), RegexOptions.Compiled);

    private static readonly Regex _dateaddRegex = new Regex($"(?i)^(?<function>DATEADD)\\s?\\(\\s?(?<datepart>[a-zA-Z]{{1,11}})\\s?[{','}]\\s?(?<number>([\\d]{{1,20}}|{_columnNamePattern}))\\s?[{','}]\\s?(?<date>({_columnNamePattern}|{_strValuePattern}|{_coalescePattern}))\\s?\\)$", RegexOptions.Compiled);

    protected OperatorType _operator;
    protected string _parameter;
    protected IFilterExpressionValue _value;

    private FilterExpression() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="FilterExpression" /> class
    /// by <paramref name="parameter" />, <paramref name="operatorType" />, <paramref name="value1" />, <paramref name="value2" /> and it's type.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="operatorType">Type of operator.</param>
    /// <param name="value1">First value.</param>
    /// <param name="value2">Second value.</param>
    /// <param name="values">Collection with possible values.</param>
    public FilterExpression(string parameter, OperatorType operatorType, TType value1, TType value2, IList<TType> values)
    {
      if (!CheckParameterName(parameter))
        throw new ArgumentException(@"Invalid parameter name.", nameof(parameter));

      _parameter = parameter;
      _operator = operatorType;
      _value = FilterExpressionValue<TType>.Create(value1, value2, values);
    }

    /// <summary>
    /// Compiles filtration to the SQL query string for MS SQL Server.
    /// </summary>
    /// <param name="parameters">The parameters list.</param>
    public string CompileToMsSqlQuery(IList<IFilterParameter> parameters)
    {
      return _parameter + _value.CompileAsSqlString(_operator, parameters, ParametersNaming.MsSql);
    }

    /// <summary>
    /// Compiles filtration to the SQL query string for NHibernate engine.
    /// </summary>
    /// <param name="parameters">The parameters list.</param>
    public string CompileToNHibernateQuery(IList<IFilterParameter> parameters)
    {
      return _parameter + _value.CompileAsSqlString(_operator, parameters, ParametersNaming.NHibernate);
    }

    /// <summary>
    /// Compiles filtration to the SQL query string.
    /// </summary>
    public string CompileToString()
    {
      return _parameter + _value.CompileToString(_operator);
    }

    public override string ToString()
    {
      return CompileToString();
    }

    private bool CheckParameterName(string parameter)
    {
      return _columnNameRegex.IsMatch(parameter) || _coalesceRegex.IsMatch(parameter) || _dateaddRegex.IsMatch(parameter) || _numValueRegex.IsMatch(parameter);
    }
    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      // Private fields section

      GetOrSet(info, nameof(_operator), ref _operator, getState);

      GetOrSet(info, nameof(_parameter), ref _parameter, getState);

      if (_parameter == null || !CheckParameterName(_parameter))
        throw new ArgumentException(@"Invalid parameter name.", nameof(_parameter));

      GetOrSet(info, nameof(_value), ref _value, getState);
    }
  }
#endif
}
