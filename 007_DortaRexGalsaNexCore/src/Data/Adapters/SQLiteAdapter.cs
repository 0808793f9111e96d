using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Core.Properties;

namespace DortaRex.GalsaNex.Core.Data.Adapters
{
    /// <summary>
    /// SQL Server has Transaction-SQL dialect, SQLite doesn't.  So need to convert TSQL to SQLite SQL.
    /// Supports Conversion of commom patterns, not every single function.
    /// </summary>
    class SQLiteAdapter : IAdapter
    {
        private static readonly Regex DboOwner = new Regex(@"\[?\bdbo\]?\.", RegexOptions.IgnoreCase);
        private static readonly Regex GetDate = new Regex(@"\bGETDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex WsSchema = new Regex(@"\[?\bws\]?\.\[?(\w+)\]?", RegexOptions.IgnoreCase);
        private static readonly Regex GetUtcDate = new Regex(@"\bGETUTCDATE\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex NewId = new Regex(@"\bNEWID\s*\(\s*\)", RegexOptions.IgnoreCase);
        private static readonly Regex InsertWithoutInto = new Regex(@"\bINSERT\s+(?!INTO\b|OR\b|ON\b)(?=[\[\w])", RegexOptions.IgnoreCase);
        private static readonly Regex DeleteWithoutFrom = new Regex(@"(?<!\b(?:ON|AFTER|BEFORE|OF|FOR)\s+)\bDELETE\s+(?!FROM\b|ON\b)(?=[\[\w])", RegexOptions.IgnoreCase);
        private static readonly Regex TopCount = new Regex(@"\bTOP\s*(?:\((\d+)\)|(\d+)\b(?!\s+WITH\s+TIES))", RegexOptions.IgnoreCase);
        // T-SQL may start a statement without a semicolon after the one before it; SQLite needs one.
        // Not within a quoted text or a comment, nor after a word that an INSERT, UPDATE or DELETE
        // follows within a statement (ON DELETE, AFTER INSERT, a trigger's BEGIN...).
        private static readonly Regex StatementBreak = new Regex(@"'[^']*'|--[^\r\n]*|/\*[\s\S]*?\*/|(?<=[\w)'\]])(?<!\b(?:BEGIN|ON|AFTER|BEFORE|OF|FOR|DO|THEN|ELSE))\s+(?=(?:INSERT|UPDATE|DELETE)\s+[\[\w])", RegexOptions.IgnoreCase);
        private static readonly Regex BranchInsert = new Regex(@"^INSERT\s+(?:INTO\s+)?(\[?\w+\]?\s*\([^()]*\))\s*(?:VALUES\s*\((.*)\)|(.*))$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex BranchWhere = new Regex(@"\bWHERE\b(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        // "IF <test> <statement>" or "IF <test> BEGIN ... END [ELSE ...]" (the IF of CREATE TABLE IF
        // NOT EXISTS or DROP TABLE IF EXISTS is SQLite's own).
        private static readonly Regex IfTest = new Regex(@"(?<!\b(?:TABLE|INDEX|VIEW|TRIGGER)\s+)\bIF\s+", RegexOptions.IgnoreCase);
        // "DECLARE @v type[, @w type] [= value]" (not a table variable), and its values set by "SELECT [TOP 1] @v = ..." or "SET @v = ...".
        private static readonly Regex Declare = new Regex(@"\bDECLARE\s+(@\w+\s+(?!TABLE\b)\w+(?:\s*\([^()]*\))?(?:\s*,\s*@\w+\s+(?!TABLE\b)\w+(?:\s*\([^()]*\))?)*)(\s*=)?", RegexOptions.IgnoreCase);
        // "DECLARE @t TABLE (columns)", and an INSERT's "OUTPUT inserted.c[, ...] INTO @t [(columns)]" before its VALUES (...).
        private static readonly Regex TableVariable = new Regex(@"\bDECLARE\s+@(\w+)\s+TABLE\s*(\((?>[^()]+|\((?<d>)|\)(?<-d>))*(?(d)(?!))\))", RegexOptions.IgnoreCase);
        private static readonly Regex OutputInto = new Regex(@"\bINSERT\s+(?:INTO\s+)?(\[?\w+\]?)\s*(?:\([^()]*\))?(\s+OUTPUT\s+(.+?)\s+INTO\s+@(\w+)(\s*\([^()]*\))?)\s*VALUES\s*\((?>[^()']+|'[^']*'|\((?<d>)|\)(?<-d>))*(?(d)(?!))\)", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex DataLength = new Regex(@"\bDATALENGTH\s*\(", RegexOptions.IgnoreCase);
        private static readonly Regex Assign = new Regex(@"\b(?:SELECT(?:\s+TOP\s*\(?1\)?)?|SET)\s+(?=@\w+\s*=)", RegexOptions.IgnoreCase);
        private static readonly Regex IfWord = new Regex(@"\G(?:BEGIN|CASE|END|ELSE|INSERT|UPDATE|DELETE|SELECT|SET|EXEC)\b", RegexOptions.IgnoreCase);
        // An EXEC statement: the procedure's name (its owner left out) and its arguments, up to the end
        // of the statement; quoted text and comments are passed over.
        private static readonly Regex Exec = new Regex(@"'[^']*'|--[^\r\n]*|\bEXEC(?:UTE)?\s+(?:\[?dbo\]?\.)?\[?(\w+)\]?([^;]*)", RegexOptions.IgnoreCase);
        // A procedure as the database keeps it: CREATE PROCEDURE name <parameters> AS <body>, each
        // parameter "@name type [= default]".
        private static readonly Regex Procedure = new Regex(@"^\s*CREATE\s+PROC(?:EDURE)?\s+[\[\]\w.]+(.*?)\s+AS\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        private static readonly Regex Declared = new Regex(@"^@(\w+)[^=]*(?:=\s*(.*))?$", RegexOptions.Singleline);

        public bool IsOfflineConnection
        {
            get { return false; }
        }

        /// <summary>
        /// Rewrites run in order; each step works on the text the previous steps left.
        /// </summary>
        public bool FixSQL(string sql, out string newSql)                
        {
            // Fix manual Table Hints used by MedSync
            newSql = sql.Replace("WITH (NOLOCK)", "").Replace("WITH(NOLOCK)", "");

            // SQLite has no schemas: the dbo. owner in front of a table or procedure name goes.
            newSql = DboOwner.Replace(newSql, "");
            // A table of another schema is named schema_table, as NHibernate names it in SQLite.
            newSql = WsSchema.Replace(newSql, "ws_$1");
            newSql = StatementBreak.Replace(newSql, m => m.Value.Trim().Length > 0 ? m.Value : ";\r\n");
            newSql = TableVariables(newSql);
            newSql = Variables(newSql);
            newSql = IfBranches(newSql);
            
            // For Sql in composing a string, they use '+'.  In SQLite we need to use '||'.  They have the same behavior.
            if (newSql.Contains("+"))
            {
                // Only a plus next to a quote is rewritten, so numeric addition is kept, and
                // concatenation between two columns is left as plus.
                newSql = newSql.Replace("+'", "|| '");
                newSql = newSql.Replace("+ '", "|| '");
                newSql = newSql.Replace("'+", "' ||");
                newSql = newSql.Replace("' +", "' ||");
            }

            // Checked after the exact WITH (NOLOCK) or WITH(NOLOCK) text is removed, so any other spelling of the
            // hint throws.
            if (newSql.Contains("NOLOCK"))
                throw new InvalidExpressionException("NOLOCK TABLE Hints are NOT supported in SQLite.  Make sure table hint is formatted exactly as 'WITH (NOLOCK)'");

            // DATEDIFF(part, start, end) counts the part's boundaries crossed between the two dates.
            for (int iDateDiff; (iDateDiff = newSql.IndexOf("DATEDIFF")) >= 0; )
            {
                var fix = new DateDiffConverter(newSql, iDateDiff);
                newSql = newSql.Replace(fix.OriginalStatement, fix.NewStatement);
            }

            if (newSql.Contains("DATEADD"))
            {
                // A DATEADD at index 0 is never converted, as the loop needs a position above 0,
                // and the check below then throws.
                int iDateAddStart = newSql.IndexOf("DATEADD");

                var fixes = new List<DateAddConverter>();
                while (iDateAddStart > 0)
                {
                    // All positions are found in the unchanged text before replacing, so earlier
                    // replacements cannot shift later indexes.
                    fixes.Add(new DateAddConverter(newSql, iDateAddStart));
                    iDateAddStart = newSql.IndexOf("DATEADD", iDateAddStart + 1);
                }

                //replace all
                foreach (var fix in fixes)
                {
                    // Replace changes every identical occurrence, so repeated DATEADD text is
                    // handled by the first matching fix.
                    newSql = newSql.Replace(fix.OriginalStatement, fix.NewStatement);
                }

                // Any DATEADD left after replacement could not be parsed and is rejected rather
                // than sent to SQLite.
                if (newSql.Contains("DATEADD"))
                {
                    throw new InvalidExpressionException("DATEADD IS NOT supported in SQLite, and unable to convert DATEADD to compatible statement.  Please format DATEADD correctly.");
                }
            };

            if (newSql.Contains("CONVERT"))
            {
                int iSqlCompact = newSql.IndexOf("CONVERT");

                var fixes = new List<ConvertConvertor>();
                // As with DATEADD, a CONVERT at the very start of the text is skipped and then
                // throws.
                while (iSqlCompact > 0)
                {
                    // A CONVERT with other than two arguments, or a third that is no date style, throws
                    // ArgumentException from the convertor.
                    fixes.Add(new ConvertConvertor(newSql, iSqlCompact));
                    iSqlCompact = newSql.IndexOf("CONVERT", iSqlCompact + 1);
                }

                //replace all
                foreach (var fix in fixes)
                {
                    newSql = newSql.Replace(fix.OriginalStatement, fix.NewStatement);
                }

                if (newSql.Contains("CONVERT"))
                {
                    throw new InvalidExpressionException("CONVERT IS NOT supported in SQLite, and unable to convert CONVERT to compatible statement.  Please use CAST instead.");
                }
            }

            // A GETDATE() outside DATEADD (converted above) is the local date and time.
            newSql = GetDate.Replace(newSql, "datetime('now','localtime')");
            newSql = GetUtcDate.Replace(newSql, "datetime('now')");
            // DATALENGTH(x) is the bytes of x: SQLite's length() of a blob (of a text, its characters).
            newSql = DataLength.Replace(newSql, "length(");
            // A SQLite file has no server: @@SERVERNAME reads as the local machine.
            newSql = newSql.Replace("@@SERVERNAME", "'localhost'");
            // T-SQL may leave out INTO after INSERT; SQLite needs it.
            newSql = InsertWithoutInto.Replace(newSql, "INSERT INTO ");
            // T-SQL may leave out FROM after DELETE; SQLite needs it.
            newSql = DeleteWithoutFrom.Replace(newSql, "DELETE FROM ");
            // NEWID() is a new random GUID in its text form.
            newSql = NewId.Replace(newSql, "lower(hex(randomblob(4)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(2)) || '-' || hex(randomblob(6)))");

            if (newSql.Contains("TOP (1)"))
            {
                newSql = newSql.Replace("TOP (1)", "");
                // LIMIT 1 is appended at the end of the whole statement, which fits a single
                // SELECT only.
                newSql = newSql + "\r\nLIMIT 1";
            }
            else
            {
                // A TOP (n) with another count, as a caller formats it into the text, or a TOP n
                // without brackets, becomes LIMIT n at the end in the same way.
                var top = TopCount.Match(newSql);
                if (top.Success)
                    newSql = newSql.Remove(top.Index, top.Length) + "\r\nLIMIT " + (top.Groups[1].Success ? top.Groups[1] : top.Groups[2]).Value;
            }
            //since this sql-2-sql conversion so far is a hack
            //I couldn't find an equivalent way to do an unzero'd datetime.  
            newSql = newSql.Replace("CONVERT(bit,0)", "CAST(0 AS bit)");

            if (newSql.Contains("ISNULL"))
            {
                //we could just replace it with the cross-platform COALESCE function since it behaves
                //the same, However this is more to do with making an exact duplicate of the same sql code.
                newSql = newSql.Replace("ISNULL", "COALESCE");
            }

            // Always true, so CommandWrapper sends this rewritten text even when nothing changed.
            return true;
        }

        /// <summary>
        /// A table variable is a temporary table, emptied where it is declared; an INSERT's OUTPUT of the inserted row's
        /// columns INTO it is an INSERT of them after that statement, read from the row it added (last_insert_rowid()).
        /// </summary>
        private static string TableVariables(string sql)
        {
            var tables = new List<string>();
            sql = TableVariable.Replace(sql, m =>
            {
                tables.Add(m.Groups[1].Value);
                return "CREATE TEMP TABLE IF NOT EXISTS " + m.Groups[1].Value + " " + m.Groups[2].Value + ";\r\nDELETE FROM temp." + m.Groups[1].Value + ";\r\n";
            });
            sql = OutputInto.Replace(sql, m => m.Value.Remove(m.Groups[2].Index - m.Index, m.Groups[2].Length)
                + ";\r\nINSERT INTO @" + m.Groups[4].Value + m.Groups[5].Value + " SELECT " + Regex.Replace(m.Groups[3].Value, @"\bINSERTED\.", "", RegexOptions.IgnoreCase)
                + " FROM " + m.Groups[1].Value + " WHERE rowid = last_insert_rowid();\r\n");
            foreach (string name in tables)
                sql = Regex.Replace(sql, @"(?<![@\w])@" + name + @"\b", "temp." + name, RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>
        /// SQLite has no variables: a declared one is a row of a temporary table, set by an
        /// INSERT OR REPLACE of each assignment, read where the statements name it.
        /// </summary>
        private static string Variables(string sql)
        {
            var names = new List<string>();
            sql = Declare.Replace(sql, m =>
            {
                var declared = Regex.Matches(m.Groups[1].Value, @"@(\w+)").Cast<Match>().Select(v => v.Groups[1].Value).ToList();
                names.AddRange(declared);
                return "CREATE TEMP TABLE IF NOT EXISTS Variables (Name TEXT PRIMARY KEY, Value);\r\nDELETE FROM temp.Variables WHERE Name IN ('" + string.Join("','", declared) + "');\r\n"
                    + (m.Groups[2].Success ? "SET @" + declared.Last() + " =" : "");
            });
            if (names.Count == 0)
                return sql;
            Match a;
            for (int from = 0; (a = Assign.Match(sql, from)).Success; )
            {
                // The assignments run up to the FROM of the statement, which ends at a semicolon or
                // the next statement at the outer level.
                int pos = a.Index + a.Length, depth = 0, fromAt = -1;
                var commas = new List<int> { pos - 1 };
                bool quoted = false;
                for (; pos < sql.Length; pos++)
                {
                    if (!Outer(sql, pos, ref depth, ref quoted)) continue;
                    if (sql[pos] == ';') break;
                    if (sql[pos] == ',' && fromAt < 0) commas.Add(pos);
                    Match word = Regex.Match(sql.Substring(pos, Math.Min(8, sql.Length - pos)), @"^(?:FROM|SELECT|INSERT|UPDATE|DELETE|DECLARE|EXEC|IF|CREATE)\b", RegexOptions.IgnoreCase);
                    if (!word.Success || !WordStart(sql, pos)) continue;
                    if (fromAt >= 0 || !word.Value.Equals("FROM", StringComparison.OrdinalIgnoreCase)) break;
                    fromAt = pos;
                }
                int assignEnd = fromAt < 0 ? pos : fromAt;
                string source = fromAt < 0 ? "" : " " + sql.Substring(fromAt, pos - fromAt).Trim();
                commas.Add(assignEnd);
                var sets = new StringBuilder();
                for (int i = 0; i + 1 < commas.Count; i++)
                {
                    Match set = Regex.Match(sql.Substring(commas[i] + 1, commas[i + 1] - commas[i] - 1), @"^\s*@(\w+)\s*=([\s\S]*)$");
                    sets.Append("INSERT OR REPLACE INTO temp.Variables SELECT '" + set.Groups[1].Value + "', " + set.Groups[2].Value.Trim() + source + ";\r\n");
                }
                sql = sql.Substring(0, a.Index) + sets + sql.Substring(pos);
                from = a.Index + sets.Length;
            }
            foreach (string name in names.Distinct(StringComparer.OrdinalIgnoreCase))
                sql = Regex.Replace(sql, @"(?<![@\w])@" + name + @"\b", "(SELECT Value FROM temp.Variables WHERE Name = '" + name + "')", RegexOptions.IgnoreCase);
            return sql;
        }

        /// <summary>
        /// SQLite has no IF: its test is evaluated once, before either branch runs, into a temporary
        /// table (@@ROWCOUNT read as changes(), the row count of the statement before), and each
        /// statement of the branches runs only where it holds: an INSERT selects its values under it,
        /// an UPDATE or DELETE adds it to its WHERE.
        /// </summary>
        private static string IfBranches(string sql)
        {
            Match m;
            for (int from = 0; (m = IfTest.Match(sql, from)).Success; )
            {
                from = m.Index + m.Length;
                if (sql.Substring(0, m.Index).Count(c => c == '\'') % 2 == 1)
                    continue;
                int pos = from;
                string test = Regex.Replace(IfPart(sql, ref pos, 0).TrimEnd(';', ' ', '\r', '\n', '\t'), @"@@ROWCOUNT\b", "changes()", RegexOptions.IgnoreCase);
                string then = IfBody(sql, ref pos), otherwise = "";
                int next = pos;
                while (next < sql.Length && (char.IsWhiteSpace(sql[next]) || sql[next] == ';')) next++;
                Match word = IfWord.Match(sql, next);
                if (word.Success && word.Value.Equals("ELSE", StringComparison.OrdinalIgnoreCase))
                {
                    pos = next + word.Length;
                    otherwise = IfBody(sql, ref pos);
                }
                string gated = ";\r\nCREATE TEMP TABLE IF NOT EXISTS IfTest (Id INTEGER PRIMARY KEY, N INTEGER);\r\n"
                    + "INSERT OR REPLACE INTO temp.IfTest VALUES (1, CASE WHEN " + test + " THEN 1 ELSE 0 END);\r\n"
                    + Branch(then, "(SELECT N FROM temp.IfTest) = 1") + Branch(otherwise, "(SELECT N FROM temp.IfTest) = 0");
                sql = sql.Substring(0, m.Index) + gated + sql.Substring(pos);
                from = m.Index + gated.Length;
            }
            return sql;
        }

        // A branch of an IF: BEGIN ... END, or one statement.
        private static string IfBody(string sql, ref int pos)
        {
            while (pos < sql.Length && (char.IsWhiteSpace(sql[pos]) || sql[pos] == ';')) pos++;
            Match begin = IfWord.Match(sql, pos);
            if (!begin.Success || !begin.Value.Equals("BEGIN", StringComparison.OrdinalIgnoreCase))
                return IfPart(sql, ref pos, 1);
            pos += begin.Length;
            string body = IfPart(sql, ref pos, 2);
            pos = Math.Min(sql.Length, pos + 3);
            return body;
        }

        // The text from pos up to where an IF's test ends (part 0: a statement or BEGIN at the outer
        // level), one statement ends (part 1: a semicolon, ELSE or an END), or a block ends (part 2: its END).
        private static string IfPart(string sql, ref int pos, int part)
        {
            int start = pos, depth = 0, blocks = 0;
            bool quoted = false;
            for (; pos < sql.Length; pos++)
            {
                if (!Outer(sql, pos, ref depth, ref quoted)) continue;
                if (sql[pos] == ';' && part < 2)
                    break;
                if (!WordStart(sql, pos))
                    continue;
                Match word = IfWord.Match(sql, pos);
                if (!word.Success) continue;
                string w = word.Value.ToUpperInvariant();
                if (part == 0 && w != "CASE" && w != "END" && w != "ELSE") break;
                if (w == "BEGIN" || w == "CASE") blocks++;
                else if (w == "END" && blocks-- == 0) break;
                else if (w == "ELSE" && blocks == 0 && part < 2) break;
            }
            return sql.Substring(start, pos - start);
        }

        // Steps the quote and bracket state over sql[pos]; true where it stands at the outer level,
        // outside quoted text.
        private static bool Outer(string sql, int pos, ref int depth, ref bool quoted)
        {
            if (sql[pos] == '\'') quoted = !quoted;
            if (quoted) return false;
            if (sql[pos] == '(') depth++;
            else if (sql[pos] == ')') depth--;
            return depth == 0;
        }

        private static bool WordStart(string sql, int pos)
        {
            return char.IsLetter(sql[pos]) && (pos == 0 || !(char.IsLetterOrDigit(sql[pos - 1]) || sql[pos - 1] == '_' || sql[pos - 1] == '@'));
        }

        // The statements of a branch, as StatementBreak parted them.
        private static string Branch(string body, string test)
        {
            var sql = new StringBuilder();
            foreach (string statement in body.Split(';').Select(s => s.Trim()).Where(s => s.Length > 0))
            {
                Match insert = BranchInsert.Match(statement);
                if (insert.Success)
                    sql.Append("INSERT INTO " + insert.Groups[1].Value + " SELECT * FROM (" + (insert.Groups[2].Success ? "SELECT " + insert.Groups[2].Value : insert.Groups[3].Value) + ") WHERE " + test);
                else
                    sql.Append(BranchWhere.IsMatch(statement) ? BranchWhere.Replace(statement, "WHERE " + test + " AND ($1)", 1) : statement + " WHERE " + test);
                sql.Append(";\r\n");
            }
            return sql.ToString();
        }

        /// <summary>
        /// SQLite has no stored procedures: each EXEC statement becomes the body of its procedure, as
        /// definition gives it (by the procedure's name), each parameter of the body standing for its
        /// argument (named, else at its place), else its default, else NULL.
        /// </summary>
        internal string ExecProcedures(string sql, Func<string, string> definition)
        {
            return Exec.Replace(sql, exec =>
            {
                if (!exec.Groups[1].Success)
                    return exec.Value;
                Match procedure = Procedure.Match(definition(exec.Groups[1].Value) ?? "");
                if (!procedure.Success)
                    throw new InvalidOperationException("Could not find stored procedure '" + exec.Groups[1].Value + "'.");
                List<string> arguments = Items(exec.Groups[2].Value), parameters = Items(procedure.Groups[1].Value);
                var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                for (int i = 0; i < parameters.Count; i++)
                {
                    Match parameter = Declared.Match(parameters[i]);
                    string name = parameter.Groups[1].Value;
                    Match named = arguments.Select(a => Regex.Match(a, @"^@" + name + @"\s*=\s*(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline)).FirstOrDefault(a => a.Success);
                    values[name] = named != null ? named.Groups[1].Value
                        : i < arguments.Count && !Regex.IsMatch(arguments[i], @"^@\w+\s*=") ? arguments[i]
                        : parameter.Groups[2].Success ? parameter.Groups[2].Value : "NULL";
                }
                string body;
                FixSQL(procedure.Groups[2].Value, out body);
                body = Regex.Replace(body, @"(?<![@\w])@(\w+)\b", p => values.ContainsKey(p.Groups[1].Value) ? "(" + values[p.Groups[1].Value].Trim() + ")" : p.Value);
                // The body stands as statements of their own (T-SQL may leave out the semicolon before an EXEC).
                return ";\r\n" + ExecProcedures(body, definition) + ";\r\n";
            });
        }

        // The items of a comma-separated list at its outer level (arguments, parameters).
        private static List<string> Items(string list)
        {
            var items = new List<string>();
            int depth = 0, start = 0;
            bool quoted = false;
            for (int pos = 0; pos <= list.Length; pos++)
            {
                if (pos < list.Length && (!Outer(list, pos, ref depth, ref quoted) || list[pos] != ','))
                    continue;
                string item = list.Substring(start, pos - start).Trim();
                if (item.Length > 0)
                    items.Add(item);
                start = pos + 1;
            }
            return items;
        }

        public IDataAdapter GetDataAdapter(IDbCommand cmd)
        {
            // The cast throws unless the command is a raw SQLiteCommand.
            SQLiteDataAdapter adp = new SQLiteDataAdapter((SQLiteCommand)cmd);
            return adp;
        }
    }

    /// <summary>
    /// SQL Server CONVERT function casts values from one date data type to another, think of it as
    /// an inline-able PASCAL language CAST operation.  However, this operation while supported in
    /// SQLite, SQLite doesn't have CONVERT in its SQL vocabulary.  So this implements a string
    /// search and replacement to build a new SQL statement with the SQLite equivalent method.
    /// </summary>
    class ConvertConvertor : SqlStatementParser
    {
        public string DataTypeParam { get; private set; }

        public string VariableParam { get; private set; }

        public string NewStatement { get; private set; }

        // The date styles taken, each with its SQLite format: 20 and 120 'yyyy-mm-dd hh:mi:ss', 21 and 121 with milliseconds.
        private static readonly string[] DateStyles = { "20", "%Y-%m-%d %H:%M:%S", "120", "%Y-%m-%d %H:%M:%S", "21", "%Y-%m-%d %H:%M:%f", "121", "%Y-%m-%d %H:%M:%f" };

        /// <summary>
        /// Input a value for sqlStr like this:
        ///   CONVERT(nvarchar,OrderNumber)
        /// Pass in the starting position for method will evaluate, 
        /// and then the following values will be populated.
        /// DataTypeParam=NVARCHAR, VariableParam=OrderNumber
        /// NewStatement = "CAST(OrderNumber AS NVARCHAR)";
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <param name="startPos"></param>
        public ConvertConvertor(string sqlStr, int startPos)
        {
            // Parse uppercases and removes spaces from every argument except the last one.
            var paramList = Parse(sqlStr, startPos);

            int iStyle = paramList.Count == 3 ? Array.IndexOf(DateStyles, paramList[2].Trim()) : -1;
            if (paramList.Count == 2)
            {
                DataTypeParam = paramList[0];
                VariableParam = paramList[1];

                if (!BuildSQLiteStatement())
                    throw new System.ArgumentException("Unable to construct equivalent SQLite Function");
            }
            // A date's text in a style: CONVERT(VARCHAR(30), x, 21) gives strftime('%Y-%m-%d %H:%M:%f', x).
            else if (iStyle >= 0 && iStyle % 2 == 0)
            {
                NewStatement = "strftime('" + DateStyles[iStyle + 1] + "', " + WrittenArgument(1) + ")";
            }
            else
            {
                throw new System.ArgumentException("Unable to determine parameters for CONVERT function");
            }
        }

        private bool BuildSQLiteStatement()
        {
            // CAST(CONVERT(nvarchar,OrderNumber) As NVARCHAR (20))
            NewStatement = "CAST(" + this.VariableParam + " AS " + this.DataTypeParam + ")";

            return true;

        }

    }

    /// <summary>
    /// SQL Server DATEADD function is a kind of awkward way to subtract or add a static period of time to a date.
    /// First is awkward syntax with all the commas, second is is has its own convention for inputing date periods
    /// Have to use words for periods, M=minute and month, H=hour and minute, D= day and day of year.
    /// https://msdn.microsoft.com/en-us/library/ms186819.aspx
    /// Years are easier,  only Y for for year.
    /// Specific type of SQL formula seen in GalsaNex but others might use different syntax:
    /// DATEADD(year,-12,GETDATE())
    /// SQLite doesn't have exactly this.  They have a more flexible and much simpler SQL function
    /// SQLite has a more generic:
    /// datetime(expression, modifier1, modifier2... )
    //// https://www.sqlite.org/lang_datefunc.html
    /// 
    /// This class is really a hack.  But at least it supports the most common patterns used in GalsaNex.
    /// Not all possible patterns.
    /// </summary>
    class DateAddConverter : SqlStatementParser
    {
        public string DatePartParam { get; private set; }

        public string OffsetParam { get; private set; }

        public string DateValueParam { get; private set; }

        public string NewStatement { get; private set; }

        /// <summary>
        /// Input a value for sqlStr like this:
        ///   DATEADD(month,-12,GETDATE())
        /// Pass in the starting position for method will evaluate, 
        /// and then the following values will be populated.
        /// OffsetParam=-12, DatePartParam=MONTH, DateValueParam=GETDATE()
        /// NewStatement = "datetime('now','localtime','-12 months')";
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <param name="startPos"></param>
        public DateAddConverter(string sqlStr, int startPos)
        {
            // Arguments before the last are uppercased without spaces, so the date part matches
            // the mapping keys.
            var paramList = Parse(sqlStr, startPos);

            // Exactly three arguments are required, otherwise ArgumentException is thrown.
            if (paramList.Count == 3)
            {
                DatePartParam = paramList[0];
                OffsetParam = paramList[1];
                DateValueParam = paramList[2];

                if (!BuildSQLiteStatement())
                    throw new System.ArgumentException("Unable to construct equivalent SQLite Function");
            }
            else
            {
                throw new System.ArgumentException("Unable to determine parameters for DATEADD function");
            }
        }

        /// <summary>
        /// searches for field target mappings and then builds a new statement that will
        /// do the operation within SQLite using its datetime function.
        /// </summary>
        /// <returns></returns>
        private bool BuildSQLiteStatement()
        {
            // https://msdn.microsoft.com/en-us/library/ms186819.aspx
            // https://www.sqlite.org/lang_datefunc.html
            string[] fieldMapping =
            {
                "D", "days",
                "DAY", "days",
                "M", "months",
                "MONTH", "months",
                "Y", "years",
                "YEAR", "years",
                "H", "hours",
                "HOUR", "hours",
                "N", "minutes",
                "MINUTE", "minutes",
                "S", "seconds",
                "SECOND", "seconds"
            };

            // Only GETDATE() is mapped, to the local 'now' as GETDATE() alone; any other date expression
            // is passed through as written.
            string targetDateValue = DateValueParam.Replace("GETDATE()", "'now','localtime'");

            int intOffset = 0;
            // The offset must be an integer literal; a column or expression makes this return
            // false and the constructor throw.
            if (int.TryParse(OffsetParam, out intOffset))
            {
                // Positive values get a plus sign, negative a minus, e.g. -12 becomes -12; zero
                // produces an empty string under this format.
                string sqliteModifier = string.Format("{0:+#;-#}", intOffset);

                // The search can also land on a value entry such as days; that case gives a wrong
                // key so keys and values must never coincide.
                int iMapping = Array.IndexOf(fieldMapping, this.DatePartParam);

                if (iMapping >= 0)
                {
                    sqliteModifier = sqliteModifier + " " + fieldMapping[iMapping + 1];
                    // For DATEADD(month,-12,GETDATE()) this builds datetime('now','localtime','-12 months').
                    NewStatement = "datetime(" + targetDateValue + ",'" + sqliteModifier + "')";

                    return true;
                }
            }
            else
            {
                // An offset that is a column or a parameter becomes a modifier built when the
                // statement runs: DATEADD(day, -@Days, x) gives datetime(x, (-@Days) || ' days').
                int iPart = Array.IndexOf(fieldMapping, this.DatePartParam);
                if (iPart >= 0 && iPart % 2 == 0)
                {
                    NewStatement = "datetime(" + targetDateValue + ", (" + WrittenArgument(1) + ") || ' " + fieldMapping[iPart + 1] + "')";
                    return true;
                }
            }
            return false;
        }
        
    }

    /// <summary>
    /// SQL Server DATEDIFF(part, start, end) counts the boundaries of the date part crossed from start to end:
    /// DATEDIFF(MINUTE,GETDATE(),GETUTCDATE()). SQLite counts them as the difference of the dates' seconds
    /// in whole parts: (CAST(strftime('%s', end) AS INTEGER) / 60 - CAST(strftime('%s', start) AS INTEGER) / 60).
    /// </summary>
    class DateDiffConverter : SqlStatementParser
    {
        public string NewStatement { get; private set; }

        public DateDiffConverter(string sqlStr, int startPos)
        {
            // The date parts taken, each with its seconds.
            string[] seconds = { "D", "86400", "DAY", "86400", "H", "3600", "HOUR", "3600", "N", "60", "MINUTE", "60", "S", "1", "SECOND", "1" };
            var paramList = Parse(sqlStr, startPos);
            int iPart = paramList.Count == 3 ? Array.IndexOf(seconds, paramList[0]) : -1;
            if (iPart < 0 || iPart % 2 == 1)
                throw new System.ArgumentException("Unable to determine parameters for DATEDIFF function");
            NewStatement = "(CAST(strftime('%s', " + paramList[2] + ") AS INTEGER) / " + seconds[iPart + 1]
                + " - CAST(strftime('%s', " + WrittenArgument(1) + ") AS INTEGER) / " + seconds[iPart + 1] + ")";
        }
    }

    /// <summary>
    /// Base class contains helper methods to parse out parameters from a
    /// SQL Method Call string passed in as parameters
    /// </summary>
    abstract class SqlStatementParser
    {
        private string _originalStmt;

        /// <summary>
        /// returns the substring captured in method Parse.
        /// </summary>
        public string OriginalStatement { get { return _originalStmt; } }

        /// <summary>
        /// An argument before the last, as the statement writes it: Parse upper-cases it, and a parameter
        /// name must keep its case to bind in SQLite.
        /// </summary>
        protected string WrittenArgument(int index)
        {
            string stmt = OriginalStatement;
            int start = stmt.IndexOf('(') + 1, depth = 0, arg = 0;
            for (int i = start; i < stmt.Length; i++)
            {
                if (stmt[i] == '(') depth++;
                else if (stmt[i] == ')') depth--;
                else if (stmt[i] == ',' && depth == 0)
                {
                    if (arg == index) return stmt.Substring(start, i - start).Trim();
                    arg++;
                    start = i + 1;
                }
            }
            return null;
        }

        /// <summary>
        /// Input a value for Stmt like this:
        ///   DATEADD(month,-12,GETDATE())
        /// Pass in the starting position for method will evaluate a string and return
        /// each of required Parameters for the DATEADD method in SQLServer
        /// </summary>
        /// <param name="sqlStr"></param>
        /// <param name="startPos"></param>
        /// <returns></returns>
        protected List<string> Parse(string sqlStr, int startPos)
        {
            // Finds the first parenthesis after startPos; the argument text starts just past it.
            int iParamStart = sqlStr.IndexOf('(', startPos);
            var paramList = new List<string>();

            // A parenthesis at index 0 is treated as not found, and no text is captured.
            if (iParamStart > 0)
            {
                int iParen = 1;
                int i = iParamStart + 1;
                int iEnd = sqlStr.Length;

                string targetParam = "";
                while (iParen > 0 && i < iEnd)
                {
                    // Only commas at the outer level split arguments, so nested calls like
                    // GETDATE() stay whole.
                    if (sqlStr[i] == ',' && iParen == 1)
                    {
                        paramList.Add(targetParam.ToUpper().Replace(" ", ""));
                        targetParam = "";
                    }
                    else if (sqlStr[i] == ')')
                    {
                        iParen--;
                        if (iParen > 0)
                            targetParam = targetParam + sqlStr[i];
                    }
                    else if (sqlStr[i] == '(')
                    {
                        iParen++;
                        targetParam = targetParam + sqlStr[i];
                    }
                    else
                    {
                        targetParam = targetParam + sqlStr[i];
                    }
                    i++;
                }

                // The last argument is added without uppercasing or space removal, unlike the
                // others.
                if (targetParam.Length > 0)
                    paramList.Add(targetParam);

                // Captures from the function name through the closing parenthesis; this exact text
                // is what the converters replace.
                _originalStmt = sqlStr.Substring(startPos, i - startPos);

            }

            return paramList;
        }


    }

}
