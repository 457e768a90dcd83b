using System;
using System.ComponentModel;
using System.Windows.Controls;
using Meteonorm.Models;

namespace Meteonorm.Views
{
    public class TextSearchFilter
    {
        /// <summary>
        /// Filters the view by the text box contents; matching is case-insensitive and ignores
        /// culture. With a location filter, only the locations that it shows stay in the view.
        /// </summary>
        public TextSearchFilter(ICollectionView filteredView, TextBox textBox, LocationFilter locationFilter = null)
        {
            string filterText = "";
            filteredView.Filter += obj =>
            {
                if (locationFilter != null && !locationFilter.Shows((Location)obj))
                    return false;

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

            if (locationFilter != null)
                locationFilter.PropertyChanged += (a, c) => filteredView.Refresh();
        }
    }
}
