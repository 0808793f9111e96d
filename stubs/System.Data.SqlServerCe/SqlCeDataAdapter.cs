// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): fills DataTables from commands.
using System.Data.Common;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// An adapter built from a connection string owns its connection and closes it when disposed.
    /// </summary>
    public sealed class SqlCeDataAdapter : DbDataAdapter
    {
        private SqlCeConnection _ownConnection;

        public SqlCeDataAdapter()
        {
        }

        public SqlCeDataAdapter(SqlCeCommand selectCommand)
        {
            SelectCommand = selectCommand;
        }

        public SqlCeDataAdapter(string selectCommandText, SqlCeConnection selectConnection)
        {
            SelectCommand = new SqlCeCommand(selectCommandText, selectConnection);
        }

        public SqlCeDataAdapter(string selectCommandText, string selectConnectionString)
        {
            _ownConnection = new SqlCeConnection(selectConnectionString);
            SelectCommand = new SqlCeCommand(selectCommandText, _ownConnection);
        }

        /// <summary>
        /// The real SqlCeDataAdapter also gives InsertCommand, UpdateCommand and DeleteCommand as
        /// SqlCeCommand; this stub types only SelectCommand, and leaves the others as the base
        /// DbCommand ones.
        /// </summary>
        public new SqlCeCommand SelectCommand
        {
            get { return (SqlCeCommand)base.SelectCommand; }
            set { base.SelectCommand = value; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _ownConnection != null)
            {
                _ownConnection.Dispose();
                _ownConnection = null;
            }

            base.Dispose(disposing);
        }
    }
}
