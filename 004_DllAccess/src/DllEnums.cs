using System.ComponentModel;

namespace DllAccess
{
    /// <summary>
    /// Automatic is 0; every other member's value equals the seed number its name spells.
    /// </summary>
    public enum RandomSeeds
    {
        Automatic = 0,
        One = 1,
        Two = 2,
        Three = 3,
        Four = 4,
        Five = 5,
        Six = 6,
        Seven = 7,
        Eight = 8,
        Nine = 9,
        Ten = 10,
        Twenty = 20,
        Thirty = 30,
        Fourty = 40,
        Hundred = 100,
    }

    public enum OutputDataTimeFormatCodes
    {
        /// <summary>
        /// None is -1 so that it stays outside the range 0 to 5, where the values run from the
        /// coarsest to the finest time step.
        /// </summary>
        [Description("None")] None = -1,
        [Description("Monthly")] Month = 0,
        [Description("Daily")] Day = 1,
        [Description("Hourly")] Hour = 2,
        [Description("Fifteen Minutes")] FifteenMinutes = 3,
        [Description("Ten Minutes")] TenMinutes = 4,
        [Description("Minutes")] Minutes = 5,
    }

    public enum Timesystems
    {
        /// <summary>
        /// The values are not contiguous; 1 is not used.
        /// </summary>
        [Description("Legal")] Legal = 0,
        [Description("Solar")] Solar = 2,
    }

    public enum RadiationModels
    {
        [Description("Dummy")] Dummy = 0,
        [Description("Standard")] Standard = 1,
        /// <summary>
        /// The description "TimeSeries" does not match the member name Minute; code that reads the
        /// Description attribute sees "TimeSeries".
        /// </summary>
        [Description("TimeSeries")] Minute = 2,
        [Description("Clear sky")] Clearsky = 3,
        [Description("10 years")] TenYears = 4,
        [Description("Monthly variations")] MonthlyVariations = 5,
        /// <summary>
        /// The values jump from 5 to 7 and 11, so this enum cannot be used as a dense index.
        /// </summary>
        [Description("Skartveit & Olseth")] MinuteSkartveit = 7,
        [Description("Hofmann")] MinuteHofmann = 11,
    }

    public enum TemperatureModels
    {
        [Description("Standard")] Standard = 0,
        [Description("10 year extremes")] TenYearExtremes = 1,
        [Description("Clear sky")] Clearsky = 2,
    }

    public enum LocationTypes
    {
        /// <summary>
        /// The values are not in declaration order; code that stores or compares them must go by
        /// the number, not by position.
        /// </summary>
        [Description("Undefined")] Undefined = 0,
        [Description("Weather station")] Weatherstation = 3,
        [Description("Weather station w/o global radiation")] WeatherstationWithoutGlobalRadiation = 10,
        [Description("Interpolated city")] City = 9,
        [Description("Design Reference Year")] DRY = 1,
        [Description("User defined")] Userdefined = 5,
        [Description("Batch mode user defined")] BatchMode = 6,
    }

    public enum ImportedDataQuality
    {
        [Description("n/a")] NA = 0,
        [Description("Low")] Low = 1,
        [Description("Medium")] Medium = 2,
        [Description("High")] High = 3,
    }

    public enum TemperatureTimeperiods
    {
        /// <summary>
        /// The description says "Historic" while the name carries 1990; the Description attribute
        /// is what gets shown.
        /// </summary>
        [Description("Historic")] Period1990 = 0,
        [Description("Contemporary")] Period2005 = 1,
        [Description("Future")] Future = 2
    }

    public enum GlobalRadiationTimeperiods
    {
        [Description("Historic")] Period1990 = 0,
        /// <summary>
        /// This member's name carries 2000, while the matching temperature member carries 2005.
        /// </summary>
        [Description("Contemporary")] Period2000 = 1,
        [Description("Future")] Future = 2
    }

    public enum FuturePeriods
    {
        /// <summary>
        /// Each value is the decade's index from 2010, so the year equals 2010 + 10 × value.
        /// </summary>
        [Description("2010")] Period2010 = 0,
        [Description("2020")] Period2020 = 1,
        [Description("2030")] Period2030 = 2,
        [Description("2040")] Period2040 = 3,
        [Description("2050")] Period2050 = 4,
        [Description("2060")] Period2060 = 5,
        [Description("2070")] Period2070 = 6,
        [Description("2080")] Period2080 = 7,
        [Description("2090")] Period2090 = 8,
        [Description("2100")] Period2100 = 9
    }

    public enum LocationSituations
    {
        /// <summary>
        /// Every member carries an explicit number from 0 to 13, so code that stores these numbers
        /// keeps working when members are reordered.
        /// </summary>
        Open = 0,
        Depression = 1,
        ColdAirLake = 2,
        Sea = 3,
        City = 4,
        SlopeS = 5,
        SlopeWE = 6,
        Valley = 7,
        InneralpineValley = 8,
        FoehnValley = 9,
        PrealpineValley = 10,
        ValleysideS = 11,
        ValleysideWE = 12,
        Summit = 13,
    }

    public enum DiffuseRadiationModels
    {
        [Description("Perez")] Perez = 0,
        [Description("Boland/Ridley/Lauret")] Brl = 1
    }

    public enum TiltModels
    {
        [Description("Perez")] Perez = 0,
        [Description("Hay")] Hay = 1,
        [Description("Gueymard")] Gueymard = 2,
        [Description("Skartveit & Olseth")] Skartveit = 3
    }

    public enum HorizonType
    {
        [Description("None")] None = 0,
        [Description("Topographical")] Automatic = 1,
        [Description("Custom")] Custom = 2
    }

    public enum Horizoncorrections
    {
        [Description("Standard")] Standard = 0,
        [Description("Replace high horizons")] ReplaceHighHorizons = 1
    }

    public enum RadiationExtremes
    {
        [Description("Averages")] Averages = 0,
        [Description("Yearly minima")] YearlyMinima = 1,
        [Description("Yearly maxima")] YearlyMaxima = 2,
        [Description("Monthly minima")] MonthlyMinima = 3,
        [Description("Monthly maxima")] MonthlyMaxima = 4,
        /// <summary>
        /// The values run 0 to 5 and match TemperatureExtremes one to one.
        /// </summary>
        [Description("Summer/Winter")] SummerWinter = 5
    }

    public enum TemperatureExtremes
    {
        [Description("Averages")] Averages = 0,
        [Description("Yearly minima")] YearlyMinima = 1,
        [Description("Yearly maxima")] YearlyMaxima = 2,
        [Description("Monthly minima")] MonthlyMinima = 3,
        [Description("Monthly maxima")] MonthlyMaxima = 4,
        [Description("Summer/Winter")] SummerWinter = 5
    }

    public enum RadiationExtremesSummer
    {
        /// <summary>
        /// The same 0 to 2 layout is used by the three other summer and winter extremes enums.
        /// </summary>
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2
    }

    public enum TemperatureExtremesSummer
    {
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2
    }

    public enum RadiationExtremesWinter
    {
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2
    }

    public enum TemperatureExtremesWinter
    {
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2
    }

    public enum DataSource
    {
        [Description("Meteonorm data")] Meteonorm = 0,
        [Description("Imported data")] ImportedData = 1,
    }

    public enum DataSourceSpecific
    {
        [Description("Meteonorm data")] Meteonorm = 0,
        [Description("Imported hourly data")] ImportedHourlyData = 1,
        [Description("Imported monthly data")] ImportedMonthlyData = 2,
    }

    public enum AlbedoType
    {
        [Description("Automatic")] Automatic = 0,
        [Description("Custom")] Custom = 1,
    }

    public enum ClearSkyModels
    {
        [Description("ESRA")] ESRA = 0,
        [Description("Solis 2017")] Solis2017 = 1,
    }

    public enum TurbidityType
    {
        Interpolated = 0,
        NearestSite = 1,
        Custom = 2
    }

    public enum TurbidityVariance
    {
        Variable = 0,
        Constant = 1,
    }
}
