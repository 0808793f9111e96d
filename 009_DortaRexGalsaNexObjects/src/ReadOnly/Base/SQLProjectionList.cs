/*
 * Base for read-only lists filled directly from SQL, with one item per result row built by a
 * caller-supplied constructor delegate.
 */
using System;
using System.Xml.Serialization;
using System.Data;
using System.Data.SqlServerCe;
using System.Data.Common;
using System.ComponentModel;
using NHibernate;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.Data;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Utils;

namespace DortaRex.GalsaNex.Objects.ReadOnly.Base {
    /// <summary>
    /// Implements a Read-Only versionable NHibernateList. 
    /// Should be used for types that have reference data conversions.
    /// </summary>
    /// <typeparam name="T">Type of the read-only top list</typeparam>
    /// <typeparam name="C">Type of the read-only child inner list</typeparam>
	[Serializable()]
    public class SQLProjectionList<T, C> : ReadOnlyListBase<T, C>
        where C : ReadOnlyBase<C>
        where T : ReadOnlyListBase<T, C> {
        /// <summary>
        /// Unlocks the list and silences change events while filling it. Parameters come from
        /// paramVals, and objConstructor turns each row of a SafeDataReader into one item.
        /// </summary>
        protected void FillList(Func<SafeDataReader, C> objConstructor, string sql, params object[] paramVals) {
            try {
                RaiseListChangedEvents = false;
                IsReadOnly = false;

                // Each call gets its own connection, which is closed explicitly and then disposed
                // by the using block.
                using (IDbConnection cn = DBMgr.GetDBConnection()) {
                    using (IDbCommand cmd = cn.CreateCommand()) {
                        cmd.CommandType = CommandType.Text;
                        cmd.CommandText = sql;
                        Database.BuildCommandParameters(cmd, paramVals, true);

                        using (SafeDataReader dataReader = new SafeDataReader(cmd.ExecuteReader())) {
                            while (dataReader.Read()) {
                                this.Add(objConstructor(dataReader));
                            }
                        }
                    }

                    cn.Close();
                }
            }
            finally {
                // Runs even if the query or a constructor throws, so the list never stays
                // writable; any rows added before a failure remain.
                IsReadOnly = true;
                RaiseListChangedEvents = true;
            }
        }
    }
}
