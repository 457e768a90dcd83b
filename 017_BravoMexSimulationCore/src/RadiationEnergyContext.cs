/*
 * Provides one shared descriptor for solar energy per area in Wh/m², starting at "0". Like every
 * type here, its private constructor runs only once, through the static field.
 */
namespace BravoMex.Simulation.Core
{
    public class RadiationEnergyContext:ContextType
    {
        private RadiationEnergyContext()
        {
            name = "Solarenergie";
            unit = "Wh/m²";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }

        private static readonly RadiationEnergyContext instance = new RadiationEnergyContext();

        internal static RadiationEnergyContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
