/*
 * Provides one shared descriptor for solar irradiance in W/m², starting at "0".
 * RadiationEnergyContext is the matching energy-per-area quantity in Wh/m².
 */
namespace BravoMex.Simulation.Core
{
    public class RadiationContext : ContextType
    {
        private RadiationContext()
        {
            name = "Solarstrahlung";
            unit = "W/m²";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }

        private static readonly RadiationContext instance = new RadiationContext();

        internal static RadiationContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
