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
        // names of the same values used by the climate program (008)
        RANDOM_SEED_TAG_OFF = Automatic,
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
        // names of the same values used by the climate program (008)
        Undefined = None,
        Minute = Minutes,
        HOURLY = Hour,
    }

    public enum Timesystems
    {
        /// <summary>
        /// The values are not contiguous; 1 is not used.
        /// </summary>
        [Description("Legal")] Legal = 0,
        [Description("Solar")] Solar = 2,
        // names of the same values used by the climate program (008)
        TS_UT = Legal,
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
        // names of the same values used by the climate program (008)
        Default = Standard,
        DIFFUSE_HYBRID = Standard,
        Randommodell = TenYears,
        Perez = Minute,
        DIRECT_MUELLER_ET_AL = Minute,
        DIRECT_PEETERS_ET_AL = MinuteSkartveit,
        DIRECT_ENGERER_ET_AL = MinuteHofmann,
    }

    public enum TemperatureModels
    {
        [Description("Standard")] Standard = 0,
        [Description("10 year extremes")] TenYearExtremes = 1,
        [Description("Clear sky")] Clearsky = 2,
        // names of the same values used by the climate program (008)
        LINKE_PERIODS = Standard,
        Stundenkurve = Standard,
        Perez = Clearsky,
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
        // names of the same values used by the climate program (008)
        Station = Weatherstation,
        Stations = Weatherstation,
        MeasuringStation = Weatherstation,
        StationWithoutGlobalRadiation = WeatherstationWithoutGlobalRadiation,
        Stations_without_radiation = WeatherstationWithoutGlobalRadiation,
        AdditionalStation = WeatherstationWithoutGlobalRadiation,
        MeasuringStationInterpolation = WeatherstationWithoutGlobalRadiation,
        Cities = City,
        Interpolated = City,
        Limited = DRY,
        DesignReferenceYear = DRY,
        LocationDesignreferenceyear = DRY,
        User = Userdefined,
        UserDefined = Userdefined,
        USERDEFINED = Userdefined,
        LocationUserDefined = Userdefined,
        SITES_NOT_MET_STATION = Userdefined,
        Batch = BatchMode,
        BATCHMODE = BatchMode,
        LocationBatchMode = BatchMode,
        PVModuleFixedInstallation = BatchMode,
    }

    public enum ImportedDataQuality
    {
        [Description("n/a")] NA = 0,
        [Description("Low")] Low = 1,
        [Description("Medium")] Medium = 2,
        [Description("High")] High = 3,
        // names of the same values used by the climate program (008)
        Undefined = NA,
        Poor = Low,
        Incomplete = Low,
        Good = Medium,
        VeryGood = High,
        Complete = High,
    }

    public enum TemperatureTimeperiods
    {
        /// <summary>
        /// The description says "Historic" while the name carries 1990; the Description attribute
        /// is what gets shown.
        /// </summary>
        [Description("Historic")] Period1990 = 0,
        [Description("Contemporary")] Period2005 = 1,
        [Description("Future")] Future = 2,
        // names of the same values used by the climate program (008)
        Historic = Period1990,
        MeteoNormAlternateDateRangeSetting = Period1990,
        Contemporary = Period2005,
        YEARLY = Period2005,
        MeteoNormCurrentDateRangeSetting = Period2005,
        MeteonormFuture = Future,
    }

    public enum GlobalRadiationTimeperiods
    {
        [Description("Historic")] Period1990 = 0,
        /// <summary>
        /// This member's name carries 2000, while the matching temperature member carries 2005.
        /// </summary>
        [Description("Contemporary")] Period2000 = 1,
        [Description("Future")] Future = 2,
        // names of the same values used by the climate program (008)
        Historic = Period1990,
        MeteoNormAlternateDateRangeSetting = Period1990,
        Contemporary = Period2000,
        YEARLY = Period2000,
        MeteoNormCurrentDateRangeSetting = Period2000,
        MeteonormFuture = Future,
        FutureData = Future,
        PERIODS = Future,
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
        [Description("2100")] Period2100 = 9,
        // names of the same values used by the climate program (008)
        TWENTY_TEN_TWENTYNINETEEN = Period2010,
        Period_2011_2020 = Period2010,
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
        // names of the same values used by the climate program (008)
        FREE = Open,
        urban = City,
        URBAN = City,
    }

    public enum DiffuseRadiationModels
    {
        [Description("Perez")] Perez = 0,
        [Description("Boland/Ridley/Lauret")] Brl = 1,
        // names of the same values used by the climate program (008)
        DIFFUSE_ORD_ROO = Perez,
    }

    public enum TiltModels
    {
        [Description("Perez")] Perez = 0,
        [Description("Hay")] Hay = 1,
        [Description("Gueymard")] Gueymard = 2,
        [Description("Skartveit & Olseth")] Skartveit = 3,
        // names of the same values used by the climate program (008)
        PEREZ = Perez,
        ISOTROPIC_PEREZ_1990 = Perez,
        HAY = Hay,
        GUEYMARD = Gueymard,
        SKARTVEIT = Skartveit,
    }

    public enum HorizonType
    {
        [Description("None")] None = 0,
        [Description("Topographical")] Automatic = 1,
        [Description("Custom")] Custom = 2,
        // names of the same values used by the climate program (008)
        NONE = None,
        Flat = None,
        AUTO = Automatic,
        Auto = Automatic,
        CUSTOM = Custom,
        FROMFILE = Custom,
        File = Custom,
    }

    public enum Horizoncorrections
    {
        [Description("Standard")] Standard = 0,
        [Description("Replace high horizons")] ReplaceHighHorizons = 1,
        // names of the same values used by the climate program (008)
        None = Standard,
        Simple = Standard,
        HorizonEnabled = ReplaceHighHorizons,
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
        [Description("Summer/Winter")] SummerWinter = 5,
        // names of the same values used by the climate program (008)
        CV_IEC = Averages,
    }

    public enum TemperatureExtremes
    {
        [Description("Averages")] Averages = 0,
        [Description("Yearly minima")] YearlyMinima = 1,
        [Description("Yearly maxima")] YearlyMaxima = 2,
        [Description("Monthly minima")] MonthlyMinima = 3,
        [Description("Monthly maxima")] MonthlyMaxima = 4,
        [Description("Summer/Winter")] SummerWinter = 5,
        // names of the same values used by the climate program (008)
        IEC = Averages,
    }

    public enum RadiationExtremesSummer
    {
        /// <summary>
        /// The same 0 to 2 layout is used by the three other summer and winter extremes enums.
        /// </summary>
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2,
        // names of the same values used by the climate program (008)
        IEC_G = Averages,
    }

    public enum TemperatureExtremesSummer
    {
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2,
        // names of the same values used by the climate program (008)
        IEC_T = Averages,
    }

    public enum RadiationExtremesWinter
    {
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2,
        // names of the same values used by the climate program (008)
        DAY365_G = Averages,
    }

    public enum TemperatureExtremesWinter
    {
        [Description("Averages")] Averages = 0,
        [Description("Minima")] Minima = 1,
        [Description("Maxima")] Maxima = 2,
        // names of the same values used by the climate program (008)
        DAY365_T = Averages,
    }

    public enum DataSource
    {
        [Description("Meteonorm data")] Meteonorm = 0,
        [Description("Imported data")] ImportedData = 1,
        // names of the same values used by the climate program (008)
        Simulation = Meteonorm,
        Import = ImportedData,
        IMPORT = ImportedData,
        BestSource = 2,
    }

    public enum DataSourceSpecific
    {
        [Description("Meteonorm data")] Meteonorm = 0,
        [Description("Imported hourly data")] ImportedHourlyData = 1,
        [Description("Imported monthly data")] ImportedMonthlyData = 2,
        // names of the same values used by the climate program (008)
        None = Meteonorm,
        HourlyImportedData = ImportedHourlyData,
        MonthlyImportedData = ImportedMonthlyData,
    }

    public enum AlbedoType
    {
        [Description("Automatic")] Automatic = 0,
        [Description("Custom")] Custom = 1,
        // names of the same values used by the climate program (008)
        DefaultForGroundType = Automatic,
        AlbedoDayly = Automatic,
        AlbedoFixed = Custom,
    }

    public enum ClearSkyModels
    {
        [Description("ESRA")] ESRA = 0,
        [Description("Solis 2017")] Solis2017 = 1,
        // names of the same values used by the climate program (008)
        CLEAR_SKY_LINKE = ESRA,
    }

    public enum TurbidityType
    {
        Interpolated = 0,
        NearestSite = 1,
        Custom = 2,
        // names of the same values used by the climate program (008)
        interpolated = Interpolated,
        Calculate = Interpolated,
        AeronetSolar = NearestSite,
        aeronet = NearestSite,
        custom = Custom,
    }

    public enum TurbidityVariance
    {
        Variable = 0,
        Constant = 1,
    }
}
