/*
 * Registers the program online from a name, email and serial, then hands the resulting license
 * back to the caller. TextChanged checks the inputs and enables the Register button only when
 * every field looks valid. RegisterClick starts the request on the licensing service. The service
 * reports progress through RegistrationProgressed and the outcome through RegistrationComplete. On
 * success, RegistrationComplete stores the license and closes the dialog with a true result.
 * Otherwise it shows the error that matches the service's status and lets the user try again.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Interaction logic for RegistrationDialog.xaml
    /// </summary>
    public partial class RegistrationDialog : Window
    {
        /// <summary>
        /// Stays null unless the service reports Ok. In that case RegistrationComplete copies the
        /// service's license here just before closing, so callers should read it only after a true
        /// DialogResult.
        /// </summary>
        public License NewLicense;

        private readonly LicensingService _service;
        private readonly SolidColorBrush _red;

        public RegistrationDialog()
        {
            InitializeComponent();
            using (_service = new LicensingService())
            {
                _service.DownloadProgressChanged += RegistrationProgressed;
                _service.ServiceCallCompleted += RegistrationComplete;
            }
            // The red brush is taken from the indicator's initial fill so TextChanged can put it
            // back when the serial becomes invalid again. The green brush is created anew on each
            // check.
            _red = (SolidColorBrush) SerialValidity.Fill;
            Title = string.Format("{0} V{1}", Title, UpdateManager.GetApplicationVersionStringShort());
        }

        private void RegisterClick(object sender, RoutedEventArgs e)
        {
            // expose Progress Bar asap to tell user we do stuff
            RegistrationProgress.Visibility = Visibility.Visible; 
            // Disabling the button blocks a second request while one is running. Both failure
            // paths turn it back on; the success path leaves it off because the dialog closes.
            RegisterButton.IsEnabled = false;
            try
            {
                _service.Register(PreName.Text, LastName.Text, Email.Text, Serial.Text);
            }
            catch (Exception exc)
            {
                // Only an exception thrown directly by Register lands here. Errors reported later
                // arrive through RegistrationComplete, so this branch has to undo the progress bar
                // and button changes itself.
                Logger.Exception(exc);
                RegistrationProgress.Visibility = Visibility.Hidden; 
                RegisterButton.IsEnabled = true;
                WPFCustomMessageBox.CustomMessageBox.Show(
                    "Please make sure that you are online and try again. Please also verify your proxy settings whithin the application. If the problem persists, contact our support.".Translate(),
                    "Registration failed".Translate(), MessageBoxButton.OK,
                    MessageBoxImage.Error); 
            }
        }

        private void RegistrationComplete(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            RegistrationProgress.Visibility = Visibility.Hidden;

            string message;
            // Only Ok closes the dialog. Every other status, including any the switch does not
            // name, falls through to the shared error box.
            switch (_service.LicenseStatus)
            {
                case LicenseErrorCodes.Ok:
                    NewLicense = _service.License;
                    // Setting DialogResult closes the modal window, so the return skips the error
                    // box.
                    DialogResult = true;

                    return;
                case LicenseErrorCodes.InvalidSerial:
                    message = "Serial number invalid.".Translate();
                    break;
                case LicenseErrorCodes.InactiveSerial:
                    message = "Serial number inactive.".Translate();
                    break;
                case LicenseErrorCodes.AlreadyInUseSerial:
                    message =
                        "Serial number already in use. Please revoke license on other computer first.".Translate();
                    break;
                case LicenseErrorCodes.LockedSerial:
                    message = "Serial number locked.".Translate();
                    break;
                case LicenseErrorCodes.LicenseExpired:
                    message = "Your tutorial license has expired.".Translate();
                    break;

                default:
                    message =
                        "An unknown error has occured. Make sure that you're currently connected to the Internet."
                            .Translate();
                    break;
            }
            Logger.Information("Licensing service returned message: " + message);
            // The status text fills {0} and is followed by a blank line and the translated advice.
            // The status itself was already translated in the switch, so only the advice is
            // translated here.
            WPFCustomMessageBox.CustomMessageBox.Show(
                string.Format(
                    "{0}" + Environment.NewLine + Environment.NewLine +
                    "Please check your input and try again. If the problem persists, contact our support.".Translate(),
                    message),
                "Registration failed".Translate(), MessageBoxButton.OK,
                MessageBoxImage.Error);
            RegisterButton.IsEnabled = true;
        }

        private void RegistrationProgressed(object sender, System.Net.DownloadProgressChangedEventArgs e)
        {
            // The percentage is passed to the bar unchanged, so the bar only fills completely if
            // its range is 0 to 100.
            RegistrationProgress.Value = e.ProgressPercentage;
        }

        private void TextChanged(object sender, TextChangedEventArgs e)
        {
            // The button is enabled only when both names are non-blank, the email has at least one
            // character on each side of an @, and the serial passes Serial.Valid. For example, a@b
            // passes and @b fails. The colour indicator reflects only the serial check.
            bool serialValid = Meteonorm.Models.Serial.Valid(Serial.Text);
            bool emailValid =  System.Text.RegularExpressions.Regex.IsMatch(Email.Text, ".+@.+");
            bool allOk = !string.IsNullOrWhiteSpace(PreName.Text)
                         && !string.IsNullOrWhiteSpace(LastName.Text)
                                && emailValid 
                                && serialValid;
            SerialValidity.Fill = serialValid
                                    ? new SolidColorBrush(Colors.Green)
                                    : _red;
            RegisterButton.IsEnabled = allOk;
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            // CancelAsync asks the service to stop a running request before the dialog closes with
            // a false result.
            if (_service != null)
                _service.CancelAsync();
            DialogResult = false;
        }
    }
}
