namespace Meteonorm.Models
{
    /// <summary>
    /// MufIndex must lie below the number of known parameters, because Save uses it as an array
    /// index.
    /// </summary>
    public class OutputformatParameter
    {
        // Parameter name
        public string Name { get; set; }

        // Parameter group (temperature, wind, ...)
        public string Group { get; set; }

        // Parameter no. for saving to muf file
        public int MufIndex { get; set; }

        // Index as it is set initially (starts with 1), used to
        // update "MufIndex" after moving items/changing the list
        public int? InitialIndex { get; set; }

        // Unit description
        public string Abbreviation { get; set; }
    }
}
