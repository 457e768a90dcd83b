/*
 * Modal wait window that runs one background job or one string download and closes itself when it
 * ends. The BackgroundWorker constructor starts the job and reports any error before closing. The
 * WebClient constructor starts the download and leaves the result to the caller's own
 * DownloadStringCompleted handler. The cancel button and window closing both go through
 * CancelButtonClick, which cancels whichever operation this instance holds.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Windows;

using WPFCustomMessageBox;

using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    public partial class PleaseWait : Window
    {
        private readonly BackgroundWorker _job;
        private readonly WebClient _webClient;

        public PleaseWait(BackgroundWorker job, string activityText)
        {
            InitializeComponent();
            _job = job;
            ActivityText.Text = activityText;

            // Hidden rather than Collapsed, so the button keeps its layout space.
            CancelButton.Visibility = job.WorkerSupportsCancellation ? Visibility.Visible : Visibility.Hidden;

            // Attached before RunWorkerAsync so the completion cannot be missed. It also fires
            // after a cancel, and then closes the window without a message.
            job.RunWorkerCompleted += delegate(object sender, RunWorkerCompletedEventArgs args)
            {
                if (args.Error != null)
                {
                    Logger.Exception(args.Error);
                    CustomMessageBox.ShowOK(
                        (string.Format("An error occured during {0}.".Translate(), activityText)) + Environment.NewLine +
                        Environment.NewLine +
                        ("Check if you left any output files open in Excel, close them and try again.".Translate()),
                        string.Format("Problem with {0}".Translate(), activityText), 
                        "Close".Translate(),
                        MessageBoxImage.Error);
                }
                Close();
            };
            job.RunWorkerAsync();
        }

        public PleaseWait(WebClient webClient, string url)
        {
            InitializeComponent();
            _webClient = webClient;
            ActivityText.Text = "Downloading...".Translate();
            webClient.DownloadStringCompleted +=(sender, args) =>
            {
                Close();
            };
            // Started in the constructor, so the download runs while ShowDialog displays the
            // window. Cancel button visibility stays as the window defines it.
            webClient.DownloadStringAsync(new Uri(url));
        }

        private void CancelButtonClick(object sender, RoutedEventArgs e)
        {
            // Disabled so that a second click cannot cancel again.
            CancelButton.IsEnabled = false;
            if (_job != null && _job.WorkerSupportsCancellation)
            {
                _job.CancelAsync();
            }
            if (_webClient != null)
            {
                _webClient.CancelAsync();
            }

        }

        /// <summary>
        /// Closing the window while work runs cancels that work. e.Cancel is left unset, so the
        /// window still closes.
        /// </summary>
        private void TryingToCloseWindow(object sender, CancelEventArgs e)
        {
            CancelButtonClick(null, null);
        }
    }
}
