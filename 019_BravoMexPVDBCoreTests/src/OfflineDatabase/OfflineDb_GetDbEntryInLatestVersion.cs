/*
 * Checks GetDbEntryInLatestVersion against the shared offline test database. For a maintenance end
 * date and an expected entry, the single entry returned must deep-compare equal to the expected
 * one once both are put under the same flags. Each expectation runs over eight flag combinations,
 * each with a fresh OfflineDatabaseAccess from the base class, so the date alone decides which
 * version counts as latest.
 */
using System;
using NUnit.Framework;
using BravoMex.PV.DB.Core.OfflineDatabase;
using BravoMex.PV.Models;
using BravoMex.PV.ProjectModel.Enums;

// ReSharper disable once CheckNamespace
namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetDbEntryInLatestVersion : OfflineDbTestBase
    {
        /// <summary>
        /// The same eight combinations as the all-versions tests, in a different order: DeepClone
        /// with no misc flag and then with OnlyAvailable, then IncludeAll, ProductType, Programs,
        /// UserFiles, Subentries and Company, each with no misc flag.
        /// </summary>
        private void Test_AllFilter<T>(DateTime dateTime, T expected) where T : DbEntry, new()
        {
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.DeepClone, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.DeepClone, DatabaseAccessFlags.MiscFlags.OnlyAvailable);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.IncludeAll, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.ProductType, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.Programs, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.UserFiles, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.Subentries, DatabaseAccessFlags.MiscFlags.None);
            Test(dateTime, expected, DatabaseAccessFlags.IncludeFlags.Company, DatabaseAccessFlags.MiscFlags.None);
        }

        private void Test<T>(DateTime dateTime, T expected, DatabaseAccessFlags.IncludeFlags includeFlags,
            DatabaseAccessFlags.MiscFlags miscFlags) where T : DbEntry, new()
        {
            // Only one entry comes back, so there is no count to assert and no sorting by Version.
            var result = GetOfflineDatabaseAccess(dateTime).GetDbEntryInLatestVersion<T>(expected.Id, includeFlags, miscFlags);

            // The flags are applied to a clone of the expected entry, so both sides of DeepCompare
            // reflect them.
            var clone = expected.CloneAndApplyFlags(includeFlags, miscFlags);
            Comparer.DeepCompare(clone, result);
        }

        [Test]
        public void ShouldReturnCompanyInLatestVersion()
        {
            // The same Id yields Company_Company2v1 at the earlier cutoff and Company_Company2v3
            // at the later one, so the cutoff is what selects the version.
            Test_AllFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Company_Company2v1);
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Company_Company2v3);
        }

        [Test]
        public void ShouldReturnBatteryInLatestVersion()
        {
            Test_AllFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Battery_Batterie1v1);
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Battery_Batterie2v3);
        }

        [Test]
        public void ShouldReturnBatteryInverterInLatestVersion()
        {
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.BatteryInverter_BatteryInverter1v1);
        }

        [Test]
        public void ShouldReturnBatterySystemInLatestVersion()
        {
            Test_AllFilter(new DateTime(2018, 1, 1), OfflineDbEntries.BatterySystem_BatterySystem1v1);
        }

        [Test]
        public void ShouldReturnCarAndStationInLatestVersion()
        {
            // Two different records are checked at one cutoff, and each is matched by its own Id.
            Test_AllFilter(new DateTime(2018, 1, 1), OfflineDbEntries.CarAndStation_ECar2v2);
            Test_AllFilter(new DateTime(2018, 1, 1), OfflineDbEntries.CarAndStation_ECar1v1);
        }

        [Test]
        public void ShouldReturnGeneratorInLatestVersion()
        {
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Generator_Generator3v2);
            // The later cutoff is checked first; each call builds a new access object, so the
            // order carries no state.
            Test_AllFilter(new DateTime(2018, 1, 1), OfflineDbEntries.Generator_Generator4v2);
        }

        [Test]
        public void ShouldReturnPowerOptimizerInLatestVersion()
        {
            Test_AllFilter(new DateTime(2017, 1, 1), OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1);
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.PowerOptimizer_PowerOptimizer1v3);
        }

        [Test]
        public void ShouldReturnInverterInLatestVersion()
        {
            Test_AllFilter(new DateTime(2017, 1, 1), OfflineDbEntries.Inverter_Inverter1v1);
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Inverter_Inverter3v5);
        }

        [Test]
        public void ShouldReturnPVModuleInLatestVersion()
        {
            Test_AllFilter(new DateTime(2018, 1, 1), OfflineDbEntries.PVModule_PVModule2v1);
        }

        [Test]
        public void ShouldReturnTariffInLatestVersion()
        {
            // Each tariff kind is looked up by its own Id at the same cutoff.
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Tariff_NetMetering2);
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Tariff_Demand3);
            Test_AllFilter(new DateTime(2019, 1, 1), OfflineDbEntries.Tariff_FeedIn2);
        }
    }
}
