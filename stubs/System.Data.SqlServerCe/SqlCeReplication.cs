// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): merge replication with a SQL Server
// publisher, which these machines lack. The program only ends a synchronization it was handed.
namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Called as a synchronization starts uploading a table (the table's name).
    /// </summary>
    public delegate void OnStartTableUpload(IAsyncResult ar, string tableName);

    public class SqlCeReplication
    {
        /// <summary>
        /// Waits until the synchronization behind the result has finished.
        /// </summary>
        public void EndSynchronize(IAsyncResult ar)
        {
            ar.AsyncWaitHandle.WaitOne();
        }
    }
}
