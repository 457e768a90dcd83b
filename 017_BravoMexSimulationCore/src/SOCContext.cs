/*
 * Provides one shared descriptor for state of charge in percent, with an upper bound of "100", an
 * empty lower bound and an initial value of "0".
 */
namespace BravoMex.Simulation.Core
{
    public class SOCContext:ContextType
    {
        private SOCContext()
        {
            name = "State of Charge (SoC)";
            unit = "%";
            minValue = "";
            maxValue = "100";
            initialValue = "0";
        }

        private static readonly SOCContext instance = new SOCContext();

        internal static SOCContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
