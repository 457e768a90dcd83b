/*
 * Checks that the offline database returns the expected country for several stored country
 * entries, matching each result to its fixture by deep comparison.
 */
using NUnit.Framework;
using System;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetCountry : OfflineDbTestBase
    {
        private void TestGetCountry(Country expectedCountry)
        {
            var actualCountry = TestGetCountry(expectedCountry.Id);

            // An empty Id is expected to find nothing, so the result must be null. Any other Id
            // must give an object that matches the expected country field by field.
            if(expectedCountry.Id == Guid.Empty)
            {
                Assert.IsNull(actualCountry);
            }
            else
            {
                Comparer.DeepCompare(expectedCountry, actualCountry);
            }
        }

        private Country TestGetCountry(Guid countryGuid)
        {
            var offlineDatabaseAccess = OfflineDatabaseAccess;
            return offlineDatabaseAccess.GetCountry(countryGuid);
        }


        [Test]
        public void ShouldReturnCorrectCountry()
        {
            TestGetCountry(OfflineDbEntries.Country_FRA_497f7c3f);
            TestGetCountry(OfflineDbEntries.Country_DEU_3f5c206d);
            TestGetCountry(OfflineDbEntries.Country_GBR_87d91df9);
            TestGetCountry(OfflineDbEntries.Country_POL_7e8a5727);
            TestGetCountry(OfflineDbEntries.Country_SVN_02e16209);
            TestGetCountry(Guid.Empty);
        }
    }
}
