/*
 * Runs T-SQL through ConnectionWrapper over an in-memory SQLite database and checks the results.
 * The tests cover rewritten syntax and functions, case-insensitive parameter names, IF/ELSE
 * batches and variables set by DECLARE. Each test works in its own :memory: connection, and Scalar
 * runs one command and returns the first column of the first row.
 */
using System;
using System.Data;
using System.Data.SQLite;
using DortaRex.GalsaNex.Core.Data;
using Xunit;

namespace GalsaNex.Tests.Core
{
    /// <summary>
    /// T-SQL sent through Core's connection wrapper runs on SQLite as the SQLiteAdapter rewrites it.
    /// </summary>
    public class SQLiteAdapterTests
    {
        /// <summary>
        /// Also used for statements that return no rows (CREATE, INSERT, DELETE), where the result
        /// is ignored.
        /// </summary>
        private static object Scalar(IDbConnection conn, string sql)
        {
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                return cmd.ExecuteScalar();
            }
        }

        [Fact]
        public void TSqlRunsOnSQLite()
        {
            using (var conn = new ConnectionWrapper(new SQLiteConnection("Data Source=:memory:")))
            {
                conn.Open();
                Scalar(conn, "CREATE TABLE tblNote (Name nvarchar(20), Qty int, Made datetime)");
                // The rows were made two and twenty days ago, so a seven-day window holds only
                // 'a', while both lie before now.
                Scalar(conn, "INSERT INTO tblNote VALUES ('a', NULL, datetime('now','-2 days')), ('b', 3, datetime('now','-20 days'))");

                // Ordered by Name, 'a' comes first; its NULL Qty becomes 0 through ISNULL, giving
                // "a-0".
                Assert.Equal("a-0", Scalar(conn, "SELECT TOP (1) Name +'-'+ CONVERT(nvarchar,ISNULL(Qty, 0)) FROM tblNote WITH (NOLOCK) ORDER BY Name"));
                Assert.Equal(1L, Convert.ToInt64(Scalar(conn, "SELECT COUNT(*) FROM tblNote WHERE Made > DATEADD(day,-7,GETDATE())")));
                // The dbo. schema prefix is accepted on the table name.
                Assert.Equal(2L, Convert.ToInt64(Scalar(conn, "SELECT COUNT(*) FROM dbo.tblNote WHERE Made < GETDATE()")));
                // GETDATE() is the local time within DATEADD too (in a time zone east of UTC, an hour ahead read as before it).
                Assert.Equal(1L, Convert.ToInt64(Scalar(conn, "SELECT DATEADD(hour, 1, GETDATE()) > GETDATE()")));
                // DELETE without FROM is T-SQL syntax; afterwards only row 'a' remains.
                Scalar(conn, "DELETE dbo.tblNote WHERE Name = 'b'");
                Assert.Equal(1L, Convert.ToInt64(Scalar(conn, "SELECT COUNT(*) FROM tblNote")));
                Assert.Equal("a", Scalar(conn, "SELECT Name FROM tblNote WITH(NOLOCK)"));
                // Only the WITH (NOLOCK) form is accepted; the bare (NOLOCK) hint raises
                // InvalidExpressionException.
                Assert.Throws<InvalidExpressionException>(() => Scalar(conn, "SELECT Name FROM tblNote (NOLOCK)"));
            }
        }

        [Fact]
        public void ParameterNamesMatchWhateverTheirCase()
        {
            using (var conn = new ConnectionWrapper(new SQLiteConnection("Data Source=:memory:")))
            {
                conn.Open();
                Scalar(conn, "CREATE TABLE tblNote (Name nvarchar(20), Qty int)");
                Scalar(conn, "INSERT INTO tblNote VALUES ('a', 1), ('b', 2)");
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    // SQL Server binds @qty to @Qty; so must the SQLite database standing in for it.
                    cmd.CommandText = "SELECT Name FROM tblNote WHERE Qty = @Qty AND @QTY > 1";
                    // One parameter named @qty serves both @Qty and @QTY in the text. Only row 'b'
                    // has Qty 2, and 2 > 1 holds.
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@qty";
                    p.Value = 2;
                    cmd.Parameters.Add(p);
                    Assert.Equal("b", cmd.ExecuteScalar());
                }
            }
        }

        [Fact]
        public void IfRunsTheBranchItsTestChose()
        {
            using (var conn = new ConnectionWrapper(new SQLiteConnection("Data Source=:memory:")))
            {
                conn.Open();
                Scalar(conn, "CREATE TABLE tblNote (Name nvarchar(20), Qty int)");
                // On the first run there is no row 'a', so the insert runs with Qty 1. On the
                // second run the row exists, so the update raises Qty to 2.
                const string upsert = "IF NOT EXISTS (SELECT 1 FROM tblNote WHERE Name = 'a')\r\nBEGIN\r\n INSERT tblNote (Name, Qty) VALUES ('a', 1)\r\nEND\r\nELSE\r\nBEGIN\r\n UPDATE tblNote SET Qty = Qty + 1 WHERE Name = 'a'\r\nEND";
                Scalar(conn, upsert);
                Scalar(conn, upsert);
                // The test is read once: the insert of the first branch does not start the second.
                Assert.Equal(2L, Convert.ToInt64(Scalar(conn, "SELECT SUM(Qty) FROM tblNote")));
                // NULL Is Not Null is false, so the update spread over the following lines, with
                // no BEGIN/END, is skipped and the sum stays 2. Keywords in mixed case are read
                // too.
                Scalar(conn, "If NULL Is Not Null\r\n    Update tblNote Set Qty = 0\r\n    Where Name = 'a'");
                Assert.Equal(2L, Convert.ToInt64(Scalar(conn, "SELECT SUM(Qty) FROM tblNote")));
            }
        }

        [Fact]
        public void DeclaredVariablesKeepTheirValues()
        {
            using (var conn = new ConnectionWrapper(new SQLiteConnection("Data Source=:memory:")))
            {
                conn.Open();
                Scalar(conn, "CREATE TABLE tblNote (Name nvarchar(20), Qty int)");
                Scalar(conn, "INSERT INTO tblNote VALUES ('a', 1), ('b', 2)");
                // The first SELECT sets @qty to 2 and @name to 'a' from row 'a'. The second finds
                // the row with Qty 2 that is not named 'a', which is 'b'. A blank line separates
                // the two statements.
                Assert.Equal("b", Scalar(conn, "DECLARE @qty int, @name nvarchar(20)\r\nSELECT TOP 1 @qty = Qty + 1, @name = Name FROM tblNote WHERE Name = 'a'\r\n\r\nSELECT Name FROM tblNote WHERE Qty = @qty AND Name <> @name"));
            }
        }
    }
}
