using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

namespace GalsaNex.Sync.Client.SqlCeBulk
{
    /// <summary>
    /// Contains static utility methods for interacting with ADO.NET and associated interfaces.
    /// </summary>
    internal static class AdoNetUtils
    {
        /// <summary>
        /// Creates a <see cref="IDbCommand"/> with the <paramref name="sql"/> provided as its statement. The CommandType
        /// will be set to <see cref="CommandType.Text"/>.
        /// </summary>
        /// <param name="cn">The <see cref="IDbConnection"/> on which to create the command.</param>
        /// <param name="transaction">The bulk transaction which, if specified, will be applied to this command</param>
        /// <param name="sql">The SQL statement to execute when the command is used.</param>
        /// <param name="parameters">An optional list of database parameters that will be added to the command.</param>
        internal static IDbCommand CreateCommand(
            IDbConnection cn,
            IDbTransaction transaction,
            string sql,
            params KeyValuePair<string, object>[] parameters)
        {
            // The command comes from the connection itself, so it is the provider's own command
            // type and is already bound to cn.
            IDbCommand cmd = cn.CreateCommand();

            cmd.CommandText = sql;
            cmd.CommandType = CommandType.Text;

            AddParameters(cmd, parameters);

            // The transaction is only assigned when one is supplied. A null transaction leaves the
            // command's Transaction as the connection created it.
            if (transaction != null) cmd.Transaction = transaction;

            return cmd;
        }

        /// <summary>
        /// A convenience method for adding a collection of <see cref="KeyValuePair{TKey,TValue}"/> instances as
        /// <see cref="IDbDataParameter"/> instances to an <see cref="IDbCommand"/>.
        /// </summary>
        /// <remarks>
        /// The <see cref="IDbDataParameter"/> instances are created by calling the
        /// <see cref="IDbCommand.CreateParameter()"/> method.
        /// </remarks>
        /// <param name="cmd">The command to add parameters to.</param>
        /// <param name="parameters">The parameters to add.</param>
        private static void AddParameters(
            IDbCommand cmd,
            params KeyValuePair<string, object>[] parameters)
        {
            // An empty array adds nothing. Names are used exactly as given, so they must match the
            // placeholders in the SQL, for example "@tableName". The provider infers each type
            // from its Value.
            foreach (KeyValuePair<string, object> param in parameters)
            {
                IDbDataParameter p = cmd.CreateParameter();

                p.ParameterName = param.Key;
                p.Value = param.Value;

                cmd.Parameters.Add(p);
            }
        }
    }
}
