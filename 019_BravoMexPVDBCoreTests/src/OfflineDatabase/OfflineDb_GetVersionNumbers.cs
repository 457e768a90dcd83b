/*
 * Checks that GetVersionNumbers on the offline database access returns exactly the version numbers
 * of one entry's Id present at a given date, highest first. Each test calls
 * TestIfVersionsAreCorrect with a date, the expected versions in any order, and a reference entry
 * of which only the Id matters. A later date can expose more versions of the same entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using BravoMex.PV.Models;


namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
	[TestFixture]
	public class OfflineDb_GetVersionNumbers : OfflineDbTestBase
	{
		/// <summary>
		/// Only dbEntry.Id is read, so the reference entry's own version does not limit the result.
		/// </summary>
		private void TestIfVersionsAreCorrect<T>(DateTime dateTime, List<int> expectedVersions, T dbEntry) where T : DbEntry, new()
		{
			// The expected list is sorted descending because NUnit's AreEqual compares collections
			// element by element in order. The returned list must be highest version first and
			// hold exactly as many items.
			expectedVersions = expectedVersions.OrderByDescending(x => x).ToList();

			var versions = GetOfflineDatabaseAccess(dateTime).GetVersionNumbers<T>(dbEntry.Id);

			Assert.AreEqual(expectedVersions, versions);
		}

		[Test]
		public void ShouldReturnCompanyVersions()
		{
			var entry = OfflineDbEntries.Company_Company2v3_6b848bf3;

			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1}, entry);
			// Example: {1, 3} becomes {3, 1}. Version 2 is not expected, so the result must keep
			// gaps in the numbering as they are.
			TestIfVersionsAreCorrect(new DateTime(2020, 1, 1), new List<int> {1, 3}, entry);
		}

		[Test]
		public void ShouldReturnBatteryVersions()
		{
			var entry = OfflineDbEntries.Battery_Batterie2v3_4dbeb1f5;

			// This first check uses a different battery entry, so its Id is queried for the
			// earliest date, not that of Batterie2v3.
			TestIfVersionsAreCorrect(new DateTime(2017, 1, 1), new List<int> {1}, OfflineDbEntries.Battery_Batterie1v1_eadff1b2);
			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1, 2}, entry);
			TestIfVersionsAreCorrect(new DateTime(2019, 1, 1), new List<int> {1, 2, 3}, entry);
		}

		[Test]
		public void ShouldReturnBatteryInverterVersions()
		{
			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> { 1 }, OfflineDbEntries.BatteryInverter_BatteryInverter1v1_9ef320fb);
		}

		[Test]
		public void ShouldReturnBatterySystemVersions()
		{
			var entry = OfflineDbEntries.BatterySystem_BatterySystem1v1_9f328699;

			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1}, entry);
			TestIfVersionsAreCorrect(new DateTime(2019, 1, 1), new List<int> {1, 2}, entry);
		}

		[Test]
		public void ShouldReturnCarAndStationVersions()
		{
			var entry = OfflineDbEntries.CarAndStation_ECar2v2_7a6a2e93;

			TestIfVersionsAreCorrect(new DateTime(2017, 1, 1), new List<int> {1}, entry);
			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1, 2}, entry);
		}

		[Test]
		public void ShouldReturnGeneratorVersions()
		{
			var entry = OfflineDbEntries.Generator_Generator3v2_d3aa0296;

			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1}, entry);
			TestIfVersionsAreCorrect(new DateTime(2019, 1, 1), new List<int> {1, 2}, entry);
		}

		[Test]
		public void ShouldReturnPowerOptimizerVersions()
		{
			var entry = OfflineDbEntries.PowerOptimizer_PowerOptimizer1v1_329156ad;

			TestIfVersionsAreCorrect(new DateTime(2017, 1, 1), new List<int> {1}, entry);
			TestIfVersionsAreCorrect(new DateTime(2019, 1, 1), new List<int> {1, 3}, entry);
		}

		[Test]
		public void ShouldReturnInverterVersions()
		{
			var entry = OfflineDbEntries.Inverter_Inverter3v5_b513898a;

			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1}, entry);
			// Between the two dates the expected list grows from version 1 to versions 1 and 5,
			// with nothing in between.
			TestIfVersionsAreCorrect(new DateTime(2019, 1, 1), new List<int> {1, 5}, entry);
		}

		[Test]
		public void ShouldReturnPVModuleVersions()
		{
			var entry = OfflineDbEntries.PVModule_PVModule2v1_336d1677;

			TestIfVersionsAreCorrect(new DateTime(2018, 1, 1), new List<int> {1}, entry);
			TestIfVersionsAreCorrect(new DateTime(2019, 1, 1), new List<int> {1, 3}, entry);
		}

		[Test]
		public void ShouldReturnTariffVersions()
		{
			// Three separate tariff entries are checked at the same date, and each is expected to
			// have only version 1.
			TestIfVersionsAreCorrect(new DateTime(2020, 1, 1), new List<int> { 1 }, OfflineDbEntries.Tariff_NetMetering2_d93962ba);
			TestIfVersionsAreCorrect(new DateTime(2020, 1, 1), new List<int> { 1 }, OfflineDbEntries.Tariff_Demand3_cc9de915);
			TestIfVersionsAreCorrect(new DateTime(2020, 1, 1), new List<int> { 1 }, OfflineDbEntries.Tariff_FeedIn2_a34ce473);
		}
	}
}
