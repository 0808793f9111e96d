using System;
using DortaRex.GalsaNex.Objects;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Commands;
using GalsaNex.Tests.Controls;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    /// <summary>
    /// The stock of a medication moves by the signed amount of each inventory log command, and each
    /// command leaves a log row of its event; a reconciliation only stamps the stock.
    /// </summary>
    public class InventoryLogCommandTests
    {
        [Fact]
        public void MedPassTakesFromStockAndReconciliationOnlyStampsIt()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid treatment = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblMedInventory (GUID, TreatmentGUID, CurrentQuantity) VALUES (@p0, @p1, 10)", Guid.NewGuid(), treatment);

                new MedPassMedInventoryLogCommand { TreatmentGuid = treatment, Amount = -2, EntryDateTime = DateTime.Now }.Log();
                new ReconciliationMedInventoryLogCommand { TreatmentGuid = treatment, EntryDateTime = new DateTime(2026, 3, 1, 8, 0, 0) }.Log();

                Assert.Equal("8|2026-03-01 08:00:00", ObjectsDatabase.Scalar("SELECT CAST(CAST(CurrentQuantity AS INT) AS TEXT) || '|' || LastReconciledDateTime FROM tblMedInventory"));
                Assert.Equal("MED PASS:-2,RECONCILIATION:0", ObjectsDatabase.Scalar("SELECT group_concat(EventType || ':' || CAST(Amount AS INT)) FROM (SELECT * FROM tblMedInventoryLog ORDER BY EventType)"));
            });
        }

        /// <summary>
        /// A facility that wants a witness on every receipt: a cycle fill's saved entry, removed and the fill saved again, is
        /// reversed in the log under the fill's witness, as its receipt was (the reversal was logged without one).
        /// </summary>
        [Fact]
        public void RemovedCycleFillEntryIsReversedUnderTheWitness()
        {
            ObjectsDatabase.Run(() =>
            {
                ScreenHost.SignIn("facilityadmin", "Admin#2024");
                EnvironmentInfo.CurrentFacility.TrackInventory = true;
                Guid treatment = Guid.NewGuid(), witness = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblMedInventory (GUID, TreatmentGUID, CurrentQuantity) VALUES (@p0, @p1, 0)", Guid.NewGuid(), treatment);

                MedCheck fill = MedCheckCycleFill.Create(Guid.NewGuid(), true, false, true);
                fill.AddStockEntry("Lisinopril 10 mg tablet", treatment, 30, true, null);
                fill.WitnessGuid = witness;
                fill = fill.Save();
                fill.RemoveEntry(fill.GetEntryList()[0]);
                fill.Save();

                Assert.Equal("-30:" + witness, ObjectsDatabase.Scalar("SELECT group_concat(CAST(Amount AS INT) || ':' || ifnull(WitnessGUID, 'none')) FROM tblMedInventoryLog WHERE Amount < 0").ToLowerInvariant());
            });
        }
    }
}
