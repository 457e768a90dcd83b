// Stand-in for luw7cfBmYfaDUkhtBR6.StringDecoder (hidden strings of 016's XmlUnitDataAccess).
// Returns a placeholder made from the number, never the real text.
namespace luw7cfBmYfaDUkhtBR6
{
    public static class StringDecoder
    {
        public static string C7mBvlqqH7(int number) => HiddenStrings.Placeholder.For(number);
    }
}
