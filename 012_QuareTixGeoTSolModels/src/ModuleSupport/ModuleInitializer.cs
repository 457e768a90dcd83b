/*
 * Initialize has an empty body, so calling it changes no state.
 */
namespace ModuleSupport
{
    internal class ModuleInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
