/*
 * Provides one shared descriptor for a temperature difference in kelvin with default "2". Its name
 * string equals TemperatureContext's, so among the strings only the unit and initial value tell
 * them apart.
 */
namespace BravoMex.Simulation.Core
{
    public class TemperatureDifferenceContext:ContextType
    {
        private TemperatureDifferenceContext()
        {
            name = "Temperatur";
            unit = "K";
            minValue = "";
            maxValue = "";
            initialValue = "2";
        }

        private static readonly TemperatureDifferenceContext instance=new TemperatureDifferenceContext();

        internal static TemperatureDifferenceContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
