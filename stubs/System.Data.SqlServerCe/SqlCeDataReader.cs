// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): a forward-only reader over a SQLite
// result, typed as SQL CE types it.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Data.SqlTypes;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// SQLite hands back every integer expression as a 64-bit value; the columns that SQL CE types
    /// as int (COUNT, and MAX/MIN/SUM of an int column) are read as Int32 here.
    /// </summary>
    public sealed class SqlCeDataReader : DbDataReader
    {
        private readonly SQLiteCommand _command;
        private readonly SQLiteDataReader _inner;
        private readonly ISet<string> _intColumns;

        internal SqlCeDataReader(SQLiteCommand command, SQLiteDataReader inner, ISet<string> intColumns)
        {
            _command = command;
            _inner = inner;
            _intColumns = intColumns;
        }

        public override int Depth => _inner.Depth;

        public override int FieldCount => _inner.FieldCount;

        public override bool HasRows => _inner.HasRows;

        public override bool IsClosed => _inner.IsClosed;

        public override int RecordsAffected => _inner.RecordsAffected;

        public override object this[int ordinal] => GetValue(ordinal);

        public override object this[string name] => GetValue(GetOrdinal(name));

        public override bool Read()
        {
            try
            {
                return _inner.Read();
            }
            catch (SQLiteException ex)
            {
                throw SqlCeException.From(ex);
            }
        }

        public override bool NextResult()
        {
            return _inner.NextResult();
        }

        public override void Close()
        {
            _inner.Close();
            // Closing the reader also disposes the SQLite command it came from, which the
            // provider's reader does not do to its command.
            _command.Dispose();
        }

        public override string GetName(int ordinal) => _inner.GetName(ordinal);

        public override int GetOrdinal(string name) => _inner.GetOrdinal(name);

        public override string GetDataTypeName(int ordinal) => IsInt(ordinal) ? "int" : _inner.GetDataTypeName(ordinal);

        public override Type GetFieldType(int ordinal) => IsInt(ordinal) ? typeof(int) : _inner.GetFieldType(ordinal);

        public override object GetValue(int ordinal)
        {
            var value = _inner.GetValue(ordinal);
            // Only columns whose names are in the int set are narrowed from long. The checked cast
            // throws OverflowException outside Int32 range, for example on a SUM of 3000000000.
            return value is long l && IsInt(ordinal) ? (object)checked((int)l) : value;
        }

        public override int GetValues(object[] values)
        {
            var count = Math.Min(values.Length, FieldCount);
            for (var i = 0; i < count; i++) values[i] = GetValue(i);
            return count;
        }

        public override bool IsDBNull(int ordinal) => _inner.IsDBNull(ordinal);

        /// <summary>
        /// The typed getters pass whatever is stored through Convert, so GetString of an integer
        /// column gives its digits; SQL CE's reader throws InvalidCastException when the column's
        /// type does not match.
        /// </summary>
        public override bool GetBoolean(int ordinal) => Convert.ToBoolean(GetValue(ordinal));

        public override byte GetByte(int ordinal) => Convert.ToByte(GetValue(ordinal));

        public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
            => _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length);

        public override char GetChar(int ordinal) => Convert.ToChar(GetValue(ordinal));

        public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
            => _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length);

        public override DateTime GetDateTime(int ordinal) => Convert.ToDateTime(GetValue(ordinal));

        public override decimal GetDecimal(int ordinal) => Convert.ToDecimal(GetValue(ordinal));

        public override double GetDouble(int ordinal) => Convert.ToDouble(GetValue(ordinal));

        public override float GetFloat(int ordinal) => Convert.ToSingle(GetValue(ordinal));

        public override Guid GetGuid(int ordinal)
        {
            var value = GetValue(ordinal);
            return value is Guid g ? g : new Guid(Convert.ToString(value));
        }

        public override short GetInt16(int ordinal) => Convert.ToInt16(GetValue(ordinal));

        public override int GetInt32(int ordinal) => Convert.ToInt32(GetValue(ordinal));

        public override long GetInt64(int ordinal) => Convert.ToInt64(GetValue(ordinal));

        public override string GetString(int ordinal) => Convert.ToString(GetValue(ordinal));

        public SqlDateTime GetSqlDateTime(int ordinal) => IsDBNull(ordinal) ? SqlDateTime.Null : new SqlDateTime(GetDateTime(ordinal));

        public SqlInt32 GetSqlInt32(int ordinal) => IsDBNull(ordinal) ? SqlInt32.Null : new SqlInt32(GetInt32(ordinal));

        public SqlString GetSqlString(int ordinal) => IsDBNull(ordinal) ? SqlString.Null : new SqlString(GetString(ordinal));

        public override DataTable GetSchemaTable() => _inner.GetSchemaTable();

        public override IEnumerator GetEnumerator() => new DbEnumerator(this);

        private bool IsInt(int ordinal) => _intColumns.Contains(_inner.GetName(ordinal));
    }
}
