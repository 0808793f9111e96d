using System;
using System.Collections.Generic;

namespace DortaRex.GalsaNex.Core.Sql.Filtration
{
#if ClientApp || ServerApp
  /// <summary>
  /// Provides a set of static methods for use with the extra filtering criteria.
  /// </summary>
  public static class ExtraFilter
  {
    /// <summary>
    /// Constructs a <see cref="T:System.Collections.Generic.IList`1" /> object containing the specified array with <see cref="IFilterExpression" />.
    /// </summary>
    /// <param name="x">First <see cref="IFilterExpression" /> object.</param>
    /// <param name="y">Second <see cref="IFilterExpression" /> object.</param>
    /// <param name="expressions">Additional part of <see cref="IFilterExpression" />.</param>
    /// <exception cref="T:System.ArgumentNullException">If not all required arguments are provided.</exception>
    private static IList<IFilterExpression> PrepareExpressionsList(IFilterExpression x, IFilterExpression y, IFilterExpression[] expressions)
    {
      if (x == null)
        throw new ArgumentNullException(nameof(x));

      if (y == null)
        throw new ArgumentNullException(nameof(y));

      List<IFilterExpression> list = new List<IFilterExpression> { x, y };
      if (expressions != null)
        list.AddRange(expressions);

      return list;
    }

    /// <summary>
    /// Equals operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression Equals<TType>(string parameter, TType value)
    {
      return new FilterExpression<TType>(parameter, OperatorType.Equals, value, default, null);
    }

    /// <summary>
    /// IS NULL operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    public static IFilterExpression IsNull(string parameter)
    {
      return new FilterExpression<object>(parameter, OperatorType.IsNull, null, null, null);
    }

    /// <summary>
    /// IS NOT NULL operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    public static IFilterExpression IsNotNull(string parameter)
    {
      return new FilterExpression<object>(parameter, OperatorType.IsNotNull, null, null, null);
    }

    /// <summary>
    /// NotEqual operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression NotEqual<TType>(string parameter, TType value)
    {
      return new FilterExpression<TType>(parameter, OperatorType.NotEqual, value, default, null);
    }

    /// <summary>
    /// GreaterThan operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression GreaterThan<TType>(string parameter, TType value)
    {
      return new FilterExpression<TType>(parameter, OperatorType.GreaterThan, value, default, null);
    }

    /// <summary>
    /// GreaterThanOrEqual operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression GreaterThanOrEqual<TType>(string parameter, TType value)
    {
      return new FilterExpression<TType>(parameter, OperatorType.GreaterThanOrEqual, value, default, null);
    }

    /// <summary>
    /// LessThan operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression LessThan<TType>(string parameter, TType value)
    {
      return new FilterExpression<TType>(parameter, OperatorType.LessThan, value, default, null);
    }

    /// <summary>
    /// LessThanOrEqual operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression LessThanOrEqual<TType>(string parameter, TType value)
    {
      return new FilterExpression<TType>(parameter, OperatorType.LessThanOrEqual, value, default, null);
    }

    /// <summary>
    /// LIKE operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="pattern">Pattern.</param>
    public static IFilterExpression Like(string parameter, string pattern)
    {
      return new FilterExpression<string>(parameter, OperatorType.Like, pattern, null, null);
    }

    /// <summary>
    /// NOT LIKE operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="pattern">Pattern.</param>
    public static IFilterExpression NotLike(string parameter, string pattern)
    {
      return new FilterExpression<string>(parameter, OperatorType.NotLike, pattern, null, null);
    }

    /// <summary>
    /// IN operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="values">Collection with possible values.</param>
    public static IFilterExpression In<TType>(string parameter, IList<TType> values)
    {
      if (values == null)
        return new FilterExpression<int>("1", OperatorType.Equals, 1, 0, null);

      if (values.Count == 0)
        return new FilterExpression<int>("1", OperatorType.Equals, 0, 0, null);

      return new FilterExpression<TType>(parameter, OperatorType.In, default, default, values);
    }

    /// <summary>
    /// NOT IN operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="values">Collection with possible values.</param>
    public static IFilterExpression NotIn<TType>(string parameter, IList<TType> values)
    {
      if (values == null)
        return new FilterExpression<int>("1", OperatorType.Equals, 0, 0, null);

      if (values.Count == 0)
        return new FilterExpression<int>("1", OperatorType.Equals, 1, 0, null);

      return new FilterExpression<TType>(parameter, OperatorType.NotIn, default, default, values);
    }

    /// <summary>
    /// IN operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression In(string parameter, IParameterizableValue value)
    {
      if (value == null)
        throw new ArgumentNullException(nameof(value));

      return new FilterExpression<IParameterizableValue>(parameter, OperatorType.In, value, null, null);
    }

    /// <summary>
    /// NOT IN operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value">Value.</param>
    public static IFilterExpression NotIn(string parameter, IParameterizableValue value)
    {
      if (value == null)
        throw new ArgumentNullException(nameof(value));

      return new FilterExpression<IParameterizableValue>(parameter, OperatorType.NotIn, value, null, null);
    }

    /// <summary>
    /// BETWEEN operation.
    /// </summary>
    /// <param name="parameter">Parameter name.</param>
    /// <param name="value1">First boundary value.</param>
    /// <param name="value2">Second boundary value.</param>
    public static IFilterExpression Between<TType>(string parameter, TType value1, TType value2)
    {
      return new FilterExpression<TType>(parameter, OperatorType.Between, value1, value2, null);
    }

    /// <summary>
    /// Combines two or more <see cref="IFilterExpression" /> objects by using And operation.
    /// </summary>
    /// <param name="x">First <see cref="IFilterExpression" /> object.</param>
    /// <param name="y">Second <see cref="IFilterExpression" /> object.</param>
    /// <param name="expressions">Additional <see cref="IFilterExpression" /> objects.</param>
    public static IFilterExpression And(IFilterExpression x, IFilterExpression y, params IFilterExpression[] expressions)
    {
      return new CombinedFilterExpression(JoinType.And, PrepareExpressionsList(x, y, expressions));
    }

    /// <summary>
    /// Combines a collection of <see cref="IFilterExpression" /> by using And operation.
    /// </summary>
    /// <param name="expressions">Collection of <see cref="IFilterExpression" /> objects.</param>
    /// <exception cref="T:System.ArgumentNullException">If not all required arguments are provided.</exception>
    public static IFilterExpression And(IList<IFilterExpression> expressions)
    {
      if (expressions == null)
        throw new ArgumentNullException(nameof(expressions));
      
      if (expressions.Count == 0)
        return null;

      if (expressions.Count == 1)
        return expressions[0];

      return new CombinedFilterExpression(JoinType.And, expressions);
    }

    /// <summary>
    /// Combines two or more <see cref="IFilterExpression" /> objects by using Or operation.
    /// </summary>
    /// <param name="x">First <see cref="IFilterExpression" /> object.</param>
    /// <param name="y">Second <see cref="IFilterExpression" /> object.</param>
    /// <param name="expressions">Additional <see cref="IFilterExpression" /> objects.</param>
    public static IFilterExpression Or(IFilterExpression x, IFilterExpression y, params IFilterExpression[] expressions)
    {
      return new CombinedFilterExpression(JoinType.Or, PrepareExpressionsList(x, y, expressions));
    }

    /// <summary>
    /// Combines a collection of <see cref="IFilterExpression" /> by using Or operation.
    /// </summary>
    /// <param name="expressions">Collection of <see cref="IFilterExpression" /> objects.</param>
    /// <exception cref="T:System.ArgumentNullException">If not all required arguments are provided.</exception>
    public static IFilterExpression Or(IList<IFilterExpression> expressions)
    {
      if (expressions == null)
        throw new ArgumentNullException(nameof(expressions));

      if (expressions.Count == 0)
        return null;

      if (expressions.Count == 1)
        return expressions[0];

      return new CombinedFilterExpression(JoinType.Or, expressions);
    }

    /// <summary>
    /// Combines a single <see cref="IFilterExpression" /> by using Not operation.
    /// </summary>
    /// <param name="x">First <see cref="IFilterExpression" /> object.</param>
    public static IFilterExpression Not(IFilterExpression x)
    {
      if (x == null)
        throw new ArgumentNullException(nameof(x));

      return new CombinedFilterExpression(JoinType.Not, new List<IFilterExpression> { x });
    }

    /// <summary>
    /// Constructs a <see cref="T:ISortingExpression" /> with the specified column name and order.
    /// </summary>
    /// <param name="column">Column.</param>
    /// <param name="order">Order.</param>
    public static ISortingExpression SortBy(Columns column, SortOrder order = SortOrder.Asc)
    {
      return SortingExpression.Create(column, order);
    }
  }
#endif
}
