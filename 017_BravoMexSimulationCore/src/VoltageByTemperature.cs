/*
 * Provides one shared external-context descriptor in °C with initial value "1". Its strings match
 * FaktorByTemperature's, yet the two singletons stay distinct objects of different types.
 */
namespace BravoMex.Simulation.Core
{
    public class VoltageByTemperature:ContextType
    {
        private VoltageByTemperature() 
        {
            name = "External Context";
            unit = "°C";
            minValue = "";
            maxValue = "";
            initialValue = "1";
        }

        private static readonly VoltageByTemperature instance = new VoltageByTemperature();

        internal static VoltageByTemperature Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
