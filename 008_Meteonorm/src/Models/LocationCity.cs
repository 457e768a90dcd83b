/*
 * Location preset to the city location type and city database type.
 */
namespace Meteonorm.Models
{
    class LocationCity : Location
    {
        public LocationCity() : base()
        {
            this.type = DllAccess.LocationTypes.City;
            this.dbtype = LocationDBTypes.city;
        }
    }
}
