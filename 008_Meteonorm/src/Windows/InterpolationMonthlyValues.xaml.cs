/*
 * Window listing the user-defined locations whose monthly values feed interpolation, one grid row
 * each. UpdateDataGrid rebuilds the rows from the stored ids after each change made here. Grid
 * buttons carry a location id in their Tag, which is used to open that location's details or to
 * remove it from the list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using Meteonorm.Models.Importers;

namespace Meteonorm.Windows
{
    public partial class InterpolationMonthlyValues : Window
    {
        private readonly App _myApp;        
        private List<LocationForInterpolationValueHolder> _locationsList;

        public InterpolationMonthlyValues()
        {
            InitializeComponent();
            _myApp = (App)Application.Current;
            UpdateDataGrid();
        }

        private void UpdateDataGrid()
        {
            _locationsList = new List<LocationForInterpolationValueHolder>();
            // Each id is looked up with the "LocationUserDefined " prefix. An id whose lookup
            // throws is removed from the interpolation list for good, while one whose lookup
            // returns null is only left out of the grid.
            foreach(string guid in MonthlyDataImporter.LoadAllLocationsUsedForInterpolation())
            {
                try {
                   Models.Location loc = _myApp.State.FindLocation($"LocationUserDefined {guid}");
                    if (loc != null)                        
                        _locationsList.Add(new LocationForInterpolationValueHolder(loc));
                }
                catch
                {
                    MonthlyDataImporter.RemoveLocationByIdFromInterpolation(guid);
                }
            }     
            // A new List instance is assigned each time. A plain List raises no change events, so
            // reassigning it is what makes the grid refresh.
            LocationsDataGrid.ItemsSource = _locationsList;       
        }

        private void ShowLocationInformation(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;

            Models.Location location = _myApp.State.FindLocation($"LocationUserDefined {button.Tag}");
            LocationInformation win = new LocationInformation(location) {
                Owner = this
            };
            
            win.ShowDialog();
            // Rebuilt after the details dialog closes, so edits made there show in the grid.
            UpdateDataGrid();
        }

        private void RemoveLocationFromUsedForInterpolationList(object sender, RoutedEventArgs e)
        {
            Button button = sender as Button;
            if (button == null) return;        

            // The Tag is cast to string, and the grid is rebuilt so the row disappears.
            MonthlyDataImporter.RemoveLocationByIdFromInterpolation((string)button.Tag);
            UpdateDataGrid();                        
        }
    }
}
