/*
 * Provides the single shared descriptor for time counted in hours, starting at "0" with empty
 * bound strings. Callers can reach it only through Instance.
 */
namespace BravoMex.Simulation.Core
{
    public class HourTime:ContextType
    {
        private HourTime()
        {
            name = "Stunde/h";
            unit = "h";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }

        private static readonly HourTime instance = new HourTime();

        internal static HourTime Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
