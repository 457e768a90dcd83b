/*
 * Tests GetCountriesForTariff against the offline database for production, demand and net-metering
 * tariffs at several reference dates, with and without a filter of tariff IDs. Each test calls one
 * shared helper. The helper opens the database access for a date, queries the countries, and
 * checks the result count. It then deep-compares each expected country with the returned entry
 * that has the same Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetCountriesForTariff : OfflineDbTestBase
    {
        /// <summary>
        /// T selects the tariff type to query; a null idFilter runs the query without an ID filter.
        /// </summary>
        private void TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion <T>(DateTime dateTime, List<Country> expectedCountries, List<Guid> idFilter) where T : Tariff, new()
        {
            OfflineDatabaseAccess access = GetOfflineDatabaseAccess(dateTime);

            // An empty string list is passed as the first argument, so only the tariff type, date
            // and idFilter vary between calls.
            List<Country> countries = access.GetCountriesForTariff<T>(new List<string>(), idFilter);

            // A null expected list counts as zero, so null and empty expectations both require an
            // empty result.
            int numberOfExpected = expectedCountries?.Count ?? 0;
            Assert.AreEqual(numberOfExpected, countries.Count);


            if (numberOfExpected == 0 || expectedCountries == null)
            {
                return; // means the list must be null or empty
            }

            foreach (Country country in expectedCountries )
            {
                // First throws if no returned country has this Id, which fails the test when an
                // expected country is missing.
                Country resultCountry = countries.First(x => x.Id == country.Id);

                Comparer.DeepCompare(country, resultCountry);
            }
        }

        [Test]
        public void ShouldReturnDbEntryMinimalForFeedInTariffsFromCountry()
        {
            List<Country> expectedCountries = new List<Country>
            {
                OfflineDbEntries.Country_GBR_87d91df9
            };

            List<Guid> idFilter = new List<Guid>
            {
                Guid.Parse("408b6474-ba5e-45fd-84a7-c454ef125584")
            };
            DateTime dateTime = new DateTime(2017, 1, 1);

            // GBR is expected with no filter, with the filter, and one year later, so none of
            // these changes alters the result.
            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<ProductionTariff>(dateTime, expectedCountries, null);
            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<ProductionTariff>(dateTime, expectedCountries, idFilter);
            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<ProductionTariff>(dateTime.AddYears(1), expectedCountries, null);
        }

        [Test]
        public void ShouldReturnDbEntryMinimalForDemandTariffsFromCountry()
        {
            DateTime dateTime = new DateTime(2016, 1, 1);
            List<Guid> idFilter = new List<Guid>
            {
                OfflineDbEntries.Tariff_Demand2_d8c1b56b.Id
            };
            List<Country> expectedCountries = new List<Country>();

            // There are no demand-tariff countries at 2016, FRA appears by 2017, and DEU is added
            // by 2019.
            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<DemandTariff>(dateTime, expectedCountries, null);

            expectedCountries.Add(OfflineDbEntries.Country_FRA_497f7c3f);

            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<DemandTariff>(dateTime.AddYears(1), expectedCountries, null);

            expectedCountries.Add(OfflineDbEntries.Country_DEU_3f5c206d);

            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<DemandTariff>(dateTime.AddYears(3), expectedCountries, null);

            // The list is shared across calls, so it is cleared before the filtered case, which
            // narrows the 2019 result to DEU.
            expectedCountries.Clear();
            expectedCountries.Add(OfflineDbEntries.Country_DEU_3f5c206d);

            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<DemandTariff>(dateTime.AddYears(3), expectedCountries, idFilter);
        }

        [Test]
        public void ShouldReturnDbEntryMinimalForNetMeteringTariffsFromCountry()
        {

            DateTime dateTime = new DateTime(2017, 1, 1);
            List<Country> expectedCountries = new List<Country>
            {
                OfflineDbEntries.Country_POL_7e8a5727
            };
            List<Guid> idFilters = new List<Guid>
            {
                Guid.Parse("d93962ba-8784-4380-a3d0-bdd03390087d"),
            };

            // The filter narrows the result to POL, while the unfiltered calls at 2017 and 2019
            // return both POL and SVN.
            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<NetMeteringTariff>(dateTime, expectedCountries, idFilters);

            expectedCountries.Add(OfflineDbEntries.Country_SVN_02e16209);

            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<NetMeteringTariff>(dateTime, expectedCountries, null);

            TestForIfReturnedCompaniesAreCompleteAndAsLatestVersion<NetMeteringTariff>(dateTime.AddYears(2), expectedCountries, null);
        }
    }
}
