// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): the T-SQL of SQL CE that SQLite
// lacks, rewritten into SQLite's dialect, and SQL CE's INFORMATION_SCHEMA views over SQLite's
// catalog.
using System.Collections.Generic;
using System.Data.SQLite;
using System.Text.RegularExpressions;

namespace System.Data.SqlServerCe
{
    /// <summary>
    /// Rewrite runs on the text of each command, IntegerAggregates tells the reader which result
    /// columns to give as int, and CreateInformationSchema has to have run on the connection before
    /// the rewritten INFORMATION_SCHEMA names can be read.
    /// </summary>
    internal static class CeSql
    {
        private const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.CultureInvariant;

        private static readonly Regex InformationSchema = new Regex(@"\bINFORMATION_SCHEMA\s*\.\s*(TABLES|COLUMNS|INDEXES|KEY_COLUMN_USAGE)\b", Options);
        private static readonly Regex Top = new Regex(@"^(\s*SELECT\s+(?:DISTINCT\s+)?)TOP\s*(?:\(\s*(\d+|@\w+)\s*\)|(\d+))", Options);
        private static readonly Regex TrailingSemicolon = new Regex(@"[\s;]*$");
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", Options);
        /// <summary>
        /// LEN becomes SQLite's length, which counts trailing spaces, whereas SQL Server Compact's
        /// LEN leaves them out.
        /// </summary>
        private static readonly Regex Functions = new Regex(@"\b(SUBSTRING|ISNULL|LEN)(\s*\()", Options);
        private static readonly Regex UnicodeLiteral = new Regex(@"\bN'", Options);
        private static readonly Regex DeleteWithoutFrom = new Regex(@"^(\s*DELETE\s+)(?!FROM\b)", Options);
        private static readonly Regex InsertWithoutInto = new Regex(@"^(\s*INSERT\s+)(?!INTO\b)", Options);
        private static readonly Regex ClusteredIndex = new Regex(@"\bCREATE\s+(UNIQUE\s+)?(?:NON)?CLUSTERED\s+INDEX\b", Options);
        private static readonly Regex Rename = new Regex(@"^\s*(?:EXEC(?:UTE)?\s+)?sp_rename\s+N?'([^']+)'\s*,\s*N?'([^']+)'[\s;]*$", Options);
        private static readonly Regex AlterColumn = new Regex(@"^\s*ALTER\s+TABLE\s+\S+\s+ALTER\s+COLUMN\b", Options);
        private static readonly Regex Aggregate = new Regex(@"\b(COUNT|MAX|MIN|SUM)\s*\(\s*(?:DISTINCT\s+)?([^()]*?)\s*\)(?:\s+AS\s+|\s+)?(?:\[([^\]]+)\]|(\w+))?", Options);
        private static readonly HashSet<string> Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "FROM", "WHERE", "UNION", "GROUP", "ORDER", "HAVING", "AND", "OR", "END", "THEN", "ELSE", "WHEN", "AS", "LIMIT", "INTO"
        };

        private static readonly Dictionary<string, string> FunctionNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "SUBSTRING", "substr" }, { "ISNULL", "ifnull" }, { "LEN", "length" }
        };

        /// <summary>
        /// TOP (n) of the outer SELECT (n a number or a parameter) becomes LIMIT n, sp_rename becomes
        /// ALTER TABLE ... RENAME TO, "DELETE table" and "INSERT table" gain their FROM and INTO,
        /// index kinds and N'' prefixes are dropped, and the INFORMATION_SCHEMA views are read from
        /// the connection's temporary views. ALTER COLUMN only changes a declared type, which SQLite
        /// does not enforce, so it runs as a no-op.
        /// </summary>
        internal static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;

            var rename = Rename.Match(sql);
            if (rename.Success)
                return "ALTER TABLE [" + rename.Groups[1].Value + "] RENAME TO [" + rename.Groups[2].Value + "]";
            // Every ALTER COLUMN form becomes a query that returns no row, including SET DEFAULT,
            // DROP DEFAULT and nullability changes, which SQL Server Compact applies.
            if (AlterColumn.IsMatch(sql))
                return "SELECT 0 WHERE 0";

            sql = InformationSchema.Replace(sql, m => "INFORMATION_SCHEMA_" + m.Groups[1].Value.ToUpperInvariant());
            // This gives text with whole seconds, where SQL Server Compact's GETDATE gives a
            // datetime with fractions of a second.
            sql = GetDate.Replace(sql, "datetime('now','localtime')");
            sql = Functions.Replace(sql, m => FunctionNames[m.Groups[1].Value] + m.Groups[2].Value);
            sql = UnicodeLiteral.Replace(sql, "'");
            sql = DeleteWithoutFrom.Replace(sql, "$1FROM ");
            sql = InsertWithoutInto.Replace(sql, "$1INTO ");
            sql = ClusteredIndex.Replace(sql, m => "CREATE " + m.Groups[1].Value + "INDEX");

            var top = Top.Match(sql);
            if (top.Success)
            {
                var count = top.Groups[2].Success ? top.Groups[2].Value : top.Groups[3].Value;
                sql = TrailingSemicolon.Replace(top.Groups[1].Value + sql.Substring(top.Length), string.Empty) + " LIMIT " + count;
            }

            return sql;
        }

        /// <summary>
        /// The result columns SQL CE types as int: COUNT(...), and MAX, MIN or SUM of a column
        /// declared int. A column is known by its alias, or by its text when it has none.
        /// </summary>
        internal static ISet<string> IntegerAggregates(SQLiteConnection connection, string sql)
        {
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match m in Aggregate.Matches(sql ?? string.Empty))
            {
                var argument = m.Groups[2].Value;
                if (!m.Groups[1].Value.Equals("COUNT", StringComparison.OrdinalIgnoreCase) && !IsIntColumn(connection, argument))
                    continue;

                var alias = m.Groups[3].Success ? m.Groups[3].Value : m.Groups[4].Value;
                names.Add(string.IsNullOrEmpty(alias) || Keywords.Contains(alias)
                    ? sql.Substring(m.Groups[1].Index, m.Groups[2].Index + m.Groups[2].Length - m.Groups[1].Index) + ")"
                    : alias);
            }

            return names;
        }

        private static bool IsIntColumn(SQLiteConnection connection, string argument)
        {
            var column = argument.Substring(argument.LastIndexOf('.') + 1).Trim('[', ']', ' ');
            using (var cmd = new SQLiteCommand("SELECT COUNT(*) FROM INFORMATION_SCHEMA_COLUMNS WHERE COLUMN_NAME = @c AND DATA_TYPE = 'int'", connection))
            {
                cmd.Parameters.AddWithValue("@c", column);
                return Convert.ToInt64(cmd.ExecuteScalar()) > 0;
            }
        }

        /// <summary>
        /// The views live in the connection's temp schema and read the main file's catalog, so
        /// they always show the current tables. Names compare without case, as in SQL CE.
        /// </summary>
        internal static void CreateInformationSchema(SQLiteConnection connection)
        {
            // Only four views are built, each with a subset of SQL Server Compact's columns, and
            // KEY_COLUMN_USAGE lists primary-key columns alone, while SQL Server Compact also has
            // views such as TABLE_CONSTRAINTS and REFERENTIAL_CONSTRAINTS.
            const string userTables = "FROM main.sqlite_master m WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite\\_%' ESCAPE '\\'";
            var views = new[]
            {
                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_TABLES AS SELECT m.name COLLATE NOCASE AS TABLE_NAME, 'TABLE' AS TABLE_TYPE " + userTables,

                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_COLUMNS AS SELECT t AS TABLE_NAME, c AS COLUMN_NAME, pos AS ORDINAL_POSITION, " +
                "def IS NOT NULL AS COLUMN_HASDEFAULT, def AS COLUMN_DEFAULT, nullable AS IS_NULLABLE, " +
                "CASE base WHEN 'decimal' THEN 'numeric' ELSE base END AS DATA_TYPE, " +
                "CASE WHEN open > 0 AND comma = 0 THEN CAST(substr(type, open + 1, close - open - 1) AS INTEGER) END AS CHARACTER_MAXIMUM_LENGTH, " +
                "CASE WHEN comma > 0 THEN CAST(substr(type, open + 1, comma - open - 1) AS INTEGER) END AS NUMERIC_PRECISION, " +
                "CASE WHEN comma > 0 THEN CAST(substr(type, comma + 1, close - comma - 1) AS INTEGER) END AS NUMERIC_SCALE " +
                "FROM (SELECT m.name COLLATE NOCASE AS t, p.name COLLATE NOCASE AS c, p.cid + 1 AS pos, p.dflt_value AS def, " +
                "CASE WHEN p.\"notnull\" = 1 OR p.pk > 0 THEN 'NO' ELSE 'YES' END AS nullable, p.type AS type, " +
                "instr(p.type, '(') AS open, instr(p.type, ',') AS comma, instr(p.type, ')') AS close, " +
                "lower(trim(CASE WHEN instr(p.type, '(') > 0 THEN substr(p.type, 1, instr(p.type, '(') - 1) ELSE p.type END)) AS base " +
                "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND m.name NOT LIKE 'sqlite\\_%' ESCAPE '\\')",

                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_INDEXES AS SELECT m.name COLLATE NOCASE AS TABLE_NAME, " +
                "i.name COLLATE NOCASE AS INDEX_NAME, i.origin = 'pk' AS PRIMARY_KEY, i.\"unique\" AS [UNIQUE], " +
                "c.seqno + 1 AS ORDINAL_POSITION, c.name COLLATE NOCASE AS COLUMN_NAME " +
                "FROM main.sqlite_master m JOIN pragma_index_list(m.name) i JOIN pragma_index_info(i.name) c WHERE m.type = 'table'",

                "CREATE TEMP VIEW IF NOT EXISTS INFORMATION_SCHEMA_KEY_COLUMN_USAGE AS SELECT 'PK_' || m.name AS CONSTRAINT_NAME, " +
                "m.name COLLATE NOCASE AS TABLE_NAME, p.name COLLATE NOCASE AS COLUMN_NAME, p.pk AS ORDINAL_POSITION " +
                "FROM main.sqlite_master m JOIN pragma_table_info(m.name) p WHERE m.type = 'table' AND p.pk > 0"
            };

            using (var cmd = connection.CreateCommand())
            {
                foreach (var view in views)
                {
                    cmd.CommandText = view;
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
