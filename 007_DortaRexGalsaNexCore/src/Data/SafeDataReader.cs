/*
 * Wraps an IDataReader. Each typed getter first asks IsDBNull and returns an empty value, or
 * otherwise converts the raw value with Convert, so a column stored as another type still reads (a
 * long column through GetInt32, for example). Name overloads look up the ordinal and call the
 * index overload. The overloads with defaultValue return that value for a null. The other
 * IDataReader members pass straight through, and Close and Dispose act on the wrapped reader.
 */
using System;
using System.Data;

namespace DortaRex.GalsaNex.Core.Data
{
    /// <summary>
    /// A data reader that gives an empty value in place of a database null: "" for text, 0 for
    /// numbers, false, Guid.Empty, DateTime.MinValue, null for GetValue; or, where one is passed,
    /// the caller's default. Columns are read by index or by name.
    /// </summary>
    public class SafeDataReader : IDataReader
    {
        /// <summary>
        /// The wrapper disposes this reader, so the caller gives up owning it.
        /// </summary>
        private readonly IDataReader _reader;

        public SafeDataReader(IDataReader dataReader)
        {
            _reader = dataReader;
        }

        protected IDataReader DataReader
        {
            get { return _reader; }
        }

        public string GetString(string name) { return GetString(_reader.GetOrdinal(name)); }
        /// <summary>
        /// Convert.ToString reads any stored type as text; 42 becomes "42".
        /// </summary>
        public string GetString(int i) { return _reader.IsDBNull(i) ? string.Empty : Convert.ToString(_reader.GetValue(i)); }

        public Guid GetGuid(string name) { return GetGuid(_reader.GetOrdinal(name)); }
        public Guid? GetGuid(string name, Guid? defaultValue)
        {
            int i = _reader.GetOrdinal(name);
            // The given default is returned even when it is null, so a caller can tell a null
            // apart from Guid.Empty.
            return _reader.IsDBNull(i) ? defaultValue : GetGuid(i);
        }
        public Guid GetGuid(int i)
        {
            if (_reader.IsDBNull(i)) return Guid.Empty;
            object value = _reader.GetValue(i);
            // A Guid is accepted in three stored forms: native, a byte array (the Guid constructor
            // needs exactly 16 bytes), or text for Guid.Parse, which throws FormatException on
            // text it can not parse.
            if (value is Guid) return (Guid)value;
            if (value is byte[]) return new Guid((byte[])value);
            return Guid.Parse(value.ToString());
        }

        public DateTime GetDateTime(string name) { return GetDateTime(_reader.GetOrdinal(name)); }
        /// <summary>
        /// The column's value, or defaultValue where it is a database null.
        /// </summary>
        public DateTime? GetDateTime(string name, DateTime? defaultValue)
        {
            int i = _reader.GetOrdinal(name);
            return _reader.IsDBNull(i) ? defaultValue : GetDateTime(i);
        }
        /// <summary>
        /// Text is parsed by Convert.ToDateTime with the current culture.
        /// </summary>
        public DateTime GetDateTime(int i) { return _reader.IsDBNull(i) ? DateTime.MinValue : Convert.ToDateTime(_reader.GetValue(i)); }

        public int GetInt32(string name) { return GetInt32(_reader.GetOrdinal(name)); }
        /// <summary>
        /// Convert rounds a fractional value to the nearest even number (2.5 gives 2, 3.5 gives 4)
        /// and throws OverflowException out of range.
        /// </summary>
        public int GetInt32(int i) { return _reader.IsDBNull(i) ? 0 : Convert.ToInt32(_reader.GetValue(i)); }

        public long GetInt64(string name) { return GetInt64(_reader.GetOrdinal(name)); }
        public long GetInt64(int i) { return _reader.IsDBNull(i) ? 0 : Convert.ToInt64(_reader.GetValue(i)); }

        public short GetInt16(string name) { return GetInt16(_reader.GetOrdinal(name)); }
        public short GetInt16(int i) { return _reader.IsDBNull(i) ? (short)0 : Convert.ToInt16(_reader.GetValue(i)); }

        public byte GetByte(string name) { return GetByte(_reader.GetOrdinal(name)); }
        /// <summary>
        /// A value above 255 throws OverflowException.
        /// </summary>
        public byte GetByte(int i) { return _reader.IsDBNull(i) ? (byte)0 : Convert.ToByte(_reader.GetValue(i)); }

        public bool GetBoolean(string name) { return GetBoolean(_reader.GetOrdinal(name)); }
        /// <summary>
        /// A null reads false; a nonzero number reads true, and text must be "True" or "False".
        /// </summary>
        public bool GetBoolean(int i) { return !_reader.IsDBNull(i) && Convert.ToBoolean(_reader.GetValue(i)); }

        public decimal GetDecimal(string name) { return GetDecimal(_reader.GetOrdinal(name)); }
        public decimal? GetDecimal(string name, decimal? defaultValue)
        {
            int i = _reader.GetOrdinal(name);
            // Same pattern as the Guid overload with a default.
            return _reader.IsDBNull(i) ? defaultValue : GetDecimal(i);
        }
        public decimal GetDecimal(int i) { return _reader.IsDBNull(i) ? 0 : Convert.ToDecimal(_reader.GetValue(i)); }

        public double GetDouble(string name) { return GetDouble(_reader.GetOrdinal(name)); }
        public double GetDouble(int i) { return _reader.IsDBNull(i) ? 0 : Convert.ToDouble(_reader.GetValue(i)); }

        public float GetFloat(string name) { return GetFloat(_reader.GetOrdinal(name)); }
        public float GetFloat(int i) { return _reader.IsDBNull(i) ? 0 : Convert.ToSingle(_reader.GetValue(i)); }

        public char GetChar(string name) { return GetChar(_reader.GetOrdinal(name)); }
        public char GetChar(int i) { return _reader.IsDBNull(i) ? char.MinValue : Convert.ToChar(_reader.GetValue(i)); }

        public object GetValue(string name) { return GetValue(_reader.GetOrdinal(name)); }
        /// <summary>
        /// Gives null, not DBNull.Value, so callers test for null.
        /// </summary>
        public object GetValue(int i) { return _reader.IsDBNull(i) ? null : _reader.GetValue(i); }

        /// <summary>
        /// The column's bytes, or null where it is a database null.
        /// </summary>
        public byte[] GetBytes(string name)
        {
            int i = _reader.GetOrdinal(name);
            // Returns the whole value, unlike the overloads that copy into a buffer.
            return _reader.IsDBNull(i) ? null : (byte[])_reader.GetValue(i);
        }

        public long GetBytes(string name, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            return GetBytes(_reader.GetOrdinal(name), fieldOffset, buffer, bufferOffset, length);
        }

        public long GetBytes(int i, long fieldOffset, byte[] buffer, int bufferOffset, int length)
        {
            // For a null, 0 is returned and the buffer is left unchanged.
            return _reader.IsDBNull(i) ? 0 : _reader.GetBytes(i, fieldOffset, buffer, bufferOffset, length);
        }

        public long GetChars(int i, long fieldOffset, char[] buffer, int bufferOffset, int length)
        {
            return _reader.IsDBNull(i) ? 0 : _reader.GetChars(i, fieldOffset, buffer, bufferOffset, length);
        }

        public bool IsDBNull(int i) { return _reader.IsDBNull(i); }

        /// <summary>
        /// Whether the row has a column of that name, its case ignored.
        /// </summary>
        public bool FieldExists(string name)
        {
            // Every getter by name goes through GetOrdinal; this lets a caller test for an
            // optional column first. The scan is linear over all columns.
            for (int i = 0; i < _reader.FieldCount; i++)
                if (string.Equals(_reader.GetName(i), name, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
        public int GetOrdinal(string name) { return _reader.GetOrdinal(name); }
        public string GetName(int i) { return _reader.GetName(i); }
        public string GetDataTypeName(int i) { return _reader.GetDataTypeName(i); }
        public Type GetFieldType(int i) { return _reader.GetFieldType(i); }
        /// <summary>
        /// Passes through as it is, so database nulls stay DBNull here, unlike GetValue.
        /// </summary>
        public int GetValues(object[] values) { return _reader.GetValues(values); }
        /// <summary>
        /// The nested reader is returned unwrapped.
        /// </summary>
        public IDataReader GetData(int i) { return _reader.GetData(i); }
        public int FieldCount { get { return _reader.FieldCount; } }
        /// <summary>
        /// Both indexers use the wrapped GetValue, so a null reads as null.
        /// </summary>
        public object this[int i] { get { return GetValue(i); } }
        public object this[string name] { get { return GetValue(name); } }

        public bool Read() { return _reader.Read(); }
        public bool NextResult() { return _reader.NextResult(); }
        public void Close() { _reader.Close(); }
        public int Depth { get { return _reader.Depth; } }
        public bool IsClosed { get { return _reader.IsClosed; } }
        public int RecordsAffected { get { return _reader.RecordsAffected; } }
        public DataTable GetSchemaTable() { return _reader.GetSchemaTable(); }

        public void Dispose()
        {
            _reader.Dispose();
        }
    }
}
