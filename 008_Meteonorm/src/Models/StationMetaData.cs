/*
 * Plain data holder describing which values a station measures and over which years. It has
 * nullable start and end years for temperature and for two global radiation periods, plus flags
 * for each measured quantity, split into period one and two where that applies. Nothing is
 * computed here.
 */
using Meteonorm.Helpers.Coordinates;
using Meteonorm.Views;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models
{
    public class StationMetaData
    {
        /// <summary>
        /// Years are nullable so an unset bound stays null instead of defaulting to 0.
        /// </summary>
        public int? tempYearStart { get; set; }
        public int? tempYearEnd { get; set; }
        public int? globalRadiationPeriodOneStart { get; set; }
        public int? globalRadiationPeriodOneEnd { get; set; }
        public int? globalRadiationPeriodTwoStart { get; set; }
        public int? globalRadiationPeriodTwoEnd { get; set; }

        public bool measuresGlobalRadiationPeriodOne { get; set; }
        public bool measuresGlobalRadiationPeriodTwo { get; set; }
        public bool measuresAirTemperaturePeriodOne { get; set; }
        public bool measuresAirTemperaturePeriodTwo { get; set; }
        public bool measuresWindSpeedPeriodOne { get; set; }
        public bool measuresWindSpeedPeriodTwo { get; set; }
        public bool measuresRainRatePeriodOne { get; set; }
        public bool measuresRainRatePeriodTwo { get; set; }
        public bool measuresDewPointTemperaturePeriodOne { get; set; }
        public bool measuresDewPointTemperaturePeriodTwo { get; set; }
        /// <summary>
        /// Sunshine duration, precipitation days and wind direction each have a single flag with no
        /// period split.
        /// </summary>
        public bool measuresSunShineDuration { get; set; }
        public bool measuresDaysWithPrecipitation { get; set; }
        public bool measuresWindDirection { get; set; }
    }
}
