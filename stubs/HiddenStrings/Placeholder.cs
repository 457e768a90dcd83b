// Stand-in for the hidden string tables of the tree: every table call returns a stable
// placeholder made from its number; no real text, no decoder.
namespace HiddenStrings
{
    internal static class Placeholder
    {
        internal static string For(int number) => "S" + number;
    }
}
