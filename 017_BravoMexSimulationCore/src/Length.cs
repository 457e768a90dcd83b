/*
 * Holds one shared descriptor for length in metres with initial value "1". The static readonly
 * field creates it before Instance is first used.
 */
namespace BravoMex.Simulation.Core
{
    public class Length:ContextType
    {
        private Length()
        {
            name = "Länge";
            unit = "m";
            minValue = "";
            maxValue = "";
            initialValue = "1";
        }

        private static readonly Length instance = new Length();

        internal static Length Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
