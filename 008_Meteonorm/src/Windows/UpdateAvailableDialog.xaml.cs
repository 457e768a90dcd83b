/*
 * Dialog that offers an update described by an UpdateInfo, downloads the file into the temp
 * directory and checks it against the expected SHA-256 hash. DownloadClick starts an asynchronous
 * WebClient download. Its progress event drives the progress bar, and its completion handler sets
 * the DialogResult. After a true result, the public DownloadedFile holds the path of the checked
 * file. Skip cancels any running download and closes the dialog with false.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Windows;
using System.Windows.Navigation;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using WPFCustomMessageBox;

namespace Meteonorm.Windows
{
    ///<summary>
    /// Logique d'interaction pour UpdateAvailableDialog.xaml
    ///</summary>
    public partial class UpdateAvailableDialog
    {
        /// <summary>
        /// Kept so that SkipClick can cancel the download. It stays null until Download is clicked.
        /// </summary>
        private WebClient _webClient;

        private readonly UpdateInfo _updateVersionInfo;

        public string DownloadedFile;

        public UpdateAvailableDialog(UpdateInfo updateVersionInfo)
        {
            InitializeComponent();
            DataContext = _updateVersionInfo = updateVersionInfo;
            InstalledVersionText.Text = UpdateManager.GetApplicationVersion().ToString();
        }

        private void ChangelogHyperLinkNavigate(object sender, RequestNavigateEventArgs e)
        {
            // Opens the changelog link with the shell's default handler. Handled stops the
            // hyperlink from navigating inside the window.
            Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
            e.Handled = true;
        }

        private void DownloadClick(object sender, RoutedEventArgs e)
        {
            DownloadButton.IsEnabled = false;
            DownloadProgress.Visibility = Visibility.Visible;

            if (!(DataContext is UpdateInfo currentModel))
            {
                return;
            }

            // The file name is the last segment of the update URL. A URL ending in /setup.exe is
            // saved as setup.exe in TempDirectory.
            var fileName = Path.GetFileName(currentModel.URL);

            if (fileName == null)
            {
                return;
            }

            DownloadedFile = Path.Combine(Directories.TempDirectory, fileName);

            using WebClient client = _webClient = new WebClient();
            _webClient.Proxy = WebserviceLayer.Proxy();
            _webClient.DownloadProgressChanged += DownloadProgressed;
            _webClient.DownloadFileCompleted += DownloadComplete;
            // The transfer continues after this method returns. Progress and the result arrive
            // through the two handlers attached above.
            _webClient.DownloadFileAsync(new Uri(currentModel.URL), DownloadedFile);
        }

        private void DownloadComplete(object sender, AsyncCompletedEventArgs e)
        {
            // If a result is already set, for example by SkipClick, the dialog is closing and this
            // late completion is ignored.
            if (DialogResult != null)
            {
                return;
            }

            // On a transfer error: log it, tell the user, delete the partial file and close with
            // false.
            if (e.Error != null)
            {
                Logger.Information($"Download of '{_updateVersionInfo.URL}' to '{DownloadedFile}' failed: {e.Error.Message}");
                CustomMessageBox.Show("The download of the newest version of Meteonorm has failed. Please go to https://meteonorm.com/en/download and install the update from the website.".Translate(),
                                      "Download failed".Translate(), MessageBoxButton.OK, MessageBoxImage.Error);
                File.Delete(DownloadedFile);
                DialogResult = false;
                return;
            }

            var hash = Files.GetSHA256Hash(DownloadedFile);
            // This is a plain string comparison, so it only succeeds if GetSHA256Hash and the
            // stored hash use the same text format and letter case.
            if (hash == _updateVersionInfo.SHA256Hash)
            {
                DialogResult = true;
                return;
            }

            // On a hash mismatch, both the expected and actual size and the expected and actual
            // hash are logged before the file is deleted.
            Logger.Information(
                $"Download of '{_updateVersionInfo.URL}' to '{DownloadedFile}' failed, expected {Files.BytesToHumanReadableString(_updateVersionInfo.Size)}, got {Files.BytesToHumanReadableString(new FileInfo(DownloadedFile).Length)}, expected '{_updateVersionInfo.SHA256Hash}', got '{hash}'.");

            CustomMessageBox.Show("The download of the newest version of Meteonorm has failed. Please go to https://meteonorm.com/en/download and install the update from the website.".Translate(),
                                  "Download failed".Translate(), MessageBoxButton.OK, MessageBoxImage.Error);
            File.Delete(DownloadedFile);
            DialogResult = false;
        }

        private void DownloadProgressed(object sender, DownloadProgressChangedEventArgs e) => DownloadProgress.Value = e.ProgressPercentage;

        private void SkipClick(object sender, RoutedEventArgs e)
        {
            // The null-conditional operator covers a Skip before any download has started.
            _webClient?.CancelAsync();
            DialogResult = false;
        }
    }
}
