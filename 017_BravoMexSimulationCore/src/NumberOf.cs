/*
 * Provides the single shared descriptor for a dimensionless count with unit "-" and initial value
 * "1", under the abbreviated name string set in the constructor.
 */
namespace BravoMex.Simulation.Core
{
    public class NumberOf:ContextType
    {
        private NumberOf()
        {
            name = "AnzSeitenabs.";
            unit = "-";
            minValue = "";
            maxValue = "";
            initialValue = "1";
        }
        private static readonly NumberOf instance = new NumberOf();

        internal static NumberOf Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
