/*
 * A WPF dialog for viewing, editing, importing, fetching and saving twelve-row monthly radiation
 * and temperature values for one Location. The grid is filled from a Location's ImportedData, a
 * CSV file or a webservice CSV response, always through FillInDataGrid. The values are shown in
 * the units picked by radio buttons. _temperatureUnit and _radiationUnit record which unit the
 * grid currently holds, so every conversion runs from that unit to a target and then updates it.
 * Save converts back to Celsius and W/m2 before it reads the grid, stores the data for the
 * Location and closes the dialog.
 */
using System;
using System.Linq;
using System.Windows;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using Microsoft.Win32;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using DORLATRA.Shared;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using Meteonorm.Helpers.Misc;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Navigation;
using WPFCustomMessageBox;
using Meteonorm.Properties;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Function to import montly data values either from a webservice or an external file
    /// Specialized on importing data for one specific location
    /// </summary>
    public partial class MonthlyValues : Window
    {
        /// <summary>
        /// The Location being edited; it is also the DataContext and receives the saved
        /// ImportedData.
        /// </summary>
        private readonly Location                   _location;
        /// <summary>
        /// The temperature quality last loaded into the grid, carried unchanged into saved data
        /// because the grid does not edit it.
        /// </summary>
        private DllAccess.ImportedDataQuality       _temperatureQuality;
        /// <summary>
        /// The radiation quality last loaded, kept for saving for the same reason as the
        /// temperature quality.
        /// </summary>
        private DllAccess.ImportedDataQuality       _radiationQuality;
        /// <summary>
        /// The unit the temperature cells currently hold; the field starts at the enum default and
        /// changes only through ConvertTemperatures or a webservice load.
        /// </summary>
        private UnitTemperature                     _temperatureUnit;
        /// <summary>
        /// The unit the radiation cells (Gh, Dh) currently hold; it is the source unit for the next
        /// ConvertRadiations call.
        /// </summary>
        private UnitMonthlyValues                   _radiationUnit;
        private readonly App                        _myApp;
        /// <summary>
        /// Set by CheckSubscriptionState and read only by SelectMostRecentTimeperiod to pick the
        /// cutoff day.
        /// </summary>
        private bool                                _requestingAllowed;

        // constructor
        public MonthlyValues(Location location)
        {
            InitializeComponent();

            _location = location;
            DataContext = _location;
            Title = string.Format(StringTranslateExtension.Translate("Monthly values for {0}"), location.name);

            // Saved data counts only when it has a year; data without a year falls back to the
            // default year 2016.
            var locationHasSaveData = location.Data.ImportedData != null && location.Data.ImportedData.Year.HasValue;
            GeneralYearNumeral.Value = locationHasSaveData ? location.Data.ImportedData.Year.Value : 2016;

            if (locationHasSaveData)
            {
                // The selector is zero-based, so a stored month of 1 selects index 0; a missing
                // month also selects January.
                WebserviceMonthSelector.SelectedIndex  = (location.Data.ImportedData.Month ?? 1) - 1;
                WebserviceYearNumeral.Value            = location.Data.ImportedData.Year ?? 2016;
            }

            // Only sites that are not weather stations can be offered for interpolation; the
            // checkbox still shows the stored state for other types.
            UseForInterpolation.IsEnabled     = _location.type == DllAccess.LocationTypes.SITES_NOT_MET_STATION;
            UseForInterpolation.IsChecked     = MonthlyDataImporter.LocationIsUsedForInterpolation(_location);

            FillInDataGrid(_location.Data.ImportedData);
            _myApp = (App)Application.Current;

            // Without webservice rights the user is told once, and fetching is disabled for the
            // life of the dialog.
            if (! _myApp.LicenseManager.IsAllowedToUseWebservices())
            {
                CustomMessageBox.Show(StringTranslateExtension.Translate("Please register Meteonorm for access to current monthly measurement values."), StringTranslateExtension.Translate("Demo mode"),
                    MessageBoxButton.OK, MessageBoxImage.Asterisk);
                FetchFromWebserviceButton.IsEnabled = false;
            }

            // This runs after _myApp is assigned, because it reads the license from it.
            CheckSubscriptionState();
        }

        //------------------ data handling

        // data import
        private void FillInDataGrid(ImportedData importedData)
        {
            // With null the grid still shows empty rows, and the qualities and year reset to those
            // of a new ImportedData.
            if(importedData == null)
                importedData = new ImportedData();

            // Any half-finished cell edit is dropped before the source is replaced, so it cannot
            // be written into the new rows.
            DataGrid.CancelEdit();
            DataGrid.ItemsSource = importedData.ConvertToHolderList();
            RefreshDataGrid();
            // The assignments inside the call store the quality fields, which
            // GetImportedDataFromDatagrid later copies into saved data.
            RadiationDataQuality.Text             = DataQualityLabelText(_radiationQuality = importedData.RadiationDataQuality);
            TemperatureDataQuality.Text           = DataQualityLabelText(_temperatureQuality = importedData.TemperatureDataQuality);
            RadiationDataQuality.Foreground       = DataQualityLabelColor(_radiationQuality);
            TemperatureDataQuality.Foreground     = DataQualityLabelColor(_temperatureQuality);

            GeneralYearNumeral.Value              = importedData.Year == null ? 2016 : importedData.Year.Value;
        }

        // define the label color by data quality
        private Brush DataQualityLabelColor (DllAccess.ImportedDataQuality temperatureQuality)
        {
            // The same mapping serves both labels, whatever the parameter name says: Complete
            // gives green, Undefined dark orange, Incomplete red, and any other value black.
            switch (temperatureQuality)
            {
                case DllAccess.ImportedDataQuality.Complete:
                    return Brushes.Green;
                case DllAccess.ImportedDataQuality.Undefined:
                    return Brushes.DarkOrange;
                case DllAccess.ImportedDataQuality.Incomplete:
                    return Brushes.Red;
                default:
                    return Brushes.Black;
            }
        }

        // define the label text by data quality
        private string DataQualityLabelText(DllAccess.ImportedDataQuality quality)
        {
            // The label text is the enum value's description attribute, translated.
            return StringTranslateExtension.Translate(Attributes.Description(quality));
        }

        /// <summary>
        /// The result takes its rows from the grid in whatever unit they show, so callers convert
        /// first; with no month selected SelectedIndex is -1, which gives Month 0.
        /// </summary>
        private ImportedData GetImportedDataFromDatagrid()
        {
            // The month comes from the webservice selector.
            return new ImportedData(DataGrid.ItemsSource)
                {
                    Year = (int?)GeneralYearNumeral.Value,
                    Month = WebserviceMonthSelector.SelectedIndex + 1,
                    RadiationDataQuality = _radiationQuality,
                    TemperatureDataQuality = _temperatureQuality
                };
        }

        // Buttons --------------------------------------------------------
        private void SaveClick(object sender, RoutedEventArgs e)
        {
            // Stored data is always Celsius and W/m2, whatever units are shown. Both conversions
            // must run before the grid is read. The displayed unit fields are left in base units
            // afterwards. A pending cell edit is committed first, in the unit it was typed in.
            DataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            // Each call returns at once when the grid is already in that unit.
            ConvertTemperatures(_temperatureUnit, UnitTemperature.celcius);
            ConvertRadiations(_radiationUnit, UnitMonthlyValues.Wm2);

            _location.Data.ImportedData = GetImportedDataFromDatagrid();
            MonthlyDataImporter.SaveDataToUserStorage(_location);
            // The checkbox value is passed as a strict true test, so an unset (null) state counts
            // as not used.
            MonthlyDataImporter.SaveDataForInterpolation(_location, UseForInterpolation.IsChecked == true);

            // Setting DialogResult closes the modal window and makes its ShowDialog return true.
            DialogResult = true;
        }

        private void FetchFromWebserviceClick(object sender, RoutedEventArgs e)
        {
            var year = (int)WebserviceYearNumeral.Value;
            var month = WebserviceMonthSelector.SelectedIndex + 1;

            // A license check was also made in the constructor; this one guards the serial read
            // below.
            if (_myApp.LicenseManager.CurrentLicense == null)
            {
                var title = StringTranslateExtension.Translate("Your request could not be fulfilled");
                var message = StringTranslateExtension.Translate("The access to current data is only possible for registered users."); 
                MessageBox.Show(message, title);
                
                return;
            }

            // The client is disposed when PleaseWait closes, so the download must finish or be
            // cancelled inside that modal dialog.
            using (var wb = new WebClient())
            {
                wb.Proxy = WebserviceLayer.Proxy();
                // The completion handler is attached before the client is handed to PleaseWait, so
                // it is in place whatever that dialog starts.
                wb.DownloadStringCompleted += (object o, DownloadStringCompletedEventArgs args) => DataReturnedFromWebservice(args);  
                // The request asks for "monthly" resolution for the chosen year and month and
                // carries the license serial.
                var url = WebserviceLayer.FetchTimeSeriesDataURL(_location, year, month, "monthly", _myApp.LicenseManager.CurrentLicense.Serial);

                new PleaseWait(wb, url) { Owner = this }.ShowDialog();
            }
        }

        /// <summary>
        /// The grid is left as it was on cancel, on error and on a response that cannot be parsed.
        /// </summary>
        private void DataReturnedFromWebservice(DownloadStringCompletedEventArgs args)
        {
            // if the user has pressed the cancel button
            if (args.Cancelled)
                return;

            if (args.Error != null)
            {
                // A message built from the web exception is preferred; when that gives null, a
                // generic text with the raw error message is used.
                var errorMessage = new Utils().GetWebExceptionMessage(args.Error) ??
                                   string.Format(StringTranslateExtension.Translate("Call to the Meteonorm webservice failed:\n\n{0}.\n\nMake sure you are online and try again."), args.Error.Message);

                Logger.Exception(args.Error);
                    
                CustomMessageBox.Show(errorMessage, StringTranslateExtension.Translate("Webservice error"), MessageBoxButton.OK, MessageBoxImage.Warning);

                return;
            }
            var importedData = new ImportedData();
            try
            {
                // A parse failure replaces nothing; the empty ImportedData created above is
                // discarded on return.
                importedData = WebserviceLayer.ConvertCSVResponseToImportedData(args.Result);
            }
            catch (Exception e)
            {
                Logger.Exception(e);
                CustomMessageBox.Show(string.Format(StringTranslateExtension.Translate("Call to the Meteonorm webservice failed:\n\n{0}"), e.Message), StringTranslateExtension.Translate("Webservice error"), 
                    MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // The unit is set before the radio is checked, so if the radio's handler runs it
            // converts from Celsius to Celsius, which does nothing.
            _temperatureUnit = UnitTemperature.celcius;
            RadioCelcius.IsChecked = true;
            // The year comes from the year picker, not the response, so the general year follows
            // the fetched period.
            importedData.Year = (int?) WebserviceYearNumeral.Value;
            FillInDataGrid(importedData);

            // Webservice radiation arrives in W/m2 and is converted into whatever unit the user
            // has selected.
            ConvertRadiations(UnitMonthlyValues.Wm2, _radiationUnit);
        }

        private void ImportDataFromFileClick(object sender, RoutedEventArgs e)
        {
            // The unit is switched before the dialog opens, so the file's values are read as
            // kWh/m2 per month even when the user cancels.
            ForceRadiationUnits(UnitMonthlyValues.kWhm2monthly);
            
            var dlg = new OpenFileDialog
                      {
                          Filter = "Data (*.csv)|*.csv|All files|*.*",
                          CheckPathExists = true,
                          CheckFileExists = true,
                          Title = StringTranslateExtension.Translate("Select monthly values file"),
                          DefaultExt = ".csv"
                      };
            if (dlg.ShowDialog() != true) return;

            try
            {
                // The file's numbers go straight into the grid; only the radiation unit was set to
                // match them.
                FillInDataGrid(MonthlyDataImporter.ImportDataFromFile(dlg.FileName));
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                CustomMessageBox.Show(string.Format(StringTranslateExtension.Translate("There was a problem reading the file '{0}':\n\n{1}"), dlg.FileName, ex.Message),
                    StringTranslateExtension.Translate("Import failed"), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
        }

        // save current datagrid values to file
        private void ExportDataToFileClick(object sender, RoutedEventArgs e)
        {
            // Exports are always written in kWh/m2 per month, the same unit the import expects, so
            // an exported file can be read back unchanged. A pending cell edit is committed first,
            // in the unit it was typed in.
            DataGrid.CommitEdit(DataGridEditingUnit.Row, true);
            ForceRadiationUnits(UnitMonthlyValues.kWhm2monthly);

            var dlg = new SaveFileDialog
                      {
                          Filter = "Data (*.csv)|*.csv|All files|*.*",
                          CheckPathExists = true,
                          Title = StringTranslateExtension.Translate("Select monthly values export file"),
                          DefaultExt = ".csv", RestoreDirectory = true,
                          InitialDirectory = Directories.OutputDirectory,
                          FileName = $"{_location.SaneName}-{GeneralYearNumeral.Value}.csv"
                      };
            if (dlg.ShowDialog() != true) return;
            // The last argument is 2 when kWh/m2 daily is checked and 0 otherwise, the same
            // decimals the grid format uses.
            MonthlyDataImporter.SaveDataToFile(new ImportedData(DataGrid.ItemsSource), dlg.FileName, RadiokWhm2day.IsChecked == true ? 2 : 0);
        }

        // set row index as month names with translation
        private void RowLoading(object sender, DataGridRowEventArgs e)
        {
            // Each row header is the translated text derived from the row's position.
            e.Row.Header = StringTranslateExtension.Translate(Time.MonthOrYearFromRowIndex(e.Row.GetIndex()));
        }

        private void TemperatureUnitChanged(object sender, RoutedEventArgs e)
        {
            // Senders that are not radio buttons, and radio names not listed below, cause no
            // conversion.
            var source = sender as RadioButton;

            if (source == null)
                return;

            switch (source.Name)
            {
                case "RadioCelcius":
                    ConvertTemperatures(_temperatureUnit, UnitTemperature.celcius);
                    break;

                case "RadioFahrenheit":
                    ConvertTemperatures(_temperatureUnit, UnitTemperature.farenheit);
                    break;
            }
        }

        private void ConvertTemperatures(UnitTemperature source, UnitTemperature target)
        {
            // Equal units return early, so repeated Checked events cause no double conversion.
            if (source == target)
                return;
            // Items that are not MonthlyValuesHolder, such as a new-item placeholder, are skipped.
            foreach (var row in DataGrid.Items.Cast<object>().Select(row => row as MonthlyValuesHolder).Where(h => h != null))
            {
                // convert data
                switch (target) // what we are converting to
                {
                    // Any target other than Fahrenheit is Celsius, so this branch treats the
                    // source as Fahrenheit; each of the six temperature fields is converted and
                    // rounded.
                    case UnitTemperature.celcius: // from Farenheit
                        row.Ta = row.Ta.ToCelciusRounded();
                        row.Td = row.Td.ToCelciusRounded();
                        row.Tadmax = row.Tadmax.ToCelciusRounded();
                        row.Tadmin = row.Tadmin.ToCelciusRounded();
                        row.Tamax = row.Tamax.ToCelciusRounded();
                        row.Tamin = row.Tamin.ToCelciusRounded();
                        break;
                    case UnitTemperature.farenheit:
                        row.Ta = row.Ta.ToFahrenheitRounded();
                        row.Td = row.Td.ToFahrenheitRounded();
                        row.Tadmax = row.Tadmax.ToFahrenheitRounded();
                        row.Tadmin = row.Tadmin.ToFahrenheitRounded();
                        row.Tamax = row.Tamax.ToFahrenheitRounded();
                        row.Tamin = row.Tamin.ToFahrenheitRounded();
                        break;
                }
            }
            // The new unit is recorded only after every row has been converted.
            _temperatureUnit = target;
            RefreshDataGrid();
        }
        /// <summary>
        /// Radio names map to the four radiation units; the same equal-unit guard in
        /// ConvertRadiations stops double conversion.
        /// </summary>
        private void RadiationUnitChanged(object sender, RoutedEventArgs e)
        {
            var source = sender as RadioButton;

            if (source == null)
                return;

            switch (source.Name)
            {
                case "RadioWm2":
                    ConvertRadiations(_radiationUnit, UnitMonthlyValues.Wm2);
                    break;

                case "RadioMJm2":
                    ConvertRadiations(_radiationUnit, UnitMonthlyValues.MJm2);
                    break;

                case "RadiokWhm2month":
                    ConvertRadiations(_radiationUnit, UnitMonthlyValues.kWhm2monthly);
                    break;

                case "RadiokWhm2day":
                    ConvertRadiations(_radiationUnit, UnitMonthlyValues.kWhm2daily);
                    break;
            }
        }

        /// <summary>
        /// Conversion runs through W/m2: the first switch turns the source unit into W/m2, and the
        /// second turns W/m2 into the target. W/m2 has no case in either switch, so it passes
        /// through unchanged. For example, kWh/m2 daily to MJ/m2 runs FromkWhm2Daily, then ToMJm2.
        /// </summary>
        private void ConvertRadiations(UnitMonthlyValues source, UnitMonthlyValues target)
        {
            if (source == target)
                return;
            // The row counter gives each holder's month position (0 for the first row) to the
            // conversions that take a month; it counts only real holders.
            var row = 0;
            foreach (var h in DataGrid.Items.Cast<object>().Select(r => r as MonthlyValuesHolder).Where(h => h != null))
            {
                // Rows without their own year are converted with 2005.
                var year = h.Year.HasValue ? (int) h.Year.Value : 2005;
                // convert data
                switch (source) // what we are converting from
                {
                    case UnitMonthlyValues.MJm2: // Convert given data to from MJ/m2
                        h.Dh = h.Dh.FromMJm2(row, year);
                        h.Gh = h.Gh.FromMJm2(row, year);
                        break;
                    case UnitMonthlyValues.kWhm2daily: // Convert given monthly data from kWh/m2 daily
                        h.Dh = h.Dh.FromkWhm2Daily();
                        h.Gh = h.Gh.FromkWhm2Daily();
                        break;
                    case UnitMonthlyValues.kWhm2monthly: // Convert given monthly data from kWh/m2 monthly
                        h.Dh = h.Dh.FromkWhm2Monthly(row, year);
                        h.Gh = h.Gh.FromkWhm2Monthly(row, year);
                        break;
                }
                switch (target) // what we are converting to
                {
                    case UnitMonthlyValues.MJm2:
                        h.Dh = h.Dh.ToMJm2(row, year);
                        h.Gh = h.Gh.ToMJm2(row, year);
                        break;
                    case UnitMonthlyValues.kWhm2daily:
                        h.Dh = h.Dh.TokWhm2Daily();
                        h.Gh = h.Gh.TokWhm2Daily();
                        break;
                    case UnitMonthlyValues.kWhm2monthly:
                        h.Dh = h.Dh.TokWhm2Monthly(row, year);
                        h.Gh = h.Gh.TokWhm2Monthly(row, year);
                        break;
                }
                row++;
            }
            // The grid is refreshed so the columns are rebuilt with the number format for the new
            // unit.
            _radiationUnit = target;
            RefreshDataGrid();
        }
        private void CheckSubscriptionState()
        {
            // The flag is cleared first so that an unlicensed state or a refused subscription
            // leaves requesting disallowed.
            _requestingAllowed = false;
            var subscription = Settings.Default.TimeSeriesSubscriptionName;
            if (_myApp.LicenseManager.CurrentLicense != null)
            {
                var serial = _myApp.LicenseManager.CurrentLicense.Serial;
                // The subscription name comes from application settings and is queried with the
                // current serial.
                var subInfo = WebserviceLayer.FetchSubscriptionInformation(subscription, serial);
                SubscriptionStatus.Text = StringTranslateExtension.Translate("None");

                if (subInfo.RequestingAllowed)
                {
                    // Only an allowed subscription shows its details; otherwise the status stays
                    // "None".
                    SubscriptionStatus.Text = subInfo.GetInfoString();
                    _requestingAllowed = true;
                }
            }
            else
            {
                SubscriptionStatus.Text = StringTranslateExtension.Translate("None.");
            }
        }

        private void InformationHyperLinkNavigate(object sender, RequestNavigateEventArgs e)
        {
            // The link is opened by the system's default handler for the URI.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            // Marking the event handled stops the hyperlink from navigating inside the window.
            e.Handled = true;
        }
        private void SelectMostRecentTimeperiod(object sender, RoutedEventArgs e)
        {
            var thisYear  = DateTime.Now.Year;
            var thisMonth = DateTime.Now.Month;
            var today     = DateTime.Now.Day;

            // The latest whole month is last month. For example, on 5 January 2024 the month drops
            // to -1 and wraps to 11/2023; on 21 March 2024 it is 2/2024.
            var maxYear   = thisYear;
            // With a subscription the cutoff is day 8, otherwise day 20. On 10 May a subscriber
            // gets April, since 10 is after 8; a non-subscriber gets March, since 10 is not after
            // 20.
            var maxMonth  = thisMonth - 1;

            // month data are typically available in the middle of a month. 
            // Respecting that will help ensuring we don't try to reference a month which have not yet been published
            var cutoffDate= _requestingAllowed? 8: 20;
            if (today <= cutoffDate)
            {
                // we're before the cutoff day of the current month, last month's data should not be expected to be available
                maxMonth--;
            }
            // This wrap covers both drops, so maxMonth is at most two below 1 and adding 12 always
            // lands in 11 or 12.
            if (maxMonth < 1)
            {
                maxYear--;
                maxMonth += 12;
            }
            WebserviceYearNumeral.Value = maxYear;
            // The selector is zero-based, so month 11 selects index 10.
            WebserviceMonthSelector.SelectedIndex = maxMonth - 1;
        }

        private void RefreshDataGrid()
        {
            // Redrawing the items shows values changed in place on the holders.
            DataGrid.Items.Refresh();
            // Turning auto-generation off and on rebuilds the columns, which runs
            // OnAutoGeneratingColumn again so the radiation format follows the current radio.
            DataGrid.AutoGenerateColumns = false;
            DataGrid.AutoGenerateColumns = true;
        }
        private void OnAutoGeneratingColumn(object sender, DataGridAutoGeneratingColumnEventArgs e)
        {
            if (!(e.Column is DataGridTextColumn column)) return;
            // Only the Gh and Dh columns get a number format; other columns keep their default
            // display.
            var isNumericEnergyvalue = new[] { "Gh", "Dh" }.Contains(e.PropertyName);
            // kWh/m2 daily values are small, so they show two decimals; every other radiation unit
            // shows whole numbers.
            var formatKwhm2Daily     = RadiokWhm2day.IsChecked ==true ? "0.00" : "0";
            if (column != null & isNumericEnergyvalue)
                column.Binding.StringFormat = formatKwhm2Daily;
        }
        /// <summary>
        /// W/m2 and any unit not listed map to RadioWm2.
        /// </summary>
        private RadioButton GetRadioByRadiationUnit(UnitMonthlyValues units)
        {
            if (units == UnitMonthlyValues.MJm2)
                return RadioMJm2;
            if (units == UnitMonthlyValues.kWhm2daily)
                return RadiokWhm2day;
            if (units == UnitMonthlyValues.kWhm2monthly)
                return RadiokWhm2month;
            return RadioWm2;

        }

        private void ForceRadiationUnits(UnitMonthlyValues units)
        {
            // When the grid is already in the requested unit, neither the conversion nor the
            // message happens.
            if (units == _radiationUnit) return;

            // trigger propagation of the change
            GetRadioByRadiationUnit(units).IsChecked = true;   
            // If the radio's change handler has already converted, _radiationUnit already equals
            // units and this call returns at once; otherwise this call does the conversion.
            ConvertRadiations(_radiationUnit, units);

            // The translated text keeps "xxx" as a placeholder, which is replaced afterwards with
            // the description of the new unit.
            CustomMessageBox.ShowOK(StringTranslateExtension.Translate("The radiation units has been automatically changed to xxx.").Replace("xxx", Attributes.Description(_radiationUnit)) +
                                    Environment.NewLine + Environment.NewLine +
                                    StringTranslateExtension.Translate("Previous exports were in W/m2 and are not compatible."),
                StringTranslateExtension.Translate("Units changed"), "Ok");

        }

    }
}
