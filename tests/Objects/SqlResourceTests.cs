using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using DortaRex.GalsaNex.Core.NHibernate;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.ReadOnly;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The SQL that 009 reads from its resources, run through its callers over a database made from
    /// the schema that ships with 009.
    /// </summary>
    public class SqlResourceTests
    {
        [Fact]
        public void OrderRequestsOfOneFacilitySinceADateComeNewestFirst()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid oak = Guid.NewGuid(), nurse = Guid.NewGuid();
                // Oak (OrganizationId 5) is queried by its GUID, while requests reach a facility
                // through the patient's AssistedLivingCenterId.
                ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationId, OrganizationName) VALUES (@p0, 5, 'Oak'), (@p1, 6, 'Elm')", oak, Guid.NewGuid());
                ObjectsDatabase.Exec("INSERT INTO tblContact (GUID, FirstName, LastName) VALUES (@p0, 'Ann', 'Lee')", nurse);
                // Each request gets its own patient and medication treatment, so only the
                // facility, the order title and the request date vary.
                void Request(int facility, string order, DateTime requested)
                {
                    Guid patient = Guid.NewGuid(), treatment = Guid.NewGuid();
                    ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, AssistedLivingCenterId, FName, LName, IsActive) VALUES (@p0, @p1, 'Rose', 'Hill', 'Y')", patient, facility);
                    ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, PatientGUID, Description, OrderTypeCode, TreatmentType) VALUES (@p0, @p1, @p2, 'M', 'MedicationTreatment')", treatment, patient, order);
                    ObjectsDatabase.Exec("INSERT INTO tblTreatmentRequest (GUID, TreatmentGUID, ContactGUID, RequestDateTime, ReferenceNo, Status) VALUES (@p0, @p1, @p2, @p3, 7, 'Requested')", Guid.NewGuid(), treatment, nurse, requested);
                }
                Request(5, "Aspirin", new DateTime(2024, 2, 20));
                Request(5, "Insulin", new DateTime(2024, 3, 2));
                Request(5, "Warfarin", new DateTime(2024, 3, 5));
                Request(6, "Elm's order", new DateTime(2024, 3, 4));

                // Trace: Aspirin (20 Feb) is before the 1 March start, Elm's order belongs to
                // facility 6, and Warfarin (5 Mar) comes before Insulin (2 Mar) because the newest
                // come first.
                var list = TreatmentRequestList.Get(oak, new DateTime(2024, 3, 1), null);

                Assert.Equal(new[] { "Warfarin", "Insulin" }, list.Select(r => r.OrderTitle).ToArray());
                // The requestor's last name comes from the contact row of the nurse, Lee.
                Assert.Equal("Lee", list[0].RequestorLastName);
                Assert.Equal(RequestStatus.Requested, list[0].Status);
            });
        }

        [Fact]
        public void TreatmentsLinkedToAWoundAreListedOnceForResolvingIt()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid patient = Guid.NewGuid(), wound = Guid.NewGuid(), nurse = Guid.NewGuid();
                // Each treatment is a non-PRN physical treatment of one patient and returns its
                // GUID for linking.
                Guid Treatment(string description)
                {
                    Guid treatment = Guid.NewGuid();
                    ObjectsDatabase.Exec("INSERT INTO tblTreatment (GUID, PatientGUID, Description, OrderTypeCode, TreatmentType, PRN) VALUES (@p0, @p1, @p2, 'T', 'PhysicalTreatment', 'N')", treatment, patient, description);
                    return treatment;
                }
                Guid cream = Treatment("Cream"), dressing = Treatment("Dressing");
                Treatment("Pressure relief");

                LinkTreatmentToWoundCommand.Link(new List<Guid> { dressing, cream }, wound, nurse);
                // Cream is linked a second time and must still be listed once.
                LinkTreatmentToWoundCommand.Link(new List<Guid> { cream }, wound, nurse);

                // Cream comes first although Dressing was passed first to Link.
                Assert.Equal(new[] { "Cream", "Dressing" }, TreatmentInfoForWoundList.GetLinkedToWound(wound).Select(t => t.Description).ToArray());
                // Of the patient's three treatments, only the unlinked one remains.
                Assert.Equal(new[] { "Pressure relief" }, TreatmentInfoForWoundList.GetNotLinkedToWound(patient, wound).Select(t => t.Description).ToArray());
            });
        }

        [Fact]
        public void SchemaFileHoldsEveryTableAndColumnTheMappingsExport()
        {
            ObjectsDatabase.Run(() =>
            {
                var script = new StringWriter();
                TextWriter console = Console.Out;
                // The export's script is read from what it writes to Console.Out, and finally
                // restores the console even if the export throws.
                Console.SetOut(script);
                try { DBMgr.ExportSchema(true, false); }
                finally { Console.SetOut(console); }

                var missing = new List<string>();
                using (IDbConnection conn = DBMgr.GetDBConnection())
                {
                    // Singleline lets the lazy body span lines and stop at the first line that
                    // holds only a closing parenthesis; group 1 is the table name, group 2 its
                    // column lines.
                    foreach (Match table in Regex.Matches(script.ToString(), @"create table (\w+) \((.*?)\n\s*\)", RegexOptions.Singleline))
                    {
                        // Names are compared ignoring case, since SQLite names are
                        // case-insensitive.
                        var columns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                        using (IDbCommand cmd = conn.CreateCommand())
                        {
                            // table_info returns one row per column, and none for a table the
                            // database lacks, so all of that table's columns are then reported.
                            cmd.CommandText = "PRAGMA table_info(" + table.Groups[1].Value + ")";
                            using (IDataReader dr = cmd.ExecuteReader())
                                while (dr.Read()) columns.Add((string)dr["name"]);
                        }
                        // Primary key and constraint lines name no column; for the others the
                        // first word is the column, so "Description TEXT," gives Description.
                        foreach (string line in table.Groups[2].Value.Split('\n').Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("primary key") && !l.StartsWith("constraint")))
                        {
                            string column = line.Split(' ')[0];
                            // TaskInfo's CompletedBy is the name its query (TaskList) gives the contact, not a column of tblTask.
                            if (!columns.Contains(column) && table.Groups[1].Value + "." + column != "tblTask.CompletedBy") missing.Add(table.Groups[1].Value + "." + column);
                        }
                    }
                }
                // Collecting every table.column first lets one failure show all that is missing.
                Assert.Empty(missing);
            });
        }
    }
}
