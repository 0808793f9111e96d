using System;
using System.Linq;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Commands;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The offline upload of a med pass selection: the first upload creates it with its items, a
    /// later one updates it and drops the items it no longer holds; each upload is logged with its items.
    /// </summary>
    public class UploadChangesTests
    {
        [Fact]
        public void SelectionUploadCreatesThenUpdatesIt()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid selection = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid();

                Assert.Equal("SUCCESS", Upload(selection, "P", first, second));
                Assert.Equal("SUCCESS", Upload(selection, "D", second));

                Assert.Equal("D:" + second, ObjectsDatabase.Scalar(
                    "SELECT group_concat(s.StatusCode || ':' || i.GUID) FROM tblMedPassSelection s JOIN tblMedPassSelectedItem i ON i.SelectionGUID = s.GUID"));
                Assert.Equal("2:2", ObjectsDatabase.Scalar(
                    "SELECT (SELECT COUNT(*) FROM tblUploadCacheSession) || ':' || (SELECT COUNT(*) FROM tblUploadCacheItem WHERE ObjectType = 'PassSelectionData')"));
            });
        }

        /// <summary>
        /// Uploads the selection as the offline cache sends it (its data serialized).
        /// </summary>
        private static string Upload(Guid selection, string status, params Guid[] items)
        {
            var data = new PassSelectionData
            {
                GUID = selection, PatientGUID = Guid.NewGuid(), TimeSlotGUID = Guid.NewGuid(), ContactGUID = Guid.NewGuid(),
                AdminDate = DateTime.Today, UpdateDateTime = DateTime.Now, StatusCode = status,
                Items = items.Select(item => new PassSelectedItemData { GUID = item, TreatmentGUID = Guid.NewGuid(), ScannedFlag = true }).ToArray()
            };
            var command = new UploadChangesCommand();
            command.AddItem("PassSelectionData", selection, SQLCERepository<UploadChangesCommand>.Serialize(data), 1, "New");
            return command.Execute()["PassSelectionData"][selection];
        }
    }
}
