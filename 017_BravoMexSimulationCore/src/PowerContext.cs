/*
 * Provides one shared descriptor for power in kilowatts, starting at "0". Its unit is kW, not the
 * W per square metre used by RadiationContext.
 */
namespace BravoMex.Simulation.Core
{
    public class PowerContext:ContextType
    {
        private PowerContext()
        {
            name = "Leistung";
            unit = "kW";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }
        private static readonly PowerContext instance = new PowerContext();

        internal static PowerContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
