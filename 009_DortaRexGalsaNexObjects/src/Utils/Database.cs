using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlServerCe;
using System.Linq;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using DortaRex.GalsaNex.Objects.Properties;

namespace DortaRex.GalsaNex.Objects.Utils
{
	/// <summary>
	/// Shared static helpers that route each call by connection type: SqlCommand gets SqlParameter
	/// objects, Core's command (the SQLite database) plain ones, and any other command is cast to
	/// SqlCeCommand.
	/// </summary>
	public static class Database
	{
        /// <summary>
        /// The empty GUID as NHibernate mappings write an unsaved id value.
        /// </summary>
        public const string EMPTY_GUID_STRING = "{00000000-0000-0000-0000-000000000000}";

        /// <summary>
        /// Limits a decimal value to the maximum value allowable based on the precision and scale
        /// i.e. value = 123.4, precision = 6, scale = 2 -> 999.99
        /// </summary>
        /// <param name="value"></param>
        /// <param name="precision"></param>
        /// <param name="scale"></param>
        /// <returns></returns>
        public static decimal LimitDecimalValue(decimal value, int precision, int scale)
        {
            // Since C# doesn't have the Math.Pow function for decimals, define our own
            Func<decimal, int, decimal> decimalPow = delegate(decimal b, int exp)
            {
                // Exponentiation by squaring on decimal, so 10^n stays exact where double would
                // round. Example: exp = 5 multiplies r by b, b^4, giving 10^5 = 100000.
                decimal r=1;
                if (exp >= 0)
                {
                    while (exp > 0)
                    {
                        if (exp % 2 != 0)
                        {
                            r *= b;
                        }
                        exp /= 2;
                        b *= b;
                    }
                }
                else
                {
                    // For a negative exponent r is divided instead. C# division truncates toward
                    // zero, so exp steps -5, -2, -1, 0 and the loop ends.
                    do
                    {
                        if (exp % 2 != 0)
                        {
                            r /= b;
                        }
                        exp /= 2;
                        b *= b;
                    } while (exp < 0);
                }

                return r;
            };

            // With precision 6 and scale 2 there are 4 integer digits, so maxValue = 10^4 - 10^-2 =
            // 9999.99. Values outside the range are clamped to 9999.99 or -9999.99.
            decimal maxValue = decimalPow(10, (precision - scale)) - decimalPow(10, -scale);

            // The value is clamped first and then rounded to the scale, so 123.456 at scale 2
            // becomes 123.46. Math.Round uses banker's rounding by default.
            decimal result = Math.Round(Math.Max(Math.Min(value, maxValue), -maxValue), scale);

            return result;
        }

        /// <summary>
        /// Returns null unchanged, and returns strings no longer than maxLen as they are.
        /// </summary>
        public static string Truncate(string rawString, int maxLen)
        {
            if (rawString != null)
            {
                if (rawString.Length > maxLen)
                {
                    return rawString.Substring(0, maxLen);
                }
            }

            return rawString;

        }
        /// <summary>
        /// Build the command parameters using the parameters list
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="parameters"></param>
        public static void BuildCommandParameters(IDbCommand cmd, Parameter[] parameters)
        {
            if (cmd is SqlCommand)
            {
                // Only these variable-length types carry a Size. Decimal gets Precision and Scale
                // below, and every other type keeps the provider defaults.
                var parameterTypes = new List<SqlDbType> {
                    SqlDbType.Binary, SqlDbType.Char, SqlDbType.Image,
                    SqlDbType.NChar, SqlDbType.NText, SqlDbType.NVarChar,
                    SqlDbType.Text, SqlDbType.VarBinary, SqlDbType.VarChar};

                var cmdToUse = (SqlCommand)cmd;
                foreach (Parameter param in parameters)
                {
                    // Place the parameters for this command into the command
                    SqlParameter sqlParam = new SqlParameter(param.Name, param.DbType);
                    sqlParam.Value = param.Value;

                    if (parameterTypes.Contains(param.DbType))
                    {
                        sqlParam.Size = param.Size;
                    }
                    else if (param.DbType == SqlDbType.Decimal)
                    {
                        sqlParam.Precision = param.Precision;
                        sqlParam.Scale = param.Scale;
                    }
                    // ADO.NET sends a parameter whose Value is null as unset, so null becomes
                    // DBNull.Value to send SQL NULL.
                    if (sqlParam.Value == null)
                    {
                        sqlParam.IsNullable = true;
                        sqlParam.Value = DBNull.Value;
                    }
                    cmdToUse.Parameters.Add(sqlParam);
                }
            }
            else
            {
                // On SQL CE the types, sizes and precision of each Parameter are dropped. Only
                // name and value pass through, and a duplicate name throws in ToDictionary.
                BuildSQLCeCommandParameters(cmd, parameters.ToDictionary(x => x.Name, x => x.Value));
            }
        }

        public static void BuildCommandParameters(IDbCommand cmd, IList<IFilterParameter> parameters, bool autoConvertVarChar = false)
        {
            if (cmd is SqlCommand)
            {
                var cmdToUse = (SqlCommand)cmd;
                foreach (var param in parameters)
                {
					// A multi-value filter passes its list as the parameter value. Turning that
					// list into SQL is left to the provider.
					var sqlParam = new SqlParameter(param.OuterName, param.IsMultiValue ? (IList<object>)param.Values : (object)param.Value);
                    
					if (autoConvertVarChar && sqlParam.Value is string) {
						string val = (string)sqlParam.Value;
						if (val != null) {
							// The 4001 to 8000 range is a string too long for NVARCHAR(4000) that
							// still fits VARCHAR(8000), so it is sent as non-Unicode varchar.
							// Longer strings keep the type the provider infers.
							if (val.Length > 4000 && val.Length <= 8000) {
								sqlParam.SqlDbType = SqlDbType.VarChar;
							}
						}
					}
					if (sqlParam.Value == null)
                    {
						sqlParam.IsNullable = true;
						sqlParam.Value = DBNull.Value;
                    }
                    cmdToUse.Parameters.Add(sqlParam);
                }
            }
            else
            {
                BuildSqlCeCommandParameters(cmd, parameters);
            }
        }

		public static void BuildCommandParameters(this IDbCommand cmd, params object[] nameValueList) {
			BuildCommandParameters(cmd, nameValueList, false);
		}

		/// <summary>
		/// Build the command parameters using the parameters list
		/// should be in the format of: {"param1","value1", "param2", value2}
		/// </summary>
		/// <param name="cmd"></param>
		/// <param name="nameValueList"></param>
		public static void BuildCommandParameters(this IDbCommand cmd, object[] nameValueList, bool convertNullToDBNull)
        {
			BuildCommandParameters(cmd, nameValueList, convertNullToDBNull, false);
		}

		public static void BuildCommandParameters(IDbCommand cmd, object[] nameValueList, bool convertNullToDBNull, bool autoConvertVarChar) {
            var values = new Dictionary<string, object>();
            // An odd-length list reads past the end at i + 1 and throws IndexOutOfRangeException.
            for (int i = 0; i < nameValueList.Length; i += 2)
            {
                // A name that is not a string throws InvalidCastException, and a repeated name
                // throws in values.Add.
                string key = (string)nameValueList[i];
                object value = nameValueList[i + 1];

                // Get rid of nullables (i.e. int?, decimal?, long?) by getting their value, if set
                if (value != null && Types.IsNullableType(value.GetType()))
                {
                    // Reflection reads HasValue and Value so any Nullable<T> becomes its
                    // underlying value or null.
                    if ((bool)value.GetType().GetProperty("HasValue").GetValue(value, null))
                    {
                        value = value.GetType().GetProperty("Value").GetValue(value, null);
                    }
                    else
                    {
                        value = null;
                    }
                }

                // See if the next object is an int value for the length for the value we are truncating, if not move along
                if (nameValueList.Length > (i + 2) && nameValueList[i + 2] is int)
                {
                    // This value should have a length defined.
                    value = Truncate((string)value, (int)nameValueList[i + 2]);
                    // Together with the loop's i += 2 this skips the length element.
                    i++;
                }
                
                // Without convertNullToDBNull, null stays in the dictionary for SqlCommand, whose
                // branch still maps it to DBNull. SQL CE always receives DBNull for null.
                if(value == null && (convertNullToDBNull || !(cmd is SqlCommand))){
                    values.Add(key, DBNull.Value);
                }else{
                    values.Add(key, value);
                }
            }

            if (cmd is SqlCommand)
            {
                var cmdToUse = (SqlCommand)cmd;

				foreach(string key in values.Keys) {
					var sqlParam = new SqlParameter() { ParameterName = key, Value = values[key] };
					if (autoConvertVarChar && values[key] is string) {
						string val = (string)values[key];
						if (val != null) {
							if (val.Length > 4000 && val.Length <= 8000) {
								sqlParam.SqlDbType = SqlDbType.VarChar;
							}
						}
					}
					// This always runs, even when convertNullToDBNull is false.
					if(sqlParam.Value == null) {
						sqlParam.IsNullable = true;
						sqlParam.Value = DBNull.Value;
					}
					cmdToUse.Parameters.Add(sqlParam);
				}
            }else{
                BuildSQLCeCommandParameters(cmd, values);
            }
        }

        /// <summary>
        /// SqlCe is finicky about parameters, override for is needed.
        /// Although, we have to replicate it all here
        /// </summary>
        /// <param name="cmd">IDbCommand being prepared</param>
        /// <param name="parameters">Parameter[] -- array of parameters to add</param>
        public static void BuildSqlCeCommandParameters(IDbCommand cmd, IList<IFilterParameter> parameters)
        {
            // Another provider's command (the SQLite database, through Core's command wrapper)
            // takes plain parameters.
            if (!(cmd is SqlCeCommand))
            {
                foreach (var p in parameters)
                    AddParameter(cmd, p.OuterName, p.IsMultiValue ? (IList<object>)p.Values : (object)p.Value);
                return;
            }
            var cmdToUse = (SqlCeCommand)cmd;
            foreach (var p in parameters)
            {
                SqlCeParameter param;
				// The same type mapping as BuildSQLCeCommandParameters, fed from IFilterParameter.
				// Keep both methods in step.
				object paramValue = p.IsMultiValue ? (IList<object>)p.Values : (object)p.Value;
				if (paramValue is DateTime)
                {
                    param = new SqlCeParameter(p.OuterName, System.Data.SqlDbType.DateTime) { Value = paramValue };
                    cmd.Parameters.Add(param);
                }
                else if (paramValue is Guid)
                {
                    param = new SqlCeParameter(p.OuterName, System.Data.SqlDbType.UniqueIdentifier) { Value = paramValue };
                    cmd.Parameters.Add(param);
                }
                else if (paramValue is int)
                {
                    param = new SqlCeParameter(p.OuterName, System.Data.SqlDbType.Int) { Value = paramValue };
                    cmd.Parameters.Add(param);
                }
                else if (paramValue is string)
                {
                    // Strings are sized at 1000, so longer values may be cut or rejected by the
                    // provider.
                    param = new SqlCeParameter(p.OuterName, System.Data.SqlDbType.NVarChar, 1000) { Value = paramValue }; //Up to 4000 but using less to get better performance
                    cmd.Parameters.Add(param);
                }
                else if (paramValue is decimal)
                {
                    param = new SqlCeParameter(p.OuterName, System.Data.SqlDbType.Decimal) { Value = paramValue };
                    cmd.Parameters.Add(param);
                }
                else if (paramValue == DBNull.Value)
                {
                    // DBNull is typed as NVarChar, so SQL CE has a concrete type for a NULL value.
                    param = new SqlCeParameter(p.OuterName, System.Data.SqlDbType.NVarChar, 1000) { Value = paramValue };
                    cmd.Parameters.Add(param);
                }
                else
                {
                    // Other types, including a null value or a multi-value list, are left to
                    // AddWithValue to infer.
                    param = cmdToUse.Parameters.AddWithValue(p.OuterName, paramValue);
                }
                param.IsNullable = true;
            }
        }

        private static void AddParameter(IDbCommand cmd, string name, object value)
        {
            IDbDataParameter param = cmd.CreateParameter();
            param.ParameterName = name;
            param.Value = value ?? DBNull.Value;
            cmd.Parameters.Add(param);
        }

        /// <summary>
        /// SqlCe is finicky about parameters, override for is needed.
        /// Although, we have to replicate it all here
        /// </summary>
        /// <param name="cmd">IDbCommand being prepared</param>
        /// <param name="paramValues">Dictionary of param values to add</param>
        public static void BuildSQLCeCommandParameters(IDbCommand cmd, Dictionary<string, object> paramValues)
        {
            if (!(cmd is SqlCeCommand))
            {
                foreach (var pair in paramValues)
                    AddParameter(cmd, pair.Key, pair.Value);
                return;
            }
            var cmdToUse = (SqlCeCommand)cmd;
            foreach (string key in paramValues.Keys)
            {
                SqlCeParameter param;
                object val = paramValues[key];
                if (val is DateTime)
                {
                    param = new SqlCeParameter(key, System.Data.SqlDbType.DateTime);
                    param.Value = val;
                    cmd.Parameters.Add(param);
                }
                else if (val is Guid)
                {
                    param = new SqlCeParameter(key, System.Data.SqlDbType.UniqueIdentifier);
                    param.Value = val;
                    cmd.Parameters.Add(param);
                }
                else if (val is int)
                {
                    param = new SqlCeParameter(key, System.Data.SqlDbType.Int);
                    param.Value = val;
                    cmd.Parameters.Add(param);
                }
                else if (val is string)
                {
                    param = new SqlCeParameter(key, System.Data.SqlDbType.NVarChar, 1000); //Up to 4000 but using less to get better performance
                    param.Value = val;
                    cmd.Parameters.Add(param);
                }
                else if (val is decimal)
                {
                    param = new SqlCeParameter(key, System.Data.SqlDbType.Decimal);
                    param.Value = val;
                    cmd.Parameters.Add(param);
                }
                else if (val == DBNull.Value)
                {
                    param = new SqlCeParameter(key, System.Data.SqlDbType.NVarChar, 1000);
                    param.Value = val;
                    cmd.Parameters.Add(param);
                }
                else
                {
                    param = cmdToUse.Parameters.AddWithValue(key, paramValues[key]);
                }
                param.IsNullable = true;
            }
        }

        /// <summary>
		/// Formats the DateTime to a SQL-friendly format
		/// </summary>
		/// <param name="date"></param>
		/// <returns></returns>
		public static string FormatDateTime(DateTime date)
		{
			return date.ToString(Resources.SQL_TIME_FORMAT);
		}

		/// <summary>
		/// Generates a COMB Guid, as per http://www.informit.com/articles/printerfriendly/25862
		/// </summary>
		/// <returns>a COMB Guid</returns>
		internal static Guid GenerateCombGUID()
		{
			// COMB id: a random Guid whose last 6 bytes hold the date and time. This keeps new ids
			// roughly ascending in SQL Server's uniqueidentifier sort, which compares those bytes
			// first.
			byte[] guidArray = Guid.NewGuid().ToByteArray();
			DateTime baseDate;
			baseDate = new DateTime(1900, 1, 1);
			// This uses local time, so ids made across a clock change or in different time zones
			// may not sort in creation order.
			DateTime now = DateTime.Now;
			// Get the days and milliseconds which will be used to build the byte string 
			TimeSpan days = new TimeSpan(now.Ticks - baseDate.Ticks);
			TimeSpan msecs = now.TimeOfDay;
			// Convert to a byte array 
			// Note that SQL Server is accurate to 1/300th of a millisecond so we divide by 3.333333 
			byte[] daysArray = BitConverter.GetBytes(days.Days);
			// Time of day is counted in 1/300-second ticks, SQL Server's datetime resolution. The
			// number 3.333333 is the count of milliseconds in one tick.
			byte[] msecsArray = BitConverter.GetBytes((long)(msecs.TotalMilliseconds / 3.333333));
			// Reverse the bytes to match SQL Servers ordering 
			Array.Reverse(daysArray);
			// BitConverter is little-endian, so the bytes are reversed to big-endian. The last
			// bytes of each array are then the low-order ones.
			Array.Reverse(msecsArray);
			// Copy the bytes into the guid 
			Array.Copy(daysArray, daysArray.Length - 2, guidArray, guidArray.Length - 6, 2);
			// The 2 low bytes of the day count go to bytes 10-11 and the 4 low bytes of the tick
			// count to bytes 12-15.
			Array.Copy(msecsArray, msecsArray.Length - 4, guidArray, guidArray.Length - 4, 4);
			return new Guid(guidArray);
		}

		/// <summary>
		/// Gets a data row, passing SQL and optional parameters.
		/// Returns null if none are found.
		/// </summary>
		/// <param name="sql"></param>
		/// <param name="paramVals"></param>
		/// <returns></returns>
		public static DataRow GetSQLData_SingleRow(DBConnectionGroup connGroup, string sql, params object[] paramVals)
		{
			// The connection and command are disposed on return. The DataRow stays usable because
			// the DataSet holds the data.
			using (IDbConnection c = DBMgr.GetGroupConnection(connGroup))
			{
				using (IDbCommand cm = c.CreateCommand())
				{
					cm.CommandType = CommandType.Text;
					cm.CommandText = sql;

					if (paramVals != null && paramVals.Length > 0)
						BuildCommandParameters(cm, paramVals);

					DataSet ds = FillDataSet(cm);

					// This assumes the query returns at least one result set. With none, Tables[0]
					// throws.
					return ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0] : null;
				}
			}
		}

		/// <summary>
		/// The command's result sets, filled through its own provider's data adapter: SqlClient's,
		/// Core's command (the SQLite database) through its own, else SQL CE's.
		/// </summary>
		public static DataSet FillDataSet(IDbCommand cm)
		{
			if (cm is CommandWrapper)
				return ((CommandWrapper)cm).OpenDataSet();
			DataSet ds = new DataSet();
			(cm is SqlCommand ? (IDataAdapter)new SqlDataAdapter((SqlCommand)cm) : new SqlCeDataAdapter((SqlCeCommand)cm)).Fill(ds);
			return ds;
		}

		public static void ExecSQL(DBConnectionGroup connGroup, string sql, params object[] paramVals)
        {
            using (IDbConnection c = DBMgr.GetGroupConnection(connGroup)) {
                using (IDbCommand cm = c.CreateCommand()) {
                    cm.CommandType = CommandType.Text;
                    cm.CommandText = sql;

                    if (paramVals != null && paramVals.Length > 0)
                        BuildCommandParameters(cm, paramVals);

                    cm.ExecuteNonQuery();
                }
            }
        }

		/// <summary>
		/// This is a lazy iterator: nothing runs until enumeration. The connection stays open until
		/// the caller finishes or disposes the enumerator.
		/// </summary>
		public static IEnumerable<SafeDataReader> GetSqlData(DBConnectionGroup connGroup, string sql,
		   IList<IFilterParameter> parameters) {
			using (IDbConnection cn = DBMgr.GetGroupConnection(connGroup)) {
				using (IDbCommand cm = cn.CreateCommand()) {
					cm.CommandType = CommandType.Text;
					cm.CommandText = sql;
					
					BuildCommandParameters(cm, parameters);

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
						while (dr.Read()) {
							// Every item is the same reader moved to the next row, so row values
							// must be read before moving on, not stored.
							yield return dr;
						}
					}
				}
			}
		}

		public static IEnumerable<SafeDataReader> GetSqlData(DBConnectionGroup connGroup, string sql,
		   params object[] paramVals) {
			using (IDbConnection cn = DBMgr.GetGroupConnection(connGroup)) {
				using (IDbCommand cm = cn.CreateCommand()) {
					cm.CommandType = CommandType.Text;
					cm.CommandText = sql;

					if (paramVals != null && paramVals.Length > 0)
						BuildCommandParameters(cm, paramVals);

					using (SafeDataReader dr = new SafeDataReader(cm.ExecuteReader())) {
						while (dr.Read()) {
							yield return dr;
						}
					}
				}
			}
		}
	}
}
