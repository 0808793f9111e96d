/*
 * Runs ClientProxy against a fresh encrypted local database file per test. Package builds a
 * one-table server package, and Patients reads the table back. Each test sets
 * ServerResponsePackage first, calls Initialize with that package's schema tables, then
 * ProcessServerResponse. A later sync only replaces the package and processes it again. The tests
 * cover the first sync, updates and deletes, a failing bulk load and a table whose name ends in
 * Temp.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using GalsaNex.Sync.Client;
using GalsaNex.Sync.Core;
using Xunit;

namespace GalsaNex.Tests.Sync
{
    public class ClientProxyTests
    {
        static readonly Guid Ann = Guid.NewGuid();
        static readonly Guid Bob = Guid.NewGuid();

        /// <summary>
        /// The random file name gives every test its own database; the file is created by the sync
        /// itself, as the first test checks.
        /// </summary>
        static ClientProxy NewClient(out string file)
        {
            file = Path.Combine(Path.GetTempPath(), "raltenix-" + Path.GetRandomFileName() + ".sdf");
            var stats = new SyncStatistics();
            return new ClientProxy("Data Source=" + file + "; encrypt database=true; encryption mode=platform default; database password=pw;", ref stats);
        }

        /// <summary>
        /// Each row array is {PatientGUID, LastName, DeletedTimestamp}. TrackGuid repeats the
        /// patient GUID and RestoredTimestamp stays null, so {Bob, "Baker", 49L} marks Bob deleted
        /// at 49.
        /// </summary>
        static SyncronizationData Package(long timestamp, params object[][] rows)
        {
            // SchemaVersion 3 is what the client's knowledge reports after the first sync.
            var package = new SyncronizationData { LastSyncTimestamp = timestamp, SchemaVersion = 3 };
            var patients = new SchemaTable { TableName = "tblPatient" };
            patients.Columns.Add(new SchemaColumn { ColumnName = "PatientGUID", DataType = "uniqueidentifier", PrimaryKey = "PRIMARY KEY" });
            patients.Columns.Add(new SchemaColumn { ColumnName = "LastName", DataType = "varchar(50)", IsNullable = true });
            package.SchemaTables.Add(patients);

            var data = package.Data.Tables.Add("tblPatient");
            data.Columns.Add("PatientGUID", typeof(Guid));
            data.Columns.Add("LastName", typeof(string));
            // These three columns are in the data table but not in the schema table, which
            // declares only the key and LastName.
            data.Columns.Add("TrackGuid", typeof(Guid));
            data.Columns.Add("DeletedTimestamp", typeof(long));
            data.Columns.Add("RestoredTimestamp", typeof(long));
            foreach (var row in rows) data.Rows.Add(row[0], row[1], row[0], row[2], DBNull.Value);
            return package;
        }

        /// <summary>
        /// Add throws on a repeated GUID, so a duplicated local row fails the reading test, and the
        /// string cast needs every LastName set, as all test rows do.
        /// </summary>
        static Dictionary<Guid, string> Patients(ClientProxy client)
        {
            var dt = new DataTable();
            client.RunCeSqlSelect("SELECT PatientGUID, LastName FROM tblPatient", ref dt);
            var result = new Dictionary<Guid, string>();
            foreach (DataRow r in dt.Rows) result.Add((Guid)r["PatientGUID"], (string)r["LastName"]);
            return result;
        }

        [Fact]
        public void FirstSyncCreatesTheLocalDatabaseAndKeepsTheServersRowsAndTimestamp()
        {
            var client = NewClient(out var file);
            client.ServerResponsePackage = Package(42, new object[] { Ann, "Adams", DBNull.Value });

            // Initialize takes the schema from the package just set, so the package must be
            // assigned first.
            client.Initialize(client.ServerResponsePackage.SchemaTables, false);
            client.ProcessServerResponse();
            // The timestamps are recorded only by this call, after processing; knowledge then
            // carries 42 both overall and for tblPatient.
            client.UpdateClientLastSyncTimestamps(new Version(5, 1));

            Assert.True(File.Exists(file));
            Assert.Equal("Adams", Patients(client)[Ann]);
            var knowledge = new Knowledge();
            client.GetClientKnowledge(ref knowledge);
            Assert.Equal(42, knowledge.LastSyncTimeStamp);
            Assert.Equal(3, knowledge.SchemaVersion);
            Assert.Equal(42, knowledge.Tables["tblPatient"]);
        }

        [Fact]
        public void ALaterSyncUpdatesKnownRowsAddsNewOnesAndDeletesRemovedOnes()
        {
            var client = NewClient(out _);
            client.ServerResponsePackage = Package(42, new object[] { Ann, "Adams", DBNull.Value }, new object[] { Bob, "Baker", DBNull.Value });
            client.Initialize(client.ServerResponsePackage.SchemaTables, false);
            client.ProcessServerResponse();

            var carl = Guid.NewGuid();
            // At timestamp 50 Ann is renamed, Bob has a deleted timestamp of 49, and Carl is new,
            // so two patients remain.
            client.ServerResponsePackage = Package(50, new object[] { Ann, "Adams-Cole", DBNull.Value }, new object[] { Bob, "Baker", 49L }, new object[] { carl, "Carter", DBNull.Value });
            client.ProcessServerResponse();

            var patients = Patients(client);
            Assert.Equal(2, patients.Count);
            Assert.Equal("Adams-Cole", patients[Ann]);
            Assert.Equal("Carter", patients[carl]);
        }

        [Fact]
        public void ABulkSyncThatFailsKeepsTheLocalTable()
        {
            var client = NewClient(out _);
            client.ServerResponsePackage = Package(42, new object[] { Ann, "Adams", DBNull.Value });
            client.Initialize(client.ServerResponsePackage.SchemaTables, false);
            client.ProcessServerResponse();

            // Over 1000 rows take the bulk method; the same patient twice makes it fail.
            var rows = new List<object[]> { new object[] { Bob, "Baker", DBNull.Value }, new object[] { Bob, "Baker", DBNull.Value } };
            // Two Bob rows plus 1000 more make 1002 rows, past the bulk threshold; the expected
            // "Adams" shows the failed load left the earlier rows in place.
            for (var i = 0; i < 1000; i++) rows.Add(new object[] { Guid.NewGuid(), "Row" + i, DBNull.Value });
            client.ServerResponsePackage = Package(50, rows.ToArray());
            client.ProcessServerResponse();

            Assert.Equal("Adams", Patients(client)[Ann]);
        }

        [Fact]
        public void ASyncKeepsATableWhoseNameEndsInTemp()
        {
            var client = NewClient(out _);
            client.ServerResponsePackage = Package(42, new object[] { Ann, "Adams", DBNull.Value });
            // A second schema table, with only a key column and no data rows, carries the name
            // ending in Temp.
            var orders = new SchemaTable { TableName = "tblOrderTemp" };
            orders.Columns.Add(new SchemaColumn { ColumnName = "OrderGUID", DataType = "uniqueidentifier", PrimaryKey = "PRIMARY KEY" });
            client.ServerResponsePackage.SchemaTables.Add(orders);

            client.Initialize(client.ServerResponsePackage.SchemaTables, false);
            client.ProcessServerResponse();

            // The table must still exist after Initialize and processing, though the package held
            // no rows for it.
            Assert.True(client.DoesTableExist("tblOrderTemp"));
        }
    }
}
