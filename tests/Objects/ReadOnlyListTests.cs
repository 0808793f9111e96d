using System;
using System.Linq;
using DortaRex.GalsaNex.Objects.ReadOnly.Facility;
using Xunit;

namespace GalsaNex.Tests.Objects
{
    public class ReadOnlyListTests
    {
        [Fact]
        public void DispositionMethodsOfOneFacilityComeInTheirOrderWithTheVirtualMethodLast()
        {
            ObjectsDatabase.Run(() =>
            {
                // The list sorts by two columns of the table that no class maps.
                Guid alc = Guid.NewGuid(), other = Guid.NewGuid();
                const string insert = "INSERT INTO tblMedDestructionMethod (GUID, Version, MedDestructionMethodType, IsPharmacy, SeqNo, AssistedLivingCenterGUID, MedDestructionMethod, SortOrder, MedDestructionMethodSysVal) VALUES (@p0, 1, 'CustomMedDestructionMethod', 0, 0, @p1, @p2, @p3, @p4)";
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), alc, "Returned to pharmacy", 2, "B");
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), alc, "Flushed", 1, "Z");
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), alc, "Incinerated", 2, "A");
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), other, "Other facility's", 0, "A");

                var list = DispositionMethodList.Get(alc);

                Assert.Equal(new[] { "Flushed", "Incinerated", "Returned to pharmacy", "-Inventory Adjustment -" },
                    list.Select(m => m.MedDestructionMethod).ToArray());
                Assert.Equal(Guid.Empty, list.Last().Id);
                Assert.True(list.IsReadOnly);
            });
        }
    }
}
