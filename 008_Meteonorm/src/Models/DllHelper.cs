/*
 * Connects calculation results to the display. It looks up a location's altitude and time zone
 * through the utilities library with the data directory, and turns a result's monthly and yearly
 * values into rows of display parameters. It also keeps a persisted counter for label numbers and
 * builds text summaries of data sources, uncertainty, variability and trend. Two extension methods
 * convert between horizon points and double points.
 */
using DllAccess;
using DllAccess.Calculations.Helpers;
using Meteonorm.Helpers.Misc;
using Meteonorm.Properties;
using DORLATRA.Shared.Translation;
using mnd8;
using System;
using System.Collections.Generic;

namespace Meteonorm.Models
{
    internal static class DllHelper
    {
        private const double EPSILON = 1e-7;

        public static float? GetAltitude(Location location) => Utilities.GetAltitude(location.Coordinates.Latitude, location.Coordinates.Longitude, Directories.DataDirectory, true);

        public static float GetTimezone(Location location) => Utilities.GetTimezone(location.Coordinates.Latitude, location.Coordinates.Longitude, Directories.DataDirectory);

        public static List<InterestingParametersHolder> GetInterestingParameters(DLLResult result)
        {
            var interestingParameters = new List<InterestingParametersHolder>();
            // The reference year for the W/m² to kWh/m² conversions is 2016 (a leap year) when the
            // leap-year check holds for the imported data's starting month (month 1 without
            // imported data) and the result year, and 2015 (a common year) otherwise.
            int year = mnd8.math.IsLeapYearMonth(result.CalculationSettings.MonthlyImportedData?.startingMonth ?? 1, (int)result.Year) ? 2016 : 2015;
            // Twelve monthly rows are added with month indices 0 to 11. Radiation is converted to
            // kWh/m², while temperatures and wind are copied unchanged.
            for (int i = 0; i < 12; i++)
            {
                interestingParameters.Add(new InterestingParametersHolder()
                {
                    gh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GhMonthly[i], i, year),
                    ghhor = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GhHorMonthly[i], i, year),
                    gk = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GkMonthly[i], i, year),
                    gkhor = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GkMonthly[i], i, year),
                    dh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.DhMonthly[i], i, year),
                    dhh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.DhHorMonthly[i], i, year),
                    bn = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.BnMonthly[i], i, year),
                    bnh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.BnHorMonthly[i], i, year),
                    ta = result.TaMonthly[i],
                    td = result.TdMonthly[i],
                    FF = result.FfMonthly[i]
                });
            }
            // A thirteenth row holds the yearly values, converted with month index 12.
            interestingParameters.Add(new InterestingParametersHolder()
            {
                gh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GhYearly, 12, year),
                ghhor = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GhHorYearly, 12, year),
                gk = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GkYearly, 12, year),
                gkhor = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.GkYearly, 12, year),
                dh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.DhYearly, 12, year),
                dhh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.DhhYearly, 12, year),
                bn = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.BnYearly, 12, year),
                bnh = Meteonorm.Helpers.Climatology.Radiation.ConvertWtoKWhperM(result.BnhorYearly, 12, year),
                ta = result.TaYearly,
                td = result.TdYearly,
                FF = result.FfYearly
            });
            return interestingParameters;
        }

        /// <summary>
        /// gets a unique number for the label
        /// </summary>
        /// <param name="settings">The settings for the calculation</param>
        /// <returns>a unique number for the label</returns>
        public static long GetCCMIndex(DataSettings settings) //Get Unique number
        {
            // The returned index is 2^24 (16777216) plus the stored counter as read before any
            // increment, so a stored 5 gives 16777221.
            long ccmIndex = Settings.Default.CCMIndex;
            long _CENTURY = (long)Math.Pow(2, 24);
            long _MAXCOUNTER = (long)Math.Pow(2, 32);
            long index = _CENTURY + ccmIndex;
            // Only output format ID 34 advances and saves the counter, so other formats get the
            // same index every time. The counter resets to 0 once 2^24 plus the counter would
            // exceed 2^32 (4294967296), that is, once the counter passes 4278190080.
            if (settings.GetOutputFormatID() == 34)
            {   //Count up the index with every output in this format
                ccmIndex++;
                if (_CENTURY + ccmIndex > _MAXCOUNTER)
                    ccmIndex = 0;
                Settings.Default.CCMIndex = ccmIndex;
                Settings.Default.Save();
            }
            return index;
        }

        public static ResultInformationHolder GetResultInformations(DLLResult result)
        {
            // The calculation's own coordinates serve as the reference point for the interpolation
            // station texts.
            var interpolationPoint = new LocationUserDefined
            {
                Coordinates = new Coordinates(result.CalculationSettings.Latitude, result.CalculationSettings.Longitude)
            };
            string fullRadiationText;
            string fullTemperatureText;
            string satelliteShareText = null;
            // Imported data shows the translated source description with each quantity's localized
            // time period. Otherwise the texts come from the interpolation stations, and the
            // satellite share is rounded to a whole percent, so a share of 0.734 shows 73%.
            if (result.GlobalRadiationDataSource == DataSource.ImportedData)
            {
                fullRadiationText = fullTemperatureText = result.GlobalRadiationDataSourceSpecific.Description().Translate();
                fullRadiationText += $" ({result.GlobalRadiationImportedDataTimeperiodLocalized})";
                fullTemperatureText += $" ({result.TemperatureImportedDataTimeperiodLocalized})";
            }
            else
            {
                satelliteShareText = string.Format("(Share of satellite data: {0}%)".Translate(), Math.Round((result.GlobalRadiationInterpolationShareOfSatellite * 100)));
                // A flag within 1e-7 of 90 replaces the station list with the translated
                // "Satellite data" text, separately for radiation and for temperature.
                bool isSatelliteData = Math.Abs(result.NStatGhFlag - 90) < EPSILON;
                bool isTemperatureData = Math.Abs(result.NStatTaFlag - 90) < EPSILON;
                fullRadiationText = isSatelliteData ? "Satellite data".Translate() : new InterpolationInformation(result.GlobalRadiationInterpolationNearestStations, result.GlobalRadiationNearestStationPeriodBeginning, result.GlobalRadiationNearestStationPeriodEnding).ToString(interpolationPoint);
                fullTemperatureText = isTemperatureData ? "Satellite data".Translate() : new InterpolationInformation(result.TemperatureInterpolationNearestStations).ToString(interpolationPoint);
            }
            string p10p90 = null;
            // The P10/P90 text is built only when the P10 value exists, so 5 and 7 give "5%, 7%";
            // otherwise it stays null.
            if (result.GlobalRadiationP10Percent.HasValue)
            {
                p10p90 = string.Concat(result.GlobalRadiationP10Percent + "%", ", ", result.GlobalRadiationP90Percent + "%");
            }
            return new ResultInformationHolder()
            {
                Uncertainty = GetUncertainty(result),
                Variability = GetVariability(result),
                Trend = GetTrend(result),
                RadiationInterpolationLocations = fullRadiationText,
                TemperatureInterpolationLocations = fullTemperatureText,
                RadiationShareOfSatelliteData = satelliteShareText,
                P10AndP90ForGlobalRadiation = p10p90
            };
        }

        public static string GetUncertainty(DLLResult result)
        {
            // A positive inclination adds the Gk figure. Radiation figures are formatted as whole
            // percents and Ta with one decimal, for example Gh = 3%, Bn = 6%, Ta = 0.8 °C.
            if (result.CalculationSettings.Inclination > 0)
            {
                return string.Format("Gh = {0:0}%, Bn = {1:0}%, Gk = {2:0}%, Ta = {3:0.0} °C",
                    result.GhQualityIp,
                    result.BnQuality,
                    result.GkQuality,
                    result.TtQualityIp);
            }
            else
            {
                return string.Format("Gh = {0:0}%, Bn = {1:0}%, Ta = {2:0.0} °C",
                    result.GhQualityIp,
                    result.BnQuality,
                    result.TtQualityIp);
            }
        }

        public static string GetVariability(DLLResult result)
        {
            // Returns "-" when GhQualityM is zero or below; otherwise returns GhVariabilityM with
            // one decimal and a percent sign.
            if (result.GhQualityM <= 0)
            {
                return "-";
            }
            return string.Format("{0:0.0}%", result.GhVariabilityM);
        }

        public static string GetTrend(DLLResult result)
        {
            // Only a positive relative trend is shown, so 0.42 gives "0.4%"; zero or a negative
            // value gives "-".
            if (result.GhTrendMRelative > 0)
            {
                return string.Format("{0:0.0}%", result.GhTrendMRelative);
            }
            return "-";
        }

        public static DoublePoint AsDoublePoint(this HorizonPoint p)
        {
            // Null maps to null in both directions; otherwise X and Y are copied into the other
            // point type.
            if (p is null)
            {
                return null;
            }
            return new DoublePoint(p.X, p.Y);
        }

        public static HorizonPoint AsHorizonPoint(this DoublePoint p)
        {
            if (p is null)
            {
                return null;
            }
            return new HorizonPoint(p.X, p.Y);
        }
    }
}
