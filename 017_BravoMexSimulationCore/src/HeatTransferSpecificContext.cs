/*
 * Supplies one shared descriptor for thermal resistance in K/W, with lower bound "0" and initial
 * value "1". Instance always returns the object built by the static initializer.
 */
namespace BravoMex.Simulation.Core
{
    public class HeatTransferSpecificContext:ContextType
    {
        private HeatTransferSpecificContext()
        {
            name = "Wärme-Widerstand";
            unit = "K/W"; //temperatur is same buzt in C or K
            minValue = "0";
            maxValue = "";
            initialValue = "1";
        }
        private static readonly HeatTransferSpecificContext instance=new HeatTransferSpecificContext();

        internal static HeatTransferSpecificContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
