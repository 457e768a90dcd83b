namespace Meteonorm.Helpers.Coordinates
{
    /// <summary>
    /// Geographic coordinates in degrees (north, east), altitude in metres above sea level.
    /// </summary>
    public class WGS84
    {
        public WGS84(double latitude, double longitude) : this(latitude, longitude, null)
        {
        }

        public WGS84(double latitude, double longitude, double? altitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double? Altitude { get; set; }
    }

    /// <summary>
    /// Swiss grid LV03 in metres: X the easting (about 480000 to 840000), Y the northing (about
    /// 70000 to 300000), altitude in metres.
    /// </summary>
    public class CH1903
    {
        public CH1903(double x, double y) : this(x, y, null)
        {
        }

        public CH1903(double x, double y, double? altitude)
        {
            X = x;
            Y = y;
            Altitude = altitude;
        }

        public double X { get; set; }
        public double Y { get; set; }
        public double? Altitude { get; set; }
    }
}
