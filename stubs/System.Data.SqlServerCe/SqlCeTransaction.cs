// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): a transaction on the SQLite file.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeTransaction : DbTransaction
    {
        private readonly SqlCeConnection _connection;
        private readonly IsolationLevel _isolationLevel;

        internal SQLiteTransaction Inner { get; private set; }

        internal SqlCeTransaction(SqlCeConnection connection, IsolationLevel isolationLevel)
        {
            _connection = connection;
            _isolationLevel = isolationLevel;
            // The isolation level is only stored and reported; the SQLite transaction starts at
            // its default, unlike SQL CE, which applies the level.
            Inner = connection.Inner.BeginTransaction();
        }

        public new SqlCeConnection Connection => _connection;

        protected override DbConnection DbConnection => _connection;

        public override IsolationLevel IsolationLevel => _isolationLevel;

        public override void Commit()
        {
            try
            {
                Inner.Commit();
            }
            catch (SQLiteException ex)
            {
                throw SqlCeException.From(ex);
            }
        }

        public override void Rollback()
        {
            Inner.Rollback();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Inner.Dispose();
            base.Dispose(disposing);
        }
    }
}
