/*
 * Provides an Initialize entry point whose body is empty, so calling it does nothing.
 */
namespace RuntimeSupport
{
    internal class RuntimeInitializer
    {
        private static bool initialized;

        internal static void Initialize()
        {
        }
    }
}
