/*
 * Holds the altitude and timezone that the background lookup hands back to the dialog.
 */
namespace Meteonorm.Windows
{
    public class AltitudeFinderResult
    {
        public float? Altitude;
        public float Timezone;
    }
}
