// Stand-in for Protection.StringTable and Protection.ProtectionRuntime (hidden strings of 014's
// MainForm). GetString returns a placeholder made from the number, never the real text.
namespace Protection
{
    public static class StringTable
    {
        public static string GetString(int number) => HiddenStrings.Placeholder.For(number);
    }

    public static class ProtectionRuntime
    {
        /// <summary>The stand-in has no table to prepare.</summary>
        public static void Initialize()
        {
        }
    }
}
