/*
 * Code-behind for a map information panel whose buttons act on the Location in the clicked
 * element's DataContext. They add it to the app state's selection, toggle its favorite flag, open
 * a modal information window, or re-raise the click as the bubbling ZoomClick event for parent
 * controls.
 */
using Meteonorm.Models;
using System.Windows;


namespace Meteonorm.Views {
    /// <summary>
    /// Interaction logic for MapLocationInformation.xaml
    /// </summary>
    public partial class MapLocationInformation: System.Windows.Controls.UserControl {
        private readonly App _myApp;

        public MapLocationInformation() {
            this.InitializeComponent();

            this._myApp = (App) System.Windows.Application.Current;
        }

        #region region event definitions

        /// <summary>
        /// Registered with Button as its owner type. It bubbles, so any ancestor subscribed to
        /// ZoomClick receives it.
        /// </summary>
        private static readonly RoutedEvent ZoomClickEvent = EventManager.RegisterRoutedEvent("ZoomClick",
            RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(System.Windows.Controls.Button));

        public event RoutedEventHandler ZoomClick {
            add => this.AddHandler(MapLocationInformation.ZoomClickEvent, value);
            remove => this.RemoveHandler(MapLocationInformation.ZoomClickEvent, value);
        }

        #endregion

        private void ZoomToLocationOnMap(object sender, RoutedEventArgs e) {
            this.RaiseEvent(new RoutedEventArgs(MapLocationInformation.ZoomClickEvent));
        }

        private void AddLocationToSelected(object sender, RoutedEventArgs e) {
            // A sender whose DataContext is not a Location is ignored.
            if(sender is FrameworkElement senderAsFrameworkElement && senderAsFrameworkElement.DataContext is Location location) {
                this._myApp.State.AddLocationToSelected(location);
            }
        }

        private void ShowLocationInformation(object sender, RoutedEventArgs e) {
            // A DataContext of another type throws InvalidCastException here; only null is
            // skipped.
            var location = (Location)((FrameworkElement)sender).DataContext;
            if( location != null ) {
                Meteonorm.Windows.LocationInformation info = new Meteonorm.Windows.LocationInformation(location);
                // ShowDialog blocks until the window closes.
                info.ShowDialog();
            }
        }

        private void ToggleLocationIsFavorite(object sender, RoutedEventArgs e) {
            if (sender is FrameworkElement senderAsFrameworkElement && senderAsFrameworkElement.DataContext is Location location) {
                this._myApp.State.ToggleIsFavorite(location);
            }
        }
    }
}
