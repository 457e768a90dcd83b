/*
 * City location with no behavior beyond LocationCity's presets.
 */
namespace Meteonorm.Models
{
    class LocationSwissCity : LocationCity
    {
        public LocationSwissCity() : base()
        {
        }
    }
}
