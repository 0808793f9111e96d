using System;
using System.Data;

namespace DortaRex.GalsaNex.Objects.Utils
{
    /// <summary>
    /// One named SQL parameter for Database.BuildCommandParameters: its value and, for SQL
    /// Server, its type, size (text and binary) or precision and scale (decimal). Without a type
    /// the type follows the value.
    /// </summary>
    public class Parameter
    {
        public Parameter(string name, object value)
        {
            Name = name;
            Value = value;
            DbType = TypeOf(value);
        }

        public Parameter(string name, object value, int size, SqlDbType dbType)
        {
            Name = name;
            Value = value;
            Size = size;
            DbType = dbType;
        }

        /// <summary>
        /// A decimal parameter with the column's precision and scale.
        /// </summary>
        public Parameter(string name, object value, int precision, int scale)
        {
            Name = name;
            Value = value;
            DbType = SqlDbType.Decimal;
            Precision = (byte)precision;
            Scale = (byte)scale;
        }

        public string Name { get; }
        public object Value { get; }
        public SqlDbType DbType { get; }
        public int Size { get; }
        public byte Precision { get; }
        public byte Scale { get; }

        private static SqlDbType TypeOf(object value)
        {
            switch (value)
            {
                case Guid _: return SqlDbType.UniqueIdentifier;
                case DateTime _: return SqlDbType.DateTime;
                case bool _: return SqlDbType.Bit;
                case byte _: return SqlDbType.TinyInt;
                case short _: return SqlDbType.SmallInt;
                case int _: return SqlDbType.Int;
                case long _: return SqlDbType.BigInt;
                case decimal _: return SqlDbType.Decimal;
                case double _: return SqlDbType.Float;
                case float _: return SqlDbType.Real;
                case byte[] _: return SqlDbType.VarBinary;
                default: return SqlDbType.NVarChar;
            }
        }
    }
}
