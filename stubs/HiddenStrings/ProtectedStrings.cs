// Stand-in for ProtectedStrings (hidden strings of 014's ResultsInfoManager).
// Get returns a placeholder made from the number, never the real text.
public static class ProtectedStrings
{
    public static string Get(int number) => HiddenStrings.Placeholder.For(number);
}
