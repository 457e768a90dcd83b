/*
 * Checks that GetProductsOfCompany on the offline database access returns the right number of one
 * company's products for every exclude flag, and that the returned product matches a known
 * reference product. Each test builds a table of expected counts per exclude flag and passes it
 * with a reference product to TestWithDifferentFlags. That method loops over all exclude values
 * and runs eleven fixed combinations of include, order and misc flags through
 * ShouldReturnCorrectProducts. The expected count is looked up only by exclude flag, so the
 * include, order and misc flags must leave it unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using NUnit.Framework;
using BravoMex.Infrastructure.Common;
using BravoMex.Infrastructure.Shared;
using BravoMex.PV.DB.Access.Offline;
using BravoMex.PV.DB.Core.Implementation;
using BravoMex.PV.DB.Core.Interface;
using BravoMex.PV.ProjectModel.Enums;
using BravoMex.PV.Models;
using BravoMex.PV.Models.HelperClass;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
	[TestFixture]
	public class OfflineDb_GetProductsOfCompany : OfflineDbTestBase
	{
		/// <summary>
		/// The arguments are positional: none, unavailable, moduleIntegrated and
		/// noneModuleIntegrated become the expected counts for the matching ExcludeFlags. Every
		/// value that Enum.GetValues yields for ExcludeFlags needs a key here, or the indexer in
		/// TestWithDifferentFlags throws KeyNotFoundException.
		/// </summary>
		private Dictionary<DatabaseAccessFlags.ExcludeFlags, int> SetUpExcludeCounter(int none, int unavailable, int moduleIntegrated, int noneModuleIntegrated)
		{
			return new Dictionary<DatabaseAccessFlags.ExcludeFlags, int>
			{
				{DatabaseAccessFlags.ExcludeFlags.None, none},
				{DatabaseAccessFlags.ExcludeFlags.Unavailable, unavailable},
				{DatabaseAccessFlags.ExcludeFlags.ModuleIntegrated, moduleIntegrated},
				{DatabaseAccessFlags.ExcludeFlags.NoneModuleIntegrated, noneModuleIntegrated},
			};
		}
		private void TestWithDifferentFlags<T>(DateTime dateTime, T product, Dictionary<DatabaseAccessFlags.ExcludeFlags, int> excludeCounter) where T : ProductsBase, new()
		{
			// Enum.GetValues returns each defined ExcludeFlags value, including None, so one test
			// run checks every exclude mode.
			foreach (DatabaseAccessFlags.ExcludeFlags flag in Enum.GetValues(typeof (DatabaseAccessFlags.ExcludeFlags)))
			{
				TestWithDifferentFlags(dateTime, product, flag, excludeCounter);
			}
		}

		private void TestWithDifferentFlags<T>(DateTime dateTime, T product, DatabaseAccessFlags.ExcludeFlags excludeFlags, Dictionary<DatabaseAccessFlags.ExcludeFlags, int> excludeCounter) where T : ProductsBase, new()
		{
			var expectedCount = excludeCounter[excludeFlags];
			// These eleven calls pair each include flag with one or two order or misc settings,
			// not the full cross product. All of them share one expected count.
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.None, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.None, excludeFlags, DatabaseAccessFlags.OrderFlags.IdDescending, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.All, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.All, excludeFlags, DatabaseAccessFlags.OrderFlags.IdAscending, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowUnavailable, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowUnavailable, excludeFlags, DatabaseAccessFlags.OrderFlags.VersionDescending, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowNoneModuleIntegrated, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowNoneModuleIntegrated, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.DownloadAllProducts);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowModuleIntegrated, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowMobile, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
			ShouldReturnCorrectProducts(dateTime, product.Company, expectedCount, product, DatabaseAccessFlags.IncludeFlags.ShowLandlineMobile, excludeFlags, DatabaseAccessFlags.OrderFlags.None, DatabaseAccessFlags.MiscFlags.None);
		}

		private void ShouldReturnCorrectProducts<T>(DateTime dateTime, Company expectedCompany, int expectedCount, T expected, DatabaseAccessFlags.IncludeFlags includeFlags, DatabaseAccessFlags.ExcludeFlags excludeFlags, DatabaseAccessFlags.OrderFlags orderFlags, DatabaseAccessFlags.MiscFlags miscFlags, List<Guid> idFilter = null) where T : ProductsBase, new()
		{
			// An empty string list and the optional idFilter, which is null unless given, are
			// passed through. The date picks which offline access instance is queried.
			var products = GetOfflineDatabaseAccess(dateTime)
				.GetProductsOfCompany<T>(expectedCompany.Id, new List<string>(), idFilter, includeFlags, excludeFlags, orderFlags, miscFlags);

			Assert.AreEqual(expectedCount, products.Count);
			// A zero count ends the check here. This skips the First lookup, which would throw
			// InvalidOperationException on an empty list.
			if (expectedCount == 0)
				return;

			// The include and misc flags are applied to a clone of the reference product because
			// the returned product is expected to reflect them. Exclude and order flags are not
			// applied.
			var expected2 = expected.CloneAndApplyFlags(includeFlags, miscFlags);
			// Matching on both Id and Version picks the same version when several are returned. If
			// none matches, First throws and the test fails.
			var product = products.First(x => x.Id == expected.Id && x.Version == expected.Version);
			Comparer.DeepCompare(expected2, product);
		}


		[Test]
		public void ShouldReturnBatteriesFromCompany()
		{
			// Example: (1, 0, 1, 1) expects one product with ExcludeFlags.None, none with
			// Unavailable, and one each with ModuleIntegrated and NoneModuleIntegrated.
			var excludeCounter = SetUpExcludeCounter(1, 0, 1, 1);
			TestWithDifferentFlags(new DateTime(2017, 1, 1), OfflineDbEntries.Battery_Batterie1v1_eadff1b2, excludeCounter);
		}

		[Test]
		public void ShouldReturnBatteryInverterFromCompany()
		{
			var excludeCounter = SetUpExcludeCounter(2, 2, 2, 2);
			TestWithDifferentFlags(new DateTime(2019, 1, 1), OfflineDbEntries.BatteryInverter_BatteryInverter2v1_afbc3cc6, excludeCounter);
		}

		[Test]
		public void ShouldReturnBatterySystemFromCompany()
		{
			// All counts are zero, so only the empty result is asserted and the entry is used just
			// for its Company Id.
			var excludeCounter = SetUpExcludeCounter(0, 0, 0, 0);
			TestWithDifferentFlags(new DateTime(2017, 1, 1), OfflineDbEntries.BatterySystem_BatterySystem1v1_9f328699, excludeCounter);
		}

		[Test]
		public void ShouldReturnCarAndStationFromCompany()
		{
			var excludeCounter = SetUpExcludeCounter(1, 0, 1, 1);
			TestWithDifferentFlags(new DateTime(2018, 1, 1), OfflineDbEntries.CarAndStation_ECar1v1_6937ef41, excludeCounter);
		}

		[Test]
		public void ShouldReturnGeneratorFromCompany()
		{
			var excludeCounter = SetUpExcludeCounter(1, 0, 1, 1);
			var generator = OfflineDbEntries.Generator_Generator1v1_2edaa49a;
			// The company is replaced before the run, so the query uses that company's Id and the
			// deep comparison expects it on the returned generator.
			generator.Company = OfflineDbEntries.Company_Company2v1_6b848bf3;
			TestWithDifferentFlags(new DateTime(2017, 1, 1), generator, excludeCounter);
		}

		[Test]
		public void ShouldReturnPowerOptimizerFromCompany()
		{
			// Unlike the other single-product cases, NoneModuleIntegrated yields nothing here
			// while ModuleIntegrated yields one.
			var excludeCounter = SetUpExcludeCounter(1, 0, 1, 0);
			TestWithDifferentFlags(new DateTime(2019, 1, 1), OfflineDbEntries.PowerOptimizer_PowerOptimizer2v1_4f328697, excludeCounter);
		}

		[Test]
		public void ShouldReturnInverterFromCompany()
		{
			var excludeCounter = SetUpExcludeCounter(2, 0, 2, 2);
			TestWithDifferentFlags(new DateTime(2017, 1, 1), OfflineDbEntries.Inverter_Inverter2v1_2d562d38, excludeCounter);
		}

		[Test]
		public void ShouldReturnPVModuleFromCompany()
		{
			var excludeCounter = SetUpExcludeCounter(2, 1, 2, 2);
			TestWithDifferentFlags(new DateTime(2018, 1, 1), OfflineDbEntries.PVModule_145WpCIS_229d1645, excludeCounter);
		}
	}
}
