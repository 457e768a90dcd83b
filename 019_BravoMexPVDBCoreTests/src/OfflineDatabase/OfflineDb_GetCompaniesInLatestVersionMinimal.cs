/*
 * Tests that the offline database's minimal latest-version company query returns exactly the
 * expected companies for each entry type at a given reference date. Each test builds one expected
 * list per exclude flag with SetUpExpectedCompanies and passes it to Test_Companies_WithFilter.
 * That method runs seven flag combinations through ShouldReturnCorrectCompanies, which queries
 * GetCompaniesInLatestVersionMinimal on an access object created for the date. It then converts
 * the expected companies to minimal entries with the same flags and compares the two. Every test
 * runs once with a null company filter and once restricted to a single company.
 */
using NUnit.Framework;
using System;
using System.Collections.Generic;
using System.Linq;
using BravoMex.PV.Models;
using BravoMex.PV.ProjectModel.Enums;
using static BravoMex.PV.ProjectModel.Enums.DatabaseAccessFlags;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetCompaniesInLatestVersionMinimal : OfflineDbTestBase
    {
        /// <summary>
        /// Keys the expected companies by the four ExcludeFlags values the tests pass.
        /// ShouldReturnCorrectCompanies looks results up by the exclude flag it was given, so
        /// calling it with any other flag value would throw KeyNotFoundException rather than
        /// compare anything.
        /// </summary>
        private Dictionary<ExcludeFlags, List<Company>> SetUpExpectedCompanies(
            List<Company> none,
            List<Company> unavailable,
            List<Company> moduleIntegrated,
            List<Company> noneModuleIntegrated)
        {
            return new Dictionary<ExcludeFlags, List<Company>>
            {
                { ExcludeFlags.None, none },
                { ExcludeFlags.NotAvailableAnymore, unavailable },
                { ExcludeFlags.ModuleIntegrated, moduleIntegrated },
                { ExcludeFlags.NonModuleIntegrated, noneModuleIntegrated },
            };
        }

        /// <summary>
        /// The four calls with ExcludeFlags.None vary ordering and extra data but all check against
        /// the same None list. The three exclude-flag calls use no ordering or extras. Because
        /// results are matched by Id and Version rather than by position, the ordering calls check
        /// count and contents under each ordering, not the order itself.
        /// </summary>
        private void Test_Companies_WithFilter<T>(DateTime dateTime, Dictionary<ExcludeFlags, List<Company>> expectedCompanies, List<Company> companyIdFilter) where T : DbEntry, new()
        {
            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.None, OrderFlags.None, MiscFlags.None);
            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.None, OrderFlags.ForUI, MiscFlags.WithAddress);
            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.None, OrderFlags.CompanyNameAsc, MiscFlags.WithAddress);
            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.None, OrderFlags.WebSiteAsc, MiscFlags.WithAddress);

            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.NotAvailableAnymore, OrderFlags.None, MiscFlags.None);
            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.ModuleIntegrated, OrderFlags.None, MiscFlags.None);
            ShouldReturnCorrectCompanies<T>(dateTime, expectedCompanies, companyIdFilter, ExcludeFlags.NonModuleIntegrated, OrderFlags.None, MiscFlags.None);
        }

        /// <summary>
        /// The expected side is built with IncludeFlags.None but with the same misc and order flags
        /// as the query. This means, for example, that a WithAddress query is compared against
        /// expected entries that also carry the address data.
        /// </summary>
        private void ShouldReturnCorrectCompanies<T>(DateTime dateTime, Dictionary<ExcludeFlags, List<Company>> expectedCompanies, List<Company> companyIdFilter, ExcludeFlags excludeFlags, OrderFlags orderFlags, MiscFlags miscFlags) where T : DbEntry, new()
        {
            // The null-conditional means a null filter reaches the query as null, not as an empty
            // list; the tests use null to mean no restriction by company. A non-null filter is
            // reduced to the companies' Id values before the call.
            List<DbEntryMinimal> companies = GetOfflineDatabaseAccess(dateTime).GetCompaniesInLatestVersionMinimal<T>(new List<string>(), companyIdFilter?.Select(x => x.Id).ToList(), excludeFlags, orderFlags, miscFlags);
            List<DbEntryMinimal> companyExpectedMinimal = expectedCompanies[excludeFlags].CloneToMinimalAndApplyFlags(IncludeFlags.None, miscFlags, orderFlags);
            // The count check is what catches extra companies in the result. The loop below only
            // proves that every expected entry is present.
            Assert.AreEqual(companyExpectedMinimal.Count, companies.Count);

            foreach (DbEntryMinimal item in companyExpectedMinimal)
            {
                // First throws InvalidOperationException when no returned entry has both the same
                // Id and the same Version. So a missing company, or a company returned at a
                // different version, fails the test at this line.
                DbEntryMinimal company = companies.First(x => x.Id == item.Id && x.Version == item.Version);
                // Matching on Id and Version first guarantees DeepCompare is always handed two
                // entries for the same company version.
                Comparer.DeepCompare(item, company);
            }
        }

        /// <summary>
        /// With the Company type at the 2017 date, all three companies are expected under every
        /// exclude flag. Restricting the filter to the second company leaves only that company
        /// under every flag.
        /// </summary>
        [Test]
        public void ShouldReturnCompaniesFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Examplev1_9f5dd392;
            Company company2 = OfflineDbEntries.Company_Company1v1_13e4a222;
            Company company3 = OfflineDbEntries.Company_Company2v1_6b848bf3;

            List<Company> all = new List<Company> { company1, company2, company3 };
            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, all, all, all);

            // A null filter means the query should not be restricted by company.
            Test_Companies_WithFilter<Company>(new DateTime(2017, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, company2Only, company2Only, company2Only);
            Test_Companies_WithFilter<Company>(new DateTime(2017, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// Battery entries at the 2018 date expect the entry named Company1v2, so the test also
        /// checks which version is returned. NotAvailableAnymore drops the Example company and
        /// leaves the other two. The list order differs from the other tests, which is harmless
        /// since matching is by Id.
        /// </summary>
        [Test]
        public void ShouldReturnBatteriesFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Company2v1_6b848bf3;
            Company company3 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company3, company1, company2 };
            List<Company> availableAnymore = new List<Company> { company1, company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, availableAnymore, all, all);
            Test_Companies_WithFilter<ProductsBattery>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company1Only = new List<Company> { company1 };
            allExpectedCompanies = SetUpExpectedCompanies(company1Only, company1Only, company1Only, company1Only);
            Test_Companies_WithFilter<ProductsBattery>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company1Only);
        }

        /// <summary>
        /// With the full set, NotAvailableAnymore keeps only the Example company. Filtering to
        /// Company1v2 therefore gives an empty list under that flag, which requires the query to
        /// return nothing.
        /// </summary>
        [Test]
        public void ShouldReturnBatteryInverterFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company2, company1 };
            List<Company> available = new List<Company> { company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<ProductsBatteryInverterOffgrid>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company1Only = new List<Company> { company1 };
            // The empty NotAvailableAnymore list turns the count check into an assertion that the
            // result is empty.
            allExpectedCompanies = SetUpExpectedCompanies(company1Only, new List<Company>(), company1Only, company1Only);
            Test_Companies_WithFilter<ProductsBatteryInverterOffgrid>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company1Only);
        }

        /// <summary>
        /// Ongrid battery systems use the 2019 date and expect the entry named Company2v3. Under
        /// NotAvailableAnymore that company stays and the Example company is dropped; filtering to
        /// Example then expects nothing under that flag.
        /// </summary>
        [Test]
        public void ShouldReturnBatterySystemFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company2v3_6b848bf3;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company2, company1 };
            List<Company> available = new List<Company> { company1 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<ProductsBatterySystemOngrid>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, new List<Company>(), company2Only, company2Only);
            Test_Companies_WithFilter<ProductsBatterySystemOngrid>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// Has the same shape as the battery system test, but at the 2018 date with Company1v2 as
        /// the company that stays under NotAvailableAnymore.
        /// </summary>
        [Test]
        public void ShouldReturnCarAndStationFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company2, company1 };
            List<Company> available = new List<Company> { company1 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<ProductsCarAndStation>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, new List<Company>(), company2Only, company2Only);
            Test_Companies_WithFilter<ProductsCarAndStation>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// Generators keep Company1v2 and Example under NotAvailableAnymore and drop Company2v1.
        /// The filtered run on Company2v1 then expects an empty result for that flag only.
        /// </summary>
        [Test]
        public void ShouldReturnGeneratorFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Company2v1_6b848bf3;
            Company company3 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2, company3 };
            List<Company> available = new List<Company> { company1, company3 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<ProductsGenerator>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, new List<Company>(), company2Only, company2Only);
            Test_Companies_WithFilter<ProductsGenerator>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// This is the only test where the two module-integration flags give different results.
        /// ModuleIntegrated keeps both companies, while NonModuleIntegrated keeps only the Example
        /// company.
        /// </summary>
        [Test]
        public void ShouldReturnPowerOptimizerFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2 };
            List<Company> available = new List<Company> { company2 };
            List<Company> noneModuleIntegrated = new List<Company> { company2 };
            List<Company> moduleIntegrated = new List<Company> { company1, company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, moduleIntegrated, noneModuleIntegrated);
            Test_Companies_WithFilter<ProductsPowerOptimizer>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            // The filtered run uses the 2018 date instead of 2019. Company1v2 is expected under
            // None and ModuleIntegrated, and nothing under NotAvailableAnymore or
            // NonModuleIntegrated.
            List<Company> company1Only = new List<Company> { company1 };
            allExpectedCompanies = SetUpExpectedCompanies(company1Only, new List<Company>(), company1Only, new List<Company>());
            Test_Companies_WithFilter<ProductsPowerOptimizer>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company1Only);
        }

        /// <summary>
        /// Inverters at the 2018 date keep both companies under every exclude flag.
        /// </summary>
        [Test]
        public void ShouldReturnInverterFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, all, all, all);
            Test_Companies_WithFilter<ProductsPVInverter>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            // The filtered run moves to the 2017 date and expects the Example company under every
            // flag except NotAvailableAnymore, which must return nothing. This differs from the
            // unfiltered 2018 run, where the Example company is kept under every flag.
            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, new List<Company>(), company2Only, company2Only);
            Test_Companies_WithFilter<ProductsPVInverter>(new DateTime(2017, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// PV modules keep both companies under every flag, and filtering to the Example company
        /// keeps it under every flag as well, including NotAvailableAnymore.
        /// </summary>
        [Test]
        public void ShouldReturnPVModuleFromCompany()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, all, all, all);
            Test_Companies_WithFilter<ProductsPVModule>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, company2Only, company2Only, company2Only);
            Test_Companies_WithFilter<ProductsPVModule>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// The unfiltered run uses the 2019 date, where NotAvailableAnymore keeps only the Example
        /// company. The filtered run on Company1v2 uses 2018 and expects nothing under that flag.
        /// </summary>
        [Test]
        public void ShouldReturnCompanyFromNetMeteringTariff()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2 };
            List<Company> available = new List<Company> { company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<NetMeteringTariff>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company1Only = new List<Company> { company1 };
            allExpectedCompanies = SetUpExpectedCompanies(company1Only, new List<Company>(), company1Only, company1Only);
            Test_Companies_WithFilter<NetMeteringTariff>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company1Only);
        }

        /// <summary>
        /// Mirrors the net metering test: here Company1v2 is the one kept under NotAvailableAnymore
        /// at 2019. The filtered run on the Example company at 2018 then expects nothing under that
        /// flag.
        /// </summary>
        [Test]
        public void ShouldReturnCompanyFromDemandTariff()
        {
            Company company1 = OfflineDbEntries.Company_Company1v2_13e4a222;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2 };
            List<Company> available = new List<Company> { company1 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<DemandTariff>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company2Only = new List<Company> { company2 };
            allExpectedCompanies = SetUpExpectedCompanies(company2Only, new List<Company>(), company2Only, company2Only);
            Test_Companies_WithFilter<DemandTariff>(new DateTime(2018, 1, 1, 0, 0, 0), allExpectedCompanies, company2Only);
        }

        /// <summary>
        /// Both runs use the 2019 date and expect Company2v3. That entry is dropped under
        /// NotAvailableAnymore, so the filtered run expects an empty result for that flag.
        /// </summary>
        [Test]
        public void ShouldReturnCompanyFromProductionTariff()
        {
            Company company1 = OfflineDbEntries.Company_Company2v3_6b848bf3;
            Company company2 = OfflineDbEntries.Company_Examplev1_9f5dd392;

            List<Company> all = new List<Company> { company1, company2 };
            List<Company> available = new List<Company> { company2 };

            Dictionary<ExcludeFlags, List<Company>> allExpectedCompanies = SetUpExpectedCompanies(all, available, all, all);
            Test_Companies_WithFilter<ProductionTariff>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, null);

            List<Company> company1Only = new List<Company> { company1 };
            allExpectedCompanies = SetUpExpectedCompanies(company1Only, new List<Company>(), company1Only, company1Only);
            Test_Companies_WithFilter<ProductionTariff>(new DateTime(2019, 1, 1, 0, 0, 0), allExpectedCompanies, company1Only);
        }
    }
}
