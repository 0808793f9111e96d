using System;
using DortaRex.GalsaNex.Objects.Business;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// A pharmacy's import settings are its stored default row (the one of no facility); a
    /// pharmacy without one gets new default settings.
    /// </summary>
    public class ImportSettingsTests
    {
        [Fact]
        public void PharmacySettingsAreItsDefaultRowOrNew()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid pharmacy = Guid.NewGuid(), stored = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblImportSettings (GUID, Version, PharmacyGUID, AssistedLivingCenterGUID, SmartFlipEnabled, " +
                    "ChangeOrderTypeDays, CheckBeforeFlip, ADTMethods, OrderMethods, UseCommonTimes, PreventBackDating, FileTraceLevel, ImportLogTraceLevel) " +
                    "VALUES (@p0, 1, @p1, NULL, 0, 5, 0, 0, 0, 0, 0, 0, 0)", stored, pharmacy);

                ImportSettings settings = ImportSettings.Get(pharmacy);
                Assert.False(settings.IsNew);
                Assert.Equal(5, settings.ChangeOrderTypeDays);

                Assert.True(ImportSettings.Get(Guid.NewGuid()).IsNew);
            });
        }
    }
}
