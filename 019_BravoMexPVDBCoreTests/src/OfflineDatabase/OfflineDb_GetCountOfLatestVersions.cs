/*
 * Checks how many latest versions GetCountOfLatestVersions reports for each DbEntry type in the
 * offline data, as of a given day. Each test method feeds NUnit cases into TestCount. A case is a
 * date plus an expected count. TestCount asks the base class for an offline access with that date,
 * queries it and compares the count. Together the tables fix how each type's count changes across
 * January 1 of 2017, 2018 and 2019.
 */
using NUnit.Framework;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetCountOfLatestVersions : OfflineDbTestBase
    {
        /// <summary>
        /// Shared by every test below. T picks the entry type and must be a DbEntry with a
        /// parameterless constructor. The three date parts form the DateTime passed to
        /// GetOfflineDatabaseAccess, and result is the expected count.
        /// </summary>
        private void TestCount<T>(int year, int month, int day, int result) where T : DbEntry, new()
        {
            // Access is requested per call with the case's own date. The empty string list and
            // ExcludeNothing are the same for every case, so the date and T are the only inputs
            // that vary.
            var count = GetOfflineDatabaseAccess(new System.DateTime(year, month, day)).GetCountOfLatestVersions<T>(new System.Collections.Generic.List<string>(), ProjectModel.Enums.DatabaseAccessFlags.ExcludeFlags.ExcludeNothing);
            Assert.AreEqual(result, count);
        }

        [Test]
        [TestCase(2017, 1, 1, 3)]
        [TestCase(2018, 1, 1, 3)]
        [TestCase(2019, 1, 1, 3)]
        public void Company_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<Company>(year, month, day, result);
        }

        /// <summary>
        /// No expected count falls as the date moves later. Here 1 in 2017 rises to 3 from 2018 on,
        /// so entries added after the 2017 date must not be counted for it.
        /// </summary>
        [Test]
        [TestCase(2017, 1, 1, 1)]
        [TestCase(2018, 1, 1, 3)]
        [TestCase(2019, 1, 1, 3)]
        public void ProductsPVModule_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsPVModule>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 1)]
        [TestCase(2018, 1, 1, 2)]
        [TestCase(2019, 1, 1, 2)]
        public void ProductsPowerOptimizer_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsPowerOptimizer>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 2)]
        [TestCase(2018, 1, 1, 3)]
        [TestCase(2019, 1, 1, 3)]
        public void ProductsBattery_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsBattery>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 2)]
        [TestCase(2018, 1, 1, 3)]
        [TestCase(2019, 1, 1, 3)]
        public void ProductsBatteryInverter_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsBatteryInverterOffgrid>(year, month, day, result);
        }

        /// <summary>
        /// The 2017 case expects 0, so a type with no entries yet at that date must give a count of
        /// zero rather than fail.
        /// </summary>
        [Test]
        [TestCase(2017, 1, 1, 0)]
        [TestCase(2018, 1, 1, 1)]
        [TestCase(2019, 1, 1, 1)]
        public void ProductsBatterySystemsOngrid_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsBatterySystemOngrid>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 1)]
        [TestCase(2018, 1, 1, 2)]
        [TestCase(2019, 1, 1, 2)]
        public void ProductsCarAndStation_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsCarAndStation>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 2)]
        [TestCase(2018, 1, 1, 4)]
        [TestCase(2019, 1, 1, 4)]
        public void ProductsGenerator_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsGenerator>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 2)]
        [TestCase(2018, 1, 1, 3)]
        [TestCase(2019, 1, 1, 3)]
        public void ProductsPVInverter_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductsPVInverter>(year, month, day, result);
        }

        /// <summary>
        /// Unlike the product types, the tariff counts still grow between 2018 and 2019 (here 1, 2,
        /// 3). A 2019 date must therefore see a version that a 2018 date does not.
        /// </summary>
        [Test]
        [TestCase(2017, 1, 1, 1)]
        [TestCase(2018, 1, 1, 2)]
        [TestCase(2019, 1, 1, 3)]
        public void TariffDemand_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<DemandTariff>(year, month, day, result);
        }

        /// <summary>
        /// The count stays at 2 from 2017 to 2018 and only then reaches 3, so two neighbouring
        /// dates may give the same result.
        /// </summary>
        [Test]
        [TestCase(2017, 1, 1, 2)]
        [TestCase(2018, 1, 1, 2)]
        [TestCase(2019, 1, 1, 3)]
        public void TariffNetMetering_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<NetMeteringTariff>(year, month, day, result);
        }

        [Test]
        [TestCase(2017, 1, 1, 1)]
        [TestCase(2018, 1, 1, 2)]
        [TestCase(2019, 1, 1, 3)]
        public void TariffFeedIn_ShouldReturnCorrectCount(int year, int month, int day, int result)
        {
            TestCount<ProductionTariff>(year, month, day, result);
        }
    }
}
