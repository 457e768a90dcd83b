/*
 * Provides one shared descriptor for a unitless threshold bounded by "0" and "300", starting at
 * "10". All of these values are stored as strings, not numbers.
 */
namespace BravoMex.Simulation.Core
{
    public class ToleranzContext:ContextType
    {
        private ToleranzContext() {        
            name = "Schwelle";
            unit = "";
            minValue = "0";
            maxValue = "300";
            initialValue = "10";
        }

        private static readonly ToleranzContext instance = new ToleranzContext();

        internal static ToleranzContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
