/*
 * Provides one shared descriptor named "Daten" whose unit, bounds and initial value are empty
 * strings. The private constructor stops other code from creating further instances.
 */
namespace BravoMex.Simulation.Core
{
    public class IVCharacteristics:ContextType
    {
        private IVCharacteristics()
        {
            name = "Daten";
            unit = "";
            minValue = "";
            maxValue = "";
            initialValue = "";
        }
        private static readonly IVCharacteristics instance = new IVCharacteristics();

        internal static IVCharacteristics Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
