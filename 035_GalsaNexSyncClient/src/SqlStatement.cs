/*
 * Builds parameterized SQL Server Compact statements for a single DataRow by filling a template
 * that contains placeholders such as <TABLE>, <COLUMNS>, <VALUES>, <SET> and <WHERE>. Setting
 * SqlCmd resets Statement to the template for that command. CreateStatement then fills in the
 * table name and calls the builder for the command, which loads one SqlCeParameter per column into
 * ParamCollection. The column list, parameter list, SET list and WHERE clause are computed on
 * first read and cached, so they reflect the parameters and keys present at that moment. Clone
 * copies the parameters and the built text, so one instance can serve as a model for further ones.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System;
using System.Data.SqlServerCe;
using GalsaNex.Sync.Core;

namespace GalsaNex.Sync.Client {
    public class SqlStatement : ISqlStatement, ICloneable {
        private string _columnList = string.Empty;
        private List<string> _columnNames = new List<string>();
        private string _updateSetStatement = string.Empty;
        private string _whereClause = string.Empty;
        private SqlCmd _sqlCmd = SqlCmd.None;
        private string _paramListCSV = string.Empty;

        /// <summary>
        /// Upper-case names of tracking columns that ColumnList leaves out. Names are upper-cased
        /// before the check, so matching is case-insensitive.
        /// </summary>
        private readonly List<string> _ignoredColumns = new List<string> {
            "TRACKGUID",
            "DELETEDTIMESTAMP",
            "RESTOREDTIMESTAMP",
            "UPDATEDTIMESTAMP"
        };

        private string _tableName = string.Empty;
        private bool _isUsingTemptable = false;

        public event OnLog Log;

        public SqlCmd SqlCmd {
            get { return _sqlCmd; }
            set {
                // This is captured before the assignment, because _sqlCmd is overwritten on the
                // next line.
                var isInsertChangedToUpdate = (_sqlCmd == SqlCmd.Insert && value == SqlCmd.Update);
                _sqlCmd = value;
                // Changing the command discards any built text and starts again from the new
                // template.
                Statement = new StringBuilder();
                TemplateStatement();
                // When an Insert becomes an Update, the cached table name, SET list and WHERE
                // clause are substituted at once, reusing the parameters already loaded for the
                // insert. This needs ParamCollection and PrimaryKeys to be populated.
                if (isInsertChangedToUpdate) {
                    Statement.Replace("<TABLE>", TableName);
                    Statement.Replace("<SET>", UpdateSetColumnList);
                    Statement.Replace("<WHERE>", WhereClause);
                }
            }
        }

        public List<SqlCeParameter> ParamCollection { get; set; }

        public DataTable Table { get; private set; }

        public long LastTableSyncTimeStamp { get; set; }

        /// <summary>
        /// TableName will attempt to get populated from TableName property, then from the Table.TableName property.
        /// </summary>
        public string TableName {
            get {
                // Falls back once to Table.TableName and caches it, so a later change to Table
                // does not alter a name that is already set.
                if (string.IsNullOrEmpty(_tableName) && (Table != null && !string.IsNullOrEmpty(Table.TableName)))
                    _tableName = Table.TableName;
                return _tableName;
            }
            set { _tableName = value; }
        }

        public bool isUsingTemptable {
            get { return _isUsingTemptable; }
            set { _isUsingTemptable = value; }
        }

        public List<string> ColumnNames {
            get {
                // ColumnList is split on first use and the result is cached, so later changes to
                // ColumnList do not refresh this list.
                if (_columnNames.Count == 0)
                    _columnNames.AddRange(ColumnList.Split(','));
                return _columnNames;
            }
        }

        public string ColumnList {
            get {
                // Needs Table to be set. The list is built from Table's columns minus the tracking
                // columns and then cached; for example, columns GUID, Name and TrackGUID give
                // "GUID,Name".
                if (string.IsNullOrEmpty(_columnList)) {
                    List<string> cols = new List<string>();
                    foreach (DataColumn col in Table.Columns) {
                        if (!IgnoreColumn(col.ColumnName))
                            cols.Add(col.ColumnName);
                    }
                    _columnList = string.Join(",", cols);
                }
                return _columnList;
            }
            set { _columnList = value; }
        }

        public string ParamListCSV {
            get {
                // Cached from ParamCollection on first read, for example "@GUID,@Name". Parameters
                // added after that are not included.
                if (string.IsNullOrEmpty(_paramListCSV)) {
                    var temp = ParamCollection.Select(param => param.ParameterName);
                    _paramListCSV = string.Join(",", temp.ToArray());
                }
                return _paramListCSV;
            }
            set { _paramListCSV = value; }
        }

        public string UpdateSetColumnList {
            get {
                if (string.IsNullOrEmpty(_updateSetStatement)) {
                    // Substring(1) strips the leading '@', so "@Name" becomes "[Name] = @Name".
                    // Every parameter goes into SET, primary keys included.
                    var list = ParamCollection.Select(p => "[" + p.ParameterName.Substring(1) + "] = " + p.ParameterName);
                    _updateSetStatement = "SET " + string.Join(",", list);
                }
                return _updateSetStatement;
            }
            private set {
                _updateSetStatement = value;
            }
        }

        public string WhereClause {
            get {
                if (string.IsNullOrEmpty(_whereClause)) {
                    // Parameter names are "@" plus the key, which matches the names SetParameter
                    // gives column parameters. PrimaryKeys must be non-null; keys GUID and Id give
                    // "WHERE [GUID] = @GUID AND [Id] = @Id".
                    var list = PrimaryKeys.Select(pk => "[" + pk + "] = @" + pk);
                    _whereClause = "WHERE " + string.Join(" AND ", list);
                }
                return _whereClause;
            }
            private set {
                _whereClause = value;
            }
        }

        public string[] PrimaryKeys { get; set; }

        public StringBuilder Statement { get; set; }

        /// <summary>
        /// Initializes a SqlStatement object.
        /// </summary>
        /// <param name="pSqlCmd">Must pass a SqlCmd type.</param>
        public SqlStatement(SqlCmd pSqlCmd) {
            Statement = new StringBuilder();
            // Assigning through the property appends the template. Because _sqlCmd starts as None,
            // the insert-to-update branch cannot run here.
            SqlCmd = pSqlCmd;
            ParamCollection = new List<SqlCeParameter>();
        }

        object System.ICloneable.Clone() { return this.Clone(); }

        public SqlStatement Clone() {
            // The new instance starts from the template for the same command, and its text is then
            // replaced with the text built here.
            var ss = new SqlStatement(SqlCmd);
            try {
                foreach (var param in ParamCollection) {
                    // Parameters are recreated from name and value only, so the new parameter's
                    // type is inferred from the value rather than taken from the DbType set by
                    // CreateParameter.
                    ss.ParamCollection.Add(new SqlCeParameter(param.ParameterName, param.Value));
                }
                ss.Statement.Clear();
                ss.Statement.Append(Statement);
                ss.TableName = TableName;
                ss.isUsingTemptable = isUsingTemptable;
                ss.LastTableSyncTimeStamp = LastTableSyncTimeStamp;
                // PrimaryKeys must be non-null here; a null makes this throw, which is logged and
                // rethrown.
                ss.PrimaryKeys = new string[PrimaryKeys.Length];
                PrimaryKeys.CopyTo(ss.PrimaryKeys, 0);
                // Table is shared with the clone, not copied. The cached SET list and WHERE clause
                // are not copied and are rebuilt on first use.
                ss.Table = Table;
            } catch (Exception err) {
                ReportException(err, 237);
                throw;
            }
            return ss;
        }

        /// <summary>
        /// Fills the template for one row. Each placeholder is replaced in place, so a second call
        /// on the same text finds nothing left to substitute.
        /// </summary>
        public void CreateStatement(DataRow row) {
            try {
                if (Table == null)
                    Table = row.Table;
                // Only inserts can target the _TEMP table; every other command uses the plain
                // table name.
                if (SqlCmd == SqlCmd.Insert) {
                    if (isUsingTemptable)
                        Statement.Replace("<TABLE>", TableName + "_TEMP");
                    else
                        Statement.Replace("<TABLE>", TableName);
                } else {
                    Statement.Replace("<TABLE>", TableName);
                }

                switch (SqlCmd) {
                    case SqlCmd.Select:
                        CreateSelectStatement(row);
                        break;
                    case SqlCmd.Insert:
                        CreateInsertStatement(row);
                        break;
                    case SqlCmd.Update:
                        CreateUpdateStatement(row);
                        break;
                    case SqlCmd.Delete:
                        CreateDeleteStatement(row);
                        break;
                }
            } catch (Exception err) {
                ReportException(err, 337);
                throw;
            }
        }

        /// <summary>
        /// Maps a CLR type name, as produced by DataColumn.DataType.ToString(), to a DbType, and
        /// unknown names fall back to Object. For byte arrays, p is replaced by a new VarBinary
        /// parameter, which is why the name is passed again in that case.
        /// </summary>
        public SqlCeParameter CreateParameter(string name, object value, string sysType) {
            var p = new SqlCeParameter();
            try {
                p.ParameterName = name;
                switch (sysType) {
                    case "System.Boolean":
                        p.DbType = DbType.Boolean;
                        break;
                    case "System.Byte":
                        p.DbType = DbType.Byte;
                        break;
                    case "System.Byte[]":
                        p = new SqlCeParameter(name, SqlDbType.VarBinary);
                        break;
                    case "System.DateTime":
                        p.DbType = DbType.DateTime;
                        break;
                    case "System.DateTimeOffset":
                        p.DbType = DbType.DateTimeOffset;
                        break;
                    case "System.Decimal":
                        p.DbType = DbType.Decimal;
                        break;
                    case "System.Double":
                        p.DbType = DbType.Double;
                        break;
                    case "System.Guid":
                        p.DbType = DbType.Guid;
                        break;
                    case "System.Int16":
                        p.DbType = DbType.Int16;
                        break;
                    case "System.Int32":
                        p.DbType = DbType.Int32;
                        break;
                    case "System.Int64":
                        p.DbType = DbType.Int64;
                        break;
                    case "System.Object":
                        p.DbType = DbType.Object;
                        break;
                    case "System.SByte":
                        p.DbType = DbType.SByte;
                        break;
                    case "System.String":
                        p.DbType = DbType.String;
                        break;
                    case "System.UInt16":
                        p.DbType = DbType.UInt16;
                        break;
                    case "System.UInt32":
                        p.DbType = DbType.UInt32;
                        break;
                    case "System.UInt64":
                        p.DbType = DbType.UInt64;
                        break;
                    default:
                        p.DbType = DbType.Object;
                        break;
                }
                // Null becomes DBNull so that the parameter sends SQL NULL.
                if (value == null) {
                    p.Value = DBNull.Value;
                } else {
                    p.Value = value;
                }
            } catch (Exception err) {
                ReportException(err, 597);
                throw;
            }
            return p;
        }

        /// <summary>
        /// DEPRICATE as of 5.0; using MERGE command for CE database.
        /// Because we don't have MERGE command for CE database; we simulate this with a Update join command.
        /// Builds a SQL statement to update the source table from the temp table.
        /// </summary>
        /// <param name="table"></param>
        /// <returns></returns>
        [Obsolete("Not compatible with CE 3.5")]
        public string BuildUpdateFromTempTable(DataTable table) {
            // Each key contributes "AND a.K = b.K ", and Substring(3) later removes the first
            // "AND". With the single key GUID the join becomes " a.GUID = b.GUID ".
            var primaryKeys = PrimaryKeys.Aggregate(string.Empty, (current, pkey) => current + string.Format("AND a.{0} = b.{0} ", pkey));
            // Every column that is neither a tracking column nor a key becomes ",[C] = b.[C]". The
            // tracking test upper-cases the name, while the key test is case-sensitive.
            string updates = table.Columns.Cast<DataColumn>().Where(c => !(_ignoredColumns.Contains(c.ColumnName.ToUpper()) || PrimaryKeys.Contains(c.ColumnName))).Aggregate(string.Empty, (current, col) => current + string.Format(",[{0}] = b.[{0}]", col.ColumnName));
            // Rows whose temp copy has a DeletedTimestamp are left unchanged.
            updates = string.Format("UPDATE a SET {0}  FROM {1} a JOIN {1}_TEMP b ON {2} WHERE b.DeletedTimestamp IS NULL", updates.Substring(1), TableName, primaryKeys.Substring(3));
            return updates;
        }

        #region Private Functions

        private void SendLog(LogEventArgs e) {
            // Messages are dropped when no handler is attached to Log.
            if (Log != null) Log(e);
        }

        private void SendLog(string msg) {
            if (Log != null) Log(new LogEventArgs(msg));
        }

        private void ReportException(Exception err, int errorNo) {
            var msg = string.Format("Exception SqlStatement#{0}: {1}", errorNo, err.Message);
            SendLog(msg);
        }

        /// <summary>
        /// Appends rather than replaces, so it relies on the SqlCmd setter having just supplied a
        /// fresh builder. A None command appends nothing.
        /// </summary>
        private void TemplateStatement() {
            switch (SqlCmd) {
                case SqlCmd.Select:
                    Statement.Append(Environment.NewLine + "SELECT <COLUMNS> FROM <TABLE> <WHERE>");
                    break;
                case SqlCmd.Insert:
                    Statement.Append(Environment.NewLine + "INSERT INTO <TABLE> <COLUMNS> VALUES <VALUES>");
                    break;
                case SqlCmd.Update:
                    Statement.Append(Environment.NewLine + "UPDATE <TABLE> <SET> <WHERE>");
                    break;
                case SqlCmd.InsertTempTable:
                    Statement.Append(Environment.NewLine + "INSERT INTO <TABLE> <COLUMNS> VALUES <VALUES>");
                    break;
                case SqlCmd.Delete:
                    Statement.Append(Environment.NewLine + "DELETE FROM <TABLE> <WHERE>");
                    break;
            }
        }

        /// <summary>
        /// Loads one parameter per name in ColumnNames, each named "@" plus the column. An existing
        /// parameter with the same name has its value overwritten rather than being duplicated.
        /// </summary>
        private void LoadParameterValues(DataRow row) {
            if (Table == null) Table = row.Table;
            foreach (var col in ColumnNames)
                SetParameter(Table.Columns[col], row[col]);
        }

        private void CreateInsertStatement(DataRow row) {
            try {
                LoadParameterValues(row);
                // The column list is wrapped in parentheses, and VALUES also gets a trailing
                // semicolon.
                Statement.Replace("<COLUMNS>", "(" + ColumnList + ")");
                Statement.Replace("<VALUES>", "(" + ParamListCSV + ");");
            } catch (Exception err) {
                ReportException(err, 369);
                throw;
            }
        }

        private void CreateDeleteStatement(DataRow row) {
            try {
                if (Table == null) Table = row.Table;
                string colName;
                var where = new StringBuilder();
                // A single primary key is used as the delete column, and otherwise GUID is used.
                // The table-name cases below override either choice.
                if (PrimaryKeys != null && PrimaryKeys.Length == 1)
                    colName = PrimaryKeys[0];
                else
                    colName = "GUID";
                switch (TableName) {
                    case "tblAssistedLivingCenter":
                        colName = "AssistedLivingCenterGUID";
                        break;
                    case "tblPatient":
                        colName = "PatientGUID";
                        break;
                    case "tblPharmacy":
                        colName = "PharmacyGuid";
                        break;
                    case "tblPatientBowelResult":
                        colName = "Id";
                        break;
                    case "Role":
                        colName = "GUID";
                        break;
                }
                // The value always comes from the row's TrackGuid column under a fixed parameter
                // name, while the type of column colName decides the DbType. The row must have a
                // TrackGuid column, and Table must contain colName.
                SetParameter("@TrackGuid", row["TrackGuid"], Table.Columns[colName]);
                Add2WhereStatement(ref where, colName, "@TrackGuid");
                Statement.Replace("<WHERE>", where.ToString());
            } catch (Exception err) {
                ReportException(err, 400);
                throw;
            }
        }

        private void CreateUpdateStatement(DataRow row) {
            try {
                LoadParameterValues(row);
                Statement.Replace("<SET>", UpdateSetColumnList);
                Statement.Replace("<WHERE>", WhereClause);
            } catch (Exception err) {
                ReportException(err, 426);
                throw;
            }
        }

        private void CreateSelectStatement(DataRow row) {
            try {
                LoadParameterValues(row);
                // In a select, the columns are written without parentheses.
                Statement.Replace("<COLUMNS>", ColumnList);
                Statement.Replace("<WHERE>", WhereClause);
            } catch (Exception err) {
                ReportException(err, 426);
                throw;
            }
        }

        private bool IgnoreColumn(string columnName) {
            try {
                // A null name throws here, and the exception is logged and rethrown.
                return _ignoredColumns.IndexOf(columnName.ToUpper()) > -1;
            } catch (Exception err) {
                ReportException(err, 475);
                throw;
            }
        }

        private void Add2WhereStatement(ref StringBuilder @where, string columnName, string paramName) {
            try {
                // The first call adds WHERE and later calls add AND. Each condition starts on a
                // new line.
                if (string.IsNullOrEmpty(@where.ToString()))
                    @where.Append(Environment.NewLine + "WHERE [" + columnName + "] = " + paramName);
                else
                    @where.Append(Environment.NewLine + " AND [" + columnName + "] = " + paramName);
            } catch (Exception err) {
                ReportException(err, 507);
                throw;
            }
        }

        private void SetParameter(DataColumn column, object value) {
            SetParameter("@" + column.ColumnName, value, column);
        }

        private void SetParameter(string name, object value, DataColumn column) {
            string dataType = column.DataType.ToString();
            var scrubedValue = ScrubValue(value, column);
            // Names are matched exactly, including case.
            var existingParam = ParamCollection.FirstOrDefault(p => p.ParameterName.Equals(name));
            if (existingParam != null) {
                existingParam.Value = scrubedValue;
            } else
                ParamCollection.Add(CreateParameter(name, scrubedValue, dataType));
        }

        /// <summary>
        /// A null value throws at ToString. The first two steps leave retVal equal to value: an
        /// empty string is restored to itself, and only DBNull stays DBNull.
        /// </summary>
        public object ScrubValue(object value, DataColumn column) {
            string dataType = column.DataType.ToString();
            object retVal = string.IsNullOrEmpty(value.ToString()) ? DBNull.Value : value;
            if (retVal == DBNull.Value && !(value == DBNull.Value))
                retVal = value;
            // A DateTime earlier than the minimum below is raised to that minimum day, keeping the
            // hour, minute and second and dropping fractions of a second. A value that cannot be
            // converted becomes DBNull.
            if (dataType.Equals("System.DateTime") && !(retVal == DBNull.Value)) {
                var dtMin = new DateTime(1753, 1, 1);
                try {
                    DateTime dt = Convert.ToDateTime(value);
                    if (dt < dtMin)
                        retVal = new DateTime(1753, 1, 1, dt.Hour, dt.Minute, dt.Second);
                } catch { retVal = DBNull.Value; }
            }

            return retVal;
        }

        #endregion Private Functions
    }
}
