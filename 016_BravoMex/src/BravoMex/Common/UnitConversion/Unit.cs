/*
 * Defines units of measure as immutable values holding a name, a symbol, a linear conversion to SI
 * and a physical dimension, plus a fixed set of named static units. Each static unit carries a
 * constant id, so lookups by id match across runs. StandardUnitRepository finds these units by
 * reflection over the public static fields and indexes them by id, symbol and name. Conversion to
 * SI multiplies by Factor and then adds Offset.
 */
namespace QuareTix.Common.UnitConversion
{
    using System;

    using QuareTix.Common.UnitConversion.Internal;

    /// <summary>
    /// A unit of measure. A value in this unit converts to SI as value * Factor + Offset
    /// (see <see cref="UnitConvert.ToSIvalue(double, Unit)"/>).
    /// </summary>
    public class Unit
    {
        /// <summary>
        /// Builds a seven-slot exponent vector: length, mass, time, current, temperature, then two
        /// slots that are always zero. For example, Dim(2, 1, -3) is the dimension of power.
        /// </summary>
        private static Dimension Dim(int laenge, int masse, int zeit, int strom = 0, int temperatur = 0)
        {
            return new Dimension(new[] { laenge, masse, zeit, strom, temperatur, 0, 0 });
        }

        // The units the program names. Static readonly fields are set in the order written here.
        public static readonly Unit Dimensionslos = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d01"), "Dimensionslos", "-", 1, 0, Dim(0, 0, 0));
        /// <summary>
        /// Percent converts to a fraction, so 50 % gives 50 * 0.01 = 0.5.
        /// </summary>
        public static readonly Unit Prozent = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d02"), "Prozent", "%", 0.01, 0, Dim(0, 0, 0));
        public static readonly Unit Radiant = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d03"), "Radiant", "rad", 1, 0, Dim(0, 0, 0));
        /// <summary>
        /// Degrees convert to radians, so 180 ° gives 180 * π/180 = π.
        /// </summary>
        public static readonly Unit Grad = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d04"), "Grad", "°", Math.PI / 180.0, 0, Dim(0, 0, 0));
        public static readonly Unit Kelvin = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d05"), "Kelvin", "K", 1, 0, Dim(0, 0, 0, 0, 1));
        /// <summary>
        /// This is the only unit with an offset: 20 °C gives 20 * 1 + 273.15 = 293.15 K.
        /// </summary>
        public static readonly Unit Celsius = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d06"), "Celsius", "°C", 1, 273.15, Dim(0, 0, 0, 0, 1));
        public static readonly Unit Meter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d07"), "Meter", "m", 1, 0, Dim(1, 0, 0));
        public static readonly Unit Millimeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d08"), "Millimeter", "mm", 0.001, 0, Dim(1, 0, 0));
        public static readonly Unit Quadratmeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d09"), "Quadratmeter", "m²", 1, 0, Dim(2, 0, 0));
        public static readonly Unit Kubikmeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d0a"), "Kubikmeter", "m³", 1, 0, Dim(3, 0, 0));
        public static readonly Unit Liter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d0b"), "Liter", "l", 0.001, 0, Dim(3, 0, 0));
        public static readonly Unit Kilogramm = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d0c"), "Kilogramm", "kg", 1, 0, Dim(0, 1, 0));
        public static readonly Unit KilogrammProKubikmeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d0d"), "KilogrammProKubikmeter", "kg/m³", 1, 0, Dim(-3, 1, 0));
        public static readonly Unit Sekunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d0e"), "Sekunde", "s", 1, 0, Dim(0, 0, 1));
        public static readonly Unit Minute = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d0f"), "Minute", "min", 60, 0, Dim(0, 0, 1));
        public static readonly Unit Stunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d10"), "Stunde", "h", 3600, 0, Dim(0, 0, 1));
        public static readonly Unit Joule = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d11"), "Joule", "J", 1, 0, Dim(2, 1, -2));
        public static readonly Unit Wattstunden = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d12"), "Wattstunden", "Wh", 3600, 0, Dim(2, 1, -2));
        public static readonly Unit Kilowattstunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d13"), "Kilowattstunde", "kWh", 3600000, 0, Dim(2, 1, -2));
        /// <summary>
        /// This alias must stay below Kilowattstunde, because static fields are set in order and it
        /// would otherwise read null. It points to the same object, not to a copy.
        /// </summary>
        public static readonly Unit Kilowattstunden = Kilowattstunde;
        public static readonly Unit Megawattstunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d23"), "Megawattstunde", "MWh", 3600000000, 0, Dim(2, 1, -2));
        /// <summary>
        /// Dimension is the inverse of energy, so a price of 0.3 per kWh gives 0.3 / 3,600,000 per
        /// J.
        /// </summary>
        public static readonly Unit ProKilowattstunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d14"), "ProKilowattstunde", "/kWh", 1 / 3600000.0, 0, Dim(-2, -1, 2));
        public static readonly Unit Watt = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d15"), "Watt", "W", 1, 0, Dim(2, 1, -3));
        public static readonly Unit Kilowatt = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d16"), "Kilowatt", "kW", 1000, 0, Dim(2, 1, -3));
        /// <summary>
        /// 1 kWh per day gives 3,600,000 / 86,400 ≈ 41.67 W.
        /// </summary>
        public static readonly Unit KilowattstundenProTag = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d17"), "KilowattstundenProTag", "kWh/d", 3600000 / 86400.0, 0, Dim(2, 1, -3));
        public static readonly Unit WattProMeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d18"), "WattProMeter", "W/m", 1, 0, Dim(1, 1, -3));
        public static readonly Unit WattProQuadratmeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d19"), "WattProQuadratmeter", "W/m²", 1, 0, Dim(0, 1, -3));
        public static readonly Unit WattstundenProQuadratmeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d1a"), "WattstundenProQuadratmeter", "Wh/m²", 3600, 0, Dim(0, 1, -2));
        public static readonly Unit KilowattstundenProQuadratmeter = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d1b"), "KilowattstundenProQuadratmeter", "kWh/m²", 3600000, 0, Dim(0, 1, -2));
        public static readonly Unit WattProMeterKelvin = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d1c"), "WattProMeterKelvin", "W/(m·K)", 1, 0, Dim(1, 1, -3, 0, -1));
        public static readonly Unit JouleProKubikmeterKelvin = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d1d"), "JouleProKubikmeterKelvin", "J/(m³·K)", 1, 0, Dim(-1, 1, -2, 0, -1));
        public static readonly Unit MegajouleProKubikmeterKelvin = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d1e"), "MegajouleProKubikmeterKelvin", "MJ/(m³·K)", 1000000, 0, Dim(-1, 1, -2, 0, -1));
        public static readonly Unit MeterProSekunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d1f"), "MeterProSekunde", "m/s", 1, 0, Dim(1, 0, -1));
        public static readonly Unit KubikmeterProSekunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d20"), "KubikmeterProSekunde", "m³/s", 1, 0, Dim(3, 0, -1));
        /// <summary>
        /// 3600 m³/h gives 3600 / 3600 = 1 m³/s.
        /// </summary>
        public static readonly Unit KubikmeterProStunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d21"), "KubikmeterProStunde", "m³/h", 1 / 3600.0, 0, Dim(3, 0, -1));
        public static readonly Unit LiterProStunde = new Unit(new Guid("8f3c2a10-5b1e-4c37-9a0d-1e6f2b7c4d22"), "LiterProStunde", "l/h", 0.001 / 3600.0, 0, Dim(3, 0, -1));

        /// <summary>
        /// Used as the repository's key for lookups by id.
        /// </summary>
        public Guid ID { get; private set; }

        public string Name { get; private set; }

        public string Symbol { get; private set; }

        /// <summary>
        /// Values in this unit are multiplied by this factor to give SI; units of the same
        /// dimension differ only in Factor and Offset.
        /// </summary>
        public double Factor { get; private set; }

        public double Offset { get; private set; }

        public Dimension Dimension { get; private set; }

        /// <summary>
        /// The constructor does no validation; it is public so that further units, such as the
        /// repository's yearly units, can be made outside the static set.
        /// </summary>
        public Unit(Guid id, string name, string symbol, double factor, double offset, Dimension dimension)
        {
            this.ID = id;
            this.Name = name;
            this.Symbol = symbol;
            this.Factor = factor;
            this.Offset = offset;
            this.Dimension = dimension;
        }

        public override string ToString()
        {
            // Used where a unit is printed, so text output shows symbols such as "kWh" rather than
            // names.
            return Symbol;
        }
    }
}
