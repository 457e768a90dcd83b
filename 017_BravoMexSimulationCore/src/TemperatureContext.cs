/*
 * Provides one shared descriptor for temperature in °C, starting at "0". Unlike most descriptors
 * here, its Instance property is public, so code outside the assembly can reach it.
 */
namespace BravoMex.Simulation.Core
{
    public class TemperatureContext:ContextType
    {
        private TemperatureContext() {  
            name = "Temperatur";
            unit = "°C";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }

        private static readonly TemperatureContext instance = new TemperatureContext();
        

        public static TemperatureContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
