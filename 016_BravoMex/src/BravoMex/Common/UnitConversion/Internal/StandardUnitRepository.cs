/*
 * Builds an in-memory unit repository from the public static fields of Unit and Quantity and needs
 * no units file. The constructor fills three lookup tables in a fixed order: units by id and by
 * text, then extra spellings, then one standard unit per quantity. The query methods only read
 * these tables afterwards and return null or an empty sequence where nothing matches.
 */
namespace QuareTix.Common.UnitConversion.Internal
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    /// <summary>
    /// Repository built from the static units and quantities, so that conversions work from the
    /// first call without a units file. Every unit system shows the same standard units.
    /// </summary>
    internal class StandardUnitRepository : IUnitConverterRepository
    {
        /// <summary>
        /// Holds only the units found on Unit's static fields, so the extra units made in the
        /// constructor can't be found by id.
        /// </summary>
        private readonly Dictionary<Guid, Unit> units = new Dictionary<Guid, Unit>();
        /// <summary>
        /// Keys are symbols, names and aliases, compared case-sensitively; a later write to the
        /// same key replaces the earlier unit.
        /// </summary>
        private readonly Dictionary<string, Unit> unitsByText = new Dictionary<string, Unit>();
        /// <summary>
        /// Keyed by the quantity's ID, so assigning a second unit to the same quantity replaces the
        /// first.
        /// </summary>
        private readonly Dictionary<Guid, Unit> standardUnits = new Dictionary<Guid, Unit>();
        private readonly List<Quantity> quantities;

        public StandardUnitRepository()
        {
            // Every public static field of Unit must hold a Unit, or the cast below throws. The
            // Kilowattstunden field holds the same object as Kilowattstunde and only writes the
            // same keys again.
            foreach (FieldInfo field in typeof(Unit).GetFields(BindingFlags.Public | BindingFlags.Static))
            {
                var unit = (Unit)field.GetValue(null);
                units[unit.ID] = unit;
                unitsByText[unit.Symbol] = unit;
                // The name is written after the symbol, so a name equal to another unit's symbol
                // takes that key.
                unitsByText[unit.Name] = unit;
            }

            // Spellings of the unit texts that the simulation engine writes into its results.
            Alias("m^2", Unit.Quadratmeter);
            Alias("m^3", Unit.Kubikmeter);
            Alias("m^3/s", Unit.KubikmeterProSekunde);
            Alias("m^3/h", Unit.KubikmeterProStunde);
            Alias("m3/h", Unit.KubikmeterProStunde);
            Alias("kWh/m^2", Unit.KilowattstundenProQuadratmeter);
            Alias("kWh/m2", Unit.KilowattstundenProQuadratmeter);
            Alias("Grad C", Unit.Celsius);
            Alias("deg", Unit.Grad);
            // A blank or all-whitespace text trims to this empty key and resolves to the
            // dimensionless unit.
            Alias("", Unit.Dimensionslos);
            // Yearly results: after XmlSimulationResultVariable.TransformUnit the engine's annual
            // units arrive as these texts; their values are taken as they are.
            foreach (string annual in new[] { "Faktor", "1/a", "m^3/a", "J/a" })
            {
                // Each construction creates new ids for these units; they have factor 1, offset 0
                // and no dimension, so a value in them converts to SI unchanged.
                Alias(annual, new Unit(Guid.NewGuid(), annual, annual, 1, 0, Unit.Dimensionslos.Dimension));
            }

            // Converts like kWh, so 2 kWh/a gives 2 * 3,600,000 = 7,200,000 in SI.
            Alias("kWh/a", new Unit(Guid.NewGuid(), "kWh/a", "kWh/a", Unit.Kilowattstunde.Factor, 0, Unit.Kilowattstunde.Dimension));

            // Every public static field of Quantity must hold a Quantity, or the cast throws.
            quantities = typeof(Quantity).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => (Quantity)field.GetValue(null)).ToList();

            Standard(Quantity.Laenge, Unit.Meter);
            Standard(Quantity.Temperatur, Unit.Celsius);
            Standard(Quantity.Temperaturdifferenz, Unit.Kelvin);
            Standard(Quantity.Zeit, Unit.Stunde);
            Standard(Quantity.Energie, Unit.Kilowattstunde);
            Standard(Quantity.ThermischeEnergie, Unit.Kilowattstunde);
            Standard(Quantity.Batteriekapazitaet, Unit.Kilowattstunde);
            Standard(Quantity.Flaeche, Unit.Quadratmeter);
            Standard(Quantity.Winkel, Unit.Grad);
            Standard(Quantity.LeistungFlaechenspezifisch, Unit.WattProQuadratmeter);
            Standard(Quantity.EnergieFlaechenspezifisch, Unit.KilowattstundenProQuadratmeter);
            Standard(Quantity.Leistung, Unit.Kilowatt);
            Standard(Quantity.ElektrischeLeistung, Unit.Kilowatt);
            Standard(Quantity.ThermischeLeistung, Unit.Kilowatt);
            Standard(Quantity.Pumpenleistung, Unit.Watt);
            Standard(Quantity.Speicherverluste, Unit.KilowattstundenProTag);
            Standard(Quantity.Masse, Unit.Kilogramm);
            Standard(Quantity.Volumen, Unit.Kubikmeter);
            Standard(Quantity.Speichervolumen, Unit.Liter);
            Standard(Quantity.SpezEntzugsleistung, Unit.WattProMeter);
            Standard(Quantity.Dichte, Unit.KilogrammProKubikmeter);
            Standard(Quantity.Waermeleitfaehigkeit, Unit.WattProMeterKelvin);
            Standard(Quantity.WaermekapazitaetVolumenspezifisch, Unit.MegajouleProKubikmeterKelvin);
            Standard(Quantity.VolumenstromFluessigkeit, Unit.LiterProStunde);
            Standard(Quantity.VolumenstromLuft, Unit.KubikmeterProStunde);
            Standard(Quantity.TrinkwarmwasserTagesbedarf, Unit.Liter);
            Standard(Quantity.Bohrlochdurchmesser, Unit.Millimeter);
            Standard(Quantity.DickeDaemmung, Unit.Millimeter);
            Standard(Quantity.ProEnergie, Unit.ProKilowattstunde);
            Standard(Quantity.ProThermischerEnergie, Unit.ProKilowattstunde);
            Standard(Quantity.Dimensionslos, Unit.Dimensionslos);
            Standard(Quantity.Prozent, Unit.Prozent);
            Standard(Quantity.Anteil, Unit.Prozent);
            Standard(Quantity.Geschwindigkeit, Unit.MeterProSekunde);
        }

        private void Alias(string text, Unit unit)
        {
            unitsByText[text] = unit;
        }

        private void Standard(Quantity quantity, Unit unit)
        {
            standardUnits[quantity.ID] = unit;
        }

        public Unit GetUnit(string name)
        {
            Unit unit;
            // A null name gives null, and other names are trimmed first, so " m3/h " finds
            // KubikmeterProStunde.
            return name != null && unitsByText.TryGetValue(name.Trim(), out unit) ? unit : null;
        }

        public Unit GetUnit(Guid id)
        {
            Unit unit;
            return units.TryGetValue(id, out unit) ? unit : null;
        }

        public Unit GetStandardUnit(Guid systemId, Guid quantityId)
        {
            Unit unit;
            // A quantity with no entry in the standard table gives null.
            return standardUnits.TryGetValue(quantityId, out unit) ? unit : null;
        }

        public IEnumerable<Quantity> GetQuantities()
        {
            return quantities;
        }

        public IEnumerable<AssignedUnit> GetAssignedUnits(Guid systemId, Guid quantityId)
        {
            Unit unit = GetStandardUnit(systemId, quantityId);
            // Returns an empty sequence where GetStandardUnit finds nothing, and otherwise exactly
            // one AssignedUnit holding that standard unit's id.
            return unit == null
                ? Enumerable.Empty<AssignedUnit>()
                : new[] { new AssignedUnit(systemId, quantityId, unit.ID, true) };
        }
    }
}
