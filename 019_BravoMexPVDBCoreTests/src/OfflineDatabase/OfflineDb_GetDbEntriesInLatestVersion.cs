/*
 * Checks that the offline database's GetDbEntriesInLatestVersion returns the expected
 * latest-version entries for companies, several product types and three tariff kinds. Each test
 * builds one expected list per exclude flag and passes them, with a reference date, to
 * TestWithDifferentFlags. That method loops over every ExcludeFlags value and runs seven include,
 * order and misc flag combinations through Test. Test opens database access for the date, queries,
 * applies the same flags to clones of the expected list, then compares counts and deep-compares
 * each entry. Database access and the Comparer come from OfflineDbTestBase.
 */
using System;
using System.Linq;
using Moq;
using NUnit.Framework;
using BravoMex.PV.DB.Core.OfflineDb;
using BravoMex.PV.DB.Core.Tests.MockFramework;
using BravoMex.PV.Models;
using static BravoMex.PV.ProjectModel.Enums.DatabaseAccessFlags;
using System.Collections.Generic;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    /// <summary>
    /// The fixture has no state of its own, and each Test call opens a fresh database access from
    /// the base class.
    /// </summary>
    [TestFixture]
    public class OfflineDb_GetDbEntriesInLatestVersion : OfflineDbTestBase
    {
        /// <summary>
        /// Maps four exclude flags to the entries expected when that flag is passed. The map needs
        /// a key for every ExcludeFlags value, because TestWithDifferentFlags looks up each value
        /// with the indexer, and a missing key throws KeyNotFoundException.
        /// </summary>
        private Dictionary<ExcludeFlags, List<T>> SetUpExpectedDbEntries<T>(
            List<T> none, List<T> unavailable, List<T> moduleIntegrated, List<T> noneModuleIntegrated) where T : DbEntry, new()
        {
            // The same list instance may sit under several keys, since the lists are only read.
            return new Dictionary<ExcludeFlags, List<T>>()
            {
                {ExcludeFlags.None, none},
                {ExcludeFlags.Unavailable, unavailable},
                {ExcludeFlags.ModuleIntegrated, moduleIntegrated},
                {ExcludeFlags.NoneModuleIntegrated, noneModuleIntegrated},
            };
        }

        /// <summary>
        /// Takes the expected entries as a whole and lets the exclude flag decide which list
        /// applies. Include, order and misc flags are left to CloneAndApplyFlags inside Test.
        /// </summary>
        private void TestWithDifferentFlags<T>(DateTime dateTime, Dictionary<ExcludeFlags, List<T>> expectedProductsDictionary) where T : PV.Models.DbEntry, new()
        {
            // Enum.GetValues yields every declared ExcludeFlags value, so adding an enum member
            // makes every test here need a matching dictionary entry.
            foreach (ExcludeFlags arg in Enum.GetValues(typeof(ExcludeFlags)))
            {
                TestWithDifferentFlags(dateTime, arg, expectedProductsDictionary);
            }
        }

        /// <summary>
        /// The expected list depends only on the exclude flag. The seven calls below vary the other
        /// three flag kinds against that same base list.
        /// </summary>
        private void TestWithDifferentFlags<T>(DateTime dateTime, ExcludeFlags excludeFlags, Dictionary<ExcludeFlags, List<T>> expectedProductsDictionary) where T : PV.Models.DbEntry, new()
        {
            // Throws KeyNotFoundException if the dictionary lacks this exclude flag.
            var expectedWithThisExcludeFlag = expectedProductsDictionary[excludeFlags];

            // Baseline call with no include, order or misc flags.
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.None, excludeFlags,OrderFlags.None,MiscFlags.None);
            // Pairs the First10 include and misc flags with alphabetical ordering in one call.
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.First10, excludeFlags,OrderFlags.Alphabetical,MiscFlags.First10);
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.Demo, excludeFlags,OrderFlags.OnlyDemo,MiscFlags.None);
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.Unavailable, excludeFlags, OrderFlags.InvertedOrder, MiscFlags.None);
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.ModuleIntegrated, excludeFlags, OrderFlags.None, MiscFlags.None);
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.NoneModuleIntegrated, excludeFlags, OrderFlags.None, MiscFlags.None);
            Test(dateTime, expectedWithThisExcludeFlag, IncludeFlags.All, excludeFlags, OrderFlags.None, MiscFlags.None);
        }

        private void Test<T>(
            DateTime dateTime, 
            List<T> expected, 
            IncludeFlags includeFlags,
            ExcludeFlags excludeFlags, 
            OrderFlags orderFlags,
            MiscFlags miscFlags) where T : PV.Models.DbEntry, new()
        {
            // Each call gets its own access built for the given reference date, which decides
            // which versions count as latest.
            var offlineDatabaseAccess = GetOfflineDatabaseAccess(dateTime);

            var entries = offlineDatabaseAccess.GetDbEntriesInLatestVersion<T>(
                        includeFlags: includeFlags, 
                        excludeFlags: excludeFlags,
                        orderFlags: orderFlags,
                        miscFlags:miscFlags);

            // Builds the expected result by applying the include, misc and order flags to clones
            // of the expected entries. The listed entries themselves stay unchanged for the next
            // flag combination.
            var expectedClones = DbCompareHelperDbEntryExtension.CloneAndApplyFlags(expected, includeFlags, miscFlags,orderFlags);

            // The count check catches extra returned entries, which the loop below would not
            // notice.
            Assert.AreEqual(expectedClones.Count, entries.Count);

            // Matching is by Id and Version, so the positions of entries in the returned list are
            // not compared here.
            foreach (var expectedClone in expectedClones)
            {
                // First throws InvalidOperationException when no returned entry has this Id and
                // Version, which fails the test.
                var entry = entries.First(x => x.Id == expectedClone.Id && x.Version == expectedClone.Version);
                // Field-by-field comparison of the expected clone with the returned entry.
                Comparer.DeepCompare(expectedClone, entry);
            }
        }

        /// <summary>
        /// All three companies are expected under every exclude flag, so excluding unavailable or
        /// module-integrated entries must not drop any of them.
        /// </summary>
        [Test]
        public void ShouldReturnCompanyInLatestVersion()
        {
            // Together with comp1_v2, the company with Company1 in its name is expected in version
            // 2 at the 2018 date.
            var comp_v1 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            var comp1_v2 = OfflineDbEntries.Company_Company1v2_13e4a222;
            var comp2_v1 = OfflineDbEntries.Company_Company2v1_6b848bf3;
            var newestCompanies = new List<PV.Models.Company> { comp_v1, comp1_v2, comp2_v1 };

            var dictionary = SetUpExpectedDbEntries(
                none: newestCompanies,
                unavailable: newestCompanies,
                moduleIntegrated: newestCompanies,
                noneModuleIntegrated: newestCompanies);

            // Runs every exclude flag with the seven flag combinations each.
            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnBatteryInLatestVersion()
        {
            // Battery 1 is dropped when unavailable entries are excluded. Battery 2 stays in every
            // list.
            var bat1 = OfflineDbEntries.Battery_Batterie1v1_eadff1b2;
            var bat2 = OfflineDbEntries.Battery_Batterie2v1_4dbeb1f5;
            // The expected battery 2 carries the version 1 company record, and the deep compare
            // checks it against the returned entry's company.
            bat2.Company = OfflineDbEntries.Company_Company1v1_13e4a222;

            // Under the Unavailable exclude flag only the single-entry list is expected.
            var all = new List<PV.Models.ProductsBattery>() {bat1, bat2};
            var modIntegrated = new List<PV.Models.ProductsBattery> { bat2 };

            var dictionary = SetUpExpectedDbEntries(
                none: all,
                unavailable: modIntegrated,
                moduleIntegrated: all,
                noneModuleIntegrated: all);

            // The 2017 date sets which versions the database treats as latest for this test.
            TestWithDifferentFlags(new DateTime(2017,1,1), dictionary);
        }

        [Test]
        public void ShouldReturnBatteryInverterInLatestVersion()
        {
            var entry1 = OfflineDbEntries.BatteryInverter_BatteryInverter1v1_9ef320fb;
            // Like the battery test, the first inverter's expected company is the version 1
            // company record.
            entry1.Company = OfflineDbEntries.Company_Company1v1_13e4a222;
            var entry2 = OfflineDbEntries.BatteryInverter_BatteryInverter3v1_571dbf10;
            var newest = new List<PV.Models.ProductsBatteryInverterOffgrid> { entry1, entry2 };
            // Only the third inverter is expected once unavailable entries are excluded.
            var modIntegrated = new List<PV.Models.ProductsBatteryInverterOffgrid> {entry2};

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: modIntegrated,
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2017, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnBatterySystemInLatestVersion()
        {
            // At the 2018 date the version 1 record of battery system 1 is the latest. Excluding
            // unavailable entries is expected to return nothing.
            var entry1v2 = OfflineDbEntries.BatterySystem_BatterySystem1v1_9f328699;
            var newestV2 = new List<PV.Models.ProductsBatterySystemOngrid> { entry1v2 };
            // An empty expected list makes Test require zero returned entries for the Unavailable
            // exclude flag.
            var emptyList = new List<PV.Models.ProductsBatterySystemOngrid>();
            var dictionary = SetUpExpectedDbEntries(
                none: newestV2,
                unavailable: emptyList,
                moduleIntegrated: newestV2,
                noneModuleIntegrated: newestV2);

            // First pass, at 2018.
            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);

            // Second pass: at 2019 the version 2 record becomes the latest and is expected under
            // every exclude flag, including Unavailable.
            var entry1v3 = OfflineDbEntries.BatterySystem_BatterySystem1v2_9f328699;
            // The same list object is cleared and refilled. The first dictionary has already been
            // fully used, so reusing it is harmless.
            newestV2.Clear();
            newestV2.Add(entry1v3);

            dictionary = SetUpExpectedDbEntries(
                none: newestV2,
                unavailable: newestV2,
                moduleIntegrated: newestV2,
                noneModuleIntegrated: newestV2);

            // Second pass, at 2019.
            TestWithDifferentFlags(new DateTime(2019, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnCarAndStationInLatestVersion()
        {
            var entry1 = OfflineDbEntries.CarAndStation_ECar1v1_6937ef41;
            var newest = OfflineDbEntries.CarAndStation_ECar2v2_7a6a2e93;
            var newestList = new List<PV.Models.ProductsCarAndStation> { entry1, newest };
            // Excluding unavailable entries leaves only the second car and station entry.
            var newestListAvailable = new List<PV.Models.ProductsCarAndStation> { newest };

            var dictionary = SetUpExpectedDbEntries(
                none: newestList,
                unavailable: newestListAvailable,
                moduleIntegrated: newestList,
                noneModuleIntegrated: newestList);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnGeneratorInLatestVersion()
        {
            var entry1v1 = OfflineDbEntries.Generator_Generator1v1_2edaa49a;
            // The first generator's expected company is set to the version 1 record of company 2.
            entry1v1.Company = OfflineDbEntries.Company_Company2v1_6b848bf3;
            var entry2 = OfflineDbEntries.Generator_Generator2v1_4547dc78;
            var entry3v1 = OfflineDbEntries.Generator_Generator3v1_d3aa0296;
            var entry4 = OfflineDbEntries.Generator_Generator4v2_a254102f;

            var newest = new List<PV.Models.ProductsGenerator> { entry1v1, entry2, entry3v1, entry4 };
            // Generator 1 is expected to be missing only when unavailable entries are excluded.
            var newestExceptFirst = new List<PV.Models.ProductsGenerator> { entry2, entry3v1, entry4 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: newestExceptFirst,
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnPowerOptimizerInLatestVersion()
        {
            // Power optimizer 1 has version 1 and version 3 records here. Which one is expected as
            // latest depends on the exclude flag.
            var entry1v2 = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v3_329156ad;
            var entry1v1 = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1_329156ad;
            var entry2 = OfflineDbEntries.PowerOptimizer_PowerOptimizer2v1_4f328697;

            // With no exclusion, the version 3 record of optimizer 1 and optimizer 2 are expected.
            var newest = new List<PV.Models.ProductsPowerOptimizer> { entry1v2, entry2 };
            // Excluding module-integrated entries expects the version 1 record of optimizer 1 in
            // place of version 3, alongside optimizer 2.
            var newestExceptFirst = new List<PV.Models.ProductsPowerOptimizer> { entry1v1, entry2 };
            // Excluding entries that are not module-integrated leaves only the version 3 record of
            // optimizer 1.
            var activeList = new List<PV.Models.ProductsPowerOptimizer> { entry1v2 };
            // Excluding unavailable entries leaves only the version 1 record of optimizer 1.
            var activeListExceptFirst = new List<PV.Models.ProductsPowerOptimizer> { entry1v1 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: activeListExceptFirst,
                moduleIntegrated: newestExceptFirst,
                noneModuleIntegrated: activeList);

            // The only test here that uses different lists for all four exclude flags.
            TestWithDifferentFlags(new DateTime(2019, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnInverterInLatestVersion()
        {
            var entry1 = OfflineDbEntries.Inverter_Inverter1v1_1d562d38;
            var entry2v1 = OfflineDbEntries.Inverter_Inverter2v2_2d562d38;
            var entry3v1 = OfflineDbEntries.Inverter_Inverter3v1_b513898a;

            // All three inverters are expected unless unavailable entries are excluded, which
            // drops the first.
            var newest = new List<PV.Models.ProductsPVInverter> { entry1, entry2v1, entry3v1 };
            //Entry 2 because version 2
            var newestAvailable = new List<PV.Models.ProductsPVInverter> { entry2v1, entry3v1 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: newestAvailable,
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnPVModuleInLatestVersion()
        {
            var entry02 = OfflineDbEntries.PVModule_145WpCIS_229d1645;
            var entry1v2 = OfflineDbEntries.PVModule_PVModule1v2_329d1677;
            var entry2v1 = OfflineDbEntries.PVModule_PVModule2v1_336d1677;

            // Listed order does not matter to Test, which matches entries by Id and Version.
            var newest = new List<PV.Models.ProductsPVModule> { entry2v1, entry1v2, entry02 };
            // Excluding unavailable entries drops PV module 2 and keeps the other two.
            var newestOnlyWith02Sorting = new List<PV.Models.ProductsPVModule> { entry1v2, entry02 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: newestOnlyWith02Sorting,
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnNetMeteringTariffInLatestVersion()
        {
            var entry1v1 = OfflineDbEntries.Tariff_NetMetering1_f8a81d7b;
            // The first net metering tariff's expected company is the version 1 record of company
            // 1.
            entry1v1.Company = OfflineDbEntries.Company_Company1v1_13e4a222;
            var entry2v1 = OfflineDbEntries.Tariff_NetMetering2_d93962ba;

            var newest = new List<NetMeteringTariff> { entry1v1, entry2v1 };
            // Only the second tariff is expected when unavailable entries are excluded.
            var newestEntry2 = new List<NetMeteringTariff> { entry2v1 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: newestEntry2,
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2017, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnProductionTariffInLatestVersion()
        {
            var entry = OfflineDbEntries.Tariff_FeedIn1_408b6474;
            // Unlike the other tariff tests, the first feed-in tariff is the one kept when
            // unavailable entries are excluded.
            var newest = new List<ProductionTariff> { entry, OfflineDbEntries.Tariff_FeedIn2_a34ce473 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: new List<ProductionTariff> { entry },
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }

        [Test]
        public void ShouldReturnDemandTariffInLatestVersion()
        {
            var entry = OfflineDbEntries.Tariff_Demand1_408b6474;
            var entry2 = OfflineDbEntries.Tariff_Demand2_d8c1b56b;
            // Excluding unavailable entries keeps only the second demand tariff.
            var newest = new List<DemandTariff> { entry, entry2 };

            var dictionary = SetUpExpectedDbEntries(
                none: newest,
                unavailable: new List<DemandTariff> { entry2 },
                moduleIntegrated: newest,
                noneModuleIntegrated: newest);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dictionary);
        }
    }
}
