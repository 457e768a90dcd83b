/*
 * Provides one shared descriptor for time in seconds with an initial value of "300", which is five
 * minutes, exposed through the internal Instance property.
 */
namespace BravoMex.Simulation.Core
{
    public class TimeContext : ContextType
    {
        private TimeContext()
        {
            name = "Zeit";
            unit = "s";
            minValue = "";
            maxValue = "";
            initialValue = "300";
        }

        private static readonly TimeContext instance = new TimeContext();

        internal static TimeContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
