/*
 * Runs a map window that shows weather-related locations as coloured markers, lets the user search
 * an address, type coordinates or pick a region, and opens a dialog to add a user-defined location
 * at the map centre. Markers are built per location type the first time that type's checkbox is
 * ticked, then only shown or hidden. A single WebClient sends geocoding queries to Mapbox; its
 * completion handler moves the map and records the found place. That recorded place and its name
 * are read later by AddLocationClick to prefill the new location's name. Entries added to the
 * window's system menu are handled by a message hook that clears the tile cache or switches the
 * tile provider.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Navigation;
using System.Windows.Shapes;
using DllAccess;
using GMap.NET;
using GMap.NET.MapProviders;
using GMap.NET.WindowsPresentation;
using Meteonorm.Helpers.Imaging;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using Meteonorm.Models.MapProviders;
using Meteonorm.Views;
using Meteonorm.Windows;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using Newtonsoft.Json.Linq;

namespace Meteonorm.Windows
{
    /// <summary>
    ///     Interaction logic for Map.xaml
    /// </summary>
    public partial class Map
    {
        /// <summary>
        /// Used to reach the shared application state that supplies locations for each type.
        /// </summary>
        private readonly App _myApp;
        /// <summary>
        /// One client for the window's lifetime; its completion handler is attached once in the
        /// constructor, so only one search can be in flight.
        /// </summary>
        private readonly WebClient _mapBoxWebClient;
        /// <summary>
        /// Holds the markers created for each type; a missing key means that type was never loaded
        /// onto the map.
        /// </summary>
        private readonly Dictionary<LocationTypes, Collection<GMapMarker>> _markersByType = new Dictionary<LocationTypes, Collection<GMapMarker>>();
        /// <summary>
        /// Holds one brush per enum value, so lookups by any LocationTypes value find an entry.
        /// </summary>
        private readonly Dictionary<LocationTypes, SolidColorBrush> _locationBrushes;

        // ReSharper disable once InconsistentNaming
        private const string MapBoxGeocoderURL = "https://api.mapbox.com/geocoding/v5/mapbox.places/{0}.json?autocomplete=false&access_token=YOUR_MAPBOX_ACCESS_TOKEN";
        /// <summary>
        /// Name and map position of the last successful search, compared against the map centre
        /// when a location is added.
        /// </summary>
        private string _lastLocationSearched = "";
        private PointLatLng _lastLocationSearchedLocation = new PointLatLng();


        /// <summary>
        /// Win32 user32 imports used to extend the window's system menu.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern IntPtr GetSystemMenu(IntPtr hWnd, bool bRevert);

        [DllImport("user32.dll")]
        private static extern bool InsertMenu(IntPtr hMenu, int wPosition, int wFlags, int wIDNewItem, string lpNewItem);

        public const int WmSyscommand = 0x112;
        public const int MfSeparator = 0x00000800;
        public const int MfByposition = 0x00000400;
        public const int MfString = 0x00000000;

        /// <summary>
        /// Command IDs for the added system menu items; WndProc compares wParam of WM_SYSCOMMAND
        /// against these.
        /// </summary>
        public const int ClearMapCacheID = 1000;
        public const int WatercolorizeID = 1001;
        public const int TonerID = 1010;

        /// <summary>
        /// Returns IntPtr.Zero until the native window exists, so it is read only from Loaded
        /// onwards.
        /// </summary>
        public IntPtr Handle => new WindowInteropHelper(this).Handle;

        /// <summary>
        /// Runs on Loaded because the native handle and system menu are not available while the
        /// constructor runs.
        /// </summary>
        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            var systemMenuHandle = GetSystemMenu(Handle, false);

            // Inserts by position: a separator at 5 and the three commands at 6 to 8 of the system
            // menu.
            InsertMenu(systemMenuHandle, 5, MfByposition | MfSeparator, 0, string.Empty); // <-- Add a menu seperator
            InsertMenu(systemMenuHandle, 6, MfByposition, ClearMapCacheID, "Clear map cache".Translate());
            InsertMenu(systemMenuHandle, 7, MfByposition, WatercolorizeID, "Watercolors (Provided by Stamen)".Translate());
            InsertMenu(systemMenuHandle, 8, MfByposition, TonerID, "Toner (Provided by Stamen)".Translate());
            // Hooks window messages so WndProc sees the system menu commands added above.
            var source = HwndSource.FromHwnd(Handle);
            if (source != null)
            {
                source.AddHook(WndProc);
            }
        }

        /// <summary>
        /// Static hook; it recovers the Map instance from the window's root visual to reach
        /// MainMap.
        /// </summary>
        private static IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WmSyscommand)
            {
                var win = HwndSource.FromHwnd(hwnd);
                if (win != null)
                {
                    var mapRoot = (Map)win.RootVisual;
                    // Any other command leaves handled false, so normal system menu actions like
                    // move and close keep working.
                    switch (wParam.ToInt32())
                    {
                        case ClearMapCacheID:
                            GMapHelper.ClearMapCache(mapRoot.MainMap);
                            handled = true;
                            break;
                        case WatercolorizeID:
                            mapRoot.MainMap.MapProvider = StamenWatercolorProvider.Instance;
                            handled = true;
                            break;
                        case TonerID:
                            mapRoot.MainMap.MapProvider = StamenTonerProvider.Instance;
                            handled = true;
                            break;
                    }
                }
            }

            // The return value is only used when handled is true.
            return IntPtr.Zero;
        }

        /// <summary>
        /// Order matters: the brushes must exist before PaintCheckboxes indexes them.
        /// </summary>
        public Map()
        {
            InitializeComponent();
            Loaded += WindowLoaded;
            _myApp = (App)Application.Current;
            GMapHelper.SetUpMapPropertiesGlobal(MainMap);
            // The argument is ignored; the call fills the latitude and longitude boxes from the
            // map's starting position.
            MapChanged(new PointLatLng());
            _mapBoxWebClient = new WebClient { Proxy = WebserviceLayer.Proxy() };
            _mapBoxWebClient.DownloadStringCompleted += MapBoxWebClientOnSearchAddressCompleted;
            _locationBrushes = PrepareLocationBrushes();
            PaintCheckboxes();
            // ReSharper disable once HeapView.ObjectAllocation.Evident
            DependencyPropertyDescriptor.FromProperty(Selector.SelectedItemProperty, typeof(ComboBox))
                .AddValueChanged(choose_cd, ZoomToRegion);
        }


        /// <summary>
        /// Markers wait for map load and are then shown to match the current checkbox states.
        /// </summary>
        private void MapLoaded(object sender, RoutedEventArgs e)
        {
            ShowCurrentMarkers();
        }

        /// <summary>
        /// Gives each checkbox's ellipse the same brush its markers use, so the legend matches the
        /// map.
        /// </summary>
        private void PaintCheckboxes()
        {
            citiesCheckBoxEllipse.Fill = _locationBrushes[LocationTypes.Cities];
            weatherstationsCheckBoxEllipse.Fill = _locationBrushes[LocationTypes.Stations];
            weatherstationsWOglobalRadiationCheckBoxEllipse.Fill = _locationBrushes[LocationTypes.Stations_without_radiation];
            userdefinedCheckBoxEllipse.Fill = _locationBrushes[LocationTypes.User];
            dryCheckboxEllipse.Fill = _locationBrushes[LocationTypes.Limited];
            batchModeCheckBoxEllipse.Fill = _locationBrushes[LocationTypes.Batch];
        }

        /// <summary>
        /// Applies every checkbox's state in turn; used both at load and on any checkbox change.
        /// </summary>
        private void ShowCurrentMarkers()
        {
            ToggleMarkersByType(LocationTypes.Cities, citiesCheckBox.IsChecked);
            ToggleMarkersByType(LocationTypes.Stations, weatherstationsCheckBox.IsChecked);
            ToggleMarkersByType(LocationTypes.Stations_without_radiation, weatherstationsWOglobalRadiationCheckBox.IsChecked);
            ToggleMarkersByType(LocationTypes.Limited, dryCheckbox.IsChecked);
            ToggleMarkersByType(LocationTypes.User, userdefinedCheckBox.IsChecked);
            ToggleMarkersByType(LocationTypes.Batch, batchModeCheckBox.IsChecked);
        }

        /// <summary>
        /// Loads markers lazily: an unloaded type whose box is not checked is skipped, so no
        /// markers are created for it.
        /// </summary>
        private void ToggleMarkersByType(LocationTypes type, bool? visible)
        {
            var markersExist = _markersByType.ContainsKey(type);
            if (!markersExist && visible != true)
            {
                return;
            }
            if (!markersExist)
            {
                // The empty collection must exist before AddMarkersToMap, because AddLocationToMap
                // adds into _markersByType[l.type].
                _markersByType[type] = new Collection<GMapMarker>();
                AddMarkersToMap(_myApp.State.GetLocationsByType(type));
            }
            foreach (var marker in _markersByType[type])
            {
                // Hidden keeps the markers on the map, so re-checking a type only flips visibility
                // instead of reloading its locations.
                marker.Shape.Visibility = (visible == true) ? Visibility.Visible : Visibility.Hidden;
            }
        }

        /// <summary>
        /// Derives each type's colour from its enum name through ColorGenerator, one entry per
        /// value.
        /// </summary>
        private Dictionary<LocationTypes, SolidColorBrush> PrepareLocationBrushes()
        {
            var brushes = new Dictionary<LocationTypes, SolidColorBrush>();
            foreach (var locationValue in Enum.GetValues(typeof(LocationTypes)))
            {
                brushes[(LocationTypes)locationValue] = ColorGenerator.ColorFromString(Enum.GetName(typeof(LocationTypes), locationValue));
            }
            return brushes;
        }

        private void AddMarkersToMap(IEnumerable<Location> locations)
        {
            foreach (var location in locations)
            {
                AddLocationToMap(location);
            }
        }

        /// <summary>
        /// Adds the marker both to the map and to its type's collection, which ToggleMarkersByType
        /// and UpdateUserDefinedLocations rely on.
        /// </summary>
        private void AddLocationToMap(Location l)
        {
            var marker = Round.FilledCircle(_locationBrushes[l.type]);
            marker.ToolTip = l.name;
            var gMapMarker = GMapHelper.GenerateMarkerFromLocation(l);
            // Left clicks on the marker open the popup in ShowMarkerPopupOnLeftClick.
            gMapMarker.Shape.MouseLeftButtonUp += ShowMarkerPopupOnLeftClick;
            MainMap.Markers.Add(gMapMarker);
            _markersByType[l.type].Add(gMapMarker);
        }

        /// <summary>
        /// Cancelling a pending search makes its completion return early on the Cancelled flag.
        /// </summary>
        private void WindowClosing(object sender, CancelEventArgs e)
        {
            GMapHelper.DestroyMap(MainMap);
            if (_mapBoxWebClient.IsBusy) _mapBoxWebClient.CancelAsync();
        }

        private void CloseButtonClick(object sender, RoutedEventArgs e)
        {
            Close();
        }

        private void TypeChecked(object sender, RoutedEventArgs e)
        {
            ShowCurrentMarkers();
        }

        /// <summary>
        /// Matches the Name of the selected ComboBoxItem; a name not listed leaves the map
        /// unchanged.
        /// </summary>
        private void ZoomToRegion(object sender, EventArgs e)
        {
            var currentContinent = choose_cd.SelectedItem as ComboBoxItem;
            if (currentContinent == null) return;
            switch (currentContinent.Name)
            {
                case "europe":
                    // RectLatLng takes top latitude, left longitude, width in longitude and height
                    // in latitude; for Switzerland below, 47.86 and 5.91 with 4.8 by 2.11 spans
                    // longitudes 5.91 to 10.71 and latitudes 45.75 to 47.86.
                    MainMap.SetZoomToFitRect(new RectLatLng(70, -25, 83, 34));
                    break;
                case "switzerland":
                    MainMap.SetZoomToFitRect(new RectLatLng(47.86, 5.91, 4.8, 2.11));
                    break;
                case "north_america":
                    MainMap.SetZoomToFitRect(new RectLatLng(64, -144, 111, 50));
                    break;
                case "central_america":
                    MainMap.SetZoomToFitRect(new RectLatLng(32, -100, 30, 30));
                    break;
                case "south_america":
                    MainMap.SetZoomToFitRect(new RectLatLng(10, -94, 60, 60));
                    break;
                case "asia":
                    MainMap.SetZoomToFitRect(new RectLatLng(70, 21, 142, 81));
                    break;
                case "australia_oceania":
                    MainMap.SetZoomToFitRect(new RectLatLng(-8.5, 103, 77, 40));
                    break;
                case "africa":
                    MainMap.SetZoomToFitRect(new RectLatLng(22, -12, 70, 40));
                    break;
            }
        }

        private void ZoomInClick(object sender, RoutedEventArgs e)
        {
            MainMap.Zoom++;
        }

        private void ZoomOutClick(object sender, RoutedEventArgs e)
        {
            MainMap.Zoom--;
        }

        /// <summary>
        /// Reuses the last searched name only if the map centre is still within 0.1 degree of the
        /// search result on both axes.
        /// </summary>
        private void AddLocationClick(object sender, RoutedEventArgs e)
        {
            var lastLocationName = "";
            // Example: a search result at latitude 47.37 with the map now at 47.41 differs by
            // 0.04, so the name carries over if longitude is also close.
            if (Math.Abs(MainMap.Position.Lat - _lastLocationSearchedLocation.Lat) < 0.1)
            {
                if (Math.Abs(MainMap.Position.Lng - _lastLocationSearchedLocation.Lng) < 0.1)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    lastLocationName = _lastLocationSearched;
                }
            }
            // Coordinates are rounded to four decimals, the same precision the coordinate boxes
            // display; altitude is left unset.
            var addLocation = new LocationInformation(new LocationUserDefined
            {
                Coordinates =
                    {
                        Latitude = Math.Round(MainMap.Position.Lat, 4),
                        Longitude = Math.Round(MainMap.Position.Lng, 4),
                        Altitude = null
                    },
                name = lastLocationName
            })
            {
                Owner = this
            };
            addLocation.ShowDialog();
            // In this case the user-location markers are rebuilt from the application state.
            if (addLocation.DialogResult == false)
            {
                UpdateUserDefinedLocations();
            }
        }

        /// <summary>
        /// Removes the old user markers from the map before rebuilding, so duplicates are not left
        /// behind.
        /// </summary>
        private void UpdateUserDefinedLocations()
        {
            if (_markersByType.ContainsKey(LocationTypes.User))
            {
                foreach (var marker in _markersByType[LocationTypes.User])
                {
                    MainMap.Markers.Remove(marker);
                }
            }
            // The collection is recreated before AddMarkersToMap for the same reason as in
            // ToggleMarkersByType.
            _markersByType[LocationTypes.User] = new Collection<GMapMarker>();
            AddMarkersToMap(_myApp.State.CustomLocations);
            // If the box is already checked, setting it again raises no Checked event, so
            // visibility is applied directly here.
            if (userdefinedCheckBox.IsChecked == true)
            {
                ShowCurrentMarkers();
            }
            else
            {
                userdefinedCheckBox.IsChecked = true;
            }
        }

        /// <summary>
        /// Reads MainMap.Position rather than the argument, showing four decimals in the current
        /// culture.
        /// </summary>
        private void MapChanged(PointLatLng point)
        {
            LatText.Text = MainMap.Position.Lat.ToString("F4");
            LonText.Text = MainMap.Position.Lng.ToString("F4");
        }

        /// <summary>
        /// Ignores double clicks so the map's double-click zoom does not also open popups.
        /// </summary>
        private void ShowMarkerPopupOnLeftClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ClickCount != 1) return;
            var shape = sender as Shape;
            if (shape == null) return;
            // Expects the marker shape's DataContext to be the Location it represents; other
            // shapes are ignored.
            var location = shape.DataContext as Location;
            if (location == null) return;
            var popup = new Popup();
            popup.PlacementTarget = shape;
            popup.IsOpen = true;
            // With StaysOpen false the popup closes when the user clicks elsewhere.
            popup.StaysOpen = false;
            popup.AllowsTransparency = true;
            popup.HorizontalOffset = 5;
            popup.VerticalOffset = -5;
            // The Location is passed on as DataContext, which ZoomToMarker reads back from the
            // sender.
            var mapLocationInformation = new MapLocationInformation { DataContext = location };
            mapLocationInformation.ZoomClick += ZoomToMarker;
            popup.Child = mapLocationInformation;
        }

        private void ZoomToMarker(object sender, RoutedEventArgs e)
        {
            var location = ((FrameworkElement)sender).DataContext as Location;
            if (location == null) return;
            // ReSharper disable once HeapView.ObjectAllocation.Evident
            ZoomOntoLocation(location);
        }

        /// <summary>
        /// Moves the map only when both boxes parse; parsing uses the current culture, matching the
        /// formatting in MapChanged.
        /// </summary>
        private void UpdateMapPositionFromTextBoxes()
        {
            double lat;
            double lon;
            if (Double.TryParse(LatText.Text, out lat) && Double.TryParse(LonText.Text, out lon))
            {
                MainMap.Position = new PointLatLng(lat, lon);
            }
        }

        /// <summary>
        /// Centres on the location at zoom 12 and checks the box for its type so its markers become
        /// visible; other types leave the boxes unchanged.
        /// </summary>
        internal void ZoomOntoLocation(Location l)
        {
            MainMap.Position = new PointLatLng(l.Coordinates.Latitude, l.Coordinates.Longitude);
            MapChanged(new PointLatLng(l.Coordinates.Latitude, l.Coordinates.Longitude));
            MainMap.Zoom = 12;
            switch (l.type)
            {
                case LocationTypes.Cities:
                    citiesCheckBox.IsChecked = true;
                    break;
                case LocationTypes.Stations:
                    weatherstationsCheckBox.IsChecked = true;
                    break;
                case LocationTypes.Stations_without_radiation:
                    weatherstationsWOglobalRadiationCheckBox.IsChecked = true;
                    break;
                case LocationTypes.Limited:
                    dryCheckbox.IsChecked = true;
                    break;
                case LocationTypes.User:
                    userdefinedCheckBox.IsChecked = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Converts the mouse pixel under the cursor to latitude and longitude, then centres there
        /// before zooming.
        /// </summary>
        private void MapDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var point = Mouse.GetPosition(MainMap);
            var loc = MainMap.FromLocalToLatLng((int)point.X, (int)point.Y);
            switch (e.ChangedButton)
            {
                case MouseButton.Left:
                    MainMap.Position = loc;
                    // The zoom click handlers ignore their arguments, so null is passed.
                    ZoomInClick(null, null);
                    break;
                case MouseButton.Right:
                    MainMap.Position = loc;
                    ZoomOutClick(null, null);
                    break;
            }
        }

        /// <summary>
        /// Return commits the typed coordinates; leaving the box commits them too.
        /// </summary>
        private void CoordinatesTextBoxKeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return) UpdateMapPositionFromTextBoxes();
        }

        private void CoordinatesTextBoxLostFocus(object sender, RoutedEventArgs e)
        {
            UpdateMapPositionFromTextBoxes();
        }

        private void SearchForAddressButtonClicked(object sender, RoutedEventArgs e)
        {
            SearchForCurrentAddress();
        }

        private void SearchBoxKeyUp(object sender, KeyEventArgs e)
        {
            // Resets the colour that the last search result left on the box.
            SearchBox.Background = Brushes.White;
            if (e.Key == Key.Return)
            {
                SearchForCurrentAddress();
            }
        }

        private void SearchForCurrentAddress()
        {
            var searchQuery = SearchBox.Text;
            if (string.IsNullOrWhiteSpace(searchQuery)) return;
            SearchBox.IsEnabled = false;
            // A new search is ignored while a request is still running. WebClient allows only one
            // async call at a time, and starting a second one while busy would throw. The box is
            // disabled meanwhile, so the query cannot have changed.
            if (_mapBoxWebClient.IsBusy) return;
            // The raw query is placed into the {0} slot of the geocoding URL template.
            _mapBoxWebClient.DownloadStringAsync(new Uri(string.Format(MapBoxGeocoderURL, searchQuery)));
        }

        /// <summary>
        /// WebClient raises this on the thread that started the request, so UI controls can be used
        /// directly.
        /// </summary>
        private void MapBoxWebClientOnSearchAddressCompleted(object sender, DownloadStringCompletedEventArgs downloadStringCompletedEventArgs)
        {
            SearchBox.IsEnabled = true;
            // Coral stays as the result for a cancelled or failed request or an empty feature
            // list; success turns it green, a parse error yellow.
            SearchBox.Background = Brushes.LightCoral;
            if (downloadStringCompletedEventArgs.Cancelled || downloadStringCompletedEventArgs.Error != null) return;
            var jsonResult = downloadStringCompletedEventArgs.Result;
            if (jsonResult == null) return;
            try
            {
                // Parse JSON with JSON.NET.
                var jObject = JObject.Parse(jsonResult);
                var features = jObject["features"] as JArray;
                if (features == null || features.Count <= 0) return;
                var feature = features.First as JObject;
                // GeoJSON orders the centre as longitude then latitude, so index 1 is latitude and
                // index 0 longitude.
                var lat = feature["center"][1].Value<float>();
                var lon = feature["center"][0].Value<float>();
                MainMap.Position = new PointLatLng(lat, lon);
                MainMap.Zoom = 15;
                // Stored before any bbox fit so the proximity check in AddLocationClick compares
                // against the feature's centre.
                _lastLocationSearchedLocation = MainMap.Position;
                if (feature.TryGetValue("bbox", out var bbox))
                {
                    var box = bbox as JArray;
                    if (box != null)
                    {
                        // The bbox is read as min longitude, min latitude, max longitude, max
                        // latitude.
                        var minlong = box[0].Value<float>();
                        var minlat = box[1].Value<float>();
                        var maxlong = box[2].Value<float>();
                        var maxlat = box[3].Value<float>();
                        // Max and Min keep the top-left corner right even if the corners arrive
                        // swapped; for a box of 5.9, 45.8, 10.5, 47.8 this gives top 47.8, left
                        // 5.9, width 4.6, height 2.0.
                        var rect = new RectLatLng(Math.Max(minlat, maxlat), Math.Min(minlong, maxlong), Math.Abs(minlong - maxlong),
                            Math.Abs(minlat - maxlat));
                        MainMap.SetZoomToFitRect(rect);
                    }
                }
                // Saves the query text as the name AddLocationClick may prefill for a location
                // near this result.
                _lastLocationSearched = SearchBox.Text;
                SearchBox.Background = Brushes.PaleGreen;
                SearchBox.Focus();
            }
            catch (Exception exception)
            {
                // Any malformed or unexpected response is logged here rather than thrown.
                Logger.Exception(exception);
                SearchBox.Background = Brushes.LightYellow;
            }
        }

        /// <summary>
        /// Opens the link in the standard web browser
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">Navigation event arguments, containing the URL which should be opened</param>
        private void HyperlinkRequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Files.OpenFileInExternalApplication(e.Uri.ToString());
        }
    }
}
