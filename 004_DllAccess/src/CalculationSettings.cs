using System;
using System.Linq;

using DORLATRA.Shared.Types;

namespace DllAccess
{
    /// <summary>
    /// Input settings for a single calculation. The class is marked Serializable, so new members
    /// must be serializable too. The constructor sets the non-zero defaults that the calculation
    /// relies on. Any member not set there starts at its type default.
    /// </summary>
    [Serializable]
    public class CalculationSettings
    {
        public CalculationSettings()
        {
            // Default time reference of -30. It has no range check here.
            Timereference = -30;

            // 1 is the only output format value described in the comment on OutputFormat.
            OutputFormat = 1;
            GlobalRadiationTimeperiod = GlobalRadiationTimeperiods.Period2000;
            TemperatureTimeperiod = TemperatureTimeperiods.Period2005;

            // Set to empty strings rather than left as null, so readers get "" when no measurement
            // period was given.
            MeasurementPeriodGlobalRadiation = "";
            MeasurementPeriodTemperature = "";

            // Thirteen entries, matching the documented count of 13 monthly turbidity values. They
            // all start at zero until filled.
            Turbidity = new float[13];
            // The default ground reflectance is 0.2.
            Albedo = 0.2f;
            RadiationModel = RadiationModels.Standard;

            // PHPP defaults. Each property's trailing comment gives its position in the PhCAll
            // array.
            PHPPColdDays = 4;
            PHPPHotDays = 2;
            PHPPColdInnerTemperature = 20;
            PHPPColdOuterTemperature = 12;
            PHPPColdHourAverage = 12;
            PHPPHotMinimumTemperature = 24;
            PHPPHotNightOuterTemperature = 21;
            PHPPHotNightHumidity = 14;

            // Set explicitly to false, which is also the bool default.
            HorizonMode = false;
        }

        #region Location

        /// <summary>
        /// Official MeteoStation, Personal MeteoStation, CoordinateLocation, or PlaceLocationCombi, MeteoNorm only
        /// </summary>
        public LocationTypes LocationType { get; set; }

        /// <summary>
        /// Unique MeteoStation Identifier, WMO or TrueStation
        /// </summary>
        public int WMO { get; set; } //Facs.M1costation

        /// <summary>
        /// Internal, for multi-user support
        /// </summary>
        public int DRYID { get; set; } //Facs.Drystation

        public string LocationName { get; set; } //TRUE.NAME

        public float Latitude { get; set; } //Facs.M1gdlat

        public float Longitude { get; set; } //Facs.M1gdlon

        /// <summary>
        /// Nullable, so null means no altitude was supplied.
        /// </summary>
        public float? Altitude { get; set; } //Facs.M1gdzh

        /// <summary>
        /// Nullable, so null means no time zone was supplied.
        /// </summary>
        public float? Timezone { get; set; } //Hdbh.HZ

        public int Timereference { get; set; }

        public string skuerzel { get; set; } //Land.KURZFORM

        public LocationSituations Situation { get; set; }

        #endregion

        #region FlatPlate Collector Properties

        /// <summary>
        /// Tilt angle of flat plates units, facing south +, facing north -
        /// </summary>
        public float Inclination { get; set; } //Hdbh.H7

        /// <summary>
        /// Orientation or azimuth of flat plate collector, east +, west -
        /// </summary>
        public float Azimuth { get; set; } //Hdbh.MORIEN

        public AlbedoType AlbedoType { get; set; }

        public float Albedo { get; set; } //Hdbh.Congogr

        public short SnowdaysMorning { get; set; }

        public bool HasUrbanHeat { get; set; } // UHI

        #endregion

        public DataSource DataSource { get; set; }

        public DataSourceSpecific DataSourceSpecific { get; set; }

        /// <summary>
        /// For loading imported data files 
        /// </summary>
        public MonthlyImportedData MonthlyImportedData { get; set; }

        /// <summary>
        /// These two can only be set from within this assembly.
        /// </summary>
        public int? MonthlyImportedDataQualityGh { get; internal set; }

        public float? MonthlyImportedDataQualityTa { get; internal set; }

        public string HourlyImportFilename { get; set; }

        public int HourlyImportYear { get; set; }

        public int HourlyImportMonth { get; set; }

        /// <summary>
        /// Nullable, so null means no quality value is available.
        /// </summary>
        public int? HourlyImportQualityGh { get; set; }

        public float? HourlyImportQualityTa { get; set; }

        public string ImportPeriodStringLocalized { get; set; }

        public string MeasurementPeriodGlobalRadiation { get; set; }

        public string MeasurementPeriodTemperature { get; set; }


        public string DRYFilePath { get; set; }

        public Horizoncorrections HighHorizonCorrection { get; set; }

        public HorizonType HorizonType { get; set; }
        public string HorizonFile { get; set; }

        /// <summary>
        /// 13 Values describing the monthly Turbidity factors (see Linke)
        /// </summary>
        public float[] Turbidity { get; set; }

        public TurbidityType TurbidityType { get; set; }

        public TurbidityVariance TurbidityVariance { get; set; } //DTETA

        #region Directory Paths

        /// <summary>
        /// OBSOLETE use globals
        /// </summary>
        public string DataDirectory { get; set; }

        /// <summary>
        /// OBSOLETE use globals
        /// </summary>
        public string DTM3DataDirectory { get; set; }

        /// <summary>
        /// OBSOLETE use globals
        /// </summary>
        public string UserDirectory { get; set; }

        /// <summary>
        /// Unused,
        /// Directory where the calculated files are saved.  Directory MUST exist.
        /// </summary>
        public string OutputDirectory { get; set; }

        /// <summary>
        /// OBSOLETE use globals
        /// </summary>
        public string TemporaryDirectory { get; set; }

        #endregion

        public TemperatureTimeperiods TemperatureTimeperiod { get; set; }

        public GlobalRadiationTimeperiods GlobalRadiationTimeperiod { get; set; }

        //Facs.Klimaszenario    short
        //0=Ohne Szenarien  (keinen Klimaänderung)
        //8=Intermediate-High
        //5=Intermediate
        //1=Intermediate-Low
        //2=Europaschnitt 2100   (Temperaturerhöhung 3.5 bis 4)
        //3=IPCC-B2-NCEP        (DDC: gibt es nicht IPCCB2NCEP)
        //4=IPCC-A1B-NCEP  (DDC: gibt es nicht SRES_A1B)
        //7=15 Worst_20030815   (temperaturerhöhung 5.5)
        //11=11 Worst short hum (temperaturerhöhung 5.5)
        //Hdbh.SZENARIEN        short

        public DORLATRA.Shared.Types.FutureScenarios FutureScenario { get; set; }

        public string FutureScenarioName { get; set; }

        public FuturePeriods FuturePeriod { get; set; }

        public Timesystems Timesystem { get; set; } //glLOB.TSYST

        public TiltModels TiltModel { get; set; } //glLOB.TILTMODELL

        public DiffuseRadiationModels DiffuseRadiationModel { get; set; } //glLOB.DIFFMODELL

        public RadiationModels RadiationModel { get; set; }

        public TemperatureModels TemperatureModel { get; set; } //glLOB.TEMPMODELL

        public ClearSkyModels ClearSkyModel { get; set; } //glLOB.ENVIRMODELL
        /// <summary>
        /// For MeteoSat files
        /// </summary>
        public RandomSeeds RandomSeed { get; set; } //glLOB.SIGMA_T

        public TemperatureExtremes TemperatureExtremes { get; set; } //glLOB.FK_TAMIN

        public TemperatureExtremesSummer TemperatureExtremesSummer { get; set; } //glLOB.FK_TAMINS

        public TemperatureExtremesWinter TemperatureExtremesWinter { get; set; } //glLOB.FK_TAMINW

        /// <summary>
        /// Set to 0 to disable, 2*FK_STA3 was minimum (00587) but production is now defaulted to 150,
        /// unknown if still needed
        /// </summary>
        public RadiationExtremes RadiationExtremes { get; set; } //glLOB.FK_GAMIN

        /// <summary>
        /// Set to 0 to disable, 2*FK_STA3 was minimum (00587) but production is now defaulted to 150.
        /// </summary>
        public RadiationExtremesSummer RadiationExtremesSummer { get; set; } //glLOB.FK_GAMINS

        /// <summary>
        /// Set to 0 to disable, 2*FK_STA3 was minimum (00587) but production is now defaulted to 150.
        /// </summary>
        public RadiationExtremesWinter RadiationExtremesWinter { get; set; } //glLOB.FK_GAMINW

        /// <summary>
        /// Generic MeteoNorm files
        /// Time system used for output
        /// 
        /// values:
        ///  1 - CSV.
        /// </summary>
        public int OutputFormat { get; set; }

        public string CustomOutputFormatFile { get; set; }

        /// <summary>
        /// OBSOLETE: should not be required since all outputs are serialized as memory streams without disk access (NOT txt file, that is not directory specific)
        /// 
        /// When numerical results are written to a file, this is the filename used for that file. Since the program calculates for many locations at once, this 
        /// isn't useful generically, unless, as in batch operation, you are writing one results file for each unique location.
        /// </summary>
        public string OutputFileName { get; set; }

        public OutputDataTimeFormatCodes OutputDataTime { get; set; }

        #region PHPP

        public int PHPPColdDays { get; set; } //PhCAll(0)

        public int PHPPHotDays { get; set; } //PhCAll(1)

        /// <summary>
        /// PhCAll(2)
        /// </summary>
        public int PHPPColdOuterTemperature { get; set; }

        public int PHPPColdInnerTemperature { get; set; } //PhCAll(3)

        public int PHPPHotMinimumTemperature { get; set; } //PhCAll(4)

        public int PHPPColdHourAverage { get; set; } //PhCAll(5)

        public int PHPPHotNightOuterTemperature { get; set; } //PhCAll(6)

        public int PHPPHotNightHumidity { get; set; } //PhCAll(7)

        #endregion

        public long CCMIndex { get; set; }

        public bool HorizonMode { get; set; }

    }

    /// <summary>
    /// These are just temporary, holding place for fields we don't use but map to the fields Dll does
    /// </summary>
    [Serializable]
    public class MonthlyImportedData
    {
        public int Year;

        /// <summary>
        /// startingMonth defaults to 1. Year is a field and remains 0 until it is set.
        /// </summary>
        public MonthlyImportedData()
        {
            startingMonth = 1;
        }

        public int startingMonth
        { get; set; }

        public ImportedDataQuality GlobalRadiationDataQuality { get; set; }

        public ImportedDataQuality TemperatureDataQuality { get; set; }
        // all arrays are 12 long

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.GLOBENV"/> or IMP file</remarks>
        public float?[] GlobalRadiation { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.DIFFUSENV"/> or IMP file</remarks>
        public float?[] DiffuseRadiationHorizontal { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.TEMPENV"/> or IMP file</remarks>
        public float?[] Temperature { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.TDENV"/> or IMP file</remarks>
        public float?[] TemperatureDailyMinimum { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.TDENV"/> or IMP file</remarks>
        public float?[] TemperatureDailyMaximum { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.TXENV"/> or IMP file</remarks>
        public float?[] TemperatureHourlyMinimum { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.TXENV"/> or IMP file</remarks>
        public float?[] TemperatureHourlyMaximum { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.DEWENV"/> or IMP file</remarks>
        public float?[] DewpointTemperature { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.WIEN"/> or IMP file</remarks>
        public float?[] Windspeed { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.RRENV"/> or IMP file</remarks>
        public float?[] RainRate { get; set; }

        /// <remarks>String section in <see cref="DORLATRA.CS.DAL.DORLATRA.CS.DAL.Monthlydata.RTAGENV"/> or IMP file</remarks>
        public float?[] RainDays { get; set; }
    }


    /// <summary>
    /// Builds the derived arrays that DLLResult exposes as computed properties. Every method
    /// returns a new array and leaves its inputs unchanged.
    /// </summary>
    internal class ResultUtil
    {
        /// <summary>
        /// Repeats each daily value across 24 hourly columns. For example, an input of {5, 7} gives
        /// [[5 x24], [7 x24]]. An empty input gives a [0, 24] array, and a null input throws.
        /// </summary>
        public static float[,] ParameterHourly(float[] parameterDaily)
        {
            float[,] result = new float[parameterDaily.GetLength(0), 24];

            for (int i = 0; i < parameterDaily.GetLength(0); i++)
            {
                for (int j = 0; j < 24; j++)
                {
                    result[i, j] = parameterDaily[i];
                }
            }

            return result;
        }

        /// <summary>
        /// Subtracts ldHourly from lgHourly element by element. Both arrays must have the same
        /// shape or an ArgumentException is thrown. A null argument throws before the shape check
        /// completes.
        /// </summary>
        public static float[,] LbHourly(float[,] lgHourly, float[,] ldHourly)
        {
            if (lgHourly.GetLength(0) != ldHourly.GetLength(0) || lgHourly.GetLength(1) != ldHourly.GetLength(1))
                throw new ArgumentException("Arrays are not of same shape.");

            float[,] result = new float[lgHourly.GetLength(0), lgHourly.GetLength(1)];

            for (int i = 0; i < lgHourly.GetLength(0); i++)
            {
                for (int j = 0; j < lgHourly.GetLength(1); j++)
                {
                    result[i, j] = lgHourly[i, j] - ldHourly[i, j];
                }
            }

            return result;
        }

        public static float[] LbMonthly(float[] lgMonthly, float[] ldMonthly)
        {
            // Pairs the elements by index. Any extra elements in the longer array are dropped. For
            // example, lengths 12 and 13 give 12 results.
            return lgMonthly.Zip(ldMonthly, (lg, ld) => lg - ld).ToArray();
        }

        public static float LbYearly(float lgYearly, float ldYearly)
        {
            // Plain subtraction with no missing-value handling. For example, 350 minus 400 gives
            // -50.
            return lgYearly - ldYearly;
        }
    }
}
