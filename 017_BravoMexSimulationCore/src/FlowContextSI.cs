/*
 * Gives the one shared descriptor for flow in the SI unit m³/s. The constructor runs once through
 * the static field, and Instance returns that object.
 */
namespace BravoMex.Simulation.Core
{
    public class FlowContextSI :ContextType
    {
        private FlowContextSI()
        {
            name = "Strömung";
            unit = "m³/s";//SI
            minValue = "0";
            maxValue = "1";
            initialValue = "5";
        }

        private static readonly FlowContextSI instance = new FlowContextSI();

        internal static FlowContextSI Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
