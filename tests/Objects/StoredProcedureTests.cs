using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.Commands;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The SQLite database keeps the stored procedures of the schema, which a stored-procedure command
    /// and an EXEC statement run.
    /// </summary>
    public class StoredProcedureTests
    {
        [Fact]
        public void StoredProcedureCommandAndExecStatementRunTheSchemaProcedures()
        {
            ObjectsDatabase.Run(() =>
            {
                // Manage Users' workspace users: those of the facility's users only.
                Guid nurse = Guid.NewGuid(), other = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO Users (ContactGUID, OrganizationId, Username) VALUES (@p0, 2, 'nurse'), (@p1, 3, 'other')", nurse, other);
                ObjectsDatabase.Exec("INSERT INTO ws_WorkspaceUsers (UserContactGUID, WorkspaceUserId, WorkspaceUsername, AuthentificationType, MigrationComplete, Role, Active) " +
                    "VALUES (@p0, @p1, 'nurse@workspace', 1, 1, 'Nurse', 1), (@p2, @p3, 'other@workspace', 1, 0, 'Nurse', 1)", nurse, Guid.NewGuid(), other, Guid.NewGuid());

                var users = GetAllWorkspaceUsersByAlcCommand.ExecuteRequest(2).ToList();

                Assert.Equal(nurse, users.Single().UserContactGUID);
                Assert.Equal("nurse@workspace", users[0].WorkspaceUsername);
                Assert.True(users[0].MigrationComplete);

                // Facility Settings' drug databases, by "EXECUTE app_GetDrugDatabaseNames".
                ObjectsDatabase.Exec("INSERT INTO DrugDatabase (Name, DisplayValue) VALUES ('MEDISPAN', 'Medi-Span')");

                Assert.Equal("Medi-Span", GetDrugDatabaseListCommand.GetList()["MEDISPAN"]);
            });
        }
    }
}
