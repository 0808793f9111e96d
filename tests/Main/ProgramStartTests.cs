using System;
using System.Data;
using System.IO;
using DortaRex.GalsaNex;
using DortaRex.GalsaNex.Core.NHibernate;
using GalsaNex.Tests.Objects;
using Xunit;

namespace GalsaNex.Tests.Main
{
    public class ProgramStartTests
    {
        /// <summary>
        /// The start (005 Program) gives a new SQLite database the schema shipped beside the program,
        /// and a later start leaves that database and its rows as they are.
        /// </summary>
        [Fact]
        public void StartGivesANewDatabaseItsSchemaOnce()
        {
            string dir = Path.Combine(Path.GetTempPath(), "start-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string configFile = Path.Combine(dir, "start.config");
            File.WriteAllText(configFile, string.Format(ObjectsDatabase.Config, Path.Combine(dir, "galsanex.db")));
            var setup = new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = configFile };
            AppDomain domain = AppDomain.CreateDomain("start-test", null, setup);
            try
            {
                var runner = (Runner)domain.CreateInstanceAndUnwrap(typeof(Runner).Assembly.FullName, typeof(Runner).FullName);
                Assert.Equal("0,1", runner.Run());
            }
            finally
            {
                // The domain stays loaded, as in ObjectsDatabase (Mono aborts after unloads).
                Directory.Delete(dir, true);
            }
        }

        public class Runner : MarshalByRefObject
        {
            /// <summary>
            /// The organizations counted after the first start, then after a second start that
            /// follows an insert.
            /// </summary>
            public string Run()
            {
                Program.CreateDatabaseSchema();
                int first = CountOrganizations();
                ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, Status, IsActive) VALUES (@p0, @p1, 7, 'Active', 1)",
                    Guid.NewGuid(), "Oak House");
                Program.CreateDatabaseSchema();
                return first + "," + CountOrganizations();
            }

            private static int CountOrganizations()
            {
                using (IDbConnection conn = DBMgr.GetDBConnection())
                using (IDbCommand cmd = conn.CreateCommand())
                {
                    cmd.CommandText = "SELECT COUNT(*) FROM tblOrganization";
                    return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
        }
    }
}
