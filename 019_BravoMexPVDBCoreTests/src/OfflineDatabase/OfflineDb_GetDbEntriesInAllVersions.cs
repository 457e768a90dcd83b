/*
 * Verifies that the offline database returns companies, several product types and tariffs in all
 * their listed versions, each test at its own fixed date. Each test names its expected entries and
 * maps every ExcludeFlags value to the list that query should return. TestWithDifferentFlags walks
 * all ExcludeFlags values and, for each one, runs seven combinations of include, order and misc
 * flags through Test. Test queries the database with those flags and applies the same flags to the
 * expected list. It then requires an equal count and a deep match for every expected entry, looked
 * up by Id and Version.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using BravoMex.PV.Models;
using BravoMex.PV.ProjectModel.Enums.DatabaseAccessFlags;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetDbEntriesInAllVersions : OfflineDbTestBase
    {
        /// <summary>
        /// Keys the four expected lists by ExcludeFlags value in parameter order: none,
        /// unavailable, moduleIntegrated, noneModuleIntegrated. Swapping two arguments silently
        /// swaps two expectations. Most tests pass the same list instance for several keys, so
        /// those exclude flags share one expectation.
        /// </summary>
        private Dictionary<ExcludeFlags, List<T>> SetUpExpectedDbEntries<T>(List<T> none, List<T> unavailable, List<T> moduleIntegrated, List<T> noneModuleIntegrated) where T : DbEntry, new()
        {
            var flagsWithExpectedEntries = new Dictionary<ExcludeFlags, List<T>>
            {
                { ExcludeFlags.none, none },
                { ExcludeFlags.unavailable, unavailable },
                { ExcludeFlags.moduleIntegrated, moduleIntegrated },
                { ExcludeFlags.noneModuleIntegrated, noneModuleIntegrated },
            };

            return flagsWithExpectedEntries;
        }

        private void TestWithDifferentFlags<T>(DateTime dateTime, Dictionary<ExcludeFlags, List<T>> expectedDbEntriesDictionary) where T : DbEntry, new()
        {
            // Enum.GetValues yields each declared ExcludeFlags value, so the dictionary needs an
            // entry for every one. A value without an entry makes the indexer in the overload
            // below throw KeyNotFoundException, which fails the test.
            foreach (ExcludeFlags excludeFlags in Enum.GetValues(typeof(ExcludeFlags)))
                TestWithDifferentFlags(dateTime, excludeFlags, expectedDbEntriesDictionary);
        }

        private void TestWithDifferentFlags<T>(DateTime dateTime, ExcludeFlags excludeFlags, Dictionary<ExcludeFlags, List<T>> expectedDbEntriesDictionary) where T : DbEntry, new()
        {
            // The expected list depends only on the exclude flag. The include, order and misc
            // flags below vary around it, and Test adapts the expectation to them.
            var expectedEntries = expectedDbEntriesDictionary[excludeFlags];

            // Seven queries per exclude flag: one with no extra flags, then combinations covering
            // zero and NaN replacement, the three id orderings, the temperature-coefficient
            // modification and IncludeFlags.all.
            Test(dateTime, expectedEntries, IncludeFlags.none, excludeFlags, OrderFlags.none, MiscFlags.none);
            Test(dateTime, expectedEntries, IncludeFlags.ReplaceZerosWithAvgInSpecificCollections, excludeFlags, OrderFlags.idAscendingWithSubordinateIdAscending, MiscFlags.ApplyProductSpecificModificationToTemperatureCoefficients);
            Test(dateTime, expectedEntries, IncludeFlags.ChangeNaNToZeroBeforeApplyingFunctions, excludeFlags, OrderFlags.idDescendingWithSubordinateIdDescending, MiscFlags.none);
            Test(dateTime, expectedEntries, IncludeFlags.ReplaceZerosWithAvg, excludeFlags, OrderFlags.idAscendingWithSubordinateIdDescending, MiscFlags.none);
            Test(dateTime, expectedEntries, IncludeFlags.ReplaceZerosWithMin, excludeFlags, OrderFlags.none, MiscFlags.none);
            Test(dateTime, expectedEntries, IncludeFlags.ReplaceZerosWithMax, excludeFlags, OrderFlags.none, MiscFlags.none);
            Test(dateTime, expectedEntries, IncludeFlags.all, excludeFlags, OrderFlags.none, MiscFlags.none);
        }

        private void Test<T>(DateTime dateTime, List<T> expectedEntries, IncludeFlags includeFlags, ExcludeFlags excludeFlags, OrderFlags orderFlags, MiscFlags miscFlags) where T : DbEntry, new()
        {
            // The access object is obtained for dateTime and queried with its first two arguments
            // null, so the date and the four flag sets are the only inputs that vary.
            var dbEntries = GetOfflineDatabaseAccess(dateTime).GetDbEntriesInAllVersions<T>(null, null, includeFlags, excludeFlags, orderFlags, miscFlags);
            // The expected list goes through CloneAndApplyFlags with the same include, misc and
            // order flags as the query. The comparison is therefore against values as the query
            // should have transformed them, not against the raw fixtures. The exclude flag is not
            // passed, because it already chose which list is expected.
            var expectedDbEntries = expectedEntries.CloneAndApplyFlags(includeFlags, miscFlags, orderFlags);

            // Comparing counts first catches surplus entries in the result, which the lookup loop
            // cannot notice because it only searches for expected entries.
            Assert.AreEqual(expectedDbEntries.Count, dbEntries.Count);
            foreach (var expectedProduct in expectedDbEntries)
            {
                //if we fail in this step, probably we have a missing expected product in the test
                var actualProduct = dbEntries.First(x => x.Id == expectedProduct.Id && x.Version == expectedProduct.Version);
                // Matching on the Id and Version pair rather than position makes the check
                // independent of the result's order. First throws InvalidOperationException when
                // no entry matches the pair.
                Comparer.DeepCompare(expectedProduct, actualProduct);
            }
        }

        [Test]
        public void ShouldReturnCompanyInLatestVersion()
        {
            var company_Example_v1 = OfflineDbEntries.Company_Examplev1_9f5dd392;
            var company_Company1_v1 = OfflineDbEntries.Company_Company1v1_13e4a222;
            var company_Company1_v2 = OfflineDbEntries.Company_Company1v2_13e4a222;
            var company_Company2_v1 = OfflineDbEntries.Company_Company2v1_6b848bf3;

            // Companies use one list for all four exclude flags, so no exclude flag is expected to
            // drop a company here.
            var expectedDbEntriesIgnoringMinVersion = new List<Company> { company_Example_v1, company_Company1_v1, company_Company1_v2, company_Company2_v1 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnBatteryInLatestVersion()
        {
            var battery_Batterie1_v1 = OfflineDbEntries.Battery_Batterie1v1_eadff1b2;
            var battery_Batterie2_v1 = OfflineDbEntries.Battery_Batterie2v1_4dbeb1f5;
            var battery_Batterie2_v2 = OfflineDbEntries.Battery_Batterie2v2_4dbeb1f5;
            var battery_Batterie3_v7 = OfflineDbEntries.Battery_Batterie3v7_80a5454a;

            // The expected battery gets this company assigned so that the deep comparison expects
            // it attached to the returned entry.
            battery_Batterie3_v7.Company = OfflineDbEntries.Company_Company2v1_6b848bf3;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsBattery> { battery_Batterie1_v1, battery_Batterie2_v1, battery_Batterie2_v2, battery_Batterie3_v7 };
            // Batterie1_v1 is absent only from the list used for the unavailable flag. The other
            // three exclude flags expect all four entries.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsBattery> { battery_Batterie2_v1, battery_Batterie2_v2, battery_Batterie3_v7 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnBatteryInverterInLatestVersion()
        {
            var batteryInverter_BatteryInverter1_v1 = OfflineDbEntries.BatteryInverter_BatteryInverter1v1_9ef320fb;
            var batteryInverter_BatteryInverter3_v1 = OfflineDbEntries.BatteryInverter_BatteryInverter3v1_571dbf10;

            // Assigns the company that the deep comparison must find on the returned battery
            // inverter.
            batteryInverter_BatteryInverter1_v1.Company = OfflineDbEntries.Company_Company1v1_13e4a222;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsBatteryInverterOffgrid> { batteryInverter_BatteryInverter1_v1, batteryInverter_BatteryInverter3_v1 };
            // With the unavailable flag only BatteryInverter3_v1 is expected. Every other exclude
            // flag expects both inverters.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsBatteryInverterOffgrid> { batteryInverter_BatteryInverter3_v1 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2017, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnBatterySystemInLatestVersion()
        {
            var batterySystem_BatterySystem1_v1 = OfflineDbEntries.BatterySystem_BatterySystem1v1_9f328699;
            var batterySystem_BatterySystem1_v2 = OfflineDbEntries.BatterySystem_BatterySystem1v2_9f328699;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsBatterySystemOngrid> { batterySystem_BatterySystem1_v1, batterySystem_BatterySystem1_v2 };
            // Only version 2 of BatterySystem1 remains under the unavailable flag, while version 1
            // is expected for the other exclude flags.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsBatterySystemOngrid> { batterySystem_BatterySystem1_v2 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2019, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnCarAndStationInLatestVersion()
        {
            var carAndStation_ECar1_v1 = OfflineDbEntries.CarAndStation_ECar1v1_6937ef41;
            var carAndStation_ECar2_v1 = OfflineDbEntries.CarAndStation_ECar2v1_7a6a2e93;
            var carAndStation_ECar2_v2 = OfflineDbEntries.CarAndStation_ECar2v2_7a6a2e93;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsCarAndStation> { carAndStation_ECar1_v1, carAndStation_ECar2_v1, carAndStation_ECar2_v2 };
            // ECar1_v1 is dropped under the unavailable flag, and both ECar2 versions remain.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsCarAndStation> { carAndStation_ECar2_v1, carAndStation_ECar2_v2 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnGeneratorInLatestVersion()
        {
            var generator_Generator1_v1 = OfflineDbEntries.Generator_Generator1v1_2edaa49a;
            var generator_Generator2_v1 = OfflineDbEntries.Generator_Generator2v1_4547dc78;
            var generator_Generator3_v1 = OfflineDbEntries.Generator_Generator3v1_d3aa0296;
            var generator_Generator4_v1 = OfflineDbEntries.Generator_Generator4v1_a254102f;
            var generator_Generator4_v2 = OfflineDbEntries.Generator_Generator4v2_a254102f;

            // The expected generator gets this company so the returned Generator1_v1 must carry it
            // for the deep comparison to pass.
            generator_Generator1_v1.Company = OfflineDbEntries.Company_Company2v1_6b848bf3;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsGenerator> { generator_Generator1_v1, generator_Generator2_v1, generator_Generator3_v1, generator_Generator4_v1, generator_Generator4_v2 };
            // Four of the five generators remain under the unavailable flag. Generator1_v1 is the
            // one left out.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsGenerator> { generator_Generator2_v1, generator_Generator3_v1, generator_Generator4_v1, generator_Generator4_v2 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnPowerOptimizerInLatestVersion()
        {
            var powerOptimizer_PowerOptimizer1_v1 = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1_329156ad;
            var powerOptimizer_PowerOptimizer1_v3 = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v3_329156ad;
            var powerOptimizer_PowerOptimizer2_v1 = OfflineDbEntries.PowerOptimizer_PowerOptimizer2v1_4f328697;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsPowerOptimizer> { powerOptimizer_PowerOptimizer1_v1, powerOptimizer_PowerOptimizer1_v3, powerOptimizer_PowerOptimizer2_v1 };
            // Power optimizers are the one case here where every exclude flag has its own list.
            var expectedDbEntriesOptimized = new List<ProductsPowerOptimizer> { powerOptimizer_PowerOptimizer1_v1 };
            var expectedDbEntriesConsideringMinVersion = new List<ProductsPowerOptimizer> { powerOptimizer_PowerOptimizer1_v1, powerOptimizer_PowerOptimizer2_v1 };
            var expectedDbEntriesConsideringMinVersionOptimized = new List<ProductsPowerOptimizer> { powerOptimizer_PowerOptimizer1_v3 };

            // Traced mapping: none expects all three entries. Unavailable expects only
            // PowerOptimizer1_v1. ModuleIntegrated expects PowerOptimizer1_v1 and
            // PowerOptimizer2_v1. NoneModuleIntegrated expects only PowerOptimizer1_v3.
            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesOptimized, expectedDbEntriesConsideringMinVersion, expectedDbEntriesConsideringMinVersionOptimized);

            TestWithDifferentFlags(new DateTime(2019, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnInverterInLatestVersion()
        {
            var inverter_Inverter1_v1 = OfflineDbEntries.Inverter_Inverter1v1_1d562d38;
            var inverter_Inverter2_v1 = OfflineDbEntries.Inverter_Inverter2v1_2d562d38;
            var inverter_Inverter2_v2 = OfflineDbEntries.Inverter_Inverter2v2_2d562d38;
            var inverter_Inverter3_v1 = OfflineDbEntries.Inverter_Inverter3v1_b513898a;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductsPVInverter> { inverter_Inverter1_v1, inverter_Inverter2_v1, inverter_Inverter2_v2, inverter_Inverter3_v1 };
            // Under the unavailable flag only Inverter2_v2 and Inverter3_v1 remain. Inverter1_v1
            // and version 1 of Inverter2 are left out.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsPVInverter> { inverter_Inverter2_v2, inverter_Inverter3_v1 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnPVModuleInLatestVersion()
        {
            var pVModule_145WpCIS = OfflineDbEntries.PVModule_145WpCIS_229d1645;
            var pVModule_PVModule1_v1 = OfflineDbEntries.PVModule_PVModule1v1_329d1677;
            var pVModule_PVModule1_v2 = OfflineDbEntries.PVModule_PVModule1v2_329d1677;
            var pVModule_PVModule2_v1 = OfflineDbEntries.PVModule_PVModule2v1_336d1677;

            // The order of this list does not matter for the check, since Test finds each entry by
            // Id and Version.
            var expectedDbEntriesIgnoringMinVersion = new List<ProductsPVModule> { pVModule_PVModule2_v1, pVModule_PVModule1_v1, pVModule_PVModule1_v2, pVModule_145WpCIS };
            // PVModule2_v1 is the only module dropped under the unavailable flag.
            var expectedDbEntriesConsideringMinVersion = new List<ProductsPVModule> { pVModule_PVModule1_v1, pVModule_PVModule1_v2, pVModule_145WpCIS };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnNetMeteringTariffInLatestVersion()
        {
            var tariff_NetMetering1 = OfflineDbEntries.Tariff_NetMetering1_f8a81d7b;
            var tariff_NetMetering2 = OfflineDbEntries.Tariff_NetMetering2_d93962ba;

            // The expected tariff gets this company so the deep comparison requires it on the
            // returned NetMetering1.
            tariff_NetMetering1.Company = OfflineDbEntries.Company_Company1v1_13e4a222;

            var expectedDbEntriesIgnoringMinVersion = new List<NetMeteringTariff> { tariff_NetMetering1, tariff_NetMetering2 };
            // Only NetMetering2 remains under the unavailable flag.
            var expectedDbEntriesConsideringMinVersion = new List<NetMeteringTariff> { tariff_NetMetering2 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2017, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnProductionTariffInLatestVersion()
        {
            var tariff_FeedIn1 = OfflineDbEntries.Tariff_FeedIn1_408b6474;
            var tariff_FeedIn2 = OfflineDbEntries.Tariff_FeedIn2_a34ce473;

            var expectedDbEntriesIgnoringMinVersion = new List<ProductionTariff> { tariff_FeedIn1, tariff_FeedIn2 };
            // Unlike most tests, the first entry is kept under the unavailable flag here: FeedIn1
            // remains and FeedIn2 is dropped.
            var expectedDbEntriesConsideringMinVersion = new List<ProductionTariff> { tariff_FeedIn1 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }

        [Test]
        public void ShouldReturnDemandTariffInLatestVersion()
        {
            var tariff_Demand1 = OfflineDbEntries.Tariff_Demand1_408b6474;
            var tariff_Demand2 = OfflineDbEntries.Tariff_Demand2_d8c1b56b;

            var expectedDbEntriesIgnoringMinVersion = new List<DemandTariff> { tariff_Demand1, tariff_Demand2 };
            // Demand2 is the only tariff expected under the unavailable flag. The other three
            // exclude flags expect both demand tariffs.
            var expectedDbEntriesConsideringMinVersion = new List<DemandTariff> { tariff_Demand2 };

            var dict = SetUpExpectedDbEntries(expectedDbEntriesIgnoringMinVersion, expectedDbEntriesConsideringMinVersion, expectedDbEntriesIgnoringMinVersion, expectedDbEntriesIgnoringMinVersion);

            TestWithDifferentFlags(new DateTime(2018, 1, 1), dict);
        }
    }
}
