using DllAccess;
using Meteonorm.Models;
using System.Windows;
using System.Windows.Controls;

namespace Meteonorm.Views {
    /// <summary>
    /// Interaction logic for LocationDisplay.xaml
    /// </summary>
    public partial class LocationDisplay: System.Windows.Controls.UserControl {
        public LocationDisplay() {
            this.InitializeComponent();

            // The parameter panel is set up from the DataContext, so the work waits until it is
            // assigned.
            this.DataContextChanged += this.LocationDisplayDataContextChanged;
        }

        #region event handling

        private void LocationDisplayDataContextChanged(object sender, DependencyPropertyChangedEventArgs e) {
            if(this.DataContext == null) {
                return;
            }
            // A null or non-Location DataContext leaves the display unchanged.
            if(!( this.DataContext is Location location )) {
                return;
            }
            // display measured data viewer if this is a measuring stations or a ms-grid combination
            switch (location.type) {
                // Only measuring stations and station interpolations show a parameter panel; other
                // location types show nothing.
                case LocationTypes.MeasuringStation:
                case LocationTypes.MeasuringStationInterpolation:
                    this.ShowActiveParameters();
                    break;
            }
        }

        private void ShowActiveParameters() {
            // Replaces any earlier panel, so repeated DataContext changes for stations
            // still show a single panel.
            this.ParameterDisplayZone.Children.Clear();
            this.ParameterDisplayZone.Children.Add(new ParametersDisplay());
        }

        #endregion
    }
}
