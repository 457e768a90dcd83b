/*
 * Dialog that picks the hourly data file a location imports: either a file chosen by hand with a
 * year, or one of the webservice files kept in HourlyValuesStorage, shown as radio buttons. The
 * constructor fills the fields from the location, builds the stored-file list, checks the time
 * series subscription and preselects the latest whole month for a new request. A request downloads
 * through PleaseWait. DataReturnedFromWebservice then stores the result and rebuilds the list with
 * the new file selected. OkButtonClicked is the only method here that writes to Location.Data.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Microsoft.Win32;

using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using Meteonorm.Properties;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using WPFCustomMessageBox;

namespace Meteonorm.Windows
{
    public partial class HourlyValues : Window
    {
        private readonly Location Location;
        private readonly App myApp;
        private List<HourlyValuesFile> MyHourlyValuesFiles;
        /// <summary>
        /// Holds the ToString text of the checked stored-file button. OkButtonClicked finds the
        /// file by comparing against this text, so two files with the same text resolve to the
        /// first one. Empty until a stored file is checked.
        /// </summary>
        private string _lastSelection = "";

        public HourlyValues(Location location)
        {
            InitializeComponent();

            Location = location;
            myApp = (App)Application.Current;

            FilenameTextBox.Text = Location.Data.ImportDataFile;
            GeneralYearNumeral.Value = Location.Data.ImportDataFileYear;
            // Manual is the default. UpdateHourlyFilesInStorageList below unchecks it when the
            // current import file is one of the stored files.
            ManualSelection.IsChecked = true;

            UpdateHourlyFilesInStorageList(Location.Data.ImportDataFile);
            CheckSubscriptionState();
            // Called directly with null arguments, which the method ignores.
            SelectMostRecentTimeperiod(null, null); 
        }
       
        private void RemoveFileNameClick(object sender, RoutedEventArgs e)
        {
            FilenameTextBox.Text = "";
            // Resets the year to its default along with clearing the file name.
            GeneralYearNumeral.Value = 2009;
        }

        /// <summary>
        /// Reloads the location's stored files on each call and rebuilds the radio buttons from
        /// scratch. The button whose file name equals selectedFilename starts checked and seeds
        /// _lastSelection. ManualSelection ends up checked exactly when no stored file matched.
        /// </summary>
        private void UpdateHourlyFilesInStorageList(string selectedFilename)
        {
            MyHourlyValuesFiles = HourlyValuesStorage.GetHourlyValuesForLocation(Location);
            bool selectionInList = false;

            WebserviceFiles.Items.Clear();
            foreach (HourlyValuesFile file in MyHourlyValuesFiles)
            {
                RadioButton newRadio = new RadioButton
                {
                    GroupName = "FileSelection",
                    Content = file.ToString()
                };
                // The shared group name makes checking one button uncheck the others. This handler
                // keeps _lastSelection in step with the user's clicks.
                newRadio.Checked += delegate(object sender, RoutedEventArgs args)
                {
                    _lastSelection = ((RadioButton) sender).Content.ToString();
                };

                if (selectedFilename == file.filename)
                {
                    newRadio.IsChecked = true;
                    selectionInList = true;
                    _lastSelection = file.ToString();
                }

                WebserviceFiles.Items.Add(newRadio);
            }

            ManualSelection.IsChecked = !selectionInList;            
        }

        /// <summary>
        /// Only the file name changes here and the year stays as shown. Manual mode is switched on
        /// so that OK uses the picked file.
        /// </summary>
        private void ChooseNewFileNameClick(object sender, RoutedEventArgs e)
        {
            OpenFileDialog openfile = new OpenFileDialog
            {
                CheckPathExists = true,
                CheckFileExists = true,
                DefaultExt = "csv",
                RestoreDirectory = true,
                InitialDirectory = Directories.OutputDirectory,
                Title = "Select import file name".Translate(),
                FileName = Location.Data.ImportDataFile,
                Filter = "All files (*.*)|*.*"
            };

            bool? result = openfile.ShowDialog();
            if (result == true)
            {
                FilenameTextBox.Text = openfile.FileName;
                ManualSelection.IsChecked = true;
            }
        }

        /// <summary>
        /// In manual mode the typed path and year are copied and the quality values cleared.
        /// Otherwise the stored file whose ToString equals _lastSelection supplies the name, year,
        /// month and qualities. If no stored file matches, Location.Data is left unchanged. Setting
        /// DialogResult closes the modal dialog with a true result.
        /// </summary>
        private void OkButtonClicked(object sender, RoutedEventArgs e)
        {
            if (ManualSelection.IsChecked == true)
            {
                Location.Data.ImportDataFile = FilenameTextBox.Text;
                Location.Data.ImportDataFileYear = (int)GeneralYearNumeral.Value;
                Location.Data.ImportDataFileMonth = 1;  // filenames without date always imported from 1st month

                //clear quality info, there are no labels for manual selection
                Location.Data.ImportDataFileGhQuality = null;
                Location.Data.ImportDataFileTaQuality = null;
                Location.Data.ImportDataFileGhQualityMonthly = null;
                Location.Data.ImportDataFileTaQualityMonthly = null;
            }
            else
            {
                foreach (HourlyValuesFile file in MyHourlyValuesFiles)
                {
                    if (_lastSelection == file.ToString())
                    {
                        Location.Data.ImportDataFile = file.filename;
                        Location.Data.ImportDataFileYear = file.year;
                        Location.Data.ImportDataFileMonth = file.month;
                        Location.Data.ImportDataFileGhQuality = file.qualityGh;
                        Location.Data.ImportDataFileTaQuality = file.qualityTa;
                        Location.Data.ImportDataFileGhQualityMonthly = file.qualityGhMonthly;
                        Location.Data.ImportDataFileTaQualityMonthly = file.qualityTaMonthly;
                        break;
                    }
                }
            }          
            DialogResult = true;
        }

        /// <summary>
        /// With no license, or when the service refuses requests, "None." is shown and the request
        /// button is disabled; otherwise the subscription's info text is shown. Nothing here
        /// enables the button again, so once disabled it stays off while the dialog is open.
        /// </summary>
        private void CheckSubscriptionState()
        {
            string timeSeriesServiceName = Settings.Default.TimeSeriesSubscriptionName;
            if (myApp.LicenseManager.CurrentLicense != null)
            {
                string serial = myApp.LicenseManager.CurrentLicense.Serial;
                SubscriptionInfo info = WebserviceLayer.FetchSubscriptionInformation(timeSeriesServiceName, serial);

                SubscriptionStatus.Text = "None.".Translate();
                if (info.RequestingAllowed)
                {
                    SubscriptionStatus.Text = info.GetInfoString();
                }
                else
                {
                    WebserviceRequest.IsEnabled = false;
                }
            }
            else
            {                
                SubscriptionStatus.Text = "None.".Translate();
                WebserviceRequest.IsEnabled = false;
            }
        }
        
        private void InformationHyperLinkNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the link's URI through the shell instead of inside the window. Setting Handled
            // stops the default navigation.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        /// <summary>
        /// Reads CurrentLicense.Serial without a null check. This relies on CheckSubscriptionState
        /// having disabled the button when there is no license.
        /// </summary>
        private void RequestNewDataClick(object sender, RoutedEventArgs e)
        {
            // The selector index is zero based, so index 0 means month 1.
            int year = (int)WebserviceYearNumeral.Value;
            int month = WebserviceMonthSelector.SelectedIndex + 1;           

            using (WebClient webClient = new WebClient())
            {
                webClient.Proxy = WebserviceLayer.Proxy();
                // Subscribed before PleaseWait adds its own close handler, so the result is
                // processed before the wait window closes.
                webClient.DownloadStringCompleted += (o, args) => DataReturnedFromWebservice(args);
                string link = WebserviceLayer.FetchTimeSeriesDataURL(Location, year, month, "hourly", 
                    myApp.LicenseManager.CurrentLicense.Serial);
                // ShowDialog blocks until the download ends or is cancelled. Only after that does
                // the using block dispose the client.
                new PleaseWait(webClient, link) {Owner = this}.ShowDialog();
            }
            
        }

        /// <summary>
        /// Runs once per request with the download outcome. A cancelled request shows nothing. A
        /// failure is logged and shown, using the message from GetWebExceptionMessage or, when that
        /// is null, a generic translated text. Text that storage rejects counts as invalid, and its
        /// first 256 characters are logged and shown.
        /// </summary>
        private void DataReturnedFromWebservice(DownloadStringCompletedEventArgs args)
        {
            if (args.Cancelled)
            {
                return;
            }
           
            if (args.Error != null)
            {                
                string msg = new DORLATRA.Shared.Utils().GetWebExceptionMessage(args.Error) ?? 
                             String.Format("Call to the Meteonorm webservice failed:\n\n{0}.\n\nMake sure you are online and try again.".Translate(),
                                     args.Error.Message);
                Logger.Exception(args.Error);
                CustomMessageBox.Show(msg, "Webservice error".Translate(), MessageBoxButton.OK, MessageBoxImage.Warning);
                return;
            }

            // A null result means storage did not accept the returned text.
            HourlyValuesFile hfile = HourlyValuesStorage.StoreHourlyValuesFile(Location, args.Result);
            
            if (hfile != null)
            {
                // Rebuilds the list with the new file checked, which also switches the dialog out
                // of manual mode.
                UpdateHourlyFilesInStorageList(hfile.filename);
            }
            else
            {
                string shortResult = Strings.Truncate(args.Result, 256);
                Logger.Exception(new Exception(String.Format("Invalid hourly values returned from webservice: {0}", shortResult)));
                CustomMessageBox.Show(String.Format("Call to the Meteonorm webservice failed:\n\n{0}".Translate(),
                    shortResult),
                    "Webservice error".Translate(), MessageBoxButton.OK, MessageBoxImage.Warning);
            }
            // Runs after a success and after an invalid response. A cancel or a transport error
            // returns earlier and skips it.
            CheckSubscriptionState();          
        }
              
        private void OpenHourlyDataFolder(object sender, RoutedEventArgs e)
        {
            // If this per-location folder does not exist, the click does nothing.
            string folder = Path.Combine(Directories.HourlyValuesDirectory, Location.uniqueID);
            if (Directory.Exists(folder))
            {
                Files.OpenFileInExternalApplication(folder);
            }
        }

        /// <summary>
        /// Works both as an event handler and as a direct call, and reads only the clock.
        /// </summary>
        private void SelectMostRecentTimeperiod(object sender, RoutedEventArgs e)
        {
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            int day = DateTime.Now.Day;

            // Picks the latest whole month, last month. For example, on 5 January 2024 the day is
            // at most 8, so the month becomes -1, which wraps to November and gives 11/2023; on
            // 20 March 2024 it gives 2/2024.
            int selectedYear = year;
            int selectedMonth = month - 1;
            if (day <= 8)
            {
                selectedMonth--; //data is published in the 8th day of the month
            }
            if (selectedMonth < 1)
            {
                //select data from previous year
                selectedYear--;
                selectedMonth += 12;
            }

            WebserviceYearNumeral.Value = selectedYear;
            // The selector is zero based, so month 11 gives index 10.
            WebserviceMonthSelector.SelectedIndex = selectedMonth-1;
        }
    }
}
