/*
 * Fetches known offline entries one at a time through GetDbEntry and checks them field by field
 * against the fixtures in OfflineDbEntries. Each test hands fixtures to
 * TestIfDbEntryIsCorrectAndComplete_WithAllFilter, which repeats the lookup under three pairs of
 * include and misc flags. For each pair, TestIfDbEntryIsCorrectAndComplete asks for the entry by
 * the fixture's own Id and Version. It runs the fixture through CloneAndApplyFlags with the same
 * flags and deep-compares the two. A fixture has to agree with the database under every one of the
 * three pairs.
 */
using NUnit.Framework;
using System;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetDbEntry : OfflineDbTestBase
    {
        /// <summary>
        /// Each call after the first changes only one flag group from the baseline of
        /// IncludeNothing and MiscNothing. A failure in the second call therefore points at the
        /// misc handling, and one in the third at the include handling.
        /// </summary>
        private void TestIfDbEntryIsCorrectAndComplete_WithAllFilter<T>(T expected) where T : DbEntry, new()
        {
            TestIfDbEntryIsCorrectAndComplete(
                expected,
                ProjectModel.Enums.DatabaseAccessFlags.IncludeFlags.IncludeNothing,
                ProjectModel.Enums.DatabaseAccessFlags.MiscFlags.MiscNothing);

            // Id and Version are still given explicitly, so the same fixture is expected to come
            // back whether or not DontUseLatestDbVersions is set.
            TestIfDbEntryIsCorrectAndComplete(
                expected,
                ProjectModel.Enums.DatabaseAccessFlags.IncludeFlags.IncludeNothing,
                ProjectModel.Enums.DatabaseAccessFlags.MiscFlags.DontUseLatestDbVersions);

            // With IncludeAll, the fixture filtered by CloneAndApplyFlags must still equal the
            // fetched entry. Whatever this flag brings into the result therefore has to be present
            // in the fixture as well.
            TestIfDbEntryIsCorrectAndComplete(
                expected,
                ProjectModel.Enums.DatabaseAccessFlags.IncludeFlags.IncludeAll,
                ProjectModel.Enums.DatabaseAccessFlags.MiscFlags.MiscNothing);
        }

        /// <summary>
        /// Handles one flag pair. The lookup key is taken from the fixture itself, so a fixture
        /// with a wrong Id or Version fails here even if the stored data is right.
        /// </summary>
        private void TestIfDbEntryIsCorrectAndComplete<T>(T expected, ProjectModel.Enums.DatabaseAccessFlags.IncludeFlags includeFlags, ProjectModel.Enums.DatabaseAccessFlags.MiscFlags miscFlags) where T : DbEntry, new()
        {
            var actual = OfflineDatabaseAccess.GetDbEntry<T>(expected.Id, expected.Version, includeFlags, miscFlags);

            // The expectation goes through the same include and misc flags as the query. Both
            // sides of DeepCompare are then shaped by the same settings, instead of the raw
            // fixture being compared with a filtered result.
            var expectedFiltered = expected.CloneAndApplyFlags(includeFlags, miscFlags);

            Comparer.DeepCompare(expectedFiltered, actual);
        }

        [Test]
        public void ShouldReturnCorrectCompany()
        {
            // T is inferred from each fixture's declared type, so the fixture alone decides which
            // type GetDbEntry<T> is asked for. Adding a fixture takes one more line of this form.
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Company_Examplev1_9f5dd392);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Company_Company1v2_13e4a222);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Company_Company2v3_6b848bf3);
        }

        [Test]
        public void ShouldReturnCorrectBattery()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Battery_Batterie1v1_eadff1b2);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Battery_Batterie2v1_4dbeb1f5);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Battery_Batterie3v7_80a5454a);
            // Batterie2v1 and Batterie2v2 differ only in the version part of their names. Each is
            // fetched with its own fixture's Version, so each must come back with its own content.
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Battery_Batterie2v2_4dbeb1f5);
        }

        [Test]
        public void ShouldReturnCorrectBatteryInverter()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.BatteryInverter_BatteryInverter3v1_571dbf10);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.BatteryInverter_BatteryInverter2v1_afbc3cc6);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.BatteryInverter_BatteryInverter1v1_9ef320fb);
        }

        [Test]
        public void ShouldReturnCorrectBatterySystem()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.BatterySystem_BatterySystem1v2_9f328699);
            // Version 2 is checked before version 1 here. Every lookup carries its own Id and
            // Version, so the order of calls in a test does not change what each one is asked for.
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.BatterySystem_BatterySystem1v1_9f328699);
        }

        [Test]
        public void ShouldReturnCorrectCarAndStation()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.CarAndStation_ECar1v1_6937ef41);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.CarAndStation_ECar2v1_7a6a2e93);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.CarAndStation_ECar2v2_7a6a2e93);
        }

        [Test]
        public void ShouldReturnCorrectGenerator()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Generator_Generator1v1_2edaa49a);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Generator_Generator2v1_4547dc78);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Generator_Generator3v2_d3aa0296);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Generator_Generator4v3_a254102f);
        }

        [Test]
        public void ShouldReturnCorrectPowerOptimizer()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1_329156ad);
            // The v1 and v3 fixtures of the same optimizer are both checked, so a version other
            // than the lowest must be reachable by its number.
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PowerOptimizer_PowerOptimizer1v3_329156ad);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PowerOptimizer_PowerOptimizer2v1_4f328697);
        }

        [Test]
        public void ShouldReturnCorrectInverter()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Inverter_Inverter1v1_1d562d38);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Inverter_Inverter2v1_2d562d38);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Inverter_Inverter3v5_b513898a);
        }

        [Test]
        public void ShouldReturnCorrectPVModule()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PVModule_145WpCIS_229d1645);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PVModule_PVModule1v1_329d1677);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PVModule_PVModule1v2_329d1677);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PVModule_PVModule2v1_336d1677);
            // The last PVModule fixture pairs with PVModule2v1 above, so two versions of a second
            // module are checked as well.
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.PVModule_PVModule2v3_336d1677);
        }

        [Test]
        public void ShouldReturnCorrectDemandTariff()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_Demand1_408b6474);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_Demand2_d8c1b56b);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_Demand3_cc9de915);
        }

        [Test]
        public void ShouldReturnCorrectNetMeteringTariff()
        {
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_NetMetering1_f8a81d7b);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_NetMetering2_d93962ba);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_NetMetering3_25d3a5d3);
        }

        [Test]
        public void ShouldReturnCorrectProductionTariff()
        {
            // These fixtures are declared with the type counted as ProductionTariff in the count
            // tests, so the same type is tested by both fixtures.
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_FeedIn1_408b6474);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_FeedIn2_a34ce473);
            TestIfDbEntryIsCorrectAndComplete_WithAllFilter(OfflineDbEntries.Tariff_FeedIn3_a34ce473);
        }
    }
}
