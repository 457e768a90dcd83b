using System;
using System.ComponentModel;
using System.Windows.Controls;

namespace Meteonorm.Views
{
    public class TextSearchFilter
    {
        /// <summary>
        /// Filters the view by the text box contents; matching is case-insensitive and ignores
        /// culture.
        /// </summary>
        public TextSearchFilter(ICollectionView filteredView, TextBox textBox)
        {
            string filterText = "";
            filteredView.Filter += obj =>
            {
                // Searches of two characters or fewer show every item, so a short prefix never
                // empties the list.
                if (String.IsNullOrEmpty(filterText) || filterText.Length <= 2)
                    return true;

                string str = obj.ToString();
                // Items whose ToString is null or empty always stay visible.
                return String.IsNullOrEmpty(str) || str.IndexOf(filterText, 0, System.StringComparison.InvariantCultureIgnoreCase) > -1;
            };

            textBox.TextChanged += (a, c) =>
            {
                filterText = textBox.Text;
                filteredView.Refresh();
            };
        }
    }
}
