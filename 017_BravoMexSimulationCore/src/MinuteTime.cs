/*
 * Holds one shared descriptor for time counted in minutes, starting at "0". It parallels HourTime,
 * while TimeContext covers seconds with a different default.
 */
namespace BravoMex.Simulation.Core
{
    public class MinuteTime:ContextType
    {
        private MinuteTime()
        {
            name = "Minuten/min";
            unit = "min";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }
        private static readonly MinuteTime instance = new MinuteTime();

        internal static MinuteTime Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
