// Stand-in for SQL Server Compact 3.5 (System.Data.SqlServerCe): a command parameter, bound to the
// SQLite statement by name.
using System.Data.Common;
using System.Data.SQLite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeParameter : DbParameter
    {
        private DbType _dbType = DbType.Object;
        private SqlDbType _sqlDbType = SqlDbType.Variant;
        private bool _typeSet;

        public SqlCeParameter()
        {
            Direction = ParameterDirection.Input;
            SourceVersion = DataRowVersion.Current;
        }

        public SqlCeParameter(string parameterName, object value) : this()
        {
            ParameterName = parameterName;
            Value = value;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType) : this()
        {
            ParameterName = parameterName;
            SqlDbType = dbType;
        }

        public SqlCeParameter(string parameterName, SqlDbType dbType, int size) : this(parameterName, dbType)
        {
            Size = size;
        }

        public override DbType DbType
        {
            get { return _dbType; }
            set
            {
                // Setting DbType leaves SqlDbType as it was, where the provider keeps the two in
                // step.
                _dbType = value;
                _typeSet = true;
            }
        }

        /// <summary>
        /// Setting it sets the matching DbType (NHibernate's driver sets it for large text and
        /// binary values).
        /// </summary>
        public SqlDbType SqlDbType
        {
            get { return _sqlDbType; }
            set
            {
                _sqlDbType = value;
                DbType = ToDbType(value);
            }
        }

        public override ParameterDirection Direction { get; set; }

        public override bool IsNullable { get; set; }

        public override string ParameterName { get; set; }

        public override int Size { get; set; }

        public override string SourceColumn { get; set; }

        public override bool SourceColumnNullMapping { get; set; }

        public override DataRowVersion SourceVersion { get; set; }

        public override object Value { get; set; }

        public override void ResetDbType()
        {
            _dbType = DbType.Object;
            _sqlDbType = SqlDbType.Variant;
            _typeSet = false;
        }

        /// <summary>
        /// The SQLite parameter for one run; without a set type SQLite takes the value's own type.
        /// </summary>
        internal SQLiteParameter ToSQLite()
        {
            var name = ParameterName ?? string.Empty;
            // A name without a prefix gets '@', so "id" binds as "@id"; a null or empty name stays
            // empty.
            if (name.Length > 0 && name[0] != '@' && name[0] != ':' && name[0] != '$')
                name = "@" + name;
            // Size is not passed to SQLite, so the whole value is bound whatever Size says.
            var p = new SQLiteParameter(name) { Value = Value ?? DBNull.Value, Direction = Direction };
            if (_typeSet && _dbType != DbType.Object)
                p.DbType = _dbType;
            return p;
        }

        private static DbType ToDbType(SqlDbType type)
        {
            switch (type)
            {
                case SqlDbType.BigInt: return DbType.Int64;
                case SqlDbType.Binary:
                case SqlDbType.Image:
                case SqlDbType.VarBinary:
                case SqlDbType.Timestamp: return DbType.Binary;
                case SqlDbType.Bit: return DbType.Boolean;
                case SqlDbType.Char:
                case SqlDbType.NChar: return DbType.StringFixedLength;
                case SqlDbType.DateTime:
                case SqlDbType.SmallDateTime: return DbType.DateTime;
                case SqlDbType.Decimal: return DbType.Decimal;
                case SqlDbType.Money:
                case SqlDbType.SmallMoney: return DbType.Currency;
                case SqlDbType.Float: return DbType.Double;
                case SqlDbType.Int: return DbType.Int32;
                case SqlDbType.Real: return DbType.Single;
                case SqlDbType.SmallInt: return DbType.Int16;
                case SqlDbType.TinyInt: return DbType.Byte;
                case SqlDbType.UniqueIdentifier: return DbType.Guid;
                case SqlDbType.NText:
                case SqlDbType.NVarChar:
                case SqlDbType.Text:
                case SqlDbType.VarChar: return DbType.String;
                default: return DbType.Object;
            }
        }
    }
}
