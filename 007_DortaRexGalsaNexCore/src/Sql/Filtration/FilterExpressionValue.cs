using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using DortaRex.GalsaNex.Core.Properties;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Sql.Filtration
{
#if ClientApp || ServerApp
  /// <summary>
  /// Encapsulates values used with sql filter expression.
  /// </summary>
  [Serializable]
  public class FilterExpressionValue<TType> : MobileObject, IFilterExpressionValue
  {
    protected ValueWrapper<TType> _value1;
    protected ValueWrapper<TType> _value2;
    protected MobileList<ValueWrapper<TType>> _values;

    private static string ConvertToString(ValueWrapper<TType> value)
    {
      if (value == null || value.GetValue() == null)
        throw new ArgumentNullException(nameof(value));

      Type typeObject = typeof(TType);

      if (typeObject == typeof(IParameterizableValue))
      {
        IParameterizableValue dbValue = value.GetValue() as IParameterizableValue;

        if (dbValue == null)
          throw new NoNullAllowedException($"Cannot convert value to type: {typeObject.FullName}");

        return dbValue.CompileToString();
      }

      if (typeObject == typeof(DateTime))
        return $"'{Convert.ToDateTime(value.GetValue()).ToString(Resources.SQL_TIME_FORMAT)}'";

      if (typeObject == typeof(Guid) || typeObject == typeof(string))
        return $"'{value.GetValue().ToString().Replace("'", "''")}'";

      return Convert.ToString(value.GetValue(), CultureInfo.InvariantCulture);
    }

    private FilterExpressionValue() { }
    /// <summary>
    /// Creates <see cref="FilterExpressionValue" /> object that are contained in passed collection.
    /// </summary>
    /// <typeparam name="TType">Type of values.</typeparam>
    /// <param name="value1">First value. AKA "Boundary 1"</param>
    /// <param name="value2">Second value. AKA "Boundary 2" (Used only with BETWEEN operand)</param>
    /// <param name="values">Collection of values. ("IN" OR "NOT IN" operands)</param>
    public static IFilterExpressionValue Create(TType value1, TType value2, IEnumerable<TType> values)
    {
      return new FilterExpressionValue<TType>
      {
        _value1 = value1 != null ? new ValueWrapper<TType>(value1) : null,
        _value2 = value2 != null ? new ValueWrapper<TType>(value2) : null,
        _values = values != null ? new MobileList<ValueWrapper<TType>>(values.Select(v => new ValueWrapper<TType>(v))) : null
      };
    }

    /// <summary>
    /// Compiles filtration to the SQL query string.
    /// </summary>
    /// <param name="type">Type of operator.</param>
    /// <param name="parameters">The parameters list.</param>
    /// <param name="naming">Type of representation of the parameters.</param>
    public string CompileAsSqlString(OperatorType type, IList<IFilterParameter> parameters, ParametersNaming naming)
    {
      if (parameters == null)
        throw new ArgumentNullException(nameof(parameters));

      Func<IParameterizableValue, IList<IFilterParameter>, string> compileSqlParameter;
      switch (naming)
      {
        case ParametersNaming.NHibernate:
          compileSqlParameter = (e, p) => e.CompileToNHibernateQuery(p);
          break;

        case ParametersNaming.MsSql:
          compileSqlParameter = (e, p) => e.CompileToMsSqlQuery(p);
          break;

        default:
          throw new NotSupportedException($"Unsupported parameters naming: {naming}");
      }

      switch (type)
      {
        case OperatorType.Between:
          if (_value1 == null || _value2 == null)
            throw new InsufficientDataException($"Provide two values for the operation: {type}");

          Type between = typeof(TType);

          if (between != typeof(byte)
           && between != typeof(decimal)
           && between != typeof(double)
           && between != typeof(float)
           && between != typeof(int)
           && between != typeof(long)
           && between != typeof(sbyte)
           && between != typeof(short)
           && between != typeof(uint)
           && between != typeof(ulong)
           && between != typeof(ushort)
           && between != typeof(DateTime)
           && between != typeof(IParameterizableValue))
            throw new UnsupportedOperatorTypeException($"Type '{between.FullName}' can not be used with operation {type}");

          if (between == typeof(IParameterizableValue))
          {
            IParameterizableValue value1 = _value1.GetValue() as IParameterizableValue;
            IParameterizableValue value2 = _value2.GetValue() as IParameterizableValue;

            if (value1 == null || value2 == null)
              throw new NoNullAllowedException($"Cannot convert some of the values(Value1, Value2) to type: {between.FullName}");

            return $" BETWEEN {compileSqlParameter(value1, parameters)} AND {compileSqlParameter(value2, parameters)}";
          }

          IFilterParameter firstParameter = FilterParameter<TType>.Create(parameters.Count, naming, _value1.GetValue());
          parameters.Add(firstParameter);

          IFilterParameter secondParameter = FilterParameter<TType>.Create(parameters.Count, naming, _value2.GetValue());
          parameters.Add(secondParameter);

          return $" BETWEEN {firstParameter.InnerName} AND {secondParameter.InnerName}";

        case OperatorType.Equals:
        case OperatorType.NotEqual:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          Type equals = typeof(TType);

          if (equals == typeof(IParameterizableValue))
          {
            IParameterizableValue value = _value1.GetValue() as IParameterizableValue;

            if (value == null)
              throw new NoNullAllowedException($"Cannot convert Value1 to type: {equals.FullName}");

            return $" {type.AsString()} {compileSqlParameter(value, parameters)}";
          }

          IFilterParameter parameter = FilterParameter<TType>.Create(parameters.Count, naming, _value1.GetValue());
          parameters.Add(parameter);

          return $" {type.AsString()} {parameter.InnerName}";

        case OperatorType.IsNull:
          return " IS NULL";

        case OperatorType.IsNotNull:
          return " IS NOT NULL";

        case OperatorType.GreaterThan:
        case OperatorType.GreaterThanOrEqual:
        case OperatorType.LessThan:
        case OperatorType.LessThanOrEqual:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          Type lessThanOrGreaterThan = typeof(TType);

          if (lessThanOrGreaterThan != typeof(byte)
           && lessThanOrGreaterThan != typeof(decimal)
           && lessThanOrGreaterThan != typeof(double)
           && lessThanOrGreaterThan != typeof(float)
           && lessThanOrGreaterThan != typeof(int)
           && lessThanOrGreaterThan != typeof(long)
           && lessThanOrGreaterThan != typeof(sbyte)
           && lessThanOrGreaterThan != typeof(short)
           && lessThanOrGreaterThan != typeof(uint)
           && lessThanOrGreaterThan != typeof(ulong)
           && lessThanOrGreaterThan != typeof(ushort)
           && lessThanOrGreaterThan != typeof(DateTime)
           && lessThanOrGreaterThan != typeof(IParameterizableValue))
            throw new UnsupportedOperatorTypeException($"Type '{lessThanOrGreaterThan.FullName}' can not be used with operation {type}");

          if (lessThanOrGreaterThan == typeof(IParameterizableValue))
          {
            IParameterizableValue value = _value1.GetValue() as IParameterizableValue;

            if (value == null)
              throw new NoNullAllowedException($"Cannot convert Value1 to type: {lessThanOrGreaterThan.FullName}");

            return $" {type.AsString()} {compileSqlParameter(value, parameters)}";
          }

          IFilterParameter parameterGt = FilterParameter<TType>.Create(parameters.Count, naming, _value1.GetValue());
          parameters.Add(parameterGt);

          return $" {type.AsString()} {parameterGt.InnerName}";

        case OperatorType.Like:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          Type like = typeof(TType);

          if (like != typeof(string))
            throw new UnsupportedOperatorTypeException($"Type '{like.FullName}' can not be used with operation {type}");

          IFilterParameter parameterLike = FilterParameter<TType>.Create(parameters.Count, naming, _value1.GetValue());
          parameters.Add(parameterLike);

          return $" LIKE {parameterLike.InnerName}";

        case OperatorType.NotLike:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          Type notLike = typeof(TType);

          if (notLike != typeof(string))
            throw new UnsupportedOperatorTypeException($"Type '{notLike.FullName}' can not be used with operation {type}");

          IFilterParameter parameterNotLike = FilterParameter<TType>.Create(parameters.Count, naming, _value1.GetValue());
          parameters.Add(parameterNotLike);

          return $" NOT LIKE {parameterNotLike.InnerName}";

        case OperatorType.In:
          Type @in = typeof(TType);

          if (@in == typeof(IParameterizableValue))
          {
            if (_value1 == null)
              throw new InsufficientDataException($"Provide a value for the operation: {type}");

            IParameterizableValue value = _value1.GetValue() as IParameterizableValue;

            if (value == null)
              throw new NoNullAllowedException($"Cannot convert some of the Value1 to type: {@in.FullName}");

            return $" IN ({compileSqlParameter(value, parameters)})";
          }

          if (_values == null)
            throw new InsufficientDataException($"Provide a list of values for the operation: {type}");

          if (@in != typeof(string)
           && @in != typeof(byte)
           && @in != typeof(decimal)
           && @in != typeof(double)
           && @in != typeof(float)
           && @in != typeof(int)
           && @in != typeof(long)
           && @in != typeof(sbyte)
           && @in != typeof(short)
           && @in != typeof(uint)
           && @in != typeof(ulong)
           && @in != typeof(ushort)
           && @in != typeof(DateTime)
           && @in != typeof(Guid))
            throw new UnsupportedOperatorTypeException($"Type '{@in.FullName}' can not be used with operation {type}");

          if (naming == ParametersNaming.MsSql)
          {
            List<IFilterParameter> filterParameters = new List<IFilterParameter>();
            foreach (ValueWrapper<TType> tOwner in _values)
            {
              IFilterParameter inParameter = FilterParameter<TType>.Create(parameters.Count, naming, tOwner.GetValue());
              parameters.Add(inParameter);

              filterParameters.Add(inParameter);
            }

            return $" IN ({string.Join(", ", filterParameters.Select(p => p.InnerName))})";
          }

          IFilterParameter inTableParameter = FilterParameter<TType>.Create(parameters.Count, naming, _values.Select(v => v.GetValue()).ToList());
          parameters.Add(inTableParameter);

          return $" IN ({inTableParameter.InnerName})";

        case OperatorType.NotIn:
          Type notIn = typeof(TType);

          if (notIn == typeof(IParameterizableValue))
          {
            if (_value1 == null)
              throw new InsufficientDataException($"Provide a value for the operation: {type}");

            IParameterizableValue value = _value1.GetValue() as IParameterizableValue;

            if (value == null)
              throw new NoNullAllowedException($"Cannot convert some of the Value1 to type: {notIn.FullName}");

            return $" NOT IN ({compileSqlParameter(value, parameters)})";
          }

          if (_values == null)
            throw new InsufficientDataException($"Provide a list of values for the operation: {type}");

          if (notIn != typeof(string)
           && notIn != typeof(byte)
           && notIn != typeof(decimal)
           && notIn != typeof(double)
           && notIn != typeof(float)
           && notIn != typeof(int)
           && notIn != typeof(long)
           && notIn != typeof(sbyte)
           && notIn != typeof(short)
           && notIn != typeof(uint)
           && notIn != typeof(ulong)
           && notIn != typeof(ushort)
           && notIn != typeof(DateTime)
           && notIn != typeof(Guid))
            throw new UnsupportedOperatorTypeException($"Type '{notIn.FullName}' can not be used with operation {type}");

          if (naming == ParametersNaming.MsSql)
          {
            List<IFilterParameter> filterParameters = new List<IFilterParameter>();
            foreach (ValueWrapper<TType> tOwner in _values)
            {
              IFilterParameter inParameter = FilterParameter<TType>.Create(parameters.Count, naming, tOwner.GetValue());
              parameters.Add(inParameter);

              filterParameters.Add(inParameter);
            }

            return $" NOT IN ({string.Join(", ", filterParameters.Select(p => p.InnerName))})";
          }

          IFilterParameter notInTableParameter = FilterParameter<TType>.Create(parameters.Count, naming, _values.Select(v => v.GetValue()).ToList());
          parameters.Add(notInTableParameter);

          return $" NOT IN ({notInTableParameter.InnerName})";

        default:
          throw new NotSupportedException($"Unsupported type: {type}");
      }
    }

    /// <summary>
    /// Compiles filtration to the SQL query string.
    /// </summary>
    /// <param name="type">Type of operator.</param>
    public string CompileToString(OperatorType type)
    {
      switch (type)
      {
        case OperatorType.Between:
          if (_value1 == null || _value2 == null)
            throw new InsufficientDataException($"Provide two values for the operation: {type}");

          return $" BETWEEN {ConvertToString(_value1)} AND {ConvertToString(_value2)}";

        case OperatorType.Equals:
        case OperatorType.NotEqual:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          return $" {type.AsString()} {ConvertToString(_value1)}";

        case OperatorType.IsNull:
          return " IS NULL";

        case OperatorType.IsNotNull:
          return " IS NOT NULL";

        case OperatorType.GreaterThan:
        case OperatorType.GreaterThanOrEqual:
        case OperatorType.LessThan:
        case OperatorType.LessThanOrEqual:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          return $"{type.AsString()} {ConvertToString(_value1)}";

        case OperatorType.Like:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          return $" LIKE {ConvertToString(_value1)}";

        case OperatorType.NotLike:
          if (_value1 == null)
            throw new InsufficientDataException($"Provide a value for the operation: {type}");

          return $" NOT LIKE {ConvertToString(_value1)}";

        case OperatorType.In:
          Type @in = typeof(TType);

          if (@in == typeof(IParameterizableValue))
          {
            if (_value1 == null)
              throw new InsufficientDataException($"Provide a value for the operation: {type}");

            IParameterizableValue value = _value1.GetValue() as IParameterizableValue;

            if (value == null)
              throw new NoNullAllowedException($"Cannot convert some of the Value1 to type: {@in.FullName}");

            return $" IN ({value.CompileToString()})";
          }

          if (_values == null)
            throw new InsufficientDataException($"Provide a list of values for the operation: {type}");

          return $" IN ({string.Join(", ", _values.Select(ConvertToString))})";

        case OperatorType.NotIn:
          Type notIn = typeof(TType);

          if (notIn == typeof(IParameterizableValue))
          {
            if (_value1 == null)
              throw new InsufficientDataException($"Provide a value for the operation: {type}");

            IParameterizableValue value = _value1.GetValue() as IParameterizableValue;

            if (value == null)
              throw new NoNullAllowedException($"Cannot convert some of the Value1 to type: {notIn.FullName}");

            return $" NOT IN ({value.CompileToString()})";
          }

          if (_values == null)
            throw new InsufficientDataException($"Provide a list of values for the operation: {type}");

          return $" NOT IN ({string.Join(", ", _values.Select(ConvertToString))})";

        default:
          throw new NotSupportedException($"Unsupported type: {type}");
      }
    }

    public override string ToString()
    {
      if (_values != null)
        return $"Values: {string.Join(", ", _values.Select(ConvertToString))}";

      if (_value2 != null)
        return $"Value1: {ConvertToString(_value1)}, Value2: {ConvertToString(_value2)}";

      return _value1 != null ? $"Value1: {ConvertToString(_value1)}" : "Value1: null";
    }

    protected override void RegisterState(SerializationInfo info, bool getState = false)
    {
      base.RegisterState(info, getState);

      // Private fields section

      GetOrSet(info, nameof(_value1), ref _value1, getState);

      GetOrSet(info, nameof(_value2), ref _value2, getState);

      GetOrSet(info, nameof(_values), ref _values, getState);
    }
  }
#endif
}
