/*
 * Supplies one shared descriptor for area-related thermal resistance in (m²·K)/W, with lower bound
 * "0" and initial value "1". It differs from HeatTransferSpecificContext in its unit, and Instance
 * returns the object built by the static field.
 */
namespace BravoMex.Simulation.Core
{
    public class HeatTransferQuadraticSpecificContext:ContextType
    {
        private HeatTransferQuadraticSpecificContext()
        {
            name = "Wärme-Wider­stand";
            unit = "(m²·K)/W"; //temperatur is same buzt in C or K
            minValue = "0";
            maxValue = "";
            initialValue = "1";
        }

        private static readonly HeatTransferQuadraticSpecificContext instance = new HeatTransferQuadraticSpecificContext();

        internal static HeatTransferQuadraticSpecificContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
