// Stand-in for StringLookup.StringResolver (hidden strings of 002's Title and SvgPositionedElement).
// Returns a placeholder made from the number, never the real text.
namespace StringLookup
{
    public static class StringResolver
    {
        public static string LIYV4WYDYL(int number) => HiddenStrings.Placeholder.For(number);
    }
}
