using System;
using System.Collections.Generic;
using DortaRex.GalsaNex.Core.Serialization.Mobile;

namespace DortaRex.GalsaNex.Core.Sql.Filtration
{
    /// <summary>
    /// Something that compiles to query text.
    /// </summary>
    public interface ICompiledObject
    {
        /// <summary>
        /// The text with the values written in place (for display and hashing).
        /// </summary>
        string CompileToString();
    }

    /// <summary>
    /// A WHERE condition; compiled for NHibernate (":Param_n") or ADO.NET ("@Param_n"), it adds
    /// one parameter per value to the list.
    /// </summary>
    public interface IFilterExpression : ICompiledObject
    {
        string CompileToNHibernateQuery(IList<IFilterParameter> parameters);
        string CompileToMsSqlQuery(IList<IFilterParameter> parameters);
    }

    /// <summary>
    /// A value that is itself an expression (a sub-select, for one), compiled in place.
    /// </summary>
    public interface IParameterizableValue : ICompiledObject
    {
        string CompileToNHibernateQuery(IList<IFilterParameter> parameters);
        string CompileToMsSqlQuery(IList<IFilterParameter> parameters);
    }

    /// <summary>
    /// A parameter of a compiled filter: InnerName stands in the query text, OuterName is the name
    /// the query API binds; a multi-value one (IN) has Values, the others Value.
    /// </summary>
    public interface IFilterParameter
    {
        string InnerName { get; }
        string OuterName { get; }
        bool IsMultiValue { get; }
        object Value { get; }
        IList<object> Values { get; }
    }

    /// <summary>
    /// The values of one filter expression, compiled for an operator.
    /// </summary>
    public interface IFilterExpressionValue
    {
        string CompileAsSqlString(OperatorType type, IList<IFilterParameter> parameters, ParametersNaming naming);
        string CompileToString(OperatorType type);
    }

    public enum ParametersNaming
    {
        NHibernate,
        MsSql
    }

    public enum JoinType
    {
        And,
        Or,
        Not
    }

    public enum OperatorType
    {
        Equals,
        NotEqual,
        GreaterThan,
        GreaterThanOrEqual,
        LessThan,
        LessThanOrEqual,
        Like,
        NotLike,
        IsNull,
        IsNotNull,
        In,
        NotIn,
        Between
    }

    internal static class OperatorTypeExt
    {
        /// <summary>
        /// The SQL operator put between the column and its value.
        /// </summary>
        public static string AsString(this OperatorType type)
        {
            switch (type)
            {
                case OperatorType.Equals: return "=";
                case OperatorType.NotEqual: return "<>";
                case OperatorType.GreaterThan: return ">";
                case OperatorType.GreaterThanOrEqual: return ">=";
                case OperatorType.LessThan: return "<";
                case OperatorType.LessThanOrEqual: return "<=";
                case OperatorType.Like: return "LIKE";
                case OperatorType.NotLike: return "NOT LIKE";
                case OperatorType.IsNull: return "IS NULL";
                case OperatorType.IsNotNull: return "IS NOT NULL";
                case OperatorType.In: return "IN";
                case OperatorType.NotIn: return "NOT IN";
                case OperatorType.Between: return "BETWEEN";
                default: throw new NotSupportedException(string.Format("Unsupported type: {0}", type));
            }
        }
    }

    /// <summary>
    /// One value of a filter, kept so that it travels through the MobileFormatter.
    /// </summary>
    [Serializable]
    public class ValueWrapper<T> : MobileObject
    {
        private T _value;

        private ValueWrapper() { }

        public ValueWrapper(T value)
        {
            _value = value;
        }

        public T GetValue()
        {
            return _value;
        }

        protected override void RegisterState(SerializationInfo info, bool getState = false)
        {
            base.RegisterState(info, getState);
            GetOrSet(info, "_value", ref _value, getState);
        }
    }

    /// <summary>
    /// Thrown when an operator lacks the values it needs.
    /// </summary>
    [Serializable]
    public class InsufficientDataException : Exception
    {
        public InsufficientDataException(string message) : base(message) { }
    }

    /// <summary>
    /// Thrown when an operator is used with a value type it does not take.
    /// </summary>
    [Serializable]
    public class UnsupportedOperatorTypeException : Exception
    {
        public UnsupportedOperatorTypeException(string message) : base(message) { }
    }

    /// <summary>
    /// A sort order over columns.
    /// </summary>
    public interface ISortingExpression : ICompiledObject
    {
        ISortingExpression ThenBy(Columns column, SortOrder order = SortOrder.Asc);
    }

    public enum SortOrder
    {
        Asc,
        Desc,
        Ascending = Asc,
        Descending = Desc
    }

    /// <summary>
    /// The columns lists are sorted by; "Table__Column" and "Alias_Column" name the column of
    /// the list's own table.
    /// </summary>
    public enum Columns
    {
        BodyLocationSortOrder, C_Category, C_Number, CartName, CategoryName, CategoryTitle, ClientLastName,
        ClosedDateTime, Code, Column1, Description, DueDateTime, EnteredDateTime, EntryDateTime,
        ExceptionDescription, FirstName, IsPharmacyFlag, LastName, MedDestructReasonSortOrder,
        MedDestructionMethodSysVal, MedDestructionReasonSysVal, MedicationOrderDisplayName, Name, Number,
        PatientStatus, Priority, ProviderName, SeqNo, SequenceNo, SortIndex, SortOrder, StartDate,
        StartDateTime, Time, Title, Treatment_GUID, UnitOfMeasureDescription,
        tblOrderTemplateCategory__CategoryName, tblOrderTemplateCategory__SeqNo,
        tblPatientIntervention_InterventionText
    }

    internal static class SortingExt
    {
        public static string AsString(this Columns column)
        {
            // Treatment_GUID is no alias and column: it is a suspension's own TreatmentGUID column.
            if (column == Columns.Treatment_GUID) return "TreatmentGUID";
            // A list's HQL hands a bare column name through to SQL, but takes "Alias.Column" for a
            // property path ("Unable to resolve path [C.Category]"): the column alone is named.
            string name = column.ToString();
            return name.Substring(name.LastIndexOf('_') + 1);
        }

        public static string AsString(this SortOrder order)
        {
            return order == SortOrder.Desc ? "DESC" : "ASC";
        }
    }
}
