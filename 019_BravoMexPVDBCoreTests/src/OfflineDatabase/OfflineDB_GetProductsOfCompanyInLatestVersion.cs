/*
 * Tests that the offline database returns a company's products in their latest version for a given
 * date, across several product types. Each test calls the generic helper with a date, a company
 * id, an expected count and a fixture entry. The helper runs both the full query and the minimal
 * query on a database access built for that date. It then checks the count and deep-compares the
 * fixture, after applying the same flags, against the entry with the same Id and Version. Calls
 * with an expected count of zero pass null as the fixture.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using BravoMex.PV.DB.Core.OfflineDatabase;
using BravoMex.PV.Models;
using BravoMex.PV.ProjectModel.Enums;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetProductsOfCompanyInLatestVersion : OfflineDbTestBase
    {
        /// <summary>
        /// Defaults: no exclude flags, ordering by name with the latest version first, and
        /// aggregation of products from connected brands. Tests override these only where a case
        /// needs it. T must derive from ProductsBase and have a parameterless constructor.
        /// </summary>
        private void ShouldReturnCorrectProduct<T>(DateTime dateTime, Guid companyGuid, int expectedCount, T expected, DatabaseAccessFlags.IncludeFlags includeFlags, DatabaseAccessFlags.ExcludeFlags excludeFlags = 0, DatabaseAccessFlags.OrderFlags orderFlags = DatabaseAccessFlags.OrderFlags.Name | DatabaseAccessFlags.OrderFlags.VersionLatestFirst, DatabaseAccessFlags.MiscFlags miscFlags = DatabaseAccessFlags.MiscFlags.AggregateProductsFromConnectedBrands, List<Guid> idFilter = null) where T : ProductsBase, new()
        {
            // The access depends on the date, so the version counted as latest changes with it.
            // For example, the battery system test expects v1 of an entry for 2018 and v2 of the
            // same entry for 2020.
            var offlineDbAccess = GetOfflineDatabaseAccess(dateTime);

            // Despite its name, entriesMinimal holds the full query result. It is the only query
            // that receives the include flags.
            var entriesMinimal = offlineDbAccess.GetProductsOfCompanyInLatestVersion<T>(companyGuid, new List<string>(), idFilter,
                includeFlags, excludeFlags, orderFlags, miscFlags);

            // The minimal query takes exclude, order and misc flags but no include flags.
            var entriesMinimalMinimal = offlineDbAccess.GetProductsOfCompanyInLatestVersionMinimal<T>(companyGuid, new List<string>(), idFilter,
                excludeFlags, orderFlags, miscFlags);
            // Only the minimal result's count is asserted. The full result is used solely to find
            // and compare the expected entry.
            Assert.AreEqual(expectedCount, entriesMinimalMinimal.Count);

            // Returning here keeps a null expected value from being dereferenced, so null is
            // allowed only together with a count of zero.
            if (expectedCount == 0)
                return;

            // The fixture is reduced to its minimal form with the include and misc flags applied.
            // This lets it match the shape the minimal query returns.
            var expectedMinimal = expected.CloneToMinimalAndApplyFlags(includeFlags, miscFlags);
            // First throws when no entry has the expected Id and Version. That makes the test fail
            // whenever the query picks a different version as latest.
            var actualMinimal = entriesMinimalMinimal.First(x => x.Id == expected.Id && x.Version == expected.Version);
            Comparer.DeepCompare(expectedMinimal, actualMinimal);

            // The full comparison applies the same flags to a complete clone. This checks that the
            // included related data matches what the flags ask for.
            var expectedFull = expected.CloneAndApplyFlags(includeFlags, miscFlags);
            var actual = entriesMinimal.First(x => x.Id == expected.Id && x.Version == expected.Version);
            Comparer.DeepCompare(expectedFull, actual);
        }

        /// <summary>
        /// Each date is checked with no includes and with all includes, so both the bare and the
        /// fully populated shapes are compared.
        /// </summary>
        [Test]
        public void ShouldReturnBatteriesFromCompany()
        {
            const int componentCount = 1;
            var expectedComponent = OfflineDbEntries.Battery_Batterie1v1_eadff1b2;

            ShouldReturnCorrectProduct(new DateTime(2017, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2017, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            expectedComponent = OfflineDbEntries.Battery_Batterie2v3_4dbeb1f5;

            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);
        }

        /// <summary>
        /// The type argument is explicit because a null fixture gives the compiler nothing to infer
        /// T from. This call expects no battery inverters for that company in 2016.
        /// </summary>
        [Test]
        public void ShouldReturnBatteryInverterFromCompany()
        {
            ShouldReturnCorrectProduct<ProductsBatteryInverterOffgrid>(new DateTime(2016, 1, 1), OfflineDbEntries.Company_Company1v2_13e4a222.Id, 0, null, DatabaseAccessFlags.IncludeFlags.None);

            const int componentCount = 1;
            var expectedComponent = OfflineDbEntries.BatteryInverter_BatteryInverter1v1_9ef320fb;

            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            expectedComponent = OfflineDbEntries.BatteryInverter_BatteryInverter2v1_afbc3cc6;
            // The id filter limits the result to this one inverter's id. The count of one is
            // expected from both queries.
            var expectedComponentIdList = new List<Guid>() { expectedComponent.Id };

            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None, idFilter: expectedComponentIdList);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All, idFilter: expectedComponentIdList);
        }

        [Test]
        public void ShouldReturnBatterySystemFromCompany()
        {
            // A company with no battery systems in 2017 must yield an empty list, not an error.
            ShouldReturnCorrectProduct<ProductsBatterySystemOngrid>(new DateTime(2017, 1, 1), OfflineDbEntries.Company_Examplev1_9f5dd392.Id, 0, null, DatabaseAccessFlags.IncludeFlags.None);

            const int componentCount = 1;
            var expectedComponent = OfflineDbEntries.BatterySystem_BatterySystem1v1_9f328699;

            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            // The same entry id appears in v1 and v2; the 2020 query must return v2 as the latest
            // version.
            expectedComponent = OfflineDbEntries.BatterySystem_BatterySystem1v2_9f328699;
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);
        }

        /// <summary>
        /// Follows the same pattern: none for the Example company in 2017, then a different car
        /// entry as expected result in 2018 and in 2020.
        /// </summary>
        [Test]
        public void ShouldReturnCarAndStationFromCompany()
        {
            ShouldReturnCorrectProduct<ProductsCarAndStation>(new DateTime(2017, 1, 1), OfflineDbEntries.Company_Examplev1_9f5dd392.Id, 0, null, DatabaseAccessFlags.IncludeFlags.None);

            const int componentCount = 1;
            var expectedComponent = OfflineDbEntries.CarAndStation_ECar1v1_6937ef41;

            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            expectedComponent = OfflineDbEntries.CarAndStation_ECar2v2_7a6a2e93;
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);
        }

        [Test]
        public void ShouldReturnGeneratorFromCompany()
        {
            // Two generators are expected for this company in 2020, but only the listed one is
            // deep-compared. The other only counts toward the total.
            const int componentCount = 2;
            var expectedComponent = OfflineDbEntries.Generator_Generator3v2_d3aa0296;

            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            expectedComponent = OfflineDbEntries.Generator_Generator4v2_a254102f;
            // A count of one is passed directly here instead of the constant, because this case
            // expects a single generator.
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, 1, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, 1, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);
        }

        [Test]
        public void ShouldReturnPowerOptimizerFromCompany()
        {
            ShouldReturnCorrectProduct<ProductsPowerOptimizer>(new DateTime(2017, 1, 1), OfflineDbEntries.Company_Company1v2_13e4a222.Id, 0, null, DatabaseAccessFlags.IncludeFlags.None);

            const int componentCount = 1;
            var expectedComponent = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1_329156ad;

            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            // With ExcludeVersionsInFuture the 2020 query still returns v1 of this optimizer.
            // Without that flag, the same date yields v3, as the following calls expect.
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None, DatabaseAccessFlags.ExcludeFlags.ExcludeVersionsInFuture);

            expectedComponent = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v3_329156ad;
            // Ordering and misc flags are cleared, which also switches off aggregation from
            // connected brands. The result for this company is still one entry, v3.
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None, orderFlags: DatabaseAccessFlags.OrderFlags.None, miscFlags: DatabaseAccessFlags.MiscFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2020, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All, orderFlags: DatabaseAccessFlags.OrderFlags.None, miscFlags: DatabaseAccessFlags.MiscFlags.None);
        }

        [Test]
        public void ShouldReturnInverterFromCompany()
        {
            // Two inverters are expected in 2017. The comparison uses v1 of the first one.
            const int componentCount = 2;
            var expectedComponent = OfflineDbEntries.Inverter_Inverter1v1_1d562d38;

            ShouldReturnCorrectProduct(new DateTime(2017, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2017, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            expectedComponent = OfflineDbEntries.Inverter_Inverter3v5_b513898a;
            // The 2019 case expects a single inverter, at version 5 of its entry.
            ShouldReturnCorrectProduct(new DateTime(2019, 1, 1), expectedComponent.CompanyId, 1, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2019, 1, 1), expectedComponent.CompanyId, 1, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);
        }

        [Test]
        public void ShouldReturnPVModuleFromCompany()
        {
            const int componentCount = 2;
            var expectedComponent = OfflineDbEntries.PVModule_PVModule2v1_336d1677;

            // Two PV modules are expected in 2018, with v1 of this module among them.
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2018, 1, 1), expectedComponent.CompanyId, componentCount, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);

            expectedComponent = OfflineDbEntries.PVModule_PVModule2v3_336d1677;
            // For 2019 the expected latest version of this module is v3, and one entry is expected
            // for its company.
            ShouldReturnCorrectProduct(new DateTime(2019, 1, 1), expectedComponent.CompanyId, 1, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.None);
            ShouldReturnCorrectProduct(new DateTime(2019, 1, 1), expectedComponent.CompanyId, 1, expectedComponent,
                DatabaseAccessFlags.IncludeFlags.All);
        }
    }
}
