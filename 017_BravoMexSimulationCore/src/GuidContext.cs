/*
 * Provides a single shared descriptor labelled "ID" whose unit, bounds and initial value are all
 * set to empty strings.
 */
namespace BravoMex.Simulation.Core
{
    public class GuidContext:ContextType
    {
        private GuidContext()
        {
            name = "ID";
            unit = "";
            minValue = "";
            maxValue = "";
            initialValue = "";
        }
        private static readonly GuidContext instance = new GuidContext();

        internal static GuidContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
