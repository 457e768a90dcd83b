/*
 * Shows a location in a dialog with a small map, and lets the user edit it when it is user
 * defined. For user-defined locations the dialog binds to a copy, so edits reach application state
 * only through Save, which swaps the copy in for the original. Other location types are bound
 * directly, with every input disabled. Coordinate edits in the WGS84 or CH1903 boxes go through
 * UpdateLocationCoordinates, which normalises them, moves the map and marker, and starts a
 * background altitude and timezone lookup. That lookup's completion handler writes the result into
 * the bound location and re-enables the inputs it disabled.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using DllAccess;
using GMap.NET;
using GMap.NET.WindowsPresentation;
using Meteonorm.Helpers.Coordinates;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using Meteonorm.Views;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using WPFCustomMessageBox;

namespace Meteonorm.Windows
{
    public partial class LocationInformation : Window
    {
        /// <summary>
        /// Marker added to the map in the constructor; UpdateLocationCoordinates moves it together
        /// with the map position.
        /// </summary>
        private readonly GMapMarker _myMarker;
        /// <summary>
        /// The location passed in; Save, Delete, Copy and the sunrise window read from it rather
        /// than from the possibly edited DataContext.
        /// </summary>
        private readonly Location _originalLocation;
        private readonly App _app;
        /// <summary>
        /// One worker serves every altitude and timezone lookup; while it is busy, further requests
        /// are dropped.
        /// </summary>
        private BackgroundWorker _backgroundWorker;

        public LocationInformation(Location sendingLocation)
        {
            InitializeComponent();
            _app = (App)Application.Current;
            _originalLocation = sendingLocation;
            // Each value once, shown by its description or its first name (aliases follow it).
            LocationTypeComboBox.ItemsSource = Enum.GetValues(typeof(LocationTypes)).Cast<LocationTypes>().Distinct().ToDictionary(t => t, t => t.Description().Translate());
            LocationSituationComboBox.ItemsSource = Enum.GetNames(typeof(LocationSituations)).GroupBy(n => (LocationSituations)Enum.Parse(typeof(LocationSituations), n)).ToDictionary(g => g.Key, g => g.First());
            InitializeBackgroundWorker();

            if (sendingLocation is LocationUserDefined)
            {
                // User-defined locations are edited on a copy, so Cancel leaves the original
                // untouched and only Save replaces it.
                DataContext = new LocationUserDefined(sendingLocation);
                CloseButton.Visibility = Visibility.Collapsed;
                CopyButton.Visibility = Visibility.Collapsed;
                CancelButton.IsCancel = true;
                LocationTypeComboBox.IsEnabled = false;
            }
            else
            {
                // Other location types are bound as they are, so every editing control below is
                // disabled to keep them read-only.
                DataContext = sendingLocation;
                SaveButton.Visibility = Visibility.Collapsed;
                CancelButton.Visibility = Visibility.Collapsed;
                DeleteButton.Visibility = Visibility.Collapsed;
                NameTextBox.IsEnabled = false;
                LocationTypeComboBox.IsEnabled = false;
                CoordinateX.IsEnabled = CoordinateY.IsEnabled = CoordinateXCH.IsEnabled = CoordinateYCH.IsEnabled = false;
                AltitudeTextBox.IsEnabled = false;
                TimezoneTextBox.IsEnabled = false;
                TimereferenceTextBox.IsEnabled = false;
                LocationSituationComboBox.IsEnabled = false;
            }

            GMapHelper.SetUpMapProperties(LittleMap);
            // Starts three zoom levels further out than SetUpMapProperties leaves the map.
            LittleMap.Zoom -= 3;
            LittleMap.Markers.Add(_myMarker = GMapHelper.GenerateMarkerFromLocation(sendingLocation));

            // The WMO panel is shown only when the location reports a non-empty WMO value.
            if (!string.IsNullOrEmpty(sendingLocation.GetWmo()))
            {
                WMOPanel.Visibility = Visibility.Visible;
                WMOTextBox.Text = sendingLocation.GetWmo();
            }

            // Types not listed leave InformationPanel at its default content; a
            // DesignReferenceYear that is not a LocationDesignReferenceYear also shows nothing.
            switch (sendingLocation.type)
            {
                case LocationTypes.Interpolated:
                    InformationPanel.Content = new TextBlock { Text = StringTranslateExtension.Translate("This is an interpolated location.") };
                    break;
                case LocationTypes.UserDefined:
                    InformationPanel.Content = new TextBlock { Text = StringTranslateExtension.Translate("This is a user defined location.") };
                    break;
                case LocationTypes.Station:
                case LocationTypes.AdditionalStation:
                    InformationPanel.Header = StringTranslateExtension.Translate("Parameters measured at location");
                    InformationPanel.Content = new LocationParameterDetails { DataContext = sendingLocation };
                    break;
                case LocationTypes.DesignReferenceYear:
                    var designReferenceYear = sendingLocation as LocationDesignReferenceYear;
                    if (designReferenceYear != null)
                    {
                        InformationPanel.Content = new TextBlock { Text = string.Format(StringTranslateExtension.Translate("Base data range: {0}"), designReferenceYear.BaseDataRange) };
                    }
                    break;
                case LocationTypes.BatchMode:
                    InformationPanel.Content = new TextBlock { Text = StringTranslateExtension.Translate("This is a batch mode location.") };
                    // Batch mode locations also show the azimuth and inclination from their data,
                    // in the form "180° / 30°".
                    AzimuthInclinationTextBox.Text = string.Format("{0}° / {1}°", sendingLocation.Data.Azimuth, sendingLocation.Data.Inclination);
                    AzimuthInclinationInformation.Visibility = Visibility.Visible;
                    break;
            }

            SwitchVisibilityOfCoordinates();

            // A location without altitude triggers the lookup; UpdateLocationCoordinates does not
            // return early here, because its shortcut needs a known altitude.
            if (!sendingLocation.Coordinates.Altitude.HasValue)
            {
                UpdateLocationCoordinates(sendingLocation.Coordinates.Latitude, sendingLocation.Coordinates.Longitude);
            }

            UpdateUrbanHeatIndicator(sendingLocation.Coordinates.Latitude, sendingLocation.Coordinates.Longitude);
            NameTextBox.ToolTip = string.Format("Id: {0}", _originalLocation.uniqueID);
        }

        /// <summary>
        /// DoWork runs off the UI thread, so it only uses its argument, the data directory and the
        /// logger, and never touches controls.
        /// </summary>
        private void InitializeBackgroundWorker()
        {
            _backgroundWorker = new BackgroundWorker
            {
                WorkerReportsProgress = false,
                WorkerSupportsCancellation = true
            };
            _backgroundWorker.DoWork += (sender, args) =>
            {
                var worker = sender as BackgroundWorker;
                var position = (Tuple<double, double>)args.Argument;
                double latitude = position.Item1;
                double longitude = position.Item2;
                try
                {
                    var result = new AltitudeFinderResult
                    {
                        Altitude = Utilities.GetAltitude(latitude, longitude, Directories.DataDirectory, true)
                    };
                    // Cancellation is checked only between the two lookups, so a pending cancel
                    // skips the timezone step but not an altitude lookup that is already running.
                    if (worker != null && worker.CancellationPending)
                    {
                        args.Cancel = true;
                        return;
                    }
                    result.Timezone = Utilities.GetTimezone(latitude, longitude, Directories.DataDirectory);
                    args.Result = result;
                }
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed here, so the completion handler sees no
                    // Error and a null Result, and only re-enables the inputs.
                    Logger.Exception(ex);
                }
            };
            _backgroundWorker.RunWorkerCompleted += _backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// Runs on the UI thread when a lookup ends; the inputs are re-enabled first, so every
        /// outcome, including errors and cancellation, restores them.
        /// </summary>
        private void _backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            ToggleGUIForAltitudeFinding(true);

            if (e.Error != null)
            {
                Logger.Exception(e.Error);
                return;
            }
            if (e.Cancelled)
            {
                return;
            }

            var result = e.Result as AltitudeFinderResult;
            // The result goes to whatever the dialog is bound to now, which for user-defined
            // locations is the editable copy.
            var location = DataContext as Location;
            if (location == null || result == null)
            {
                return;
            }

            location.Coordinates.Altitude = result.Altitude;
            location.timezone = result.Timezone;
            // The text boxes are also set explicitly from the stored values; a null altitude gives
            // an empty string.
            AltitudeTextBox.Text = location.Coordinates.Altitude.ToString();
            TimezoneTextBox.Text = location.timezone.ToString();
        }

        private void OkButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void CopyButtonClick(object sender, RoutedEventArgs e)
        {
            // Opens a nested dialog on a user-defined copy of the original, so it can be edited
            // there; that dialog's DialogResult is passed on as this dialog's result.
            var copyWindow = new LocationInformation(new LocationUserDefined(_originalLocation)) { Owner = this };
            copyWindow.ShowDialog();
            DialogResult = copyWindow.DialogResult;
        }

        private void SaveButtonClick(object sender, RoutedEventArgs e)
        {
            // Save applies only when both the original and the bound copy are user defined;
            // otherwise the dialog closes with false.
            var original = _originalLocation as LocationUserDefined;
            var edited = DataContext as LocationUserDefined;
            if (original == null || edited == null)
            {
                DialogResult = false;
                return;
            }

            // The copy takes over the original's id, data and calculation result, so only the
            // edited fields differ.
            edited.id = original.id;
            edited.Data = original.Data;
            edited.CalculationResult = original.CalculationResult;
            // The copy is inserted at the front, and selection is checked before the original is
            // deleted, since the check looks up the original.
            _app.State.CustomLocations.Insert(0, edited);
            if (_app.State.SelectedLocations.Contains(original))
            {
                _app.State.AddLocationToSelected(edited);
            }
            _app.State.DeleteUserDefinedLocation(original);
            _app.State.SaveStateToDisk();
            DialogResult = false;
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        private void DeleteButtonClick(object sender, RoutedEventArgs e)
        {
            // The constructor binds a LocationUserDefined only when the original was one, so this
            // check also makes the cast of _originalLocation below valid.
            if (!(DataContext is LocationUserDefined))
            {
                return;
            }

            var location = DataContext as LocationUserDefined;
            if (CustomMessageBox.ShowOKCancel(
                    string.Format(StringTranslateExtension.Translate("Do you want to permanently delete the user defined location '{0}'?"), location.name),
                    StringTranslateExtension.Translate("Delete location"),
                    StringTranslateExtension.Translate("Delete"),
                    StringTranslateExtension.Translate("Cancel"),
                    MessageBoxImage.Exclamation) == MessageBoxResult.OK)
            {
                // The stored original is removed, not the bound copy, and the dialog then closes
                // with false.
                _app.State.DeleteUserDefinedLocation((LocationUserDefined)_originalLocation);
                DialogResult = false;
            }
        }

        private void Wgs84Checked(object sender, RoutedEventArgs e)
        {
            SwitchVisibilityOfCoordinates();
        }

        private void Ch1903Checked(object sender, RoutedEventArgs e)
        {
            SwitchVisibilityOfCoordinates();
        }

        /// <summary>
        /// IsChecked is a nullable bool: only false shows the WGS84 grid, while true or null shows
        /// the CH1903 grid.
        /// </summary>
        private void SwitchVisibilityOfCoordinates()
        {
            if (!(DataContext is Location))
            {
                return;
            }

            if (CoordinatesToggle.IsChecked == false)
            {
                WGSGrid.Visibility = Visibility.Visible;
                CHGrid.Visibility = Visibility.Collapsed;
                return;
            }

            WGSGrid.Visibility = Visibility.Collapsed;
            CHGrid.Visibility = Visibility.Visible;
        }

        private void WindowClosing(object sender, CancelEventArgs e)
        {
            GMapHelper.DestroyMap(LittleMap);
        }

        private void ResetMapClick(object sender, RoutedEventArgs e)
        {
            // Re-applies GMapHelper's map setup, this time passing the bound location.
            GMapHelper.SetUpMapProperties(LittleMap, DataContext as Location);
        }

        private void ZoomInClick(object sender, RoutedEventArgs e)
        {
            LittleMap.Zoom += 1;
        }

        private void SunsetButtonClick(object sender, RoutedEventArgs e)
        {
            // Sunrise data comes from the original location, not the edited copy; Window_Loaded
            // enables this button only when that data is calculated.
            new SunriseWindow(_originalLocation.SunriseSunsets, _originalLocation.Coordinates) { Owner = this }.Show();
        }

        private void ZoomOutClick(object sender, RoutedEventArgs e)
        {
            LittleMap.Zoom -= 1;
        }

        private void LocationNameChanged(object sender, TextChangedEventArgs e)
        {
            SaveButton.IsEnabled = !string.IsNullOrWhiteSpace(NameTextBox.Text);
        }

        private void CoordinatesChanged()
        {
            decimal latitude, longitude;
            if (decimal.TryParse(CoordinateX.Text, out latitude) && decimal.TryParse(CoordinateY.Text, out longitude))
            {
                UpdateLocationCoordinates((double)latitude, (double)longitude);
            }
        }

        /// <summary>
        /// Both CH1903 values must parse as floats; they are converted to WGS84 and then follow the
        /// same path as direct latitude/longitude entry.
        /// </summary>
        private void CHCoordinatesChanged()
        {
            float chX, chY;
            if (!float.TryParse(CoordinateXCH.Text, out chX) || !float.TryParse(CoordinateYCH.Text, out chY))
            {
                return;
            }

            WGS84 wgs = Coordinator.CH2WGS(new CH1903(chX, chY));
            UpdateLocationCoordinates(wgs.Latitude, wgs.Longitude);
        }

        /// <summary>
        /// Rounds the input, skips it when nothing changed, wraps out-of-range values, then moves
        /// the map and marker, writes the location and starts the altitude and timezone lookup.
        /// </summary>
        private void UpdateLocationCoordinates(double latitude, double longitude)
        {
            var location = DataContext as Location;
            if (location == null)
            {
                return;
            }

            // Six decimals is about 0.1 m of latitude, and rounding comes before the comparison,
            // so re-entering the same text does not count as a change.
            latitude = Math.Round(latitude, 6);
            longitude = Math.Round(longitude, 6);

            // Skips all work, including the lookup, when the altitude is already known and both
            // values are within 1e-05 degrees of the stored ones; a missing altitude always forces
            // an update.
            if (location.Coordinates.Altitude.HasValue
                && Math.Abs(location.Coordinates.Latitude - latitude) < 1e-05
                && Math.Abs(location.Coordinates.Longitude - longitude) < 1e-05)
            {
                return;
            }

            SaveButton.IsEnabled = false;

            // Out-of-range values wrap around rather than clamp: latitude 100 gives (190 % 180) -
            // 90 = -80, and longitude 190 gives (370 % 360) - 180 = -170.
            if (latitude > 90)
            {
                latitude = (latitude + 90) % 180 - 90;
            }
            if (latitude < -90)
            {
                latitude = (latitude - 90) % 180 + 90;
            }
            if (longitude > 180)
            {
                longitude = (longitude + 180) % 360 - 180;
            }
            // C# % keeps the sign of the dividend, so longitude -190 gives (-370 % 360) + 180 =
            // -10 + 180 = 170.
            if (longitude < -180)
            {
                longitude = (longitude - 180) % 360 + 180;
            }

            var position = new PointLatLng(latitude, longitude);
            LittleMap.Position = position;
            _myMarker.Position = position;
            location.Coordinates.Latitude = latitude;
            location.Coordinates.Longitude = longitude;
            // The timezone box shows the stored value until the background lookup replaces it.
            TimezoneTextBox.Text = location.timezone.ToString();
            // The CH1903 boxes are refreshed from the location's ChX and ChY after the new
            // latitude and longitude are stored.
            CoordinateXCH.Text = location.Coordinates.ChX.ToString();
            CoordinateYCH.Text = location.Coordinates.ChY.ToString();
            UpdateLocationAltitudeAndTimzone(latitude, longitude);
            UpdateUrbanHeatIndicator(latitude, longitude);
            SaveButton.IsEnabled = true;
        }

        private void UpdateUrbanHeatIndicator(double latitude, double longitude)
        {
            // The point has latitude as X and longitude as Y, and the panel is shown only when
            // UrbanHeatCityLimits contains it.
            var point = new Point(latitude, longitude);
            UrbanHeatPanel.Visibility = UrbanHeatCityLimits.Contains(point) ? Visibility.Visible : Visibility.Collapsed;
        }

        private void UpdateLocationAltitudeAndTimzone(double latitude, double longitude)
        {
            // A request made while a lookup is running is dropped, not queued, so the result still
            // reflects the earlier coordinates.
            if (_backgroundWorker.IsBusy)
            {
                return;
            }

            ToggleGUIForAltitudeFinding(false);
            _backgroundWorker.RunWorkerAsync(new Tuple<double, double>(latitude, longitude));
        }

        private void ToggleGUIForAltitudeFinding(bool enable)
        {
            SaveButton.IsEnabled = AltitudeTextBox.IsEnabled = TimezoneTextBox.IsEnabled = enable;
            CoordinateX.IsEnabled = CoordinateY.IsEnabled = CoordinateXCH.IsEnabled = CoordinateYCH.IsEnabled = enable;
            Keyboard.Focus(FocusManager.GetFocusedElement(this));
        }

        /// <summary>
        /// Return commits WGS84 input immediately; leaving the box does the same through
        /// CoordinatesLostFocus.
        /// </summary>
        private void CoordinatesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CoordinatesChanged();
            }
        }

        private void CoordinatesLostFocus(object sender, RoutedEventArgs e)
        {
            CoordinatesChanged();
        }

        private void CHCoordinatesKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                CHCoordinatesChanged();
            }
        }

        private void CHCoordinatesLostFocus(object sender, RoutedEventArgs e)
        {
            CHCoordinatesChanged();
        }

        /// <summary>
        /// For user-defined locations, clearing either the altitude or the timezone box refetches
        /// both from the current coordinates.
        /// </summary>
        private void AltitudeOrTimezoneLostFocus(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is LocationUserDefined))
            {
                return;
            }

            var location = DataContext as LocationUserDefined;
            if (string.IsNullOrWhiteSpace(AltitudeTextBox.Text) || string.IsNullOrWhiteSpace(TimezoneTextBox.Text))
            {
                UpdateLocationAltitudeAndTimzone(location.Coordinates.Latitude, location.Coordinates.Longitude);
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // The sunrise window needs calculated data, so its button follows the original
            // location's IsCalculated flag.
            SunsetButton.IsEnabled = _originalLocation.Data.IsCalculated;
        }
    }
}
