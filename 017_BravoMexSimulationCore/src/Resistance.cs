/*
 * Provides one shared descriptor for electrical resistance in ohms, with initial value "1" and
 * empty bound strings, reached through the internal Instance property.
 */
namespace BravoMex.Simulation.Core
{
    public class Resistance:ContextType
    {
        private Resistance()
        {
            name = "Widerstand";
            unit = "Ω";
            minValue = "";
            maxValue = "";
            initialValue = "1";
        }

        private static readonly Resistance instance = new Resistance();

        internal static Resistance Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
