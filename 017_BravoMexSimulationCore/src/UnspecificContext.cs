/*
 * Provides one shared, publicly reachable descriptor whose constructor assigns no fields, so it
 * keeps whatever defaults the base type gives.
 */
namespace BravoMex.Simulation.Core
{
    public class UnspecificContext:ContextType
    {
        private UnspecificContext() {}

        private static readonly UnspecificContext instance = new UnspecificContext();
        
        public static UnspecificContext Instance
        {
            get
            {
                return instance;
            }
        }
    }
}
