/*
 * Location the user creates, or derives from another location, always with its own new GUID. Urban
 * heat and future data are offered only when the situation is URBAN and the coordinates pass the
 * matching city-limit check.
 */
using System;

namespace Meteonorm.Models
{
    public class LocationUserDefined : Location
    {
        public bool ReallyNewLocation { get; set; }
        public override bool HasUrbanHeat => UrbanHeatCityLimits.Contains(Coordinates) && situation == DllAccess.LocationSituations.URBAN;

        public override bool HasFutureData => UrbanHeatCityLimits.CanUseFutureScenarios(Coordinates) && situation == DllAccess.LocationSituations.URBAN;

        public LocationUserDefined()
        {
            type = DllAccess.LocationTypes.USERDEFINED;
            id = Guid.NewGuid().ToString();
            dbtype = LocationDBTypes.userdefined;
            // Without a source location, a fixed default position with altitude 560 and timezone 1
            // is used.
            Coordinates = new Coordinates(46.9534, 7.4237, 560);
            timezone = 1;
        }

        public LocationUserDefined(Location originalLocation)
        {
            type = DllAccess.LocationTypes.USERDEFINED;
            dbtype = LocationDBTypes.userdefined;
            id = Guid.NewGuid().ToString();

            name = originalLocation.name;
            // Builds a new Coordinates object from the source's WGS values and copies the altitude
            // onto it, so the two locations do not share one Coordinates instance.
            Coordinates = new Coordinates(originalLocation.Coordinates.WGS) { Altitude = originalLocation.Coordinates.Altitude };
            timezone = originalLocation.timezone;
            timereference = originalLocation.timereference;
            situation = originalLocation.situation;
        }
    }
}
