using System;
using DortaRex.GalsaNex.Objects.Commands;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// A change to an object is logged as one change row with a detail row for each changed field
    /// it was given, and no rows for the field slots left unused.
    /// </summary>
    public class ChangeLogCommandTests
    {
        [Fact]
        public void ChangeIsLoggedWithOneDetailRowPerChangedField()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid vital = Guid.NewGuid(), patient = Guid.NewGuid(), user = Guid.NewGuid();
                var log = new LogChangesCommand(vital, 3, "PatientVital", "U", patient, user, "corrected");
                log.AddItem("NumericResult1", "120", "112");
                log.AddItem("Note", null, "retaken");
                log.Log();

                Assert.Equal("PatientVital|U|3|corrected", ObjectsDatabase.Scalar("SELECT ObjectType || '|' || ChangeType || '|' || ObjectVersion || '|' || ChangeNote FROM tblChangeLog"));
                Assert.Equal("2;Note:-:retaken,NumericResult1:120:112", ObjectsDatabase.Scalar("SELECT count(*) || ';' || group_concat(FieldName || ':' || IFNULL(FromValue, '-') || ':' || ToValue) FROM (SELECT * FROM tblChangeLogDetail d JOIN tblChangeLog c ON c.GUID = d.ChangeGUID ORDER BY FieldName)"));
            });
        }
    }
}
