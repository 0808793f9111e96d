using System;
using System.Data;
using System.IO;
using System.Security.Principal;
using System.Threading;
using DortaRex.GalsaNex.Core;
using DortaRex.GalsaNex.Core.NHibernate;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// Runs a test of the business objects (009) in its own application domain, configured as the
    /// program is (RunLocal, DBMgr over a SQLite file, 009's NHibernate mappings), with the database
    /// created from the schema that ships with 009 (Database/GalsaNex.sql).
    /// </summary>
    public static class ObjectsDatabase
    {
        internal const string Config = @"<?xml version='1.0'?>
<configuration>
  <configSections>
    <section name='GalsaNex' type='DortaRex.GalsaNex.Core.AppConfigSectionHandler, DortaRex.GalsaNex.Core' />
  </configSections>
  <GalsaNex defaultEnvironment='Test'>
    <Environment name='Test'>
      <add key='RunLocal' value='true' />
      <add key='NHibernateAssemblies' value='{1}' />
      <NHibernate>
        <add key='hibernate.dialect' value='NHibernate.Dialect.SQLiteDialect' />
        <add key='hibernate.connection.connection_string' value='Data Source={0};BinaryGUID=False' />
      </NHibernate>
    </Environment>
  </GalsaNex>
</configuration>";

        public static void Run(Action test)
        {
            InDomain<Runner>("DortaRex.GalsaNex.Objects", runner => runner.Run(test));
        }

        /// <summary>
        /// Runs the test through a runner created in a new application domain whose configuration maps the
        /// given assemblies over a SQLite file in a folder of its own.
        /// </summary>
        internal static void InDomain<TRunner>(string mappedAssemblies, Action<TRunner> run)
        {
            string dir = Path.Combine(Path.GetTempPath(), "objects-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string configFile = Path.Combine(dir, "test.config");
            File.WriteAllText(configFile, string.Format(Config, Path.Combine(dir, "galsanex.db"), mappedAssemblies));
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain = AppDomain.CreateDomain("objects-test", null, setup);
            try
            {
                run((TRunner)domain.CreateInstanceAndUnwrap(typeof(TRunner).Assembly.FullName, typeof(TRunner).FullName));
            }
            finally
            {
                // The domain is left loaded: after several domains were unloaded, Mono aborts when a
                // later domain builds the same generic lists (mono_class_from_mono_type_internal).
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Runs a T-SQL statement (Core's connection adapts it to SQLite) with @p0, @p1... as values.
        /// </summary>
        public static void Exec(string sql, params object[] values)
        {
            using (IDbConnection conn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                for (int i = 0; i < values.Length; i++)
                {
                    IDbDataParameter p = cmd.CreateParameter();
                    p.ParameterName = "@p" + i;
                    p.Value = values[i] ?? DBNull.Value;
                    cmd.Parameters.Add(p);
                }
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>The first value a query returns, as text.</summary>
        public static string Scalar(string sql)
        {
            using (IDbConnection conn = DBMgr.GetDBConnection())
            using (IDbCommand cmd = conn.CreateCommand())
            {
                cmd.CommandText = sql;
                return Convert.ToString(cmd.ExecuteScalar());
            }
        }

        public static string SchemaFile
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database", "GalsaNex.sql"); }
        }

        public class Runner : MarshalByRefObject
        {
            public void Run(Action test)
            {
                Exec(File.ReadAllText(SchemaFile));
                // The test begins signed out; its sign-in would follow the thread out of the domain.
                IPrincipal outside = Thread.CurrentPrincipal;
                Thread.CurrentPrincipal = new GenericPrincipal(new GenericIdentity(""), new string[0]);
                try
                {
                    test();
                }
                catch (Exception ex)
                {
                    // assertion exceptions do not cross application domains
                    throw new InvalidOperationException(ex.ToString());
                }
                finally
                {
                    Thread.CurrentPrincipal = outside;
                    // The domain stays loaded: the main window's 5-minute system message timer would start its thread in it while
                    // Mono shuts the run down (SIGABRT, ThreadAbortException at mono_exception_new_by_name_domain).
                    ((System.Timers.Timer)typeof(DortaRex.GalsaNex.Objects.RemoteSystemConfig).GetField("_refreshTimer",
                        System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null))?.Dispose();
                }
            }
        }
    }
}
