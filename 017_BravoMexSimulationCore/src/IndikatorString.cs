/*
 * Provides the single shared descriptor for a text information field with unit "-" and empty bound
 * and initial strings, exposed once through Instance.
 */
namespace BravoMex.Simulation.Core
{
    public class IndikatorString:ContextType
    {
        private IndikatorString()
        {
            name = "Info";
            unit = "-";
            minValue = "";
            maxValue = "";
            initialValue = "";
        }

        private static readonly IndikatorString instance = new IndikatorString();

        internal static IndikatorString Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
