/*
 * Holds a display text, a description and a value of any type for one list entry; list controls
 * that show items through ToString display SelectedText.
 */
namespace QuareTix.GeoTSol
{
    public class ComboboxItemWithValue
    {
        string _selectedText;
        string _description;
        object _value;

        public string SelectedText
        {
            get => _selectedText;
            set => _selectedText = value;
        }

        public string Description
        {
            get => _description;
            set => _description = value;
        }

        public object Value
        {
            get => _value;
            set => _value = value;
        }

        /// <summary>
        /// Returns null when SelectedText was never set.
        /// </summary>
        public override string ToString()
        {
            return SelectedText;
        }
    }
}
