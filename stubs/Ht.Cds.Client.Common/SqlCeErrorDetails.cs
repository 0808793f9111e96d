// Stand-in for the client common library's database utilities (Ht.Cds.Client.Common): the table of
// SQL Server Compact native errors that 035 turns into readable text.
using System.Collections.Generic;

namespace Ht.Cds.Client.Common.DatabaseUtilities
{
    /// <summary>
    /// One native error: its code as "SQLCEC" and six digits, and what it means.
    /// </summary>
    public class SqlCeErrorDetail
    {
        public SqlCeErrorDetail(uint nativeError, string description)
        {
            Code = "SQLCEC" + nativeError.ToString("D6");
            Description = description;
        }

        public string Code { get; private set; }

        public string Description { get; private set; }
    }

    /// <summary>
    /// The native errors the sync client acts on.
    /// </summary>
    public static class SqlCeErrorDetails
    {
        public static readonly Dictionary<uint, SqlCeErrorDetail> SqlCeErrorDetailDictionary = new Dictionary<uint, SqlCeErrorDetail>
        {
            { 25016, new SqlCeErrorDetail(25016, "A duplicate value cannot be inserted into a unique index.") },
            { 25017, new SqlCeErrorDetail(25017, "The database file is corrupted; run a repair of the database file.") },
            { 25046, new SqlCeErrorDetail(25046, "The database file cannot be found or is not a valid database file.") }
        };
    }
}
