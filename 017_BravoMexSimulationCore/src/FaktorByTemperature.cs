/*
 * Supplies one shared descriptor for an external context measured in °C. The private constructor
 * sets its strings once, and Instance returns that same object to every caller.
 */
namespace BravoMex.Simulation.Core
{
    public class FaktorByTemperature:ContextType
    {
        private FaktorByTemperature()
        {
            name = "External Context";
            unit = "°C";
            minValue = "";
            maxValue = "";
            initialValue = "1";
        }

        private static readonly FaktorByTemperature instance = new FaktorByTemperature();

        internal static FaktorByTemperature Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
