/*
 * Exercises GetTariffsOfCountryInLatestVersion<T> and GetTariffsOfCountryInLatestVersionMinimal<T>
 * on an offline database built for a chosen date, for feed-in, demand and net-metering tariffs.
 * Every scenario goes through one private helper that runs both queries on the same database
 * access. Both queries get the same country id, empty string list, id filter and flags, except
 * that the minimal query takes no include flags. The helper asserts the count of the minimal
 * result. It then compares the matching minimal entry with CloneToMinimalAndApplyFlags of the
 * fixture and the matching full entry with CloneAndApplyFlags.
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
	public class OfflineDb_GetTariffsOfCountryInLatestVersion : OfflineDbTestBase
	{
		[Test]
		public void ShouldReturnDbEntryMinimalForFeedInTariffsFromCountry()
		{
			var exampleTariff = OfflineDbEntries.Tariff_FeedIn2_a34ce473;
			// This single-id filter is used in the fourth scenario, which narrows the 3 entries
			// seen at 2019 down to 1.
			var idFilter = new List<Guid> { exampleTariff.Id };

			// The same fixture and flags give 2 entries at 2018 and 3 at 2019, so the difference
			// comes from the date alone.
			ShouldReturnCorrectCountries
			(
				new DateTime(2018, 1, 1),
				exampleTariff,
				exampleTariff.Country,
				2,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);

			ShouldReturnCorrectCountries
			(
				new DateTime(2019, 1, 1),
				exampleTariff,
				exampleTariff.Country,
				3,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);

			ShouldReturnCorrectCountries
			(
				new DateTime(2019, 1, 1),
				exampleTariff,
				exampleTariff.Country,
				3,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);

			ShouldReturnCorrectCountries
			(
				new DateTime(2019, 1, 1),
				exampleTariff,
				exampleTariff.Country,
				1,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				idFilter
			);

			var exampleTariff_2 = OfflineDbEntries.Tariff_FeedIn1_408b6474;

			// Excluding CorrespondingTariffs leaves one entry for the first feed-in tariff's
			// country at 2019.
			ShouldReturnCorrectCountries
			(
				new DateTime(2019, 1, 1),
				exampleTariff_2,
				exampleTariff_2.Country,
				1,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.CorrespondingTariffs,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);
		}

		[Test]
		public void ShouldReturnDbEntryMinimalForDemandTariffsFromCountry()
		{
			var country = OfflineDbEntries.Country_DEU_3f5c206d;

			// Casting null to DemandTariff fixes T. With a count of 0 and no fixture, the helper
			// checks only the count.
			ShouldReturnCorrectCountries
			(
				new DateTime(2016, 1, 1),
				(DemandTariff) null,
				country,
				0,
				DatabaseAccessFlags.IncludeFlags.Nothing,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);

			var exampleTariff = OfflineDbEntries.Tariff_Demand3_cc9de915;
			// The later scenario queries the example tariff's own country rather than the country
			// fixture used at 2016.
			country = exampleTariff.Country;

			ShouldReturnCorrectCountries
			(
				new DateTime(2019, 1, 1),
				exampleTariff,
				country,
				2,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);
		}

		[Test]
		public void ShouldReturnDbEntryMinimalForNetMeteringTariffsFromCountry()
		{
			var exampleTariff = OfflineDbEntries.Tariff_NetMetering2_d93962ba;

			// Net-metering entries rise from 1 at 2017 to 2 at 2019 with identical flags.
			ShouldReturnCorrectCountries
			(
				new DateTime(2017, 1, 1),
				exampleTariff,
				exampleTariff.Country,
				1,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);

			ShouldReturnCorrectCountries
			(
				new DateTime(2019, 1, 1),
				exampleTariff,
				exampleTariff.Country,
				2,
				DatabaseAccessFlags.IncludeFlags.Everything,
				DatabaseAccessFlags.ExcludeFlags.Nothing,
				DatabaseAccessFlags.OrderFlags.Nothing,
				DatabaseAccessFlags.MiscFlags.Nothing,
				null
			);
		}

		/// <summary>
		/// The count is asserted on the minimal list only. The full list is checked only through
		/// the First lookup, which throws InvalidOperationException if no entry has the fixture's
		/// Id and Version. Both comparisons apply the include and misc flags to the fixture copy,
		/// even though the minimal query itself received no include flags.
		/// </summary>
		private void ShouldReturnCorrectCountries<T>(DateTime dateTime, 
		                                             T expected, 
		                                             Country country, 
		                                             int expectedCount,
		                                             DatabaseAccessFlags.IncludeFlags includeFlags,
		                                             DatabaseAccessFlags.ExcludeFlags excludeFlags,
		                                             DatabaseAccessFlags.OrderFlags orderFlags,
		                                             DatabaseAccessFlags.MiscFlags miscFlags,
		                                             List<Guid> idFilter) 
			where T : Tariff, new()
		{
			var db = GetOfflineDatabaseAccess(dateTime);
			
			var tariffs = db.GetTariffsOfCountryInLatestVersion<T>(
				country.Id, 
				new List<string>(), 
				idFilter,
				includeFlags,
				excludeFlags,
				orderFlags,
				miscFlags
			);
			
			var tariffsMinimal = db.GetTariffsOfCountryInLatestVersionMinimal<T>(
				country.Id,
				new List<string>(),
				idFilter,
				excludeFlags,
				orderFlags,
				miscFlags
			);

			Assert.AreEqual(expectedCount, tariffsMinimal.Count);

			if (expectedCount == 0)
			{
				// Zero expected entries leaves nothing to look up, and First on an empty list
				// would throw.
				return;
			}

			if (expected == null)
			{
				// A null fixture marks a count-only scenario, and going on would dereference
				// expected.
				return;
			}

			var expectedDbEntryMinimal = expected.CloneToMinimalAndApplyFlags(includeFlags, miscFlags);
			var compareDbEntryMinimal = tariffsMinimal.First(x => x.Id == expected.Id && x.Version == expected.Version);
			
			Comparer.DeepCompare(expectedDbEntryMinimal, compareDbEntryMinimal);
		
			var comparerTariff = expected.CloneAndApplyFlags(includeFlags, miscFlags);
			var arrayEntryMinimal = tariffs.First(x => x.Id == expected.Id && x.Version == expected.Version);
			
			Comparer.DeepCompare(comparerTariff, arrayEntryMinimal);
		}
	}
}
