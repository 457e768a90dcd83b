using System;
using System.Resources;
using System.Linq;

using DORLATRA.Shared.Types;

namespace DllAccess
{
    #region Extensions

    /// <summary>
    /// Converts between nullable values and the legacy numeric missing-value markers. Two markers,
    /// -999 and -998, are read as missing, but only -999 is written back.
    /// </summary>
    public static class LegacyValueExtensions
    {
        /// <summary>
        /// Tolerance for matching float and double values against the markers. Floats are not
        /// compared for exact equality because a stored -999 may differ slightly after conversion
        /// or arithmetic.
        /// </summary>
        public const float Epsilon = 0.000001f;
        /// <summary>
        /// The primary missing-value marker. The AsNonNullable methods always write this value for
        /// null.
        /// </summary>
        public const float NullValue = -999f;
        /// <summary>
        /// A second marker that is accepted as missing on input but never produced on output. A
        /// -998 value read through AsNullable and written back through AsNonNullable becomes -999.
        /// </summary>
        public const float NullValue2 = -998f;

        // just a few extension methods to help with the transition, to make sure the null value is properly recongized in all cases

        public static float? AsNullable(this float value)
        {
            // Returns null when the value lies within Epsilon of either marker. For example,
            // -999.0000004f maps to null, while -998.5f is kept. Because the comparisons are
            // negated, a NaN value also fails both "greater than" tests and maps to null.
            if (!(Math.Abs(value - NullValue) > Epsilon) || !(Math.Abs(value - NullValue2) > Epsilon))
                return null;
            return value;
        }

        /// <summary>
        /// Same rule as the float overload. The difference is taken in double, so a float marker
        /// widened to double still matches.
        /// </summary>
        public static double? AsNullable(this double value)
        {
            if (!(Math.Abs(value - NullValue) > Epsilon) || !(Math.Abs(value - NullValue2) > Epsilon))
                return null;
            return value;
        }

        /// <summary>
        /// Exact match only. The int is promoted to float for the comparison, which is exact for
        /// integers of this size. Only -999 and -998 map to null.
        /// </summary>
        public static int? AsNullable(this int value)
        {
            if (value == NullValue || value == NullValue2)
                return null;
            return value;
        }

        /// <summary>
        /// Same exact rule as the int overload. Both markers fit in a short, so they can occur in
        /// the short minute arrays.
        /// </summary>
        public static short? AsNullable(this short value)
        {
            if (value == NullValue || value == NullValue2)
                return null;
            return value;
        }


        /// <summary>
        /// Inverse of AsNullable for storage in the legacy arrays. Null becomes -999. Any other
        /// value, including -998, passes through unchanged.
        /// </summary>
        public static float AsNonNullable(this float? value)
        {
            if (value == null)
                return NullValue;
            return value.Value;
        }

        public static double AsNonNullable(this double? value)
        {
            if (value == null)
                return NullValue;
            return value.Value;
        }

        /// <summary>
        /// The cast is exact: (int)-999f is -999.
        /// </summary>
        public static int AsNonNullable(this int? value)
        {
            if (value == null)
                return (int)NullValue;
            return value.Value;
        }

        /// <summary>
        /// The cast is exact: (short)-999f is -999, which is within the short range.
        /// </summary>
        public static short AsNonNullable(this short? value)
        {
            if (value == null)
                return (short)NullValue;
            return value.Value;
        }

        /// <summary>
        /// Swaps the two dimensions of a rectangular array. Element [n, m] moves to [m, n], so a
        /// [365, 24] day-by-hour array becomes [24, 365]. A dimension of zero gives an empty result
        /// with the other length kept. The input is not modified.
        /// </summary>
        public static float[,] Transpose(float[,] input)
        {
            int n1 = input.GetLength(0);
            int n2 = input.GetLength(1);

            // The result is a new array with the dimensions reversed: n2 rows and n1 columns.
            float[,] result = new float[n2, n1];

            for (int n = 0; n < n1; n++)
            {
                for (int m = 0; m < n2; m++)
                {
                    result[m, n] = input[n, m];
                }
            }

            return result;
        }

    }

    #endregion

    /// <summary>
    /// Holds the results of one calculation: the settings used, the data sources, and the values at
    /// minute, hour, day, month and year resolution. Missing values inside the arrays use the float
    /// markers from LegacyValueExtensions rather than nulls. The class is marked Serializable, so
    /// every stored member must stay serializable. The computed properties LbHourly, TlHourly,
    /// AotHourly, LbMonthly and LbYearly have no backing field and are rebuilt from their source
    /// members.
    /// </summary>
    [Serializable]
    public class DLLResult
    {
        /// <summary>
        /// The settings these results were calculated with. This reference may be null if it was
        /// never assigned.
        /// </summary>
        public CalculationSettings CalculationSettings { get; set; }

        #region NRCalc props

        public LocationTypes LocationType { get; set; }

        public DataSource GlobalRadiationDataSource { get; set; }
        public DataSourceSpecific GlobalRadiationDataSourceSpecific { get; set; }
        public GlobalRadiationTimeperiods GlobalRadiationTimeperiod { get; set; }
        public int GlobalRadiationImportedDataYear { get; set; }
        public int GlobalRadiationImportedDataMonth { get; set; }
        public string GlobalRadiationImportedDataTimeperiodLocalized { get; set; }

        public DataSource TemperatureDataSource { get; set; }
        public DataSourceSpecific TemperatureDataSourceSpecific { get; set; }
        public TemperatureTimeperiods TemperatureTimeperiod { get; set; }
        public int TemperatureImportedDataYear { get; set; }
        public int TemperatureImportedDataMonth { get; set; }
        public string TemperatureImportedDataTimeperiodLocalized { get; set; }

        #endregion

        #region strings

        /// <summary>
        /// The nearest stations used for the GlobalRadiation interpolation
        /// </summary>
        public string[] GlobalRadiationInterpolationNearestStations { get; set; }

        #endregion

        #region shorts

        public short SnowdaysMorning { get; set; }

        #endregion

        #region floats

        #region nrcalc props

        
        /// <summary>
        /// Stored as a plain float, so a missing value arrives as a marker rather than as null.
        /// </summary>
        public float GlobalRadiationInterpolationShareOfSatellite { get; set; }
        public int GlobalRadiationNearestStationPeriodBeginning { get; set; }
        public int GlobalRadiationNearestStationPeriodEnding { get; set; }

        /// <summary>
        /// The nearest stations used for the Temperature interpolation
        /// </summary>
        public string[] TemperatureInterpolationNearestStations { get; set; }

        /// <summary>
        /// Version of Meteonorm that calculated these results
        /// </summary>
        public string MeteonormVersion { get; set; }

        /// <summary>
        /// Build date of Meteonorm that calculated these results
        /// </summary>
        public string MeteonormBuildDate { get; set; }

        public string MonTempPrn { get; set; }
        /// <summary>
        /// The name is kept exactly as it appears in CalculationSettings.skuerzel.
        /// </summary>
        public string skuerzel { get; set; }
        public string ClimateRegion { get; set; }

        #endregion

        #region Original DLL fields (Minute Values))

        /// <summary>
        /// GHI Globalstrahlung horizontal ( berechnet für PV-Anlagen )
        /// Global irradiance horizontal ( used for PV-calculations )
        /// </summary>
        public short[,] GhMinute { get; set; }

        /// <summary>
        /// GhHor  Global irradiance horizontal interpolated from satellite data
        /// </summary>
        public short[,] GhHorMinute { get; set; }

        public short[,] GkMinute { get; set; }

        public short[,] GkHorMinute { get; set; }

        /// <summary>
        /// DHI Horizontale diffuse Strahlung
        /// Diffuse Irradiance horizontal
        /// </summary>
        public short[,] DhMinute { get; set; }

        public short[,] DhHorMinute { get; set; }
        
        public short[,] DkMinute { get; set; }

        public short[,] DkHorMinute { get; set; }

        /// <summary>
        /// TAMIN2
        /// </summary>
        public float[,] TaMinute { get; set; }

        /// <summary>
        /// GCS Globalstrahlung Himmelsglocke konzentrisch
        /// </summary>
        public short[,] GcsMinute { get; set; }

        /// <summary>
        /// PV
        /// </summary>
        public short[,] PVMinute { get; set; }

        #endregion

        #region Original DLL fields (Hourly Mean Values))

        /// <summary>
        /// Solarkonstantte
        /// </summary>
        public float[,] G0Hourly { get; set; }

        /// <summary>
        /// Globalstrahlung horizontal
        /// Global irradiance horizontal
        /// </summary>
        public float[,] GhHourly { get; set; }

        /// <summary>
        /// Globalstrahlung horizontal interpoliert aus Satellitendaten
        /// Global irradiance horizontal interpolated from satellite data
        /// </summary>
        public float[,] GhHorHourly { get; set; }

        /// <summary>
        /// Bn Direktstrahlung senkrecht zu den Sonnenstrahlen
        /// Direct normal irradiance
        /// </summary>
        public float[,] BnHourly { get; set; }

        /// <summary>
        /// Horizontale diffuse Strahlung      
        /// Diffuse irradiance horizontal
        /// </summary>
        public float[,] DhHourly { get; set; }

        /// <summary>
        /// Horizontale diffuse Strahlung intepoliert aus Satellitendaten
        /// Diffuse irradiance horizontal interpolated from satellite data
        /// </summary>
        public float[,] DhHorHourly { get; set; }

        /// <summary>
        /// Horizontale terrestrische Gegenstrahlung
        /// </summary>
        public float[,] LgHourly { get; set; }

        /// <summary>
        /// Rebuilt on every get as LgHourly minus LdHourly, element by element, into a new array.
        /// Changes to the returned array are not kept. Accessing it throws if either source is null
        /// or if the two have different shapes. Missing-value markers are subtracted like ordinary
        /// numbers: -999 minus -999 gives 0.
        /// </summary>
        public float[,] LbHourly => ResultUtil.LbHourly(this.LgHourly, this.LdHourly);

        /// <summary>
        /// Expands TlDaily into [days, 24], repeating each day's value in all 24 hours. For
        /// example, 365 daily values give a [365, 24] array. A new array is built on each get, and
        /// the get throws when TlDaily is null.
        /// </summary>
        public float[,] TlHourly => ResultUtil.ParameterHourly(this.TlDaily);

        /// <summary>
        /// Same daily-to-hourly expansion as TlHourly, applied to AotDaily.
        /// </summary>
        public float[,] AotHourly => ResultUtil.ParameterHourly(this.AotDaily);

        /// <summary>
        /// Horizontale terrestrische Ausstrahlung
        /// </summary>
        public float[,] LdHourly { get; set; }

        /// <summary>
        /// Bewölkungsgrad
        /// </summary>
        public float[,] NHourly { get; set; }

        /// <summary>
        /// Lufttemperatur, Aussentemperatur
        /// </summary>
        public float[,] TaHourly { get; set; }

        /// <summary>
        /// Taupunkttemperatur
        /// </summary>
        public float[,] TdHourly { get; set; }

        /// <summary>
        /// Relative Feuchtigkeit
        /// </summary>
        public float[,] RhHourly { get; set; }

        /// <summary>
        /// Luftdruck
        /// </summary>
        public float[,] PHourly { get; set; }

        /// <summary>
        /// Windrichtung
        /// </summary>
        public float[,] DdHourly { get; set; }

        /// <summary>
        /// Windgeschwindigkeit
        /// </summary>
        public float[,] FfHourly { get; set; }

        /// <summary>
        /// Böenwindgeschwindigkeit  
        /// </summary>
        public float[,] FxHourly { get; set; }

        /// <summary>
        /// Globalstrahlung Himmel
        /// </summary>
        public float[,] GkHourly { get; set; }

        /// <summary>
        /// Horizontale Globalstrahlung Himmel
        /// </summary>
        public float[,] GkHorHourly { get; set; }

        /// <summary>
        /// Diffuse Strahlung Himmel
        /// </summary>
        public float[,] DkHourly { get; set; }

        /// <summary>
        /// Diffuse Strahlung Himmel horizontal
        /// </summary>
        public float[,] DkHorHourly { get; set; }

        /// <summary>
        /// Niederschlagswahrscheinlichkeit
        /// Probability of precipitation
        /// </summary>
        public float[,] RrHourly { get; set; }

        /// <summary>
        /// Niederschlagsmenge 
        /// Precipitation amount
        /// </summary>
        public float[,] MxHourly { get; set; }

        /// <summary>
        /// Temperatupreis
        /// </summary>
        public float[,] TpHourly { get; set; }

        /// <summary>
        /// Minuten in denen R nichtVerfügbar ist
        /// </summary>
        public float[,] RHourly { get; set; }

        /// <summary>
        /// Minutenfluss von langwelliger Strahlung nach oben   
        /// </summary>
        public float[,] LupHourly { get; set; }

        /// <summary>
        /// Minutenfluss von langwelliger Strahlung nach unten  
        /// </summary>
        public float[,] LinHourly { get; set; }

        /// <summary>
        /// Horizontale terrestrische Ausstrahlung
        /// </summary>
        public float[,] LvHourly { get; set; }

        /// <summary>
        /// Schneedecke
        /// </summary>
        public float[,] SdHourly { get; set; }

        /// <summary>
        /// Horizontale Direktstrahlung
        /// </summary>
        public float[,] BnHorHourly { get; set; }

        /// <summary>
        /// Tageshöchsttemperatur 
        /// </summary>
        public float[,] TsHourly { get; set; }

        /// <summary>
        /// PAR  Photosynthetically Active Radiation
        /// </summary>
        public float[,] ParHourly { get; set; }

        /// <summary>
        /// DR     
        /// </summary>
        public float[,] DrHourly { get; set; }

        /// <summary>
        /// Schneefallminute
        /// </summary>
        public float[,] SnHourly { get; set; }

        /// <summary>
        /// Gsk  horizontal globe strahlung ( KONZENTRISCH   )
        /// Global irradiance on an inclined collector (COS weighted)
        /// </summary>
        public float[,] GcHourly { get; set; }

        /// <summary>
        /// Gsk  diffuse globe strahlung ( KONZENTRISCH   )
        /// Diffuse irradiance on an inclined collector (COS weighted)
        /// </summary>
        public float[,] DcHourly { get; set; }

        /// <summary>
        /// RHO     
        /// </summary>
        public float[,] RhoHourly { get; set; }

        /// <summary>
        /// Potential outdoor illuminance
        /// </summary>
        public float[,] GhmpHourly { get; set; }

        /// <summary>
        /// Hourly counterpart of PVMonthly and PVYearly.
        /// </summary>
        public float[,] PVHourly { get; set; }

        #region Radiation Modeling Edition Specific

        /// <summary>
        /// Global radiation on inclined surface, cos weighted, uniform sky
        /// </summary>
        public float[,] Gn1Hourly { get; set; }

        public float[,] Gn2Hourly { get; set; }

        /// <summary>
        /// Global horizontal UVA irradiance
        /// </summary>
        public float[,] GuvaHourly { get; set; }

        /// <summary>
        /// Global inclined cosine weighted UVA irradiance
        /// </summary>
        public float[,] GcuvaHourly { get; set; } 

        /// <summary>
        /// Diffuse inclined cosine weighted UVA irradiance
        /// </summary>
        public float[,] DcuvaHourly { get; set; }

        public float[,] GcuvbHourly { get; set; }

        public float[,] GcuveHourly { get; set; }

        public float[,] DcuveHourly { get; set; }

        public float[,] GuviHourly { get; set; }

        public float[,] GuvbHourly { get; set; }

        public float[,] GuveHourly { get; set; }

        public float[,] GuvibHourly { get; set; }
        public float[,] DuvibHourly { get; set; }

        public float[,] DuvaHourly { get; set; }
        public float[,] DuvbHourly { get; set; }
        /// <summary>
        /// Global diffuse irradiance on vertical surface with Hay model, XY: 90º Azimuth-intervals 
        /// </summary>
        public float[,,] GkHelHourly { get; set; }

        /// <summary>
        /// Normal direct irradiance measured on tracked surface (1 axis, N-S)
        /// </summary>
        public float[,] DirHourly { get; set; }

        public float[,] PrecWaterHourly { get; set; }

        public float[,] SkyTempHourly { get; set; }

        public float[,] SolarAzimuthHourly { get; set; }

        public float[,] SolarInclinationHourly { get; set; }

        #endregion

        #endregion

        #region Original DLL fields (Daily Mean Values))

        /// <summary>
        /// Source for TlHourly. Its length sets the first dimension of that derived array.
        /// </summary>
        public float[] TlDaily { get; set; }

        /// <summary>
        /// Source for AotHourly. Its length sets the first dimension of that derived array.
        /// </summary>
        public float[] AotDaily { get; set; }

        /// <summary>
        /// Globalstrahlung horizontal
        /// </summary>
        public float[] GhDaily { get; set; }

        /// <summary>
        /// Lufttemperatur, Aussentemperatur
        /// </summary>
        public float[] TaDaily { get; set; }

        /// <summary>
        /// maximale Tagestemperatur
        /// </summary>
        public float[] TaMaxDaily { get; set; }

        /// <summary>
        /// minimale Tagestemperatur
        /// </summary>
        public float[] TaMinDaily { get; set; }

        /// <summary>
        /// (x,0:Jul, x,1:Okt, x,2:Jan, x,3:Apr)
        /// </summary>
        public float[,] SAUDaily { get; set; }

        /// <summary>
        /// Global inclined cosine weighted UVA irradiance
        /// </summary>
        public float[] GcuvaDaily { get; set; }

        /// <summary>
        /// Diffuse inclined cosine weighted UVA irradiance
        /// </summary>
        public float[] DcuvaDaily { get; set; }

        public float[] GcuvbDaily { get; set; }

        public float[] DcuvbDaily { get; set; }

        public float[] GcuveDaily { get; set; }

        public float[] DcuveDaily { get; set; }

        /// <summary>
        /// Global horizontal UVA irradiance
        /// </summary>
        public float[] GuvaDaily { get; set; }

        /// <summary>
        /// Diffuse horizontal UVA irradiance
        /// </summary>
        public float[] DuvaDaily { get; set; }

        public float[] GuvbDaily { get; set; }
        public float[] DuvbDaily { get; set; }

        public float[] GuveDaily { get; set; }
        public float[] DuveDaily { get; set; }

        public float[] GuviDaily { get; set; }

        public float[] GuvibDaily { get; set; }
        public float[] DuvibDaily { get; set; }


        /// <summary>
        /// Globalstrahlung Himmel
        /// </summary>
        public float[] GkDaily { get; set; }

        /// <summary>
        /// Tauwind
        /// </summary>
        public float[] TtDaily { get; set; }

        /// <summary>
        /// Taupunkttemperatur
        /// </summary>
        public float[] TdDaily { get; set; }

        /// <summary>
        /// Relative Feuchtigkeit
        /// </summary>
        public float[] RhDaily { get; set; }

        /// <summary>
        /// Niederschlagsmenge
        /// </summary>
        public float[] RrDaily { get; set; }

        #endregion

        #region Original DLL fields (Monthly Mean Values))

        /// <summary>
        /// Monthly arrays are indexed by month and are filled by the calculation. Their length is
        /// not checked here.
        /// </summary>
        public float[] GhMonthly { get; set; }

        public float[] GhHorMonthly { get; set; }

        public float[] BnMonthly { get; set; }

        public float[] BnHorMonthly { get; set; }

        public float[] DhMonthly { get; set; }

        public float[] DhHorMonthly { get; set; }

        /// <summary>
        /// Horizontale terrestrische Gegenstrahlung
        /// </summary>
        public float[] LgMonthly { get; set; }

        /// <summary>
        /// Horizontale terrestrische Ausstrahlung
        /// </summary>
        public float[] LbMonthly => ResultUtil.LbMonthly(this.LgMonthly, this.LdMonthly);

        public float[] LdMonthly { get; set; }

        /// <summary>
        /// Bewölkunggrad
        /// </summary>
        public float[] NMonthly { get; set; }

        /// <summary>
        /// Lufttemperatur, Aussentemperatur
        /// </summary>
        public float[] TaMonthly { get; set; }

        /// <summary>
        /// TAMAXD
        /// </summary>
        public float[] TaMaxDMonthly { get; set; }

        /// <summary>
        /// TAMIND
        /// </summary>
        public float[] TaMinDMonthly { get; set; }

        /// <summary>
        /// TAMAX
        /// </summary>
        public float[] TaMaxMonthly { get; set; }

        /// <summary>
        /// TAMIN
        /// </summary>
        public float[] TaMinMonthly { get; set; }

        /// <summary>
        /// Taupunkttemperatur
        /// </summary>
        public float[] TdMonthly { get; set; }

        /// <summary>
        /// Relative Feuchtigkeit
        /// </summary>
        public float[] RhMonthly { get; set; }

        /// <summary>
        /// Luftdruck
        /// </summary>
        public float[] PMonthly { get; set; }

        /// <summary>
        /// Windrichtung
        /// </summary>
        public float[] DdMonthly { get; set; }

        /// <summary>
        /// Windgeschwindigkeit
        /// </summary>
        public float[] FfMonthly { get; set; }

        /// <summary>
        /// Globalstrahlung Himmel
        /// </summary>
        public float[] GkMonthly { get; set; }

        /// <summary>
        /// Horizontale Globalstrahlung Himmel
        /// </summary>
        public float[] GKHorMonthly { get; set; }

        /// <summary>
        /// Diffuse Strahlung Himmel
        /// </summary>
        public float[] DkMonthly { get; set; }

        /// <summary>
        /// Diffuse Strahlung Himmel horizontal
        /// </summary>
        public float[] DkHorMonthly { get; set; }

        /// <summary>
        /// RR
        /// </summary>
        public float[] RrMonthly { get; set; }

        /// <summary>
        /// MX
        /// </summary>
        public float[] MxMonthly { get; set; }

        /// <summary>
        /// TP
        /// </summary>
        public float[] TpMonthly { get; set; }

        /// <summary>
        /// R
        /// </summary>
        public float[] RMonthly { get; set; }

        /// <summary>
        /// LUP
        /// </summary>
        public float[] LupMonthly { get; set; }

        /// <summary>
        /// LIN
        /// </summary>
        public float[] LinMonthly { get; set; }

        /// <summary>
        /// LV
        /// </summary>
        public float[] LvMonthly { get; set; }

        /// <summary>
        /// SD
        /// </summary>
        public float[] SdMonthly { get; set; }

        /// <summary>
        /// SDC
        /// </summary>
        public float[] SdcMonthly { get; set; }

        /// <summary>
        /// SDA
        /// </summary>
        public float[] SdaMonthly { get; set; }

        /// <summary>
        /// TS
        /// </summary>
        public float[] TsMonthly { get; set; }

        /// <summary>
        /// PAR
        /// </summary>
        public float[] ParMonthly { get; set; }

        /// <summary>
        /// DR
        /// </summary>
        public float[] DrMonthly { get; set; }

        /// <summary>
        /// Horizontale Globalstrahlung konzen
        /// </summary>
        public float[] GcMonthly { get; set; }

        public float[] TlMonthly { get; set; }

        public float[] AotMonthly { get; set; }

        /// <summary>
        /// RHO
        /// </summary>
        public float[] RhoMonthly { get; set; }

        /// <summary>
        /// RD
        /// </summary>
        public float[] RdMonthly { get; set; }

        /// <summary>
        /// SN
        /// </summary>
        public float[] SnowMonthly { get; set; }

        /// <summary>
        /// g0h
        /// </summary>
        public float[] G0hMonthly { get; set; }

        /// <summary>
        /// PV
        /// </summary>
        public float[] PVMonthly { get; set; }

        /// <summary>
        /// Global horizontal UVA irradiance
        /// </summary>
        public float[] GuvaMonthly { get; set; }

        /// <summary>
        /// Global inclined cosine weighted UVA irradiance
        /// </summary>
        public float[] GcuvaMonthly { get; set; }

        /// <summary>
        /// Diffuse inclined cosine weighted UVA irradiance
        /// </summary>
        public float[] DcuvaMonthly { get; set; } 

        public float[] GcuvbMonthly { get; set; }

        public float[] DcuvbMonthly { get; set; }

        public float[] GcuveMonthly { get; set; }

        public float[] DcuveMonthly { get; set; }

        public float[] DuvaMonthly { get; set; }

        public float[] GuvbMonthly { get; set; }
        public float[] DuvbMonthly { get; set; }

        public float[] GuveMonthly { get; set; }
        public float[] DuveMonthly { get; set; }
        public float[] GuviMonthly { get; set; }
        public float[] DuviMonthly { get; set; }

        public float[] GuvemMonthly { get; set; }

        public float[] GuvibMonthly { get; set; }
        public float[] DuvibMonthly { get; set; }
        /// <summary>
        /// A three-dimensional monthly array, unlike the other one-dimensional monthly arrays.
        /// </summary>
        public float[,,] PHPAMonthly { get; set; }
        /// <summary>
        /// Normal direct irradiance measured on tracked surface (1 axis, N-S)
        /// </summary>
        public float[] DirMonthly { get; set; }

        public float[] PrecWaterMonthly { get; set; }

        public float[] SkyTempMonthly { get; set; }

        /// <summary>
        /// Global radiation tracked on 1 axis, movement N-S
        /// </summary>
        public float[] Gtracked1Monthly { get; set; }

        /// <summary>
        /// Global radiation tracked on 1 axis, movement E-W
        /// </summary>
        public float[] Gtracked2Monthly { get; set; }

        #endregion

        #region Original DLL fields (Yearly Mean Values)))

        public float GhYearly { get; set; }

        public float GhHorYearly { get; set; }

        public float BnYearly { get; set; }

        public float BnhorYearly { get; set; }

        public float DhYearly { get; set; }

        public float DhhYearly { get; set; }

        /// <summary>
        /// Horizontale terrestrische Gegenstrahlung                           in W/m²
        /// </summary>
        public float LgYearly { get; set; }

        /// <summary>
        /// Horizontale terrestrische Ausstrahlung
        /// </summary>
        public float LbYearly => ResultUtil.LbYearly(this.LgYearly, this.LdYearly);

        public float LdYearly { get; set; }

        /// <summary>
        /// Bewölkunggrad [1 / 8]
        /// </summary>
        public float NYearly { get; set; }

        /// <summary>
        /// Lufttemperatur, Aussentemperatur
        /// </summary>
        public float TaYearly { get; set; }

        /// <summary>
        /// Taupunkttemperatur
        /// </summary>
        public float TdYearly { get; set; }

        /// <summary>
        /// Relative Feuchtigkeit
        /// </summary>
        public float RhYearly { get; set; }

        /// <summary>
        /// Luftdruck
        /// </summary>
        public float PYearly { get; set; }

        /// <summary>
        /// Windrichtung
        /// </summary>
        public float DdYearly { get; set; }

        /// <summary>
        /// Windgeschwindigkeit
        /// </summary>
        public float FfYearly { get; set; }

        public float GkYearly { get; set; }

        /// <summary>
        /// Diffuse Strahlung Himmel
        /// </summary>
        public float DkYearly { get; set; }

        /// <summary>
        /// RR
        /// </summary>
        public float RrYearly { get; set; }

        /// <summary>
        /// MX
        /// </summary>
        public float MxYearly { get; set; }

        /// <summary>
        /// TP
        /// </summary>
        public float TpYearly { get; set; }

        /// <summary>
        /// R
        /// </summary>
        public float RYearly { get; set; }

        /// <summary>
        /// LUP
        /// </summary>
        public float LupYearly { get; set; }

        /// <summary>
        /// LIN
        /// </summary>
        public float LinYearly { get; set; }

        /// <summary>
        /// LV
        /// </summary>
        public float LvYearly { get; set; }

        /// <summary>
        /// SD
        /// </summary>
        public float SdYearly { get; set; }

        /// <summary>
        /// SDC
        /// </summary>
        public float SdcYearly { get; set; }

        /// <summary>
        /// TS
        /// </summary>
        public float TsYearly { get; set; }

        /// <summary>
        /// PAR
        /// </summary>
        public float ParYearly { get; set; }

        /// <summary>
        /// DR
        /// </summary>
        public float DrYearly { get; set; }

        /// <summary>
        /// Horizontale Globalstrahlung konzen
        /// </summary>
        public float GcYearly { get; set; }

        public float TlYearly { get; set; }

        public float AotYearly { get; set; }

        /// <summary>
        /// RHO
        /// </summary>
        public float RhoYearly { get; set; }

        /// <summary>
        /// RD
        /// </summary>
        public float RdYearly { get; set; }

        /// <summary>
        /// SN
        /// </summary>
        public float SnowYearly { get; set; }

        /// <summary>
        /// g0h
        /// </summary>
        public float G0hYearly { get; set; }

        /// <summary>
        /// PV
        /// </summary>
        public float PVYearly { get; set; }

        /// <summary>
        /// Global horizontal UVA irradiance
        /// </summary>
        public float GuvaYearly { get; set; }

        /// <summary>
        /// Global inclined cosine weighted UVA irradiance
        /// </summary>
        public float GcuvaYearly { get; set; }

        /// <summary>
        /// Diffuse inclined cosine weighted UVA irradiance
        /// </summary>
        public float DcuvaYearly { get; set; }

        public float GcuvbYearly { get; set; }

        public float DcuvbYearly { get; set; }

        public float GcuveYearly { get; set; }

        public float DcuveYearly { get; set; }

        public float DuvaYearly { get; set; }

        public float GuvbYearly { get; set; }
        public float DuvbYearly { get; set; }
        public float GuveYearly { get; set; }
        public float DuveYearly { get; set; }

        public float GuviYearly { get; set; }
        public float DuviYearly { get; set; }

        public float GuvemYearly { get; set; }

        public float GuvibYearly { get; set; }
        public float DuvibYearly { get; set; }
        /// <summary>
        /// Normal direct irradiance measured on tracked surface (1 axis, N-S)
        /// </summary>
        public float DirYearly { get; set; }

        public float PrecWaterYearly { get; set; }

        public float SkyTempYearly { get; set; }

        /// <summary>
        /// Global radiation tracked on 1 axis, movement N-S
        /// </summary>
        public float Gtracked1Yearly { get; set; }

        /// <summary>
        /// Global radiation tracked on 1 axis, movement E-W
        /// </summary>
        public float Gtracked2Yearly { get; set; }

        #endregion

        #region Original DLL fields

        /// <summary>
        /// GHTrendM
        /// Measured surface solar radiation: annual increase (in percent per year).
        /// </summary>
        public float GhTrendM { get; set; }

        /// <summary>
        /// GHTrendMRelative
        /// GHTrend relative to Measured surface solar radiation value (in percent per year).
        /// </summary>
        public float GhTrendMRelative { get; set; }

        /// <summary>
        /// Year
        /// No data description for this field
        /// </summary>
        public float Year { get; set; }

        /// <summary>
        /// NSTATGHFlag
        /// No data description for this field
        /// </summary>
        public float NStatGhFlag { get; set; }

        /// <summary>
        /// NSTATTAFlag
        /// No data description for this field
        /// </summary>
        public float NStatTaFlag { get; set; }

        /// <summary>
        /// GHVariabilityM
        /// Measured surface solar radiation: interannual variability (StdDev as a percentage of the mean)
        /// </summary>
        public float GhVariabilityM { get; set; }

        /// <summary>
        /// GHQualityM
        /// Measured surface solar radiation: data quality (in percent).
        /// </summary>
        public float GhQualityM { get; set; }

        /// <summary>
        /// GHEndPeriodM
        /// Measured surface solar radiation: end of analysis period.
        /// </summary>
        public float GhEndPeriodM { get; set; }

        /// <summary>
        /// GHDurationM
        /// Measured surface solar radiation: duration of analysis period (in years).
        /// </summary>
        public float GhDurationM { get; set; }

        /// <summary>
        /// GHQualityIP
        /// Imported hourly data: data quality for global radiation (in percent).
        /// </summary>
        public float GhQualityIp { get; set; }

        /// <summary>
        /// TTQualityIP
        /// Imported hourly data: data quality for temperature (in percent).
        /// </summary>
        public float TtQualityIp { get; set; }

        /// <summary>
        /// FFQualityIP
        /// Imported hourly data: data quality for wind speed (in percent).
        /// </summary>
        public float FfQualityIp { get; set; }

        /// <summary>
        /// RRQualityIP
        /// Imported hourly data: data quality for precipitation (in percent).
        /// </summary>
        public float RrQualityIp { get; set; }

        /// <summary>
        /// TDQualityIP
        /// Imported hourly data: data quality for Dewpoint temperature (in percent).
        /// </summary>
        public float TdQualityIp { get; set; }

        /// <summary>
        /// BNQuality
        /// Direct normal irradiance With Hay-model: in percent (100% has high accuracy)
        /// </summary>
        public float BnQuality { get; set; }

        /// <summary>
        /// GKQuality
        /// Diffuse radiation horizontal With Hay-model: in percent (100% has high accuracy)
        /// </summary>
        public float GkQuality { get; set; }

        /// <summary>
        /// DINTemperature
        /// Diurnal temperature range Underestimation With Short interval maximum sensors [K]
        /// </summary>
        public float DINTemperature { get; set; }

        /// <summary>
        /// SIATemperature
        /// Diurnal temperature range Underestimation With Sunshine and Thermometer in Screen industry [K]
        /// </summary>
        public float SIATemperature { get; set; }

        /// <summary>
        /// CalculatedInclination
        /// The calculated inclination angle of the modeled surface (for calculation of irradiation on tilted surface)
        /// </summary>
        public float CalculatedInclination { get; set; }

        /// <summary>
        /// CalculatedAzimuth
        /// The calculated azimuth angle of the modeled surface (for calculation of irradiation on tilted surface)
        /// </summary>
        public float CalculatedAzimuth { get; set; }

        /// <summary>
        /// CalculatedAltitude
        /// Station altitude above sea Level (according to global 1 Km elevation model)
        /// </summary>
        public float CalculatedAltitude { get; set; }

        /// <summary>
        /// CalculatedTimezone
        /// Timezone (relative to universal time)
        /// </summary>
        public float CalculatedTimezone { get; set; }

        /// <summary>
        /// GlobalRadiationP10
        /// GlobalRadiation with 10 percent probablity of exceeding
        /// </summary>
        public float GlobalRadiationP10 { get; set; }

        /// <summary>
        /// GlobalRadiationP90
        /// GlobalRadiation with 90 percent probability of exceeding
        /// </summary>
        public float GlobalRadiationP90 { get; set; }

        /// <summary>
        /// GlobalRadiationP10Percent
        /// GlobalRadiation 10 percent probabilty of exceeding in percent of GlobalRadiation
        /// </summary>
        public float? GlobalRadiationP10Percent { get; set; }

        /// <summary>
        /// GlobalRadiationP90Percent
        /// GlobalRadiation 90 percent probabilty of exceeding in percent of GlobalRadiation
        /// </summary>
        public float? GlobalRadiationP90Percent { get; set; }

        /// <summary>
        /// GHImp
        /// True if imported data are included in monthly averages
        /// </summary>
        public bool GhImp { get; set; }

        /// <summary>
        /// HighHorizon
        /// True if relief has been taken into account (see MNMENU sheet; "Consider relief in the vicinity")
        /// </summary>
        public bool HighHorizon { get; set; }

        /// <summary>
        /// Dj10
        /// Heating Degree Days, basis 10 °C
        /// </summary>
        public int[] Dj10 { get; set; }

        /// <summary>
        /// Jc10
        /// Cooling Degree Days, basis 10 °C
        /// </summary>
        public int[] Jc10 { get; set; }

        /// <summary>
        /// Dj12
        /// Heating Degree Days, basis 12 °C
        /// </summary>
        public int[] Dj12 { get; set; }

        /// <summary>
        /// Jc12
        /// Heating Degree Days, basis 12 °C
        /// </summary>
        public int[] Jc12 { get; set; }

        /// <summary>
        /// Dj14
        /// Heating Degree Days, basis 14 °C
        /// </summary>
        public int[] Dj14 { get; set; }

        /// <summary>
        /// Jc14
        /// Cooling Degree Days, basis 14 °C
        /// </summary>
        public int[] Jc14 { get; set; }

        /// <summary>
        /// Dj18H
        /// Heating Degree Days, basis 18 °C
        /// </summary>
        public int[] Dj18H { get; set; }

        /// <summary>
        /// Jc18H
        /// Heating Degree Days, basis 18 °C
        /// </summary>
        public int[] Jc18H { get; set; }

        /// <summary>
        /// Dj18C
        /// Heating Degree Days, basis 18 °C
        /// </summary>
        public int[] Dj18C { get; set; }

        /// <summary>
        /// Jc18C
        /// Cooling Degree Days, basis 18 °C
        /// </summary>
        public int[] Jc18C { get; set; }

        /// <summary>
        /// Djh12
        /// Heating Degree Hours, basis 12 °C
        /// </summary>
        public long[] Djh12 { get; set; }

        /// <summary>
        /// Jch12
        /// Cooling Degree Hours, basis 12 °C
        /// </summary>
        public long[] Jch12 { get; set; }

        /// <summary>
        /// Djh24
        /// Heating Degree Hours, basis 24 °C
        /// </summary>
        public long[] Djh24 { get; set; }

        /// <summary>
        /// Jch24
        /// Cooling Degree Hours, basis 24 °C
        /// </summary>
        public long[] Jch24 { get; set; }

        /// <summary>
        /// Radiative directed vector x-component
        /// </summary>
        public float[] BeamDirX { get; set; }

        /// <summary>
        /// Radiative directed vector y-component
        /// </summary>
        public float[] BeamDirY { get; set; }

        /// <summary>
        /// Radiative directed vector z-component 
        /// </summary>
        public float[] BeamDirZ { get; set; }

        /// <summary>
        /// Global diffuse irradiance on vertical surface with Hay model, XY: 90º Azimuth-intervals 
        /// </summary>
        public float[,] GkHelMonthly { get; set; }

        /// <summary>
        /// Avergae diffuse irradiance based on x-SkyGlobes: 30º Azimuth-intervals 
        /// </summary>
        public float[] DkHelMonthly { get; set; }

        /// <summary>
        /// Average direct (beam) irradiance seen by a square area (1m^2) 
        /// </summary>
        public float[] BeamMonthly { get; set; }

        /// <summary>
        /// Average Earth's atmospheric horizontal emission
        /// </summary>
        public float[] EmissivityHorizontalMonthly { get; set; }

        #endregion

        #endregion

        #region NR Calc private fields

        /// <summary>
        /// Whether these results came from the local calc cache. 
        /// Don't get too attached to this bool since it gets cleared every time calcs are done.
        /// </summary>
        public bool ResultsFromCache { get; set; }

        #endregion

        #region Constructor

        /// <summary>
        /// All members keep their defaults: arrays and strings are null, numbers are 0, and enums
        /// take their zero value. The calculation fills them later.
        /// </summary>
        public DLLResult()
        {

        }

        #endregion
    }

}
