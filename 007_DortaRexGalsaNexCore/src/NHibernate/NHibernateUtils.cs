using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Threading;
using DortaRex.GalsaNex.Core.Sql.Filtration;
using NHibernate;
using NHibernate.Cfg;
using NHibernate.Criterion;
using NHibernate.Dialect;
using NHibernate.Mapping.Attributes;
using NHibernate.Tool.hbm2ddl;

namespace DortaRex.GalsaNex.Core.NHibernate
{
    /// <summary>
    ///    Utility class to help work with NHibernate.
    /// </summary>
    public static class NHibernateUtils
    {
        /// <summary>
        ///    Set all parameters for a give statement / query
        /// </summary>
        /// <param name="query">
        ///    IQuery to process parameters against
        /// </param>
        /// <param name="parameters">
        ///    The list of parameters.
        /// </param>
        /// <param name="autoConvertVarChar">
        ///    [NOT USED] Automatically convert all TEXT type parameters into non unicode
        /// </param>
        public static void BuildQueryParameters(ISQLQuery query, IList<IFilterParameter> parameters,
            bool autoConvertVarChar = false)
        {
            // A null query throws; a null parameter list is allowed and sets nothing.
            if (query == null) throw new ArgumentNullException("query");

            if (parameters != null)
                foreach (var param in parameters)
                {
                    // Multi-value parameters are bound as lists, for IN clauses; if Values is not
                    // an IList, a null list is passed.
                    if (param.IsMultiValue)
                        query.SetParameterList(param.OuterName, param.Values as IList);
                    else
                        query.SetParameter(param.OuterName, param.Value);
                }
        }

        /// <summary>
        ///    Set all parameters for a give statement / query
        /// </summary>
        /// <param name="query">
        ///    IQuery to process parameters against
        /// </param>
        /// <param name="parameters">
        ///    The list of parameters.
        /// </param>
        /// <param name="autoConvertVarChar">
        ///    [NOT USED] Automatically convert all TEXT type parameters into non unicode
        /// </param>
        public static void BuildQueryParameters(IQuery query, IList<IFilterParameter> parameters,
            bool autoConvertVarChar = false)
        {
            if (query == null) throw new ArgumentNullException("query");

            if (parameters != null)
                foreach (var param in parameters)
                {
                    if (param.IsMultiValue)
                        query.SetParameterList(param.OuterName, param.Values as IList);
                    else
                        query.SetParameter(param.OuterName, param.Value);
                }
        }
    }

    /// <summary>
    ///     Helper class to init the SessionFactory
    /// </summary>
    public static class DBMgr
    {
        private static object lockObject = new object();
        private static Configuration config;
        private static ISessionFactory factory;

        /// <summary>
        ///     Exports and creates the database schema.
        /// </summary>
        /// <param name="writeToConsole">
        ///     Whether or not you wish to write the schema output to the console.
        /// </param>
        /// <param name="executeAgainstDB">
        ///     Whether or not you wish to execute the create script against the database.
        /// </param>
        public static void ExportSchema(bool writeToConsole, bool executeAgainstDB)
        {
            InitFactory();

            var export = new SchemaExport(config);
            export.Create(writeToConsole, executeAgainstDB);
        }

        /// <summary>
        ///     Executes the drop schema script for the database.
        /// </summary>
        /// <param name="writeToConsole">
        ///     Whether or not your wish to write the schema output to the console.
        /// </param>
        /// <param name="executeAgainstDB">
        ///     Whether or not you whish to execute the drop script against the database.
        /// </param>
        /// <remarks>
        ///     BE CAREFUL!  THIS WILL DROP YOUR CURRENT DATABASE - USE EXTREME WISDOM WHEN EXECUTING THIS METHOD
        /// </remarks>
        public static void DropSchema(bool writeToConsole, bool executeAgainstDB)
        {
            try
            {
                InitFactory();

                var export = new SchemaExport(config);
                export.Drop(writeToConsole, executeAgainstDB);
            }
            catch (Exception)
            {
                // Rethrowing with a bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Returns at once. It starts a thread only when no factory exists yet, and the lock inside
        /// InitCurrentFactory serialises the builds.
        /// </summary>
        public static void InitFactoryAsync()
        {
            if (factory == null)
            {
                var thrd = new Thread(InitFactory);
                thrd.Start();
            }
        }

        public static void ResetBaseFactory()
        {
            // The shared config is kept, so the rebuild reapplies settings onto it but does not
            // reload the mappings.
            var oldFactory = factory;
            factory = null;
            InitFactory();
            if (oldFactory != null) oldFactory.Dispose();
        }

        /// <summary>
        ///     Method to initialize the <see cref="config" /> and <see cref="factory" /> members.
        /// </summary>
        /// <remarks>
        ///     This should be called before any attempts to use the <see cref="factory" />.
        /// </remarks>
        public static void InitFactory()
        {
            if (factory == null)
            {
                AppConfig.Trace(GalsaNex.TraceLevel.Debug, "Creating ISessionFactory in DBMgr.InitFactory()");
                var fact = InitCurrentFactory(true);
                // If the remote SQL Server setup fails, the build is retried with the offline SQL
                // Server Compact settings. A null from both leaves factory unset, and callers of
                // SessionFactory then get null.
                if (fact == null) fact = InitCurrentFactory(true, false);
                if (fact != null) factory = fact;
            }
        }

        /// <summary>
        /// Returns null when abortIfAlreadyInit is true and both config and factory already exist,
        /// and also on any exception, because errors are swallowed.
        /// </summary>
        public static ISessionFactory InitCurrentFactory(bool abortIfAlreadyInit, bool isRemote=true)
        {
            try
            {
                AppConfig.Trace(GalsaNex.TraceLevel.Verbose,
                    "Starting InitFactory on Thread " + Thread.CurrentThread.ManagedThreadId);

                lock (lockObject)
                {
                    // start configuration if it's not already initialized
                    var initalized = config != null && factory != null;
                    if (initalized && abortIfAlreadyInit)
                    {
                        AppConfig.Trace(GalsaNex.TraceLevel.Verbose,
                            "Aborted InitFactory on Thread " + Thread.CurrentThread.ManagedThreadId);

                        return null;
                    }

                    // Config is created only once, so later builds layer new property values over
                    // the earlier ones.
                    if (!initalized) config = new Configuration();

                    // Collecting the hibernate properties from application settings.
                    var fullInfo = AppConfig.GetAllValues("NHibernate", false, true);
                    foreach (var key in fullInfo.Keys)
                        if (key.StartsWith("hibernate"))
                        {
                            // Existing keys are removed first because Add would throw on a
                            // duplicate key.
                            if (config.Properties.Keys.Contains(key))
                                config.Properties.Remove(key);
                            config.Properties.Add(key, fullInfo[key]);
                        }

                    // configuring NHibernate
                    // A SQLite database (a "SQLite" dialect setting) stands in for SQL Server; its
                    // transactions take the isolation levels the code asks SQL Server for (read
                    // uncommitted) as the nearest SQLite has, and begin, as SQL Server's do, without a
                    // lock (a command on DBMgr's connection in a save's transaction writes before it).
                    if (isRemote && UsingSQLite)
                        config.SessionFactory().Integrate.Using<SQLiteDialect>()
                        .Connected.By<global::NHibernate.Driver.SQLite20Driver>()
                        .Using(config.Properties["hibernate.connection.connection_string"] + ";Flags=MapIsolationLevels;Default IsolationLevel=ReadCommitted");
                    else if (isRemote)
                        config.SessionFactory().Integrate
                        .Using<MsSql2000Dialect>()
                        .Connected.Using(config.Properties["hibernate.connection.connection_string"]);
                    else
                        config.SessionFactory().Integrate
                            .Using<MsSqlCeDialect>()
                            .Connected.Using(Offline.OfflineProxy.ActiveProxy.ConnectionString);

                    // Applied on every build because it is a process-wide NHibernate setting.
                    global::NHibernate.Cfg.Environment.UseReflectionOptimizer = false;


                    bool useIndividualCfgFiles = true;

                    // Mappings are added only on the first build; adding them to the reused config
                    // again would register duplicate classes.
                    if (!initalized)
                    {
                        // generic file name - doesn't need to comply with per-table naming standards
                        var fileName = System.IO.Path.Combine(AppConfig.ApplicationDirectory ?? AppConfig.ConfigDirectory, "GalsaNex_mappings.hbm");

                        // A single combined mapping file, if present, takes priority over
                        // serializing mapping attributes from the configured assemblies.
                        if (useIndividualCfgFiles && System.IO.File.Exists(fileName))
                        {
                            using (var sr = new System.IO.FileStream(fileName,System.IO.FileMode.Open))
                            {
                                HbmSerializer.Default.Validate = true;
                                config.AddInputStream(sr);
                            }
                        }
                        else
                        {
                            foreach (string nhAssemblyName in AppConfig.NHibernateAssemblies)
                            {
                                Assembly assembly = Assembly.Load(nhAssemblyName);
                                using (var xmlReader = new System.IO.MemoryStream())
                                {
                                    HbmSerializer.Default.Validate = true;
                                    HbmSerializer.Default.Serialize(xmlReader, assembly);
                                    // The stream is rewound after serialization so that
                                    // AddInputStream reads from the start.
                                    xmlReader.Position = 0;

                                    config.AddInputStream(xmlReader);
                                }
                            }
                        }
                    }

                    AppConfig.Trace(GalsaNex.TraceLevel.Verbose,
                        "Finished InitFactory on Thread " + Thread.CurrentThread.ManagedThreadId);

                    return config.BuildSessionFactory();
                }
            }
            catch (Exception)
            {
                return null;
            }
        }

        public static ISessionFactory SessionFactory
        {
            get
            {
                InitFactory();
                return factory;
            }
        }

        /// <summary>
        ///     Opens an NHibernate Session
        /// </summary>
        /// <returns>
        ///     The opened NHibernate Session.
        /// </returns>
        /// <remarks>
        ///     When finished using the Session, you'll need to close it yourself.
        /// </remarks>
        public static ISession OpenSession()
        {
            return OpenSession(DBConnectionGroup.Default);
        }

        /// <summary>
        /// Opens an NHibernate Session to a particular connection group
        /// </summary>
        /// <param name="connGroup"></param>
        /// <returns></returns>
        public static ISession OpenSession(DBConnectionGroup connGroup)
        {
            InitFactory();
            // For SQL Server Compact, a non-aborting offline factory is rebuilt on every open and
            // replaces the shared factory, and the session uses this thread's cached connection.
            if ( UsingMSSQLCE)
            {
                factory = InitCurrentFactory(false, false);
                return factory.OpenSession((System.Data.Common.DbConnection)GetDBConnection());
            }
            if (connGroup != DBConnectionGroup.Default && UsingSQLite)
                return factory.OpenSession(Util.SQLiteCache.GetConnection(GetConnectString(connGroup)));
            if (connGroup != DBConnectionGroup.Default)
                return factory.OpenSession((System.Data.Common.DbConnection)GetGroupConnection(connGroup));
            // A server group set on the current thread gets its own factory, built once and cached
            // by group name; the dictionary is read and written under its own lock.
            var serverGroup = AppConfig.CurrentThreadServerGroup;
            if (serverGroup != null)
            {
                ISessionFactory altFactory;
                lock (_altFactories)
                {
                    if (!_altFactories.TryGetValue(serverGroup, out altFactory))
                    {
                        altFactory = InitCurrentFactory(false);
                        if (altFactory != null)
                            _altFactories.Add(serverGroup, altFactory);
                    }
                }
                return altFactory.OpenSession();
            }
            return factory.OpenSession();
        }

        public static string GetConnectString(DBConnectionGroup group)
        {
            InitFactory();
            // The lookup and the add are both made under the lock, so two threads cannot both
            // add and no read overlaps a write.
            lock (_connStrings)
                {
                    if (!_connStrings.ContainsKey(group))
                    {
                        AppConfig.Trace(GalsaNex.TraceLevel.Info, "Loading ConnectionString for group " + group);

                        // These values can be changed on a per instance sqldb basis if indicated by the xml element
                        var propertyName = "hibernate.connection.connection_string";
                        switch (group)
                        {
                            case DBConnectionGroup.Corp_Archive:
                                propertyName = "connection.corp_archive";
                                break;
                            case DBConnectionGroup.Corp_Log:
                                propertyName = "connection.corp_log";
                                break;
                            case DBConnectionGroup.Corporate:
                                propertyName = "connection.corp";
                                break;
                            case DBConnectionGroup.Local_Archive:
                                propertyName = "connection.archive";
                                break;
                            case DBConnectionGroup.Default:
                                propertyName = "hibernate.connection.connection_string";
                                break;
                            default:
                                propertyName = "hibernate.connection.connection_string";
                                    break;

                        }
                        var conn = AppConfig.GetConfigValue("NHibernate", propertyName, "", false);

                        // If a group has no string of its own, it falls back to the default
                        // connection string; if both are empty, it throws and nothing is cached.
                        if (string.IsNullOrEmpty(conn))
                            conn = ConnectionString;

                        if (!string.IsNullOrEmpty(conn))
                        {
                            _connStrings.Add(group, conn);
                        }
                        else
                        {
                            AppConfig.Trace(GalsaNex.TraceLevel.Verbose,
                                "ConnectionString not initialized for group " + group);
                            throw new ArgumentException("ConnectionString not initialized for group " + group);
                        }
                    }
                    return _connStrings[group];
                }
        }
        internal static bool UsingSQLite
        {
            get { return AppConfig.GetConfigValue("NHibernate", "hibernate.dialect", "", false).Contains("SQLite"); }
        }

        internal static bool UsingMSSQLCE
        {
            // This is decided from the configured dialect text on every access, not from the
            // factory that was actually built.
            get { return AppConfig.GetConfigValue("NHibernate", "hibernate.dialect", "", false).Contains("MsSqlCeDialect"); }
        }

        public static void ResetMSSQLCEConnection()
        {
            // Only this thread's cached connection is affected, because the field is ThreadStatic.
            // The field is not cleared here, so the next GetSQLCEDBConnection call sees a closed
            // connection and replaces it.
            if (_sqlCeConn != null && UsingMSSQLCE)
            {
                SqlCeConnection conn = (SqlCeConnection)_sqlCeConn;
                if (conn.State == ConnectionState.Open)
                    conn.Close();
                conn.Dispose();
            }
        }
        public static IDbConnection GetGroupConnection(DBConnectionGroup group)
        {
            if (UsingMSSQLCE)
            {
                return GetSQLCEDBConnection(false);
            }
            if (UsingSQLite)
                return new Data.ConnectionWrapper(Util.SQLiteCache.GetConnection(GetConnectString(group)));
            
            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(GetConnectString(group));
            // The assembly major.minor version is appended to the application name, for example
            // "App [4.2]", so server-side sessions show the client version.
            builder.ApplicationName += " [" + AppConfig.GetAssemblyVersion().ToString(2) + "]";

            var conn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString);
            conn.Open();
            return conn;
        }


        public static IDbConnection GetDBConnection()
        {
            return GetDBConnection(false);
        }
        public static IDbConnection GetDBConnection(bool forceNewConnection)
        {
            if (UsingMSSQLCE)
            {
                return GetSQLCEDBConnection(forceNewConnection);
            }
            if (UsingSQLite)
                return new Data.ConnectionWrapper(Util.SQLiteCache.GetConnection(ConnectionString));
            var builder = new System.Data.SqlClient.SqlConnectionStringBuilder(ConnectionString);
            builder.ApplicationName += " [" + AppConfig.GetAssemblyVersion().ToString(2) + "]";

            var conn = new System.Data.SqlClient.SqlConnection(builder.ConnectionString);
            conn.Open();
            return conn;
        }


        /// <summary>
        /// ThreadStatic gives each thread its own cached SQL Server Compact connection. Field
        /// initialisers would run for only one thread, so it stays null until first use on each
        /// thread.
        /// </summary>
        [ThreadStatic]
        static IDisposable _sqlCeConn;
        public static IDbConnection GetSQLCEDBConnection(bool forceNewConnection)
        {
            // The active offline proxy's connection string takes precedence over the configured
            // one.
            var constr = ConnectionString;
            if (Offline.OfflineProxy.ActiveProxy != null)
            {
                constr = Offline.OfflineProxy.ActiveProxy.ConnectionString;
            }
            // A forced connection is never cached, so the caller must dispose it.
            if (forceNewConnection)
            {
                var conn = new SqlCeConnection(constr);
                conn.Open();
                return conn;
            }
			// A cached connection that is no longer open is disposed and replaced before being
			// returned.
			if (_sqlCeConn == null || ((SqlCeConnection)_sqlCeConn).State != ConnectionState.Open)
			{
				if (_sqlCeConn != null)
				{
					_sqlCeConn.Dispose();
					_sqlCeConn = null;
				}
				_sqlCeConn = new SqlCeConnection(constr);
				((SqlCeConnection)_sqlCeConn).Open();
			}
			return (SqlCeConnection)_sqlCeConn;
		}

		/// <summary>
		/// Closes a connection got from DBMgr, giving it back to the provider's pool; the
		/// connection that DBMgr keeps open for the thread (SQL Server Compact, SQLite) stays open
		/// for the next caller.
		/// </summary>
		public static void CloseConnection(IDbConnection connection)
		{
			if (connection == null || connection.State == ConnectionState.Closed) return;
			var wrapper = connection as Data.ConnectionWrapper;
			IDbConnection inner = wrapper != null ? wrapper.ManagedConnection : connection;
			if (ReferenceEquals(inner, _sqlCeConn) || Util.SQLiteCache.Contains(inner)) return;
			connection.Close();
		}

		/// <summary>
		///     The connection string to the database.
		/// </summary>
		public static string ConnectionString
        {
            get
            {
                InitFactory();
                return AppConfig.GetConfigValue("NHibernate", "hibernate.connection.connection_string", "", true);
            }
        }

        public static List<C> FetchList<C>(ListCriteria crit)
        {
            List<C> result = null;

            using (var session = OpenSession())
            {
                // FlushMode.Never keeps these read-only fetches from writing pending changes.
                session.FlushMode = FlushMode.Never;

                IList<IFilterParameter> parameters;
                var query = session.CreateQuery(crit.GetFromStatement(out parameters));
                NHibernateUtils.BuildQueryParameters(query, parameters);
                result = new List<C>(query.List<C>());
            }
            return result;
        }

        public static List<C> FetchList<C>(string rawSql, IList<IFilterParameter> parameters)
        {
            List<C> result = null;

            using (var session = OpenSession())
            {
                session.FlushMode = FlushMode.Never;

                // The T-SQL is adapted to the session's database, as on Core's own connections.
                string sql;
                var query = session.CreateSQLQuery(Data.Adapters.AdapterUtil.FromConnectionType(Data.ConnectionTypeUtil.GetConnectionType(session.Connection)).FixSQL(rawSql, out sql) ? sql : rawSql);
                query.AddEntity(typeof (C));

                if (parameters != null)
                    foreach (var param in parameters)
                    {
                        if (param.IsMultiValue)
                            query.SetParameterList(param.OuterName, param.Values as IList);
                        else
                            query.SetParameter(param.OuterName, param.Value);
                    }

                result = new List<C>(query.List<C>());
                session.Close();
            }
            return result;
        }
				
		private static Dictionary<string, ISessionFactory> _altFactories = new Dictionary<string, ISessionFactory>();
		private static Dictionary<DBConnectionGroup, string> _connStrings = new Dictionary<DBConnectionGroup, string>(); 
	}
}
