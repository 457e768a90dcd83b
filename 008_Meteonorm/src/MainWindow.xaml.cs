/*
 * Drives the main window of a climate-data application through four stages: picking locations,
 * setting data options, running calculations and reviewing or saving results. The constructor
 * binds the list boxes and option panels to the shared application state, builds one radio button
 * per system output format, restores the persisted format choice and subscribes to the calculation
 * queue and to selection changes. Location selection, data settings and the format radios are kept
 * in step through UpdateQuickinfo, which runs after each settings property change. Calculations
 * start when the output expander opens, and the queue's completion and failure events advance a
 * progress bar. The same events also redraw the charts for the location picked in the output list.
 * Saving, preview, licensing and import actions are handled by click handlers that open modal
 * dialogs and then write back into the shared state.
 */
using C1.WPF.C1Chart;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using Meteonorm.Properties;
using Meteonorm.Views;
using Meteonorm.Windows;
using DORLATRA.Shared.Translation;
using Serilog;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using DllAccess;
using Microsoft.Win32;
using WPFCustomMessageBox;
using Location = Meteonorm.Models.Location;
using MessageBox = System.Windows.MessageBox;

namespace Meteonorm
{
    public partial class MainWindow : Window
    {
        /// <summary>
        /// The running application object; its State holds every collection and setting the window
        /// binds to, and its LicenseManager gates saving and the demo title.
        /// </summary>
        private readonly App _myApp;
        /// <summary>
        /// Licensing service whose completion event drives RevocationCompleted;
        /// RevokeRegistrationClick starts revocation through it.
        /// </summary>
        private readonly LicensingService _licensingService;
        /// <summary>
        /// Radio buttons for output formats that produce minute values; MinuteModelCheckChange
        /// enables or disables them together as the radiation model changes.
        /// </summary>
        private readonly List<RadioButton> _minutesOutputFormatRadios = new List<RadioButton>();
        /// <summary>
        /// Horizon window cached for the location in _loc, set by HorizonEditClick or
        /// PreviewLocationClick and cleared whenever the selected locations change; being static,
        /// it is shared by all instances of this window.
        /// </summary>
        private static Horicatcher _hori;
        /// <summary>
        /// The location currently picked in the output list, refreshed on each change of the
        /// selected locations and returned by
        /// GetCurrentSingleLocationFromModificationsLocationsListBox.
        /// </summary>
        private Location _loc;
        /// <summary>
        /// Output format radios keyed by their Name, which has the form "outputFormat_{ID}", so a
        /// format ID can be turned into the radio that shows it.
        /// </summary>
        private readonly Dictionary<string, RadioButton> _outputFormatRadios;
        private readonly ILogger _logger;


        /// <summary>
        /// Konstruktor klasy okna głównego
        /// </summary>
        public MainWindow(ILogger logger)
        {
            // Must run first so the named XAML elements used below exist.
            InitializeComponent();
            DataContext = new Views.MainWindowViewModel();
            _logger = logger;
            _myApp = (App)Application.Current;
            
            // Invariant culture keeps the number free of locale-specific group separators.
            MaxLocationsCount.Text = _myApp.State.MaximumNumberOfSelectedLocations.ToString(CultureInfo.InvariantCulture);
            using (_licensingService = new LicensingService())
            {
                // RevocationCompleted reacts to this service's completion event.
                _licensingService.ServiceCallCompleted += RevocationCompleted;
            }

            // Sets the base title; the version suffix is appended at the end of the constructor,
            // so the demo text ends up before it.
            if (_myApp.LicenseManager.IsInDemoMode()) Title = "Meteonorm - Demo mode".Translate();

            //Source of metaInformation-Listboxes
            LocationsListBox.ItemsSource            = _myApp.State.Locations;
            // Sorts the view by the location's "name" property; the same SortDescription is used
            // for favorites and user-defined locations below.
            LocationsListBox.Items.SortDescriptions.Add(new SortDescription("name", ListSortDirection.Ascending));
            SelectedLocationsBox.ItemsSource        = _myApp.State.SelectedLocations;
            FavoriteLocationsBox.ItemsSource        = _myApp.State.Favorites;
            FavoriteLocationsBox.Items.SortDescriptions.Add(new SortDescription("name", ListSortDirection.Ascending));
            // The output list shares the selected-locations collection, so results can only be
            // browsed for locations that are currently selected.
            OutputLocationsBox.ItemsSource          = _myApp.State.SelectedLocations;
            UserDefinedLocations.ItemsSource        = _myApp.State.CustomLocations;
            UserDefinedLocations.Items.SortDescriptions.Add(new SortDescription("name", ListSortDirection.Ascending));
            DataExpander.DataContext                = _myApp.State.DataSettings;
            // Distinct guards ToDictionary against enum members that share a numeric value, which
            // GetValues would return twice and which would otherwise throw on a duplicate key.
            futureTimePeriod.ItemsSource            = Enum.GetValues(typeof(FuturePeriods)).Cast<FuturePeriods>().Distinct().ToDictionary(p => p, p => p.Description());
            // The Automatic seed is shown with a translated label; every other seed is shown as
            // its numeric value.
            randomSeedBox.ItemsSource               = Enum.GetValues(typeof(RandomSeeds)).Cast<RandomSeeds>().Distinct().ToDictionary(s => s, s => s == RandomSeeds.Automatic ? "Automatic".Translate() : ((int)s).ToString());
            DatasetSelector.DataContext             = _myApp.State.DataSettings;
            HorizonCorrectionOptions.DataContext    = _myApp.State.DataSettings;
            var mainPopup = this.FilterPopup;
            var filterButton = this.FilterButton;
            // The filter button and its popup share one LocationFilter instance, so the popup's
            // settings drive the button's bindings.
            var dataContext = _myApp.State.LocationFilter;
            filterButton.DataContext                = dataContext;
            mainPopup.DataContext                   = dataContext;
            OutputFormatsComboBox.DataContext       = _myApp.State.CustomFormats;
            // Imported data stays disabled until a single location has imported data attached, see
            // HourlyValuesImportClick and MonthlyValuesImportClick.
            ImportedDataRadio.IsEnabled             = false;

            // Opens the favorites tab at start-up whenever the user has saved at least one
            // favorite.
            if (_myApp.State.Favorites.Count > 0)
                FavoritesTabItem.IsSelected = true;


            //Listbox Search-Texboxes
            new TextSearchFilter(CollectionViewSource.GetDefaultView(LocationsListBox.ItemsSource), SearchBox, _myApp.State.LocationFilter);
            // The second filter is built without a LocationFilter, so only the search text
            // restricts user-defined locations.
            new TextSearchFilter(CollectionViewSource.GetDefaultView(UserDefinedLocations.ItemsSource), SearchUserDefinedBox);
            // A valid license enables revocation and disables registration; the two menu items are
            // always in opposite states.
            var hasValidLicense = _myApp.LicenseManager.ValidLicenseFound;
            RevokeRegistrationMenuItem.IsEnabled = hasValidLicense;
            RegistrationMenuItem.IsEnabled = !hasValidLicense;

            //Load persisted states
            var currentID = 1;
            // currentID decides which generated format radio starts checked; without persistence
            // it stays 1.
            if (Properties.Settings.Default.persistOutputFormat)
            {
                // The assignment inside the call also updates currentID, so the radio loop below
                // checks the persisted format.
                _myApp.State.DataSettings.SetOutputFormatByID(currentID = Properties.Settings.Default.outputFormatID);
                // ID 5 means a user-defined custom format; it can only be restored when at least
                // one custom format exists, and the combo box is set to the one saved by name.
                if (Properties.Settings.Default.outputFormatID == 5)
                {
                    if (_myApp.State.CustomFormats.Count > 0)
                    {
                        this.outputFormat_5.IsChecked = true;
                        // FirstOrDefault leaves the combo box empty when no custom format has the
                        // saved name.
                        this.OutputFormatsComboBox.SelectedItem = _myApp.State.CustomFormats.FirstOrDefault(c => c.Name == Properties.Settings.Default.customOutputFormatName);
                    }
                    else
                    {
                        // With no custom formats left, format 1 replaces the persisted custom
                        // choice.
                        _myApp.State.DataSettings.SetOutputFormatByID(currentID = 1);
                    }
                }
                // Minute-output formats need the Perez radiation model, so a persisted minute
                // format forces that model.
                if (OutputFormatsHelper.GetOutputFormatByID(Properties.Settings.Default.outputFormatID).HasMinutesOutput)
                {
                    _myApp.State.DataSettings.radiationModel = RadiationModels.Perez; //only supported model for this output format
                }
                
            }

            //Output Format Selection
            _outputFormatRadios = new Dictionary<string, RadioButton>();
            // Insertion index, so the generated group boxes appear in group order ahead of any
            // children already in FormatPanel.
            int i = 0;
            // One group box per output format group, each holding a stack of radio buttons for
            // that group's formats.
            foreach (var groupname in _myApp.State.SystemOutputFormatsGroups)
            {
                GroupBox gb = new GroupBox();
                StackPanel sp = new StackPanel();
                gb.Header = groupname.Translate();
                gb.Content = sp;
                gb.Style = (Style)FindResource("FourInARowGroupBoxDataStyle");

                foreach (var outputFormat in _myApp.State.SystemOutputFormats.Where(f => f.Group == groupname))
                {
                    var tag = String.Format("outputFormat_{0}", outputFormat.ID);
                    // All radios share one GroupName, so checking one unchecks the rest; the Name
                    // is both the dictionary key and the value stored into
                    // DataSettings.outputFormat when checked.
                    var rb = new RadioButton { IsChecked = (currentID == outputFormat.ID), Name = tag, Content = outputFormat.Name, ToolTip = outputFormat.Info, GroupName = "OutputFormatSelection" };
                    // Subscribed after IsChecked is set in the initializer, so the initial check
                    // does not call the handler.
                    rb.Checked += OutputFormatSelectionChanged;
                    sp.Children.Add(rb);
                    if (outputFormat.HasMinutesOutput)
                    {
                        _minutesOutputFormatRadios.Add(rb);
                        // Minute formats start disabled; MinuteModelCheckChange enables them once
                        // a radiation model that supports minute output is chosen.
                        rb.IsEnabled = false;
                    }
                    // Adding a second radio with the same tag would throw, so format IDs must be
                    // unique across all groups.
                    _outputFormatRadios.Add(tag, rb);
                }
                FormatPanel.Children.Insert(i, gb);
                i++;
            }

            //Calculation-Events
            _myApp.State.Queue.CalculationCompleted   += CalculationComplete;
            _myApp.State.Queue.CalculationFailed      += CalculationFailed;
            _myApp.State.Queue.CalculationQueueChanged += CalculationQueueChanged;
            _myApp.State.SelectedLocations.CollectionChanged //to update availability of future data and imports
                                                      += SelectedLocationsCollectionChanged;
            // Any settings property change refreshes the quickinfo texts; ResetDataSettingsClick
            // has to repeat this subscription for a replacement DataSettings object.
            _myApp.State.DataSettings.PropertyChanged //to update quickinfo
                                                      += (sender, args) => UpdateQuickinfo();

            UpdateQuickinfo();

            // Sets the future-data radios to match the initially selected locations.
            CheckUrbanHeatSelection();
            
            //show version number in title bar
            Title = $"{Title} v{UpdateManager.GetApplicationVersionStringShort()}";
        }

        /// <summary>
        /// Enables the two future scenario radios only when every selected location can use future
        /// data; otherwise it disables them and writes the scenario of whichever one is still
        /// checked into the settings.
        /// </summary>
        private void CheckUrbanHeatSelection()
        {
            if (_myApp.State.AllSelectedLocationsCanUseFutureData())
            {
                UrbanHeatRadio45.IsEnabled = true;
                UrbanHeatRadio85.IsEnabled = true;
            }
            else
            {
                UrbanHeatRadio45.IsEnabled = false;
                UrbanHeatRadio85.IsEnabled = false;
                if (UrbanHeatRadio45.IsChecked == true) _myApp.State.DataSettings.futureScenario = DORLATRA.Shared.Types.FutureScenarios.HadGem2Es_RCP45;
                if (UrbanHeatRadio85.IsChecked == true) _myApp.State.DataSettings.futureScenario = DORLATRA.Shared.Types.FutureScenarios.HadGem2Es_RCP85;
            }
        }

        /// <summary>
        /// Updates the Quickinfo-TextBlocks to reflect the current Program State.
        /// </summary>
        internal void UpdateQuickinfo()
        {
            // Example: no locations gives "None", one location gives its name, and four give "4
            // locations".
            switch (_myApp.State.SelectedLocations.Count)
            {
                case 0: QuickinfoLocations.Text = "None".Translate(); break;
                case 1: QuickinfoLocations.Text = _myApp.State.SelectedLocations.First().name;  break;
                default: QuickinfoLocations.Text = _myApp.State.SelectedLocations.Count + " " + "locations".Translate(); break;
            }

            // DataSource values other than these two leave the data text as it was.
            switch (_myApp.State.DataSettings.DataSource)
            {
                case DataSource.Simulation: QuickinfoData.Text = _myApp.State.DataSettings.radiationTimeperiod.Description().Translate(); break;
                case DataSource.Import: QuickinfoData.Text = "Imported data".Translate(); break;
            }
            // Resolves the active format, system or custom, from the current settings.
            Models.SystemOutputFormat of = _myApp.State.DataSettings.GetOutputFormat(_myApp.State.SystemOutputFormats);
            QuickinfoFormat.Text = of.Name;

            var tag = string.Format("outputFormat_{0}", of.ID);
            // Checking the matching radio keeps the format selection in step when the format was
            // changed in code, for example by MinuteModelCheckChange.
            if (_outputFormatRadios.ContainsKey(tag)) _outputFormatRadios[tag].IsChecked = true;
        }

        /// <summary>
        /// EventHandler: Called when items get added or removed from the Collection/Listbox which represents the Selected Locations
        /// </summary>
        void SelectedLocationsCollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            // Imported data is disabled on every selection change and re-enabled only after a new
            // import for the single location.
            ImportedDataRadio.IsEnabled = false;
            // Per-location modifications and data import only make sense for exactly one location;
            // for zero or several a hint text is shown instead.
            if (_myApp.State.SelectedLocations.Count != 1)
            {
                ModificationLocationSpecifics.Visibility = Visibility.Collapsed;
                DataImportContainer.Visibility = Visibility.Collapsed;
                ModificationLocationSpecificText.Visibility = Visibility.Visible;
            }
            else
            {
                ModificationLocationSpecifics.Visibility = Visibility.Visible;
                DataImportContainer.Visibility = Visibility.Visible;
                ModificationLocationSpecificText.Visibility = Visibility.Collapsed;
                Location loc = _myApp.State.SelectedLocations[0];
                // Horizon correction options apply only to locations flagged with a high horizon.
                HorizonCorrectionOptions.IsEnabled = loc.HasHighHorizon;
            }
            ShowCurrentResults();
            UpdateQuickinfo();
            // Picks the first location for output when nothing is picked yet, so results show as
            // soon as locations exist.
            if (OutputLocationsBox.SelectedIndex < 0 && _myApp.State.SelectedLocations.Count > 0) OutputLocationsBox.SelectedIndex = 0;
            // _loc and the modification panel follow the output list's pick, which becomes null
            // when the list is empty.
            _loc = OutputLocationsBox.SelectedItem as Location;
            ModificationLocationSpecifics.DataContext = _loc?.Data;
            // Drops the cached horizon window, since it belonged to the previous selection.
            _hori = null;
        }

        /// <summary>
        /// Closes the program immediately when the "Exit" Button is pressed
        /// </summary>
        private void ExitClick(object sender, RoutedEventArgs e)
        {
            _myApp.Shutdown();
        }

        /// <summary>
        /// Overrides default behavior of Expander and prevents the beginning of a new calculation while a calculation is in progress
        /// </summary>
        private void ExpanderExpanded(object sender, RoutedEventArgs e)
        {
            // Collapses the expander right after it opens while a calculation is running, which
            // blocks changes to the inputs of that calculation.
            if (_myApp.State.Queue.IsCalculating())
            {
                ((Expander)sender).IsExpanded = false;
            }
        }

        /// <summary>
        /// EventHandler: Called when the user begins/ends to collapse the Output/Evaluation Expander
        /// </summary>
        private void OutputExpanderExpanded(object sender, RoutedEventArgs e)
        {            
            // Warnings and data downloads come before the calculation starts, and both only apply
            // when at least one location is selected.
            if (_myApp.State.SelectedLocations.Count > 0)
            {
                // If Future data is selected, warn if locations outside the boundaries are selected
                if (_myApp.State.DataSettings.radiationTimeperiod == GlobalRadiationTimeperiods.Future)
                {
                    // Bounds are strict: a latitude of exactly 65 or exactly -55 does not trigger
                    // the warning.
                    bool anyWrongLocations = _myApp.State.SelectedLocations.Any(location => ((location.Coordinates.Latitude > 65) || (location.Coordinates.Latitude < -55)));
                    if (anyWrongLocations)
                    {
                        MessageBox.Show("Future data is only available between 65°N and 55°S. At least one selected location lies outside these boundaries.".Translate(), "Warning".Translate());
                    }
                }

                // If locations with DRYs for the currently selected radiation settings are selected, check if DRY Files are present and try to download if not.
                var missingDryDataLocations = DryFileAccess.FilesToDownload(_myApp.State.SelectedLocations);
                // Materializes the result once so it is not enumerated again by Any and by the
                // download window.
                var filesToDownload = missingDryDataLocations as IList<LocationDesignReferenceYear> ?? missingDryDataLocations.ToList();
                if (filesToDownload.Any())
                {
                    var downloadWindow = new DryDownloadWindow(filesToDownload, _logger);
                    var dialogResult = downloadWindow.ShowDialog();
                    // Rejecting or closing the download window returns before any calculation is
                    // queued.
                    if (dialogResult == null || dialogResult == false) return; // Notice: We return HERE if the dialog was rejected or aborted!
                }
            }


            // Starts the queue only when nothing is running, so reopening the expander mid-run
            // does not enqueue twice.
            if (_myApp.State.SelectedLocations.Count > 0 && !_myApp.State.Queue.IsCalculating())
            {
                // Make the two Progressbar represent the calculation progress
                OutputProgress.Maximum = _myApp.State.SelectedLocations.Count * 2 + 1;
                OutputProgress.Value = 1;

                // Enqueues with the current settings object, so every queued location uses the
                // same settings.
                _myApp.State.Queue.EnqueueList(_myApp.State.SelectedLocations, _myApp.State.DataSettings);
                _myApp.State.Queue.StartCranking();
                if (OutputLocationsBox.SelectedIndex == -1)
                    OutputLocationsBox.SelectedIndex = 0;
            }
            else if (!_myApp.State.Queue.IsCalculating())
            {
                // Make the two Progressbar invisible
                OutputProgress.Maximum = 0;
                OutputProgress.Value = 0;
            }
        }

        /// <summary>
        /// EventHandler: Called when the user has initiated a collapse of the Output/Evaluation Expander
        /// </summary>
        private void OutputExpanderCollapsed(object sender, RoutedEventArgs e)
        {
            // Collapsing is allowed silently when nothing is running.
            if (!_myApp.State.Queue.IsCalculating())
                return;
            
            // Yes aborts the queue; No reopens the expander and reselects it in the accordion, so
            // the running calculation stays visible.
            if (CustomMessageBox.Show(
                    "Do you wish to abort the current calculations?".Translate(),
                    "Calculation pending".Translate(), MessageBoxButton.YesNo,
                    MessageBoxImage.Question) ==
                MessageBoxResult.Yes)
                AbortCalcuations();
            else
            {
                var expander = sender as Expander;
                if (expander != null)
                    expander.IsExpanded = true;
                MainAccordion.SelectedItem = expander;     
            }
        }

        /// <summary>
        /// Aborts all queued calculations
        /// </summary>
        private void AbortCalcuations()
        {
            _myApp.State.Queue.Abort();
        }

        /// <summary>
        /// Called when a calculation has completed. Used to fill the output progress bar.
        /// </summary>
        private void CalculationComplete(CalculationTask task)
        {
            // Adds 2 per finished location to match the maximum set in OutputExpanderExpanded.
            OutputProgress.Value += 2;
        }

        /// <summary>
        /// Called when a calculation has failed on some location. Used to fill the output progress bar.
        /// </summary>
        private void CalculationFailed(CalculationTask task)
        {
            // Looks up the location only to name it in the message; when it is not found the error
            // box is skipped, but progress still advances.
            Location location = _myApp.State.FindLocation(task.LocationID);

            if (location != null)
            {
                CustomMessageBox.Show(String.Format("Calculation of location {0} failed with the following error message:\n\n{1}".Translate(), location.name, task.ErrorMessage.Translate()), 
                    "Calculation failed".Translate(), MessageBoxButton.OK, MessageBoxImage.Error);
            }
            
            // Failures move the bar by the same 2 steps as successes, so the bar still reaches its
            // maximum when some locations fail.
            OutputProgress.Value += 2;
        }
        
        private void CalculationQueueChanged()
        {
            // Redraws the picked location's results after each queue change; saving all results is
            // allowed only while no calculation is running.
            ShowCurrentResults();
            bool isActiveCalculating = _myApp.State.Queue.IsCalculating();
            this.SaveAllResultsButton.IsEnabled = !isActiveCalculating;

            // flash the window when calculations have completed
            if (!isActiveCalculating) this.FlashWindowEx();
        }

        /// <summary>
        /// Displays the results of the currently selected location
        /// </summary>
        private void ShowCurrentResults()
        {
            // Falls back to clearing the charts when nothing is picked in the output list.
            var loc = OutputLocationsBox.SelectedItem as Location;
            if (loc != null)
            {
                ShowResults(loc);
            }
            else
            {
                ClearCharts();
            }
        }

        /// <summary>
        /// Puts plot of given Location onto the Charts available in "Output Analysis"
        /// </summary>
        private void ShowResults(Location location)
        {
            CurrentlyOutputtedStationTitle.Text = location.name;
            // Locations without a finished calculation get empty charts instead of stale ones.
            if (location.Data.IsCalculated)
            {
                var result = location.CalculationResult;

                // Each legend is bound to its chart so it lists that chart's series.
                GraphGenerator.FillRadiationChart(RadiationChart, result);
                RadiationLegend.DataContext = RadiationChart;
                GraphGenerator.FillTemperatureChart(TemperatureChart, result);
                GraphGenerator.FillPrecipitationChart(PrecipitationChart, result);
                PrecipitationLegend.DataContext = PrecipitationChart;
                GraphGenerator.FillSunshineChart(SunshineChart, result);
                SunshineLegend.DataContext = SunshineChart;
                GraphGenerator.FillDailyGlobalRadiationChart(DailyGlobalRadiationChart, result);
                GraphGenerator.FillDailyTemperatureChart(DailyTemperatureChart, result);
                DailyTempereatureLegend.DataContext = DailyTemperatureChart;

                // Monthly rows for the table; the gk and gkhor ranges below decide whether the
                // tilted-plane columns are worth showing.
                var hwerte = DllHelper.GetInterestingParameters(result);
                var maxGk = hwerte.Select(x => x.gk).Max();
                var minGk = hwerte.Select(x => x.gk).Min();
                var maxGkHor = hwerte.Select(x => x.gkhor).Max();
                var minGkHor = hwerte.Select(x => x.gkhor).Min();
                OutputDataGrid.ItemsSource = hwerte;
                // Column 1 shows only for a high-horizon result on a horizontal plane (inclination
                // 0 or less).
                OutputDataGrid.Columns[1].Visibility = result.HighHorizon ? (location.Data.Inclination > 0 ? Visibility.Collapsed : Visibility.Visible) : Visibility.Collapsed;
                // For a tilted plane, column 3 shows when a horizon type is set and column 2 when
                // none is; a horizontal plane hides both.
                if (location.Data.Inclination > 0)
                {
                    if (location.Data.HorizonType != HorizonType.NONE)
                    {
                        OutputDataGrid.Columns[2].Visibility = Visibility.Collapsed;
                        OutputDataGrid.Columns[3].Visibility = Visibility.Visible;
                    }
                    else
                    {
                        OutputDataGrid.Columns[2].Visibility = Visibility.Visible;
                        OutputDataGrid.Columns[3].Visibility = Visibility.Collapsed;
                    }
                }
                else
                {
                    OutputDataGrid.Columns[2].Visibility = Visibility.Collapsed;
                    OutputDataGrid.Columns[3].Visibility = Visibility.Collapsed;
                }
                // A column whose values are all zero is hidden even if the rules above chose it.
                // Example: inclination 30 with no horizon shows column 2, but if every gk is 0 it
                // is hidden again.
                if (0F == maxGk && 0F == minGk)
                {
                    OutputDataGrid.Columns[2].Visibility = Visibility.Collapsed;
                }
                if (0F == maxGkHor && 0F == minGkHor)
                {
                    OutputDataGrid.Columns[3].Visibility = Visibility.Collapsed;
                }
                // Refresh applies the visibility changes to rows that were already generated.
                OutputDataGrid.Items.Refresh();

                ResultInformationsPanel.Visibility = Visibility.Visible;
                // The summary panel is bound to a fresh information object built from this result.
                ResultInformationsPanel.DataContext = DllHelper.GetResultInformations(result);
            }
            else
            {
                ClearCharts();
            }
        }

        /// <summary>
        /// Clean up all result displays
        /// </summary>
        private void ClearCharts()
        {
            var loc = OutputLocationsBox.SelectedItem as Location;
            
            // The title still names the picked location when it only lacks results.
            CurrentlyOutputtedStationTitle.Text = loc != null ? loc.name : "No location selected".Translate();
            // BeginUpdate and EndUpdate bracket each clear so the chart is redrawn once per chart.
            RadiationChart.BeginUpdate();
            RadiationChart.Data.Children.Clear();
            RadiationChart.EndUpdate();
            TemperatureChart.BeginUpdate();
            TemperatureChart.Data.Children.Clear();
            TemperatureChart.EndUpdate();
            PrecipitationChart.BeginUpdate();
            PrecipitationChart.Data.Children.Clear();
            PrecipitationChart.EndUpdate();
            SunshineChart.BeginUpdate();
            SunshineChart.Data.Children.Clear();
            SunshineChart.EndUpdate();
            DailyGlobalRadiationChart.BeginUpdate();
            DailyGlobalRadiationChart.Data.Children.Clear();
            DailyGlobalRadiationChart.EndUpdate();
            DailyTemperatureChart.BeginUpdate();
            DailyTemperatureChart.Data.Children.Clear();
            DailyTemperatureChart.EndUpdate();
            OutputDataGrid.ItemsSource = null;
            OutputDataGrid.Items.Refresh();

            // Hidden rather than Collapsed keeps the panel's space in the layout.
            ResultInformationsPanel.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Opens the map window to show the user an overview of all available locations
        /// </summary>
        private void MapOpenButtonClick(object sender, RoutedEventArgs e)
        {
            Map map = new Map { Owner = this };
            map.ShowDialog();
        }

        /// <summary>
        /// Opens a map and zooms it to the specified location
        /// </summary>
        private void ShowLocationOnMap(object sender, RoutedEventArgs e)
        {
            
            // The location comes from the clicked element's DataContext; the as cast returns on
            // anything that is not a Location.
            var location = ((FrameworkElement)sender).DataContext as Location;
            if (location == null) return;
            Map map = new Map { Owner = this };
            map.ZoomOntoLocation(location);
            map.ShowDialog();
        }

        /// <summary>
        /// Changes the expander in the mainwindow to the next one and plays an animation
        /// </summary>
        private void NextClick(object sender, RoutedEventArgs e)
        {
            // Moves only when a next item exists, so the last expander stays selected.
            if (MainAccordion.Items.Count > MainAccordion.SelectedIndex + 1)
            {
                try
                {
                    ++MainAccordion.SelectedIndex;
                }
                catch (Exception ex)
                {
                    _logger.Error("Error on next click: {ex}", ex);
                }
            }
        }

        /// <summary>
        /// Changes the expander in the mainwindow to the previous one and plays an animation
        /// </summary>
        private void BackClick(object sender, RoutedEventArgs e)
        {
            // Moves only when a previous item exists, so the index never goes below 0.
            if (MainAccordion.SelectedIndex - 1 >= 0)
            {
                try
                {
                    --MainAccordion.SelectedIndex;
                }
                catch (Exception ex)
                {
                    _logger.Error("Error on back click: {ex}", ex);
                }
            }
        }

        /// <summary>
        /// Adds an object of type Location to the "selected locations"
        /// </summary>
        private void AddLocationToSelected(object sender, RoutedEventArgs e)
        {
            // The cast throws when the DataContext is something other than a Location; a null
            // DataContext is returned on.
            var location = (Location)((FrameworkElement)sender).DataContext;
            if (location == null) return;
            _myApp.State.AddLocationToSelected(location);
            
            // Adding a location can make future data unavailable, so the future scenario radios
            // are rechecked.
            CheckUrbanHeatSelection();
        }

        /// <summary>
        /// Removes an object of type Location from the "selected locations"
        /// </summary>
        private void RemoveLocationFromSelected(object sender, RoutedEventArgs e)
        {
            var location = (Location)((FrameworkElement)sender).DataContext;
            if (location == null) return;
            _myApp.State.RemoveLocationFromSelected(location);

            // Removing any location switches the data source back to simulation, since imported
            // data belongs to a single location.
            _myApp.State.DataSettings.DataSource = DataSource.Simulation;
            CheckUrbanHeatSelection();
        }

        /// <summary>
        /// Opens the About dialog.
        /// </summary>
        private void ShowAboutClick(object sender, RoutedEventArgs e)
        {
            About about = new About { Owner = this };
            about.ShowDialog();
        }

        /// <summary>
        /// Opens Settings Dialog
        /// </summary>
        private void OptionsOpenClick(object sender, RoutedEventArgs e)
        {
            OptionsDialog opt = new OptionsDialog { Owner = this };
            opt.ShowDialog();
        }
        
        /// <summary>
        /// Clicked the Edit-Button for the Output Format Settings
        /// </summary>
        private void OutputFormatsEditClick(object sender, RoutedEventArgs e)
        {
            // Only custom formats can be edited; with nothing picked the handler returns.
            CustomOutputformat op = OutputFormatsComboBox.SelectedItem as CustomOutputformat;
            if (op == null) return;
            EditUserFormatsDialog editUserFormatsDialog = new EditUserFormatsDialog(op) { Owner = this };
            editUserFormatsDialog.ShowDialog();

            // Make sure we have a valid Selection
            if (OutputFormatsComboBox.SelectedItem == null)
            {
                // The editing dialog may delete the format; an empty list falls back to format 1,
                // otherwise the first remaining custom format is picked.
                if (OutputFormatsComboBox.Items.Count == 0) _myApp.State.DataSettings.SetOutputFormatByID(1);     //Selection IS invalid, there are no custom formats left, so fall back to Meteonorm ASCII              
                else OutputFormatsComboBox.SelectedIndex = 0;           //Selection IS invalid, there are still formats left to choose from, so select the first one.
            }
        }

        /// <summary>
        /// Clicked the New Format Button  
        /// </summary>
        private void OutputFormatsNewClick(object sender, RoutedEventArgs e)
        {
            // Built before the name dialog; when the dialog is cancelled or the name is blank, the
            // format is never added.
            CustomOutputformat x = new CustomOutputformat();
            x.Initialize(_myApp.State.CustomFormatsInitialParameters);
            TextEntryDialog newNamedialog = new TextEntryDialog("Create new output format".Translate(), "Please enter a name for the new output format:".Translate()) { Owner = this };
            if (newNamedialog.ShowDialog() == true && newNamedialog.Entry.Trim() != "")
            {
                x.Name = newNamedialog.Entry.Trim();
                _myApp.State.CustomFormats.Add(x);
                // Selects the custom format radio and the new format before editing so the new
                // format becomes active.
                this.outputFormat_5.IsChecked = true;
                this.OutputFormatsComboBox.SelectedItem = x;
                EditUserFormatsDialog editUserFormatsDialog = new EditUserFormatsDialog(x) { Owner = this };
                editUserFormatsDialog.ShowDialog();

                //Make sure we have a valid Selection
                if (OutputFormatsComboBox.SelectedItem == null)
                    OutputFormatsComboBox.SelectedIndex = 0;     //Selection IS invalid, but there are still formats left to choose from, so select the first one.

                //If no custom formats are left, we have to fall back to the basic "Meteonorm Export (.38)" 
                if (OutputFormatsComboBox.Items.Count == 0)
                    _myApp.State.DataSettings.SetOutputFormatByID(1);     //Selection IS invalid, there are no custom formats left, so fall back to Meteonorm ASCII
            }
        }

        private void CustomFormatSelectionChangend(object sender, SelectionChangedEventArgs e)
        {
            // A null selection, for example after a deletion, is ignored so the last saved name
            // stays.
            var format = OutputFormatsComboBox.SelectedItem as CustomOutputformat;
            if (format == null) return;

            this.outputFormat_5.IsChecked = true;
            // Picking a custom format also selects the custom radio and remembers the name for the
            // next start.
            _myApp.State.DataSettings.customOutputformat = format;
            //Save last used custom label
            Properties.Settings.Default.customOutputFormatName = format.Name;
            Properties.Settings.Default.Save();
        }

        private void OpenFilterPopupClick(object sender, RoutedEventArgs e)
        {
            this.FilterPopup.IsOpen = true;
        }

        private void ToggleLocationIsFavorite(object sender, RoutedEventArgs e)
        {
            var location = (Location)((FrameworkElement)sender).DataContext;
            if (location == null) return;
            // Adding to or removing from favorites is done by the shared state.
            _myApp.State.ToggleIsFavorite(location);
        }

        private void OutputSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Shows results directly for the clicked item; a null selection keeps the current
            // display.
            var list = sender as ListBox;
            var location = list.SelectedItem as Location;
            if (location == null) return;
            ShowResults(location);
        }

        private void ClearFavoritesClick(object sender, RoutedEventArgs e)
        {
            if (CustomMessageBox.ShowOKCancel("Do you want to permanently empty your list of favorite locations?".Translate(),
                "Clear favorite locations".Translate(), "Clear Favorites".Translate(), "Cancel".Translate(), MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                // The favorites file is backed up before the list is emptied.
                Directories.Backup(_myApp.State.FavoritesFileName);
                // Flags are cleared first so the locations no longer show as favorites anywhere
                // they appear.
                foreach (Location location in _myApp.State.Favorites)
                {
                    location.isFavorite = false;
                }
                _myApp.State.Favorites.Clear();
            }
        }

        private void ClearUserDefinedLocationsClick(object sender, RoutedEventArgs e)
        {
            if (CustomMessageBox.ShowOKCancel(
                    "Do you want to permanently empty your list of user defined locations?".Translate(),
                    "Clear user defined locations".Translate(), "Delete".Translate(), "Cancel".Translate(),
                    MessageBoxImage.Warning) == MessageBoxResult.OK)
            {
                // Backs up the user-defined locations file before the collection is cleared.
                Directories.Backup(_myApp.State.CustomLocationsFileName);
                _myApp.State.CustomLocations.Clear();
            }
        }

        private void ClearFiltersClick(object sender, RoutedEventArgs e)
        {
            // Here "clear filters" ticks every checkbox and the "full" handlers untick them all,
            // in both panels.
            checkChildrensCheckboxes(this.filtersByType, true);
            checkChildrensCheckboxes(this.filtersByLocation, true);
        }

        private void FullFiltersClick(object sender, RoutedEventArgs e)
        {
            checkChildrensCheckboxes(this.filtersByType, false);
            checkChildrensCheckboxes(this.filtersByLocation, false);
        }

        private void ClearTypeFiltersClick(object sender, RoutedEventArgs e)
        {
            checkChildrensCheckboxes(this.filtersByType, true);
        }
        private void FullTypeFiltersClick(object sender, RoutedEventArgs e)
        {
            checkChildrensCheckboxes(this.filtersByType, false);
        }

        private void ClearRegionFiltersClick(object sender, RoutedEventArgs e)
        {
            checkChildrensCheckboxes(this.filtersByLocation, true);
        }
        private void FullRegionFiltersClick(object sender, RoutedEventArgs e)
        {
            checkChildrensCheckboxes(this.filtersByLocation, false);
        }

        /// <summary>
        /// Touches only direct CheckBox children of the panel; nested checkboxes stay as they are.
        /// </summary>
        private void checkChildrensCheckboxes(Panel node, bool check)
        {
            foreach (CheckBox cb in node.Children.OfType<CheckBox>())
            {
                cb.IsChecked = check;
            }
        }

        private void ToggleAdvancedSettingsClick(object sender, RoutedEventArgs e)
        {
            AdvancedSettingsPanel.Visibility = AdvancedSettingsPanel.Visibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Resets all DataSettings to their defaults
        /// </summary>
        private void ResetDataSettingsClick(object sender, RoutedEventArgs e)
        {
            // Keeps the output format across the reset; all other settings return to their
            // defaults.
            var id = _myApp.State.DataSettings.GetOutputFormatID();
            _myApp.State.DataSettings = new DataSettings();
            _myApp.State.DataSettings.SetOutputFormatByID(id);
            // The views bound in the constructor and the quickinfo handler are moved to the new
            // DataSettings instance.
            DataExpander.DataContext = _myApp.State.DataSettings;
            DatasetSelector.DataContext = _myApp.State.DataSettings;
            HorizonCorrectionOptions.DataContext = _myApp.State.DataSettings;
            _myApp.State.DataSettings.PropertyChanged += (s, args) => UpdateQuickinfo();
            UpdateQuickinfo();
        }

        private void CreateUserLocationButtonClick(object sender, RoutedEventArgs e)
        {
            // A newly built user-defined location marked as new opens the same editor used for
            // existing ones.
            ShowLocationEditDialog(new LocationUserDefined { ReallyNewLocation = true});
        }
        private void ShowLocationEditDialog(Location newLocation)
        {
            LocationInformation b = new LocationInformation(newLocation) { Owner = this };
            b.ShowDialog();
            // Switches to the user-defined tab after the editor closes, so the location just
            // created is in view.
            UserdefinedTabItem.IsSelected = true;
        }

        private void ShowLocationInformation(object sender, RoutedEventArgs e)
        {
            // Opens the location details for the clicked item's DataContext.
            var location = (Location)((FrameworkElement)sender).DataContext;
            LocationInformation b = new LocationInformation(location) { Owner = this };          
            b.ShowDialog();
        }

        private void ClearSearchClick(object sender, RoutedEventArgs e)
        {
            SearchBox.Text = "";
            SearchBox.Focus();
        }
        private void ClearSearchUserDefinedClick(object sender, RoutedEventArgs e)
        {
            SearchUserDefinedBox.Text = "";
            SearchUserDefinedBox.Focus();
        }

        private void SearchBoxChanged(object sender, TextChangedEventArgs e)
        {
            // Jumps the list back to its first entry whenever the search text changes, so the
            // filtered results start at the top.
            if (LocationsListBox.Items.Count <= 0) return;
            // Find the internal ScrollViewer that is IN the listbox, while we are here.
            var scroller = LocationsListBox.FindVisualChild<ScrollViewer>();
            if (scroller == null) return;
            scroller.ScrollToTop();
        }
        private void SearchUserDefinedBoxChanged(object sender, TextChangedEventArgs e)
        {
            if (UserDefinedLocations.Items.Count <= 0) return;
            // Same scroll reset as SearchBoxChanged, applied to the user-defined list.
            var scroller = UserDefinedLocations.FindVisualChild<ScrollViewer>();
            if (scroller == null) return;
            scroller.ScrollToTop();
        }

        private void RadiationModelClearSkyUnchecked(object sender, RoutedEventArgs e)
        {
            // Unchecking the clear-sky radiation option sets the temperature model to
            // Stundenkurve; checking it sets Perez.
            _myApp.State.DataSettings.temperatureModel = TemperatureModels.Stundenkurve;
        }

        private void RadiationModelClearSkyChecked(object sender, RoutedEventArgs e)
        {
            _myApp.State.DataSettings.temperatureModel = TemperatureModels.Perez;
        }

        private void ExtremesChecked(object sender, RoutedEventArgs e)
        {
            // Both extremes radios share one group, so checking one returns the other's member to averages.
            if (sender == TemperatureExtremesSummerWinter) _myApp.State.DataSettings.radiationExtreme = RadiationExtremes.CV_IEC;
            else _myApp.State.DataSettings.temperatureExtreme = TemperatureExtremes.IEC;
        }
        private void OutputFormatSelectionChanged(object sender, RoutedEventArgs e)
        {
            // The radio's Name, "outputFormat_{ID}", becomes the settings' format; the ID is then
            // read back from the settings.
            _myApp.State.DataSettings.outputFormat = ((FrameworkElement)sender).Name;
            var newID = this._myApp.State.DataSettings.GetOutputFormatID();

            var outputformat = OutputFormatsHelper.GetOutputFormatByID(newID);



            //If the user chose "Meteonorm Custom", he/she needs ot select which one.
            if (newID == 5)
                if (this.OutputFormatsComboBox.Items.Count > 0)
                    if (!(this.OutputFormatsComboBox.SelectedItem is CustomOutputformat)) this.OutputFormatsComboBox.SelectedIndex = 0;

            //Save newly selected result to application settings
            if (Properties.Settings.Default.persistOutputFormat)
            {
                // The ID and, for a custom format, its name are saved so the constructor can
                // restore them.
                Properties.Settings.Default.outputFormatID = newID;
                if (newID == 5)
                {
                    var item = this.OutputFormatsComboBox.SelectedItem as CustomOutputformat;
                    if (item != null)
                    {
                        Properties.Settings.Default.customOutputFormatName = item.Name;
                    }
                }
                Properties.Settings.Default.Save();

                //If the Result Format has no minute output, leave the minute radiation model
                if (!outputformat.HasMinutesOutput && _myApp.State.DataSettings.CurrentlySelectedRadiationModelSupportsMinuteOutput())
                    _myApp.State.DataSettings.radiationModel = RadiationModels.Default;
            }
        }
        /// <summary>
        /// Gets the currently selected location (The UI should prevent this from returning -1 or > 0)
        /// </summary>
        private Location GetCurrentSingleLocationFromModificationsLocationsListBox()
        {
            // Returns the location picked in the output list, which is null when no location is
            // selected.
            return _loc;
        }

        /// <summary>
        /// Edit the horizon of the location currently selected in the mainwindow listbox
        /// </summary>
        private void HorizonEditClick(object sender, RoutedEventArgs e)
        {
            // The horizon window is cached in _hori so PreviewLocationClick can reuse it for the
            // same location.
            Horicatcher h = new Horicatcher( GetCurrentSingleLocationFromModificationsLocationsListBox() ) { Owner = this };
            _hori = h ;
            h.ShowDialog();
            // Editing a horizon always switches the horizon option to custom afterwards.
            this.HorizonCustom.IsChecked = true;
        }
        
        /// <summary>
        /// Edit the turbidity of the location currently selected in the mainwindow listbox
        /// </summary>
        private void TurbidityEditClick(object sender, RoutedEventArgs e)
        {
            var location = GetCurrentSingleLocationFromModificationsLocationsListBox();
            // Returns without a dialog when no location is picked.
            if (location == null) return;
            Turbidity t = new Turbidity(location) { Owner = this };
            t.ShowDialog();
        }

        /// <summary>
        /// Import hourly values of the location currently selected in the mainwindow listbox
        /// </summary>
        private void HourlyValuesImportClick(object sender, RoutedEventArgs e)
        {
            var location = GetCurrentSingleLocationFromModificationsLocationsListBox();
            if (location == null) return;
            HourlyValues hourlyValues = new HourlyValues(location) { Owner = this };
            hourlyValues.ShowDialog();
            // The source is reset to simulation and set to import only when the dialog left an
            // import file on the location.
            _myApp.State.DataSettings.DataSource = DataSource.Simulation;
            if (!string.IsNullOrWhiteSpace(location.Data.ImportDataFile))
            {
                _myApp.State.DataSettings.DataSource = DataSource.Import;
                this.ImportedDataRadio.IsEnabled = true;
            }
        }
        
        /// <summary>
        /// Import monthly values of the location currently selected in the mainwindow listbox
        /// </summary>
        private void MonthlyValuesImportClick(object sender, RoutedEventArgs e)
        {
            var location = GetCurrentSingleLocationFromModificationsLocationsListBox();
            // Unlike the other edit handlers, a missing location is reported to the user.
            if (location == null)
            {
                MessageBox.Show("Please select a location first!".Translate());
                return;
            };
            var monthlyValueselectionDialog = new MonthlyValues(location) { Owner = this };
            monthlyValueselectionDialog.ShowDialog();
            // Only an accepted dialog switches the data source to imported data.
            if (monthlyValueselectionDialog.DialogResult.Value)
            {
                _myApp.State.DataSettings.DataSource = DataSource.Import;
                this.ImportedDataRadio.IsEnabled = true;
            }
        }

        /// <summary>
        /// Click Event for the DataSetupPanel::SaveData all Stations button
        /// </summary>
        private void SaveAllStationsClick(object sender, RoutedEventArgs e)
        {
            // The active format determines what the save dialog offers.
            SystemOutputFormat sof = _myApp.State.DataSettings.GetOutputFormat(_myApp.State.SystemOutputFormats);
            SaveDataDialog sdd = new SaveDataDialog(sof) { Owner = this };
            if (sdd.ShowDialog() == true && sdd.Choice != OutputDataTimeFormatCodes.None)
            {
                // Without a LOCATIONNAME placeholder, one is put in front of the chosen file name
                // so each location gets a separate file. Example: "data.dat" becomes
                // "LOCATIONNAME-data.dat", then "Zurich-data.dat" for a location whose SaneName is
                // "Zurich".
                if (!sdd.Filename.Contains("LOCATIONNAME"))
                    sdd.Filename = String.Format("{0}-{1}", "LOCATIONNAME", Path.GetFileName(sdd.Filename));

                // The license check comes after the dialog, so demo users see the message only
                // after choosing a file.
                if (!_myApp.LicenseManager.IsAllowedToSaveOutputData())
                {
                    CustomMessageBox.Show("You are running in demo mode. Please register Meteonorm in order to save output data.".Translate(), "Demo mode".Translate(),
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }

                // A single worker collects one DoWork handler per location; the handlers run one
                // after another in the order they were added.
                BackgroundWorker saveWorker = new BackgroundWorker() { WorkerSupportsCancellation = false };

                foreach (Location location in _myApp.State.SelectedLocations)
                {
                    // A per-iteration copy, so each handler captures its own location.
                    Location myLocation = location;
                    // Locations without results are skipped and produce no file.
                    if (!myLocation.Data.IsCalculated) continue;

                    // Placeholders are filled from each location's own results; the AZIMUTH and
                    // INCLINATION values are written with the current culture's number format.
                    string myFilename = sdd.Filename.Replace("LOCATIONNAME", location.SaneName);
                    myFilename = myFilename.Replace("AZIMUTH",
                        location.CalculationResult.CalculationSettings.Azimuth.ToString());
                    myFilename = myFilename.Replace("INCLINATION",
                        location.CalculationResult.CalculationSettings.Inclination.ToString());

                    if (myLocation.Data.IsCalculated)
                    {
                        // The Randommodell radiation model saves through CalculateAndSaveTenTimes
                        // instead of saving the stored result.
                        if (_myApp.State.DataSettings.radiationModel != RadiationModels.Randommodell)
                        {
                            saveWorker.DoWork += delegate (object o, DoWorkEventArgs args) { Dlllayer.SaveOutput(myLocation, sdd.Choice, myFilename); };
                        }
                        else  
                        {
                            saveWorker.DoWork += delegate(object o, DoWorkEventArgs args)
                            {
                                Dlllayer.CalculateAndSaveTenTimes(
                                    sdd.Choice,
                                    myFilename,
                                    myLocation,
                                    _myApp.State.DataSettings,
                                    _myApp.State.SelectedLocations.Count > 1,
                                    _myApp.State.CustomFormatsParameters,
                                    _myApp.State.AeronetStations
                                );
                            };
                        }
                    }

                }
                // The worker is handed to the waiting dialog, which is shown modally.
                PleaseWait pw = new PleaseWait(saveWorker, "Saving...".Translate()) { Owner = this };
                pw.ShowDialog();
            }
        }

        /// <summary>
        /// Preview button for a single location in the list
        /// </summary>
        private void PreviewLocationClick(object sender, RoutedEventArgs e)
        {
            var location = (Location)((FrameworkElement)sender).DataContext;
            // Preview needs a finished calculation; otherwise the click does nothing.
            if (location == null || !location.Data.IsCalculated) return;
            PreviewViewer prevWindow = new PreviewViewer(location) { Title = string.Format("Preview for {0}".Translate(), location.name) };
            prevWindow.Show();
            Horicatcher h;
            // A horizon window is passed to the report only for custom horizons; other types get
            // null.
            if (location.Data.HorizonType == HorizonType.CUSTOM)
            {
                // The cached horizon window is reused only for the location it was built for. Any
                // other custom-horizon location gets a newly built one, which is cached only when
                // it belongs to the current location.
                if (_hori != null && _loc == location)
                    h = _hori;
                else
                {
                    // A custom-horizon location that is not the one _loc refers to gets a newly
                    // built hidden horizon window, which is cached only if it does belong to _loc.
                    h = GetHoricatcher(location);
                    if (_loc == location) _hori = h;
                }
            }
            else h = null;

            var result = location.CalculationResult;
            // With horizon saving enabled, a user horizon that has no loaded file yet is written
            // to a temporary file once and remembered on the location.
            if (Properties.Settings.Default.saveHorizonFile && location.Data.HasUserHorizon &&
                location.Data.UnmodifiedLoadedHorizonFile == null)
            {
                location.Data.UnmodifiedLoadedHorizonFile =
                    HorizonImporter.SaveToDiskTemporary(location.Data.FinalHorizonClean);
            }

            // The preview window is shown first and then given the report, which becomes the
            // document shown in its viewer.
            prevWindow.OriginalDocument =
                ReportGenerator.GenerateDefaultReport(location, result.MonTempPrn, prevWindow,
                    _myApp.LicenseManager.IsInDemoMode(), DllHelper.GetResultInformations(result), h);
            prevWindow.documentViewer.Document = prevWindow.OriginalDocument.FixedDocumentSequence;

        }

        /// <summary>
        /// Generiert einen versteckten Horicatcher für die gegebene Location,
        /// zeigt ihn kurz unsichtbar an, schliesst ihn wieder und gibt ihn zurück.
        /// </summary>
        public Horicatcher GetHoricatcher(Location location)
        {
            // The window is shown hidden, without its editor and border, and closed straight away;
            // the closed window is what callers pass to report generation.
            var h  = new Horicatcher(location) { Owner = this, Visibility = Visibility.Hidden };
            h.HorizonEditor.Visibility = Visibility.Hidden;
            h.WindowStyle = WindowStyle.None;
            h.Show();
            h.Close();
            return h;
        }
        
        /// <summary>
        /// Save button for a single location in the list
        /// </summary>
        private void SaveLocationClick(object sender, RoutedEventArgs e)
        {
            var location = (Location)((FrameworkElement)sender).DataContext;
            // Only calculated locations can be saved.
            if (location == null || !location.Data.IsCalculated) return;
            SystemOutputFormat sof = _myApp.State.DataSettings.GetOutputFormat(_myApp.State.SystemOutputFormats);
            // The location-specific dialog is used, unlike SaveAllStationsClick; its filename is
            // used exactly as chosen, without placeholder replacement.
            SaveDataDialog sdd = new SaveDataDialog(sof, location ) { Owner = this };
            if (sdd.ShowDialog() == true && sdd.Choice != OutputDataTimeFormatCodes.None)
            {
                // The license may allow saving for some locations only, so the check is made per
                // location.
                if (!_myApp.LicenseManager.IsAllowedToSaveOutputDataForLocation(location))
                {
                    CustomMessageBox.Show("You are running in demo mode. Please register Meteonorm in order to save output data.".Translate(), "Demo mode".Translate(),
                        MessageBoxButton.OK, MessageBoxImage.Information);
                    return;
                }
                BackgroundWorker saveWorker = new BackgroundWorker() { WorkerSupportsCancellation = false };

                if (_myApp.State.DataSettings.radiationModel != RadiationModels.Randommodell)
                {
                    saveWorker.DoWork += delegate (object o, DoWorkEventArgs args) { Dlllayer.SaveOutput(location, sdd.Choice, sdd.Filename); };
                }
                else  
                {
                    saveWorker.DoWork += delegate (object o, DoWorkEventArgs args)
                        {
                            Dlllayer.CalculateAndSaveTenTimes(
                                sdd.Choice,
                                sdd.Filename,
                                location,
                                _myApp.State.DataSettings,
                                _myApp.State.SelectedLocations.Count > 1,
                                _myApp.State.CustomFormatsParameters,
                                _myApp.State.AeronetStations
                               );

                        };
                }

                PleaseWait pw = new PleaseWait(saveWorker, "Saving...".Translate()) { Owner = this };
                pw.ShowDialog();
            }
        }

        
        /// <summary>
        /// EventHandler for Double-Click in the locations list which will remove a given Location from the location list to the selected locations list
        /// </summary>
        private void LocationClick(object sender, MouseButtonEventArgs e)
        {
            // A double click or a middle-button press adds the location, reusing the same handler
            // as the add button.
            if (e.ClickCount >= 2 || (e.ChangedButton == MouseButton.Middle && e.ButtonState == MouseButtonState.Pressed)) //Double Click--> Add loacation to selected locations
            {
                AddLocationToSelected(sender, e);
            }
        }

        /// <summary>
        /// EventHandler for Double-Click in the selected locations list which will remove a given Location from the selected locations lists
        /// </summary>
        private void SelectedLocationClick(object sender, MouseButtonEventArgs e)
        {
            // A double click or a middle-button press removes the location from the selection.
            if (e.ClickCount >= 2 || (e.ChangedButton == MouseButton.Middle && e.ButtonState == MouseButtonState.Pressed)) //Double Click--> Remove loacation to selected locations
            {
                RemoveLocationFromSelected(sender, e);
            }
        }

        /// <summary>
        /// Save chart image
        /// </summary>
        private void SaveChartImageClick(object sender, RoutedEventArgs e)
        {
            var menuitem = sender as MenuItem;
            if (menuitem == null) return;
            // The chart to save comes from the menu item's CommandParameter; a missing or
            // non-chart parameter aborts.
            var chart = menuitem.CommandParameter as C1Chart;
            if (chart == null) return;
            SaveFileDialog sfd = new SaveFileDialog
            {
                Filter = "PNG image|*.png".Translate(),
                Title = "Save graph image".Translate(),
                DefaultExt = ".png",
                CheckPathExists = true,
                InitialDirectory = Settings.Default.defaultOutputDirectory,
                FileName =chart.Name + ".png"
            };
            if (sfd.ShowDialog() != true) return;
            SaveChartImage(sfd.FileName, chart);
        }

        /// <summary>
        /// Save chart image as file on disk
        /// </summary>
        /// <param name="filename">filename to use</param>
        /// <param name="chart">chart to use</param>
        private void SaveChartImage(string filename, C1Chart chart)
        {
            // The bitmap is the chart's on-screen size plus 5 pixels of height at 96 DPI. Example:
            // a 600 × 300 chart gives a 600 × 305 image.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int) chart.ActualWidth, (int) chart.ActualHeight + 5, 96,
                96, PixelFormats.Default);
            
            var bg = new DrawingVisual();
            using (DrawingContext dc = bg.RenderOpen())
            {
                VisualBrush myBrush = new VisualBrush();
                // A rectangle filled with a new VisualBrush is rendered first, and the chart is
                // drawn over it.
                dc.DrawRectangle(myBrush, null, new Rect(new Point(), new Size(rtb.Width, rtb.Height)));
            }

            rtb.Render(bg);
            rtb.Render(chart);
            PngBitmapEncoder pw = new PngBitmapEncoder();
            pw.Frames.Add(BitmapFrame.Create(rtb));
            // FileMode.Create overwrites an existing file of the same name.
            FileStream fs = new FileStream(filename, FileMode.Create);
            pw.Save(fs);
            fs.Close();
        }

        /// <summary>
        /// Copy chart image to clipboard
        /// </summary>
        private void CopyChartImageClick(object sender, RoutedEventArgs e)
        {
            var menuitem = sender as MenuItem;
            if (menuitem == null) return;
            var chart = menuitem.CommandParameter as C1Chart;
            if (chart == null) return;
            // Builds the bitmap the same way as SaveChartImage.
            RenderTargetBitmap rtb = new RenderTargetBitmap((int) chart.ActualWidth, (int) chart.ActualHeight + 5, 96,
                96, PixelFormats.Default);

            var bg = new DrawingVisual();
            using (DrawingContext dc = bg.RenderOpen())
            {
                VisualBrush myBrush = new VisualBrush();
                dc.DrawRectangle(myBrush, null, new Rect(new Point(), new Size(rtb.Width, rtb.Height)));
            }

            rtb.Render(bg);
            rtb.Render(chart);
            
            // Apparently we have to deal with remote desktop access. 
            // Retry the copy to avoid issues with remote access to the clipboard.
            for (int i = 0; i < 10; i++)
            {
                try
                {
                    Clipboard.SetImage(rtb);
                }
                catch (Exception ex)
                {
                    _logger.Error("Error on copy chart: {ex}", ex);
                    continue;
                }

                break;
            }
        }

        /// <summary>
        /// EventHandler for the radiation model combo box selection change in the mainwindow
        /// </summary>
        private void MinuteModelCheckChange(object sender, RoutedEventArgs e)
        {
            // True when the current radiation model supports minute output.
            var minuteformat = this._myApp.State.DataSettings.CurrentlySelectedRadiationModelSupportsMinuteOutput();
            
            //Enable or disable minute output in output format selector
            foreach (var f in _minutesOutputFormatRadios)
            {
                f.IsEnabled = minuteformat;
            }

            //Automatically switch the output format if required due to minute output support change
            var outputformat = Models.OutputFormatsHelper.GetOutputFormatByID(this._myApp.State.DataSettings.GetOutputFormatID());
            // Keeps the format consistent with the model: a minute model moves a non-minute format
            // to ID 98, and a non-minute model moves a minute format back to ID 1.
            if (minuteformat)
            {
                if (!outputformat.HasMinutesOutput) this._myApp.State.DataSettings.SetOutputFormatByID(98);     //"Meteonorm minute (.1mn)"
            }
            else
            {
                if (outputformat.HasMinutesOutput) this._myApp.State.DataSettings.SetOutputFormatByID(1);                  //"Meteonorm (.38)"
            }
            
        }

        /// <summary>
        /// Open the Modification expander
        /// </summary>
        private void ModificationExpanded(object sender, RoutedEventArgs e)
        {
            // Disallow interaction with the Modification accccordion bar while the calculation is still running
            if (_myApp.State.Queue.IsCalculating())
            {
                // Reuses the collapse logic from ExpanderExpanded while a calculation runs.
                ExpanderExpanded(sender, e);
            }   
        }
        
        /// <summary>
        /// Formats header numbers for result table
        /// </summary>
        private void OutputDataRowLoading(object sender, DataGridRowEventArgs e)
        {
            // Each table row's header is the month or year label for its index, translated.
            e.Row.Header = Time.MonthOrYearFromRowIndex(e.Row.GetIndex()).Translate();
        }

        /// <summary>
        /// Import custom output format
        /// </summary>
        private void ImportCustomOutputFormat(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                FileName = "",
                DefaultExt = ".muf",
                Filter = "Custom format definition|*.muf".Translate(), 
                CheckPathExists = true,
                CheckFileExists = true
            };
            // Only an existing file can be chosen, and cancelling returns without changes.
            if (openFileDialog.ShowDialog() != true) return;

            // Importing the custom format
            var customOutputformat = CustomFormatsImporter.ImportFormatFileFromDisk(openFileDialog.FileName, _myApp.State.CustomFormatsParameters);
            // The importer returns null for a file that is not a valid format definition; the user
            // is told and nothing is added.
            if (customOutputformat == null)
            {
                CustomMessageBox.Show(String.Format("Import of '{0}' failed: This is not a valid custom format definition file.".Translate(), openFileDialog.FileName), "Import failed".Translate(),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            _myApp.State.CustomFormats.Add(customOutputformat);

        }


        /// <summary>
        /// Shows the model's theory in the default pdf program
        /// </summary>
        private void ShowTheoryHandbookClick(object sender, RoutedEventArgs e)
        {
            // The documents are opened from the application's resource directory.
            Helpers.Misc.Files.OpenFileInExternalApplication(Directories.Resource("Docs\\dorlatra2_theory.pdf"));
        }
        
        /// <summary>
        /// Shows the model's software handbook in the default pdf program
        /// </summary>
        private void ShowSoftwareHandbookClick(object sender, RoutedEventArgs e)
        {
            Helpers.Misc.Files.OpenFileInExternalApplication(Directories.Resource("Docs\\dorlatra2_software.pdf"));
        }

        /// <summary>
        /// Show sample exchange files
        /// </summary>
        private void ShowExampleFilesClick(object sender, RoutedEventArgs e)
        {
            Helpers.Misc.Files.OpenFileInExternalApplication(Directories.Resource("Examples\\"));
        }

        /// <summary>
        /// Opens the exceptions log directory using the default file manager program.
        /// </summary>
        private void ShowExceptionsLog(object sender, RoutedEventArgs e)
        {
            var path = Path.Combine(Directories.UserDirectory, "logs");
            // Opens the logs folder only when it exists; otherwise nothing happens.
            if (Directory.Exists(path))
            {
                Process.Start(path);
            }
        }

        /// <summary>
        /// Handles the visibility of the progress bars. GRTL#4063
        /// </summary>
        private void ProgressBarValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            var loadingBar = sender as ProgressBar;
            // A bar is hidden once its value is within 0.1 of its maximum, which covers both a
            // finished run and the 0/0 idle state.
            if (loadingBar != null) loadingBar.Visibility = Math.Abs(loadingBar.Value - loadingBar.Maximum) < 0.1 ? Visibility.Hidden : Visibility.Visible;
        }

        /// <summary>
        /// Called when switching from ImportData to ClimateData. Ask user if they are sure, if he cancels, iterrupt selection change. GRTL#3996
        /// </summary>
        private void DataSourceImportUnchecked(object sender, RoutedEventArgs e)
        {
            // Confirmation is asked only when a selected location has imported data; otherwise the
            // change goes through silently.
            if (_myApp.State.SelectedLocations.Any(l => l.Data.HasImportedDataAttached))
            {
                if (CustomMessageBox.ShowOKCancel("Are you sure you want to ignore the imported data for these locations and exclusively use the data provided by Meteonorm?".Translate(),
                    "Ignore imported data".Translate(), "Use Meteonorm data".Translate(), "Use imported data".Translate(), MessageBoxImage.Question) == MessageBoxResult.Cancel)
                {
                    // Choosing to keep the imported data puts the source back to Import and marks
                    // the event handled.
                    _myApp.State.DataSettings.DataSource = DataSource.Import;
                    e.Handled = true; //Cancel access to value, remaining on import
                }
                else _myApp.State.DataSettings.DataSource = DataSource.Simulation;
            }
        }

        /// <summary>
        /// Gets called when the selection of the evaluation period changes
        /// </summary>
        private void OnPeriodChanged(object sender, RoutedEventArgs e)
        {
            // This event can get called in the rare case when a MainWindow is illegitimate. We want to avoid this
            if (_myApp == null) return;

            // The radio's Name picks the period; radiation and temperature periods are always set
            // together, and unknown names change nothing.
            var type = ((RadioButton)sender).Name;
            var data = this._myApp.State.DataSettings;

            switch (type)
            {
                case "PeriodHistoric": data.radiationTimeperiod = GlobalRadiationTimeperiods.Historic; data.temperatureTimeperiod = TemperatureTimeperiods.Historic; break;
                case "PeriodContemporary": data.radiationTimeperiod = GlobalRadiationTimeperiods.Contemporary; data.temperatureTimeperiod = TemperatureTimeperiods.Contemporary; break;
                case "PeriodFuture": data.radiationTimeperiod = GlobalRadiationTimeperiods.Future; data.temperatureTimeperiod = TemperatureTimeperiods.Future; break;
            }
        }

        /// <summary>
        /// Gets called when the selection of the future scenario changes
        /// </summary>
        private void FutureScenarioChanged(object sender, RoutedEventArgs e)
        {
            var data = this._myApp.State.DataSettings;

            // Model scenarios allow a choice of future period. Both ERA5 variants force the
            // 2011–2020 period and lock the selector, and no scenario only locks it.
            switch (data.futureScenario)
            {
                case DORLATRA.Shared.Types.FutureScenarios.HadGem2Es_RCP26:
                case DORLATRA.Shared.Types.FutureScenarios.HadGem2Es_RCP45:
                case DORLATRA.Shared.Types.FutureScenarios.HadGem2Es_RCP85:
                    futureTimePeriod.IsEnabled = true;
                    break;
                case DORLATRA.Shared.Types.FutureScenarios.ERA5Land:
                case DORLATRA.Shared.Types.FutureScenarios.ERA5:
                    data.futurePeriod = FuturePeriods.Period_2011_2020;
                    futureTimePeriod.IsEnabled = false;
                    break;
                case DORLATRA.Shared.Types.FutureScenarios.None:
                    futureTimePeriod.IsEnabled = false;
                    break;
            }
            
        }
        /// <summary>
        /// EventHandler: Called when the user begins/ends to collapse the LocationFilter popup
        /// </summary>
        private void FilterPopupClosed(object sender, EventArgs e)
        {
            // Re-reads the filter icon's binding after the popup closes, so the icon shows the
            // filter state just set.
            var bindingExpression = this.FilterIcon.GetBindingExpression(Image.SourceProperty);
            if (bindingExpression != null) bindingExpression.UpdateTarget();
        }

        /// <summary>
        /// Imports a xml or csv file and imports the locations from the file in the User defined locations
        /// </summary>
        private void ImportUserDefinedLocationsClick(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                FileName = "",
                DefaultExt = ".xml",
                Filter = "Locationfiles|*.xml;*.csv;*.mdb".Translate(),
                CheckPathExists = true,
                CheckFileExists = true
            };
            if (openFileDialog.ShowDialog() != true) return;

            try
            {
                // Any exception from reading or adding is logged and shown with the file name
                // instead of ending the program.
                var loc = 
                    CustomLocationImporter.ImportLocationsFromFile(openFileDialog.FileName);

                // The number added can be smaller than the number read; the message reports both
                // counts.
                var countAdded = _myApp.State.AddLocationsToCustomLocations(loc);
                UserdefinedTabItem.IsSelected = true;
                CustomMessageBox.Show(String.Format("{0} valid locations imported.".Translate() + Environment.NewLine +
                                                    Environment.NewLine + "{1} new locations added.".Translate(),
                    loc.Count, countAdded), "User defined locations import".Translate(), MessageBoxButton.OK,
                    MessageBoxImage.Information);

            }
            catch (Exception ex)
            {
                _logger.Error("Error on import: {ex}", ex);
                CustomMessageBox.Show(
                    String.Format("There was a problem reading the file '{0}':\n\n{1}".Translate(),
                        openFileDialog.FileName, ex.Message), "Import failed".Translate(), MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            }

        }

        /// <summary>
        /// Exports the user defined locations into a xml or csv file/
        /// </summary>
        private void ExportUserDefinedLocationsClick(object sender, RoutedEventArgs e)
        {
            var saveFileDialog = new SaveFileDialog
            {
                Filter = "XML files|*.xml|CSV files|*.csv".Translate(),
                Title = "Export user defined locations".Translate(),
                DefaultExt = ".xml",
                CheckPathExists = true,
                InitialDirectory = Settings.Default.defaultOutputDirectory,
                FileName = "custom.xml"
            };
            if (saveFileDialog.ShowDialog() != true) return;
            // The chosen path is passed to the exporter together with all user-defined locations.
            CustomLocationImporter.ExportLocationsToFile(saveFileDialog.FileName, _myApp.State.CustomLocations);
            
        }

        /// <summary>
        /// Imports a .txt .csv or .xml file to use as a list of locations (and output information) for batch mode
        /// </summary>
        private void ImportLocationsForBatchMode(object sender, RoutedEventArgs e)
        {
            var openFileDialog = new OpenFileDialog
            {
                FileName = "",
                DefaultExt = ".txt",
                Filter = "Batch mode lists|*.txt;*.csv;*.xml".Translate(),
                CheckPathExists = true,
                CheckFileExists = true
            };
            if (openFileDialog.ShowDialog() != true) return;
            
            try
            {
                int? outputFormat;

                // The batch list replaces the current selection; the importer may also return an
                // output format ID.
                _myApp.State.BatchModeLocations =
                    BatchModeLocationsImporter.ImportLocationsFromBatchFile(openFileDialog.FileName, out outputFormat);

                _myApp.State.SelectedLocations.Clear();
                // The selection is cleared first, so only batch locations remain selected.
                var countAdded = _myApp.State.AddBatchLocationsToSelected();

                if (outputFormat != null)
                {
                    // A format ID from the batch file is applied and its radio checked; an ID with
                    // no generated radio is left unchecked.
                    _myApp.State.DataSettings.SetOutputFormatByID(outputFormat.Value);
                    var tag = _myApp.State.DataSettings.outputFormat;
                    if (_outputFormatRadios.ContainsKey(tag)) _outputFormatRadios[tag].IsChecked = true;
                }

                CustomMessageBox.Show(String.Format("{0} valid locations imported.".Translate() + Environment.NewLine +
                                                    Environment.NewLine + "{1} new locations added.".Translate(),
                    _myApp.State.BatchModeLocations.Count, countAdded), "User defined locations import".Translate(), MessageBoxButton.OK,
                    MessageBoxImage.Information);

            }
            catch (Exception ex)
            {
                _logger.Error("Error on import: {ex}", ex);
                CustomMessageBox.Show(
                    String.Format("There was a problem reading the file '{0}':\n\n{1}".Translate(),
                        openFileDialog.FileName, ex.Message), "Import failed".Translate(), MessageBoxButton.OK,
                    MessageBoxImage.Exclamation);
            }
            
        }

        /// <summary>
        /// Opens the OutputPreview window to display used monthly values for interpolation
        /// </summary>
        private void ShowImportValuesUsedForInterpolation(object sender, RoutedEventArgs e)
        {
            // Opens the window showing the monthly values used for interpolation, as a modal
            // dialog owned by this window.
            var report = new Windows.InterpolationMonthlyValues { Owner = this };
            report.ShowDialog();
        }

        /// <summary>
        /// Starts the registration process.
        /// If completed, the settings are saved and a window with the licensing information is shown.
        /// </summary>
        private void RegistrationClick(object sender, RoutedEventArgs e)
        {
            var registrationWindow = new RegistrationDialog { Owner = this };
            registrationWindow.ShowDialog();
            // Only a completed registration saves the license and restarts; cancelling changes
            // nothing.
            if (registrationWindow.DialogResult != true) return;

            _myApp.LicenseManager.SaveLicense(registrationWindow.NewLicense);
            _logger.Information("New registration successfull.");
            // Flips both license menu items to match the new valid license.
            RegistrationMenuItem.IsEnabled = false;
            RevokeRegistrationMenuItem.IsEnabled = true;

            // Some users will have an old information left in their Meteonorm 7 folder.
            // Delete it since it would conflict with a floating license.
            _myApp.LicenseManager.RemoveMeteonorm7License();

            var thankyou = new ThankYou(_myApp.LicenseManager.CurrentLicense) { Owner = this };
            thankyou.ShowDialog();
            // The program restarts right after confirming, so the new license takes effect.
            CustomMessageBox.Show("License updated. Meteonorm will now restart.".Translate(), "Registration complete".Translate(), MessageBoxButton.OK, MessageBoxImage.Information);
            Restart();
        }

        /// <summary>
        /// Revokes an existing license.
        /// </summary>
        private void RevokeRegistrationClick(object sender, RoutedEventArgs e)
        {
            // Revocation runs only after OK; the result arrives in RevocationCompleted.
            if (CustomMessageBox.ShowOKCancel("Are you sure you want to revoke the current license on this computer?".Translate(), "License revocation".Translate(),
                     "Revoke registration".Translate(), "Cancel".Translate(), MessageBoxImage.Error) == MessageBoxResult.OK)
            {
                _logger.Information("Attempting license revocation.");
                _licensingService.Revoke(_myApp.LicenseManager.CurrentLicense);
            }
        }
        
        /// <summary>
        /// Event handler for completion of Licensing Service.
        /// </summary>
        private void RevocationCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // On success the stored license is cleared, the menu items swap and the program
            // restarts into demo mode; any other status keeps the license and only shows an error.
            if (_licensingService.LicenseStatus == LicenseErrorCodes.Ok)
            {
                _myApp.LicenseManager.SaveLicense(null);
                _logger.Information("License revoked");
                CustomMessageBox.Show("License revoked. Meteonorm will now restart to run in demo mode.".Translate(), "License revocation".Translate(), MessageBoxButton.OK,
                    MessageBoxImage.Information);
                RegistrationMenuItem.IsEnabled = true;
                RevokeRegistrationMenuItem.IsEnabled = false;
                Restart();
            }
            else
            {
                _logger.Information("License revocation failed.");
                CustomMessageBox.Show("There was a problem revoking the license. Please try again or contact our support if the problem persists.".Translate(), "License revocation".Translate(),
                    MessageBoxButton.OK, MessageBoxImage.Exclamation);
            }
        }

        /// <summary>
        /// Opens the timeseries subscription page.
        /// </summary>
        private void SubscriptionInformationClick(object sender, RoutedEventArgs e)
        {
            Process.Start(new ProcessStartInfo("https://www.vendor.example/en/timeseries"));
        }

        /// <summary>
        /// Restarts Meteonorm with current beta and developer settings.
        /// </summary>
        private void Restart()
        {
            // Carries the beta and developer flags over to the new process. Example: beta set and
            // dev not set gives the argument string "/beta ".
            string[] args = { _myApp.Properties["BetaChannel"] is true ? "/beta" : "",
                              _myApp.Properties["DevMode"] is true ? "/dev" : "" };

            // The new instance is started before this one shuts down.
            Process.Start(Application.ResourceAssembly.Location, String.Join(" ", args));
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Deliberately force an exception. For testing purposes only.
        /// </summary>
        private void Crash(object sender, RoutedEventArgs e)
        {
            throw new Exception("This happened on purpose...");
        }

        private void CustomHorizonChecked(object sender, RoutedEventArgs e)
        {
            var location = GetCurrentSingleLocationFromModificationsLocationsListBox();
            // An empty or missing custom horizon opens the horizon editor by raising the edit
            // button's click, which runs HorizonEditClick.
            if (location.Data.FinalHorizonClean == null || location.Data.FinalHorizonClean.Count == 0)
            {
                EditHorizonButton.RaiseEvent(new RoutedEventArgs(Button.ClickEvent));
            }
        }

        /// <summary>
        /// Opens the output folder using the default file manager program.
        /// </summary>
        private void OpenOutputFolderClick(object sender, RoutedEventArgs e)
        {
            // Opens the output directory in the system's default program for folders.
            Helpers.Misc.Files.OpenFileInExternalApplication(Directories.OutputDirectory);
        }

        /// <summary>
        /// Clears the list of currently selected locations
        /// </summary>
        private void ClearCurrentlySelectedLocationsClick(object sender, RoutedEventArgs e)
        {
            var app = (App)Application.Current;
            // Clearing the collection raises SelectedLocationsCollectionChanged, which refreshes
            // the panels, results and quickinfo.
            app.State.SelectedLocations.Clear();
        }
        

    }
}
