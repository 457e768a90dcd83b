/*
 * Supplies one shared descriptor for area-specific heat capacity in J/(m²·K). The private
 * constructor sets a lower bound of "1", an empty upper bound and an initial value of "1".
 */
namespace BravoMex.Simulation.Core
{
    public class HeatCapacityAreaSpecificContext:ContextType
    {
        private HeatCapacityAreaSpecificContext()
        {
            name = "flächenspez. Wärmekapazität";
            unit = "J/(m²·K)"; //temperatur is same buzt in C or K
            minValue = "1";
            maxValue = "";
            initialValue = "1";
        }
        private static readonly HeatCapacityAreaSpecificContext instance=new HeatCapacityAreaSpecificContext(); 

        internal static HeatCapacityAreaSpecificContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
