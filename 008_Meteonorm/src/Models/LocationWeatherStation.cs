/*
 * Weather-station locations: the constructor sets station type codes and empty metadata, GetWmo
 * exposes the wmo field, and the four period properties turn metadata flags and years into display
 * ranges. Each range is null when the station does not measure that quantity in that period, the
 * stored start and end years when a start year exists, and a fixed default range otherwise. The
 * subclass only switches the type codes to the variant without global radiation.
 */
namespace Meteonorm.Models
{
    public class LocationWeatherStation : Location
    {

        public LocationWeatherStation() : base()
        {
            metaData = new StationMetaData();
            type = DllAccess.LocationTypes.Station;
            dbtype = LocationDBTypes.stationwithglobalradiation;
            DataSource = LocationDataSource.none;
        }

        public StationMetaData metaData { get; set; }
        public LocationDataSource DataSource { get; set; }
        public string wmo { get; set; }
        public int localData { get; set; }

        public override string GetWmo()
        {
            return wmo;
        }

        public override string TemperaturePeriodOneDateRange
        {
            get
            {
                if (!metaData.measuresAirTemperaturePeriodOne)
                    return null;

                if (metaData.tempYearStart.HasValue)
                {
                    // Only the start is checked; a start with no end formats as the start year
                    // followed by a bare hyphen, because string.Format prints null as empty.
                    return string.Format("{0}-{1}", metaData.tempYearStart, metaData.tempYearEnd);
                }

                return "1961-1990";
            }
        }

        public override string TemperaturePeriodTwoDateRange
        {
            get
            {
                if (!metaData.measuresAirTemperaturePeriodTwo)
                    return null;


                // Period two temperature has no stored years; any station measuring it gets the
                // fixed range.
                return "2000-2019";
            }
        }

        public override string GlobalRadiationPeriodOneDateRange
        {
            get
            {
                if (!metaData.measuresGlobalRadiationPeriodOne)
                    return null;


                if (metaData.globalRadiationPeriodOneStart.HasValue)
                {
                    return string.Format("{0}-{1}", metaData.globalRadiationPeriodOneStart, metaData.globalRadiationPeriodOneEnd);
                }

                return "1981-1990";
            }
        }

        public override string GlobalRadiationPeriodTwoDateRange
        {
            get
            {
                if (!metaData.measuresGlobalRadiationPeriodTwo)
                    return null;


                if (metaData.globalRadiationPeriodTwoStart.HasValue)
                {
                    return string.Format("{0}-{1}", metaData.globalRadiationPeriodTwoStart, metaData.globalRadiationPeriodTwoEnd);
                }

                return "1996-2015";
            }
        }
    }

    /// <summary>
    /// Inherits the metadata and range logic unchanged, so its radiation ranges still follow the
    /// metadata flags.
    /// </summary>
    public class LocationWeatherStationWithoutGlobalRadiation : LocationWeatherStation
    {
        public LocationWeatherStationWithoutGlobalRadiation() : base()
        {
            type = DllAccess.LocationTypes.StationWithoutGlobalRadiation;
            dbtype = LocationDBTypes.stationwithoutglobalradiation;
        }
    }
}
