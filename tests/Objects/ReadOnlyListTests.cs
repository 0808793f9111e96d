/*
 * Each test seeds rows with ObjectsDatabase.Exec inside ObjectsDatabase.Run, then calls one
 * read-only list factory or facility getter and checks the order, contents or flags that come
 * back. The facility tests look the facility up by its OrganizationId (2), so tblOrganization and
 * tblAssistedLivingCenter rows are both inserted and share one GUID. The offline test builds an
 * OfflineMonitor and an OfflineProxy without running their constructors and wires them through
 * private fields by reflection. A RealProxy then answers the upload cache's calls, so
 * TreatmentResultList.GetBasic can merge cached results with the database's.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Runtime.Serialization;
using DortaRex.GalsaNex.Core.Offline;
using DortaRex.GalsaNex.Core.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Offline;
using DortaRex.GalsaNex.Objects.Offline.UploadCache;
using DortaRex.GalsaNex.Objects.Business;
using DortaRex.GalsaNex.Objects.Business.Base;
using DortaRex.GalsaNex.Objects.ReadOnly;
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
                // The list sorts by the order set (SortOrder, the SeqNo) and then a column that no class maps.
                Guid alc = Guid.NewGuid(), other = Guid.NewGuid();
                // Every row is a facility method (IsPharmacy 0, CustomMedDestructionMethod), and
                // only GUID, facility, title, SeqNo and the last sort column vary between calls.
                const string insert = "INSERT INTO tblMedDestructionMethod (GUID, Version, MedDestructionMethodType, IsPharmacy, AssistedLivingCenterGUID, MedDestructionMethod, SeqNo, MedDestructionMethodSysVal) VALUES (@p0, 1, 'CustomMedDestructionMethod', 0, @p1, @p2, @p3, @p4)";
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), alc, "Returned to pharmacy", 2, "B");
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), alc, "Flushed", 1, "Z");
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), alc, "Incinerated", 2, "A");
                // This row belongs to another facility and must be left out of the list for alc,
                // whatever its SeqNo or sort value.
                ObjectsDatabase.Exec(insert, Guid.NewGuid(), other, "Other facility's", 0, "A");

                var list = DispositionMethodList.Get(alc);

                // Trace: Flushed has SeqNo 1 and comes first; Incinerated and Returned to pharmacy
                // tie on SeqNo 2 and are split by the last column, A before B; the final entry
                // matches no inserted row.
                Assert.Equal(new[] { "Flushed", "Incinerated", "Returned to pharmacy", "-Inventory Adjustment -" },
                    list.Select(m => m.MedDestructionMethod).ToArray());
                // The appended last entry is not a table row, so it carries Guid.Empty as its Id.
                Assert.Equal(Guid.Empty, list.Last().Id);
                Assert.True(list.IsReadOnly);
            });
        }

        [Fact]
        public void InterventionsAndSideEffectsOfAFacilityComeInTheirOrder()
        {
            ObjectsDatabase.Run(() =>
            {
                // Admin > Settings > Interventions and Side Effects: the lists sort by a column of their table.
                Guid alc = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, IsActive, OrganizationClassType) VALUES (@p0, 'Maple House', 2, 1, 'AssistedLivingCenter')", alc);
                ObjectsDatabase.Exec("INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId) VALUES (@p0, 'Maple House', 1)", alc);
                // @p2 fills both Description and Code, so each intervention's code equals its
                // text.
                const string intervention = "INSERT INTO tblBehaviorIntervention (GUID, AssistedLivingCenterGUID, Description, Code, Category, IsMed, Prompt, Number, Version) VALUES (@p0, @p1, @p2, @p2, @p3, 0, 0, 0, 1)";
                ObjectsDatabase.Exec(intervention, Guid.NewGuid(), alc, "Redirect", "Verbal");
                // The expected Walk-before-Redirect order is neither insertion order nor
                // Description's alphabetical order; it agrees with Category ascending (Activity
                // before Verbal).
                ObjectsDatabase.Exec(intervention, Guid.NewGuid(), alc, "Walk", "Activity");
                const string sideEffect = "INSERT INTO tblSideEffect (GUID, AssistedLivingCenterGUID, Description, Number, Version) VALUES (@p0, @p1, @p2, @p3, 1)";
                ObjectsDatabase.Exec(sideEffect, Guid.NewGuid(), alc, "Drowsiness", 2);
                // Nausea is inserted last with Number 1 and is expected first, so the expected
                // order agrees with Number ascending and not with insertion or Description.
                ObjectsDatabase.Exec(sideEffect, Guid.NewGuid(), alc, "Nausea", 1);

                var facility = OrganizationBase.Get<AssistedLivingCenter>(2);

                Assert.Equal(new[] { "Walk", "Redirect" }, facility.GetInterventions().Select(i => i.Description).ToArray());
                Assert.Equal(new[] { "Nausea", "Drowsiness" }, facility.GetSideEffects().Select(e => e.Description).ToArray());
            });
        }
        [Fact]
        public void NdcsOfTwoDrugsWithDifferentGpisAreNotTheSameGpi()
        {
            ObjectsDatabase.Run(() =>
            {
                const string drug = "INSERT INTO QM_DrugId (DispensableDrugId, Name, GPI) VALUES (@p0, @p1, @p2)";
                // Drugs 1 and 2 share one GPI under different names; drug 3 has another GPI.
                ObjectsDatabase.Exec(drug, 1, "Lisinopril 10 MG", "36100030000310");
                ObjectsDatabase.Exec(drug, 2, "Zestril 10 MG", "36100030000310");
                ObjectsDatabase.Exec(drug, 3, "Metformin 500 MG", "27250050000310");
                const string ndc = "INSERT INTO DrugNDC_View (Drug_descriptor_id, NDC) VALUES (@p0, @p1)";
                ObjectsDatabase.Exec(ndc, 1, "00093111001");
                ObjectsDatabase.Exec(ndc, 2, "00310013090");
                // 00093104801 shares its first five digits with 00093111001 but belongs to drug 3,
                // so a match must come from the linked drugs' GPIs and not from the NDC text.
                ObjectsDatabase.Exec(ndc, 3, "00093104801");

                // The two NDCs differ from the first digits on, yet each leads to a drug with GPI
                // 36100030000310, so they count as the same GPI.
                Assert.True(DrugIdentifierList.IsSameGpi("00093111001", "00310013090"));
                Assert.False(DrugIdentifierList.IsSameGpi("00093111001", "00093104801"));
            });
        }

        /// <summary>Drug classes show by their key/value title: a top-level class, or one whose parent is missing, by its own (blank before).</summary>
        [Fact]
        public void DrugClassesShowTheirTitleWithTheirParents()
        {
            ObjectsDatabase.Run(() =>
            {
                const string drugClass = "INSERT INTO tblDrugCategoryName (Id, ParentId, DisplayText) VALUES (@p0, @p1, @p2)";
                ObjectsDatabase.Exec(drugClass, 1, null, "Heart");
                ObjectsDatabase.Exec(drugClass, 2, 1, "Cardiac");
                // ParentId 99 names no row, which gives the case of a class whose parent is
                // missing.
                ObjectsDatabase.Exec(drugClass, 3, 99, "Orphan");

                // The titles are sorted here, so the check does not depend on the order Get
                // returns.
                Assert.Equal(new[] { "Heart", "Heart - Cardiac", "Orphan" }, DrugClassList.Get().Select(c => c.DisplayTitle).OrderBy(t => t).ToArray());
            });
        }

        [Fact]
        public void ResidentWithABowelAlertAndAStockCheckHasOneCardWithBoth()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid alc = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, IsActive, OrganizationClassType) VALUES (@p0, 'Maple House', 2, 1, 'AssistedLivingCenter')", alc);
                // Bowel monitoring is on with a period of 48, and no bowel records are inserted
                // for the resident, yet the card is expected to carry a bowel alert.
                ObjectsDatabase.Exec("INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId, EnableBowelHealthMonitoring, BowelAlertPeriod) VALUES (@p0, 'Maple House', 1, 1, 48)", alc);
                // The patient is linked by AssistedLivingCenterId 2, the facility's OrganizationId
                // and not its GUID; StockCheckDaysCount 28 is the value the card must report.
                ObjectsDatabase.Exec("INSERT INTO tblPatient (PatientGUID, AssistedLivingCenterId, FName, LName, IsActive, StockCheckDaysCount) VALUES (@p0, 2, 'Rose', 'Hill', 'Y', 28)", Guid.NewGuid());

                var reminders = OrganizationBase.Get<AssistedLivingCenter>(2).GetReminders(DateTime.Now.AddHours(-1), DateTime.Now, false, false, true);
                // Assert.Single requires that the bowel alert and the stock check for one resident
                // fold into one card rather than two.
                var card = Assert.Single(PatientReminders.GetReminders(reminders.TriggeredReminders(), reminders));

                Assert.True(card.HaveBowelAlert);
                Assert.Equal(28, card.StockCheckDaysCount);
            });
        }

        [Fact]
        public void ReceivedMedFlagAddedByItsTitleJoinsTheList()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid alc = Guid.NewGuid();
                ObjectsDatabase.Exec("INSERT INTO tblOrganization (GUID, OrganizationName, OrganizationId, IsActive, OrganizationClassType) VALUES (@p0, 'Maple House', 2, 1, 'AssistedLivingCenter')", alc);
                ObjectsDatabase.Exec("INSERT INTO tblAssistedLivingCenter (AssistedLivingCenterGUID, Name, PharmacyId) VALUES (@p0, 'Maple House', 1)", alc);
                var flags = OrganizationBase.Get<AssistedLivingCenter>(2).GetReceivedMedFlags();

                // The flag that AddWithTitle returns must be the very instance the title indexer
                // then finds.
                Assert.Same(flags.AddWithTitle("Fridge"), flags["Fridge"]);
            });
        }

        /// <summary>
        /// Offline, the last body locations of a pass's orders (PickList) take from the results saved on this computer only
        /// those of the orders and the period asked for, not every cached result.
        /// </summary>
        [Fact]
        public void CachedOfflineResultsJoinOnlyTheListOfTheirOrderAndPeriod()
        {
            ObjectsDatabase.Run(() =>
            {
                Guid order = Guid.NewGuid();
                // cached[0] is within the window for the order; cached[1] is for the order but
                // five days old, before the window opened two days ago; cached[2] is in the window
                // but for another order.
                var cached = new[]
                {
                    new ResultData { GUID = Guid.NewGuid(), TreatmentGuid = order, AdministeredTime = DateTime.Now.AddHours(-1) },
                    new ResultData { GUID = Guid.NewGuid(), TreatmentGuid = order, AdministeredTime = DateTime.Now.AddDays(-5) },
                    new ResultData { GUID = Guid.NewGuid(), TreatmentGuid = Guid.NewGuid(), AdministeredTime = DateTime.Now.AddHours(-1) }
                };
                // GetUninitializedObject gives a monitor with every field at its default, so its
                // _proxy stays null until it is set below.
                object monitor = FormatterServices.GetUninitializedObject(typeof(OfflineMonitor));
                // The monitor is put into the static _currentMonitor first, so the next call runs
                // with a current monitor that has no proxy yet.
                typeof(OfflineMonitor).GetField("_currentMonitor", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, monitor);
                // Before its upload cache is ready (no proxy yet), the list is the database's alone.
                Assert.Empty(TreatmentResultList.GetBasic(new List<Guid> { order }, DateTime.Now.AddDays(-2), DateTime.Now.AddHours(1)));
                var proxy = (OfflineProxy)FormatterServices.GetUninitializedObject(typeof(OfflineProxy));
                // The transparent proxy routes every ISplitRepository call on UploadCache to
                // CachedItems.Invoke.
                proxy.UploadCache = (ISplitRepository)new CachedItems(cached).GetTransparentProxy();
                // From here on the current monitor's upload cache is CachedItems, so the same
                // query as above now also sees the cached rows.
                typeof(OfflineMonitor).GetField("_proxy", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(monitor, proxy);

                var results = TreatmentResultList.GetBasic(new List<Guid> { order }, DateTime.Now.AddDays(-2), DateTime.Now.AddHours(1));

                // No database rows were inserted, so the only result must be cached[0]; the other
                // two are dropped by period and by order.
                Assert.Equal(cached[0].GUID, Assert.Single(results).GUID);
            });
        }

        /// <summary>The results saved on this computer while offline, as its upload cache gives them.</summary>
        private class CachedItems : RealProxy
        {
            /// <summary>
            /// The array answers every call made through the proxy.
            /// </summary>
            private readonly ResultData[] _items;

            public CachedItems(ResultData[] items) : base(typeof(ISplitRepository))
            {
                _items = items;
            }

            /// <summary>
            /// Any method called on the proxy, whatever its name or arguments, is answered with the
            /// same array.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                // The ReturnMessage has no out arguments and no call context and is tied to the
                // incoming call message.
                return new ReturnMessage(_items, null, 0, null, (IMethodCallMessage)msg);
            }
        }
    }
}
