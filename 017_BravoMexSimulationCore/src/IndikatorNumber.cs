/*
 * Provides the single shared descriptor for a dimensionless numeric indicator, with unit "-" and
 * initial value "0". IndikatorString uses the same unit but starts from an empty string.
 */
namespace BravoMex.Simulation.Core
{
    public class IndikatorNumber:ContextType
    {
        private IndikatorNumber()
        {
            name = "Indikator";
            unit = "-";
            minValue = "";
            maxValue = "";
            initialValue = "0";
        }

        private static readonly IndikatorNumber instance = new IndikatorNumber();

        internal static IndikatorNumber Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
