/*
 * Checks GetDbEntryInAllVersions against the shared offline test database. For each entry kind, a
 * maintenance end date and an expected entry, it asserts how many versions come back and that the
 * highest version matches the expected entry. Each expectation is repeated over eight combinations
 * of include and misc flags. Every single check builds its own OfflineDatabaseAccess through the
 * base class, so the date, moved one hour forward, decides which versions are visible.
 */
using System;
using System.Linq;
using NUnit.Framework;
using BravoMex.PV.DB.Core.OfflineDatabase;
using BravoMex.PV.Models;
using BravoMex.PV.ProjectModel.Enums;

// ReSharper disable once CheckNamespace
namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetDbEntryInAllVersion : OfflineDbTestBase
    {
        /// <summary>
        /// Runs DeepClone with no misc flag and then with OnlyAvailable, then ProductType,
        /// Programs, UserFiles, Company, Subentries and IncludeAll, each with no misc flag; the
        /// same count is expected for all eight.
        /// </summary>
        private void Test_WithFilter<T>(DateTime dateTime, T expected, int expectedCount)
            where T : DbEntry, new()
        {
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.DeepClone,
                DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.DeepClone,
                DatabaseAccessFlags.MiscFlags.OnlyAvailable);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.ProductType,
                DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.Programs, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.UserFiles, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.Company, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.Subentries, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, expectedCount, DatabaseAccessFlags.IncludeFlags.IncludeAll, DatabaseAccessFlags.MiscFlags.None);
        }

        private void Test<T>(DateTime dateTime, T expected, int expectedCount,
            DatabaseAccessFlags.IncludeFlags includeFlags, DatabaseAccessFlags.MiscFlags miscFlags)
            where T : DbEntry, new()
        {
            // The lookup uses the expected entry's Id, so the list holds the versions of that one
            // record that are visible at this cutoff.
            var result = GetOfflineDatabaseAccess(dateTime).GetDbEntryInAllVersions<T>(expected.Id, includeFlags, miscFlags);

            // The newest version is taken before the count is asserted, so an empty result makes
            // First throw before the assertion runs.
            var latest = result.OrderByDescending(x => x.Version).First();

            Assert.AreEqual(expectedCount, result.Count);
            // The expected entry is cloned with the same flags, so both sides passed to
            // DeepCompare reflect those flags.
            var clone = expected.CloneAndApplyFlags(includeFlags, miscFlags);
            Comparer.DeepCompare(clone, latest);
        }

        [Test]
        public void ShouldReturnCompanyInAllVersions()
        {
            // At the earlier cutoff one version is expected; at the later cutoff two are expected,
            // and the highest must match Company_Company2v3.
            Test_WithFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Company_Company2v1, 1);
            Test_WithFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Company_Company2v1, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Company_Company2v3, 2);
            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Company_Company2v3, 2);
        }

        [Test]
        public void ShouldReturnBatteryInAllVersions()
        {
            Test_WithFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Battery_Batterie1v1, 1);

            // At the later cutoff three versions of this battery are expected, and the highest
            // must match Battery_Batterie2v3.
            Test_WithFilter(new DateTime(2020, 1, 1), OfflineDbEntries.Battery_Batterie2v3, 3);
        }

        [Test]
        public void ShouldReturnBatteryInverterInAllVersions()
        {
            var expected = OfflineDbEntries.BatteryInverter_BatteryInverter1v1;
            Test_WithFilter(new DateTime(2019, 1, 1), expected, 1);
            // The expected entry's Company is replaced before the earlier-cutoff run, so that run
            // expects Company_Company1v1 on the returned inverter; the first run compared the
            // entry as it was.
            expected.Company = OfflineDbEntries.Company_Company1v1;
            Test_WithFilter(new DateTime(2017, 1, 1), expected, 1);
        }

        [Test]
        public void ShouldReturnBatterySystemInAllVersions()
        {
            Test_WithFilter(new DateTime(2018, 1, 1), OfflineDbEntries.BatterySystem_BatterySystem1v1, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.BatterySystem_BatterySystem1v2, 2);
        }

        [Test]
        public void ShouldReturnCarAndStationInAllVersions()
        {
            Test_WithFilter(new DateTime(2018, 1, 1), OfflineDbEntries.CarAndStation_ECar1v1, 1);

            // Same cutoff but a different record, so the count and the latest version follow that
            // record's Id, not just the date.
            Test_WithFilter(new DateTime(2018, 1, 1), OfflineDbEntries.CarAndStation_ECar2v2, 2);
        }

        [Test]
        public void ShouldReturnGeneratorInAllVersions()
        {
            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Generator_Generator3v2, 2);

            // The earlier cutoff is checked after the later one; each check builds its own access
            // object, so no state carries over between them.
            Test_WithFilter(new DateTime(2018, 1, 1), OfflineDbEntries.Generator_Generator4v2, 2);
        }

        [Test]
        public void ShouldReturnPowerOptimizerInAllVersions()
        {
            Test_WithFilter(new DateTime(2017, 1, 1), OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.PowerOptimizer_PowerOptimizer1v3, 2);
        }

        [Test]
        public void ShouldReturnInverterInAllVersions()
        {
            Test_WithFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Inverter_Inverter1v1, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Inverter_Inverter3v5, 2);
        }

        [Test]
        public void ShouldReturnPVModuleInAllVersions()
        {
            Test_WithFilter(new DateTime(2018, 1, 1), OfflineDbEntries.PVModule_PVModule2v1, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.PVModule_PVModule2v3, 2);
        }

        [Test]
        public void ShouldReturnTariffInAllVersions()
        {
            // Each of the three tariff kinds is expected to have a single version at this cutoff.
            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Tariff_Demand3, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Tariff_FeedIn2, 1);

            Test_WithFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Tariff_NetMetering2, 1);
        }
    }
}
