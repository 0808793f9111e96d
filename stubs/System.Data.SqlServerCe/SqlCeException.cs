// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): the provider's errors, made from
// SQLite's. The native error numbers and messages are the ones the program's callers test for.
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Runtime.Serialization;

namespace System.Data.SqlServerCe
{
    [Serializable]
    public class SqlCeException : DbException
    {
        internal const int DuplicateKey = 25016;
        internal const int Corrupt = 25017;
        internal const int InvalidFile = 25046;

        private readonly int _nativeError;

        internal SqlCeException(string message, int nativeError, Exception innerException = null)
            : base(message, innerException)
        {
            _nativeError = nativeError;
        }

        protected SqlCeException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
            _nativeError = info.GetInt32("NativeError");
        }

        public int NativeError => _nativeError;

        /// <summary>
        /// Errors is built anew on each read and holds one error with only the message and native
        /// error; the provider's SqlCeError also carries HResult, Source and error parameters.
        /// </summary>
        public SqlCeErrorCollection Errors => new SqlCeErrorCollection(new SqlCeError(Message, _nativeError));

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("NativeError", _nativeError);
        }

        /// <summary>
        /// Errors the callers branch on get SQL CE's number and wording; any other keeps SQLite's
        /// message, with SQLite's result code as its native error.
        /// </summary>
        internal static SqlCeException From(SQLiteException ex)
        {
            var lines = ex.Message.Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
            var detail = lines.Length > 0 ? lines[lines.Length - 1] : ex.Message;
            var code = (SQLiteErrorCode)((int)ex.ResultCode & (int)SQLiteErrorCode.NonExtendedMask);
            switch (code)
            {
                case SQLiteErrorCode.Constraint when detail.Contains("UNIQUE") || detail.Contains("PRIMARY KEY"):
                    return new SqlCeException("A duplicate value cannot be inserted into a unique index. [ " + detail + " ]", DuplicateKey, ex);
                case SQLiteErrorCode.Busy:
                case SQLiteErrorCode.Locked:
                    // The lock-timeout exception gets SQLite's Busy or Locked code as its native
                    // error, not a SQL Server Compact error number.
                    return new SqlCeLockTimeoutException("SQL Server Compact timed out waiting for a lock. [ " + detail + " ]", (int)code, ex);
                case SQLiteErrorCode.Corrupt:
                case SQLiteErrorCode.NotADb:
                    return new SqlCeException("The database file may be corrupted. Run the repair utility to check the database file. [ " + detail + " ]", Corrupt, ex);
                case SQLiteErrorCode.CantOpen:
                    return new SqlCeException("The database file cannot be found. Check the path to the database. [ " + detail + " ]", InvalidFile, ex);
            }

            if (detail.StartsWith("no such table:"))
                return new SqlCeException("The specified table does not exist. [ " + detail.Substring(14).Trim() + " ]", (int)code, ex);
            if (detail.StartsWith("no such column:") || detail.Contains("has no column named"))
                return new SqlCeException("The column name is not valid. [ " + detail + " ]", (int)code, ex);
            // Errors not matched above keep SQLite's last message line and its primary result
            // code, for example 1 for a syntax error, instead of SQL CE's wording and number.
            return new SqlCeException(detail, (int)code, ex);
        }
    }

    /// <summary>
    /// Thrown when the file stays locked by another connection past the timeout.
    /// </summary>
    [Serializable]
    public class SqlCeLockTimeoutException : SqlCeException
    {
        internal SqlCeLockTimeoutException(string message, int nativeError, Exception innerException)
            : base(message, nativeError, innerException)
        {
        }

        protected SqlCeLockTimeoutException(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }
    }

    [Serializable]
    public sealed class SqlCeError
    {
        internal SqlCeError(string message, int nativeError)
        {
            Message = message;
            NativeError = nativeError;
        }

        public string Message { get; private set; }

        public int NativeError { get; private set; }

        public override string ToString() => Message;
    }

    [Serializable]
    public sealed class SqlCeErrorCollection : IEnumerable
    {
        private readonly List<SqlCeError> _errors;

        internal SqlCeErrorCollection(params SqlCeError[] errors)
        {
            _errors = new List<SqlCeError>(errors);
        }

        public int Count => _errors.Count;

        public SqlCeError this[int index] => _errors[index];

        public IEnumerator GetEnumerator() => _errors.GetEnumerator();
    }
}
