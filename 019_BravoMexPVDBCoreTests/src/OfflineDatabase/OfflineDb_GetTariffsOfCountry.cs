/*
 * Exercises GetTariffsOfCountry<T> on an offline database built for a chosen date, covering
 * feed-in, demand and net-metering tariffs. Each test method feeds its scenarios through one
 * private helper. The helper gets the database access for the date from the base class and queries
 * by the country's id with an empty string list, an optional id filter and four flag sets. It then
 * asserts how many tariffs came back. When the count is above zero and an expected fixture is
 * given, it deep-compares the returned entry with a copy of the fixture that carries the same
 * include and misc flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using BravoMex.PV.DB.Core.OfflineDatabase;
using BravoMex.PV.DbAccess;
using BravoMex.PV.Models;
using BravoMex.PV.ProjectModel.Enums;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
	[TestFixture]
	public class OfflineDb_GetTariffsOfCountry : OfflineDbTestBase
	{
		[Test]
		public void ShouldReturnFeedInTariffsFromCountry()
		{
			var exampleTariff = OfflineDbEntries.Tariff_FeedIn1_408b6474;
			
			var exampleTariff_b = OfflineDbEntries.Tariff_FeedIn2_a34ce473;
			// Holds only the second feed-in tariff's id. It is passed only in the last scenario,
			// where the same date and flags that give 3 entries give 1.
			var idFilter = new List<Guid> { exampleTariff_b.Id };

			// The scenarios below run at this date, or one year before it in the first block, and
			// each expected count is tied to the fixture data at that date.
			var afterTariffUpdate = new DateTime(2019, 1, 1);

			{
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate.AddYears(-1),
					exampleTariff_b,
					exampleTariff_b.Country,
					2,
					DatabaseAccessFlags.IncludeFlags.Nothing,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing, 
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}
			
			{
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate,
					exampleTariff_b,
					exampleTariff_b.Country,
					3,
					DatabaseAccessFlags.IncludeFlags.Everything,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}

			{
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate,
					exampleTariff_b,
					exampleTariff_b.Country,
					3,
					DatabaseAccessFlags.IncludeFlags.Everything,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}
			
			{
				// With CorrespondingTariffs excluded, one tariff is expected for the first feed-in
				// tariff's country.
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate,
					exampleTariff,
					exampleTariff.Country,
					1,
					DatabaseAccessFlags.IncludeFlags.Nothing,
					DatabaseAccessFlags.ExcludeFlags.CorrespondingTariffs,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}

			{
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate,
					exampleTariff_b,
					exampleTariff_b.Country,
					1,
					DatabaseAccessFlags.IncludeFlags.Everything,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing, 
					DatabaseAccessFlags.MiscFlags.Nothing,
					idFilter
				);
			}
		}

		[Test]
		public void ShouldReturnDemandTariffsFromCountry()
		{
			var exampleTariff = OfflineDbEntries.Tariff_Demand3_cc9de915;
			var country = OfflineDbEntries.Country_DEU_3f5c206d;

			var afterTariffUpdate = new DateTime(2016, 1, 1);

			{
				// Casting null to DemandTariff lets T be inferred from the null argument. With an
				// expected count of 0, the helper stops after checking the count.
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate,
					(DemandTariff) null,
					country,
					0,
					DatabaseAccessFlags.IncludeFlags.Nothing,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}

			{
				// At 2019, two demand tariffs are expected for the example tariff's own country.
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					new DateTime(2019, 1, 1),
					exampleTariff,
					exampleTariff.Country,
					2,
					DatabaseAccessFlags.IncludeFlags.Nothing,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}
		}

		[Test]
		public void ShouldReturnNetMeteringTariffsFromCountry()
		{
			var exampleTariff = OfflineDbEntries.Tariff_NetMetering2_d93962ba;

			var afterTariffUpdate = new DateTime(2017, 1, 1);

			{
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					afterTariffUpdate,
					exampleTariff,
					exampleTariff.Country,
					1,
					DatabaseAccessFlags.IncludeFlags.Nothing,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}
			
			{
				// The net-metering count rises from 1 at 2017 to 2 at 2019 with unchanged flags,
				// so only the date differs between the two checks.
				TestForCorrectCountAndDateFilterAndCorrectEntry
				(
					new DateTime(2019, 1, 1),
					exampleTariff,
					exampleTariff.Country,
					2,
					DatabaseAccessFlags.IncludeFlags.Nothing,
					DatabaseAccessFlags.ExcludeFlags.Nothing,
					DatabaseAccessFlags.OrderFlags.Nothing,
					DatabaseAccessFlags.MiscFlags.Nothing,
					null
				);
			}
		}

		/// <summary>
		/// T sets both the tariff type the query asks for and the type of the expected fixture. The
		/// count assertion runs before both early returns, so scenarios without an expected entry
		/// still check the count.
		/// </summary>
		private void TestForCorrectCountAndDateFilterAndCorrectEntry<T>(DateTime dateTime, 
		                                                                T expected, 
		                                                                Country expectedCountry, 
		                                                                int expectedCount,
		                                                                DatabaseAccessFlags.IncludeFlags includeFlags,
		                                                                DatabaseAccessFlags.ExcludeFlags excludeFlags,
		                                                                DatabaseAccessFlags.OrderFlags orderFlags,
		                                                                DatabaseAccessFlags.MiscFlags miscFlags,
		                                                                List<Guid> idFilter) where T : Tariff, new()
		{
			var db = GetOfflineDatabaseAccess(dateTime);
			
			var tariffs = db.GetTariffsOfCountry<T>(
				expectedCountry.Id, 
				new List<string>(), 
				idFilter,
				includeFlags,
				excludeFlags,
				orderFlags,
				miscFlags
			);
			
			Assert.AreEqual(expectedCount, tariffs.Count);

			if (expectedCount == 0)
			{
				return;
			}

			if (expected == null)
			{
				return;
			}

			// Only the include and misc flags are applied to the expected copy. The exclude and
			// order flags and the id filter are not passed to it.
			var comparerTariff = expected.CloneAndApplyFlags(includeFlags, miscFlags);
			// Enumerable.First throws InvalidOperationException when no returned entry has the
			// fixture's Id and Version, and that fails the test.
			var arrayTariff = tariffs.First(x => x.Id == expected.Id && x.Version == expected.Version);
			
			Comparer.DeepCompare(comparerTariff, arrayTariff);
		}
	}
}
