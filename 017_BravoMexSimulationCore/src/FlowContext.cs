/*
 * Holds the single shared descriptor for flow in litres per minute, with range strings "0" to "60"
 * and a starting value of "20".
 */
namespace BravoMex.Simulation.Core
{
    public class FlowContext:ContextType
    {
        private FlowContext()
        {
            name = "Strömung";
            unit = "l/min";
            minValue = "0";
            maxValue = "60";
            initialValue = "20";
        }

        private static readonly FlowContext instance= new FlowContext();

        internal static FlowContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
