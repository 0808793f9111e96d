using System.Data;
using System.Data.SqlClient;

namespace GalsaNex.Sync.Core.DataAccess
{
    /// <summary>
    /// Microsoft SQL Server Access class to execute stored procedures 
    /// and plain sql statements
    /// </summary>
    public class SqlServerAccess
    {
        /// <summary>
        /// Gets or sets the connection string to the database.
        /// </summary>
        /// <value>
        /// The connection string.
        /// </value>
        public string ConnectionString { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="SqlServerAccess"/> class.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public SqlServerAccess(string connectionString)
        {
            ConnectionString = connectionString;
        }

        /// <summary>
        /// Executes an insert, update, or delete statement
        /// </summary>
        /// <param name="sqlStatement">The SQL statement.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The number of rows that were affected</returns>
        public int ExecuteSqlStatement(string sqlStatement, params SqlParameter[] parameters)
        {
            int retValue;

            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                cnn.Open();

                using (SqlCommand cmd = new SqlCommand(sqlStatement, cnn))
                {
                    cmd.CommandType = CommandType.Text;

                    // The parameter objects are attached to this command. Reusing the same
                    // SqlParameter instances in another command throws while they still belong to
                    // this one.
                    if (parameters != null && parameters.Length > 0)
                        cmd.Parameters.AddRange(parameters);

                    retValue = cmd.ExecuteNonQuery();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Executes the caller written query and returns the data as a DataTable
        /// </summary>
        /// <param name="query">The query to execute.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A filled datatable with the result of the query.</returns>
        public DataTable ExecuteQuery(string query, params SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();

            // The adapter opens and closes the connection itself during Fill.
            using (SqlDataAdapter da = new SqlDataAdapter(query, ConnectionString))
            {
                da.SelectCommand.CommandType = CommandType.Text;

                if (parameters != null && parameters.Length > 0)
                    da.SelectCommand.Parameters.AddRange(parameters);

                da.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Executes the caller written query with no parameters and returns the data as a DataTable
        /// </summary>
        /// <param name="query">The query to execute.</param>
        /// <returns>A filled datatable with the result of the query.</returns>
        public DataTable ExecuteQuery(string query)
        {
            DataTable dt = new DataTable();

            using (SqlDataAdapter da = new SqlDataAdapter(query, ConnectionString))
            {
                da.SelectCommand.CommandType = CommandType.Text;

                da.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Executes the scaler.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <returns>a scaler value from the database</returns>
        public object ExecuteScaler(string query)
        {
            object retValue;

            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                cnn.Open();

                using (SqlCommand cmd = new SqlCommand(query, cnn))
                {
                    cmd.CommandType = CommandType.Text;

                    retValue = cmd.ExecuteScalar();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Executes the stored procedure name and returns the value
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>The number of rows affected</returns>
        public int ExecuteNonQuery(string storedProcedureName, params SqlParameter[] parameters)
        {
            int retValue;

            using (SqlConnection cnn = new SqlConnection(ConnectionString))
            {
                cnn.Open();

                using (SqlCommand cmd = new SqlCommand(storedProcedureName, cnn))
                {
                    cmd.CommandType = CommandType.StoredProcedure;

                    if (parameters != null && parameters.Length > 0)
                        cmd.Parameters.AddRange(parameters);

                    retValue = cmd.ExecuteNonQuery();
                }
            }

            return retValue;
        }

        /// <summary>
        /// Executes the specified stored procedure and fills a datatable
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A datatable that was filled with data</returns>
        public DataTable Execute(string storedProcedureName, params SqlParameter[] parameters)
        {
            DataTable dt = new DataTable();

            using (SqlDataAdapter da = new SqlDataAdapter(storedProcedureName, ConnectionString))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;

                if (parameters != null && parameters.Length > 0)
                    da.SelectCommand.Parameters.AddRange(parameters);

                da.Fill(dt);
            }

            return dt;
        }

        /// <summary>
        /// Executes the specified stored procedure and fills a datatable
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A datatable that was filled with data</returns>
        public DataTable ExecuteStoredProcedure(string storedProcedureName, params SqlParameter[] parameters)
        {
            return Execute(storedProcedureName, parameters);

        }

        /// <summary>
        /// Executes the specified stored procedure and fills a datatable
        /// </summary>
        /// <param name="storedProcedureName">Name of the stored procedure.</param>
        /// <param name="parameters">The parameters.</param>
        /// <returns>A datatable that was filled with data</returns>
        public DataSet ExecuteStoredProcedureDS(string storedProcedureName, params SqlParameter[] parameters)
        {
            // Each result set from the procedure fills a separate table in the DataSet.
            DataSet dt = new DataSet();

            using (SqlDataAdapter da = new SqlDataAdapter(storedProcedureName, ConnectionString))
            {
                da.SelectCommand.CommandType = CommandType.StoredProcedure;

                if (parameters != null && parameters.Length > 0)
                    da.SelectCommand.Parameters.AddRange(parameters);

                da.Fill(dt);
            }

            return dt;
        }
    }
}
