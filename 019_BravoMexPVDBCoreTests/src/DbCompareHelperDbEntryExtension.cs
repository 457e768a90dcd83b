/*
 * Builds expected-value copies of database entries for tests. Each entry is cloned, and any
 * navigation member that the include flags mark as not loaded is cleared, so a comparison only
 * sees data the repository query fetched. The single-entry CloneAndApplyFlags does the per-type
 * clearing. The list overload calls it for every element and then sorts the result for certain
 * order flags. Both CloneToMinimalAndApplyFlags overloads run the same path and then reduce each
 * result to the four DbEntryMinimal fields DbUserId, Id, Version and Name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BravoMex.PV.Models;
using Enums = BravoMex.PV.ProjectModel.Enums;
using ProductType = BravoMex.PV.Models.Enums.ProductType;

namespace BravoMex.PV.DB.Core.Tests {
    // this clones the object and removes members that would otherwise cause errors since we
    // are comparing with a special comparer that only compares fields we know the Select in the given
    // repository-method actually fetched (to prevent unneccesary or even infinite loading; where the
    // comparer somehow walks down through related objects that just weren't fetched on purpose)
    public static class DbCompareHelperDbEntryExtension {
        // if the source object is a list of derived minimal types
        public static List<DbEntryMinimal> CloneToMinimalAndApplyFlags<T>(
            this IEnumerable<T> expectedEntries, Enums.DatabaseAccessFlags.IncludeFlags includeFlags,
            Enums.DatabaseAccessFlags.MiscFlags miscFlags, Enums.DatabaseAccessFlags.OrderFlags orderFlags)
            where T : DbEntryMinimal, new() {
            // A null source yields null through the null-conditional chain. Otherwise the elements
            // are cloned and possibly sorted by the list overload before projection, so the
            // minimal list keeps that order.
            var clonedList = expectedEntries
                ?.CloneAndApplyFlags(includeFlags, miscFlags, orderFlags)
                ?.Select(
                    x =>
                        new DbEntryMinimal {
                            DbUserId = x.DbUserId,
                            Id = x.Id,
                            Version = x.Version,
                            Name = x.Name
                        })
                .ToList();
            return clonedList;
        }

        // if the source object is a list
        public static List<T> CloneAndApplyFlags<T>(
            this IEnumerable<T> expectedEntries, Enums.DatabaseAccessFlags.IncludeFlags includeFlags,
            Enums.DatabaseAccessFlags.MiscFlags miscFlags, Enums.DatabaseAccessFlags.OrderFlags orderFlags)
            where T : DbEntryMinimal, new() {
            // A null source gives null rather than an empty list, so a test expecting a null
            // result can pass null straight through.
            if (expectedEntries == null)
                return null;

            var clonedList = new List<T>();

            foreach (var dbEntryMinimal in expectedEntries) {
                // The flags are applied to the copy returned by Clone, and only that copy is
                // stored in the result list.
                var cloneAndApplyFlags = dbEntryMinimal.CloneAndApplyFlags(includeFlags, miscFlags);
                clonedList.Add(cloneAndApplyFlags);
            }

            // fixed order (to make sure the order after deserialization is the same)
            var type = typeof(T);
            // Sorting happens only when the order flag, the generic argument and the runtime list
            // type all match. For example, with CapacityKWh set and T =
            // ProductsBatterySystemOngrid, NominalPower values 5, 2, 8 come back as 2, 5, 8. Any
            // other combination keeps the source order.
            if (orderFlags.HasFlag(Enums.DatabaseAccessFlags.OrderFlags.CapacityKWh)
                && type == typeof(ProductsBatterySystemOngrid)
                && clonedList is List<ProductsBatterySystemOngrid> asProductsBatterySystemOngridList)
                clonedList = asProductsBatterySystemOngridList.OrderBy(x => x.NominalPower).ToList() as List<T>;

            // PV inverters follow the same pattern and are sorted ascending by AC_PowerRating when
            // NominalPower_kW_AC is set.
            if (orderFlags.HasFlag(Enums.DatabaseAccessFlags.OrderFlags.NominalPower_kW_AC)
                && type == typeof(ProductsPVInverter)
                && clonedList is List<ProductsPVInverter> asProductsPVInverterList)
                clonedList = asProductsPVInverterList.OrderBy(x => x.AC_PowerRating).ToList() as List<T>;

            // PV modules are sorted ascending by SpecifiedOutputPower when NominalPower_kW is set.
            // OrderBy is stable, so entries with equal values keep their clone order.
            if (orderFlags.HasFlag(Enums.DatabaseAccessFlags.OrderFlags.NominalPower_kW)
                && type == typeof(ProductsPVModule)
                && clonedList is List<ProductsPVModule> asProductsPVModuleList)
                clonedList = asProductsPVModuleList.OrderBy(x => x.SpecifiedOutputPower).ToList() as List<T>;

            return clonedList;
        }

        // if the source object is one single minimal type
        public static DbEntryMinimal CloneToMinimalAndApplyFlags<T>(
            this T expected, Enums.DatabaseAccessFlags.IncludeFlags includeFlags,
            Enums.DatabaseAccessFlags.MiscFlags miscFlags)
            where T : DbEntryMinimal, new() {
            // The full per-type clearing runs first, so the minimal copy carries any Name override
            // applied there for electric cars.
            var clone = expected.CloneAndApplyFlags(includeFlags, miscFlags);
            var clonedMinimal = new DbEntryMinimal {
                DbUserId = clone.DbUserId,
                Id = clone.Id,
                Version = clone.Version,
                Name = clone.Name
            };
            return clonedMinimal;
        }

        // if the source object is a complete detail-fetched type
        public static T CloneAndApplyFlags<T>(
            this T expected, Enums.DatabaseAccessFlags.IncludeFlags includeFlags,
            Enums.DatabaseAccessFlags.MiscFlags miscFlags)
            where T : DbEntryMinimal, new() {
            // All removals below act on this clone. Cleared members become null or empty, and the
            // comparer treats two nulls as equal, so it does not descend into data the query left
            // unloaded.
            var clone = expected.Clone();

            // For products, Company is cleared unless the Company flag is set; the product type
            // then decides which sub-product members to strip.
            if (clone is ProductsBase asProductsBase) {
                // include company
                if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.Company))
                    asProductsBase.Company = null;

                // check the actual type
                switch (asProductsBase.ProductType) {
                // These product types have no extra members handled here, so only the Company rule
                // above applies to them.
                case ProductType.Bidirectional_charging_stations:
                case ProductType.PV_backup_units:
                case ProductType.On_grid_system_inverters:
                case ProductType.Off_grid_system_inverters:
                case ProductType.Generator:
                    break;
                // The nested battery is dropped unless Battery is included. A battery that is kept
                // still loses its own Company when Company is not included.
                case ProductType.Battery_system_On_grid:
                    var asProductsBatterySystemOngrid = clone as ProductsBatterySystemOngrid;
                    if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.Battery))
                        asProductsBatterySystemOngrid.Battery = null;
                    if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.Company)
                        && asProductsBatterySystemOngrid.Battery != null)
                        asProductsBatterySystemOngrid.Battery.Company = null;
                    break;
                case ProductType.ElectricCarAndStation:
                    // Without this misc flag the car's Name stays as cloned. With it, the Name is
                    // replaced by the value from ElectricCarAndStationModel.GetLadetechnikLabel.
                    if (miscFlags.HasFlag(Enums.DatabaseAccessFlags.MiscFlags.ElectricCarNamesHaveStationIdAppended)) {
                        // override name (appended with chargerId) for accessing the db
                        var asCar = clone as ProductsCarAndStation;
                        asCar.Name = ElectricCarAndStationModel.GetLadetechnikLabel(asCar);
                    }
                    break;
                // PV modules use the same two-step rule as battery systems: PowerOptimizer is
                // dropped unless included, and a kept optimizer loses its Company unless Company
                // is included.
                case ProductType.PV_module:
                    var asPvModule = clone as ProductsPVModule;
                    // include sub-product
                    if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.PowerOptimizer))
                        asPvModule.PowerOptimizer = null;
                    if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.Company)
                        && asPvModule.PowerOptimizer != null)
                        asPvModule.PowerOptimizer.Company = null;
                    break;
                // Any product type not listed above throws, so a new product type must be added
                // here before its entries can be cloned.
                default:
                    throw new ArgumentOutOfRangeException();
                }
            }

            // Tariffs get their own rules here. Concepts are replaced by an empty list rather than
            // null, so the comparer then expects an actual list with a count of zero.
            if (clone is Tariff asTariff) {
                // include company
                if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.Company))
                    asTariff.Company = null;

                // include country
                if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.Country))
                    asTariff.Country = null;

                // include concepts
                if (!includeFlags.HasFlag(Enums.DatabaseAccessFlags.IncludeFlags.TariffConceptsAndRanges))
                    asTariff.TariffConcepts = new List<TariffConcept>();
            }

            return clone;
        }
    }
}
