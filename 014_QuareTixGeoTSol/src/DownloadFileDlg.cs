/*
 * Downloads one file from a URL to a local path while the dialog is open, showing file name,
 * remaining time, kilobyte counts, transfer rate and a percentage bar, and lets the user stop the
 * transfer. The caller sets DownloadUrl and FilePath and then calls ShowDialog. The Load handler
 * reads both, removes any existing target file and starts an asynchronous download on the dialog's
 * web client. Progress events update the labels, timed by the stopwatch started just before the
 * download. The completion event turns the outcome into the dialog result and closes the dialog.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol
{
    /// <summary>
    ///     Dialog, der beim Herunterladen einer Datei den aktuellen
    ///     Stand des Downloads anzeigt. Außerdem bietet er die Möglichkeit, den
    ///     Download abzubrechen.
    /// </summary>
    public partial class DownloadFileDlg : Form
    {
        private string _downloadUrl;
        private string _filePath;
        /// <summary>
        /// One client per dialog, set in the constructor to bypass caches and send the logged-on
        /// user's credentials; the Cancel button and the Load handler both act on it.
        /// </summary>
        private readonly WebClientWithProxy _webClient;
        private Stopwatch _watch;

        public string DownloadUrl
        {
            private get { return _downloadUrl; }
            set { _downloadUrl = value; }
        }

        public string FilePath
        {
            private get { return _filePath; }
            set { _filePath = value; }
        }

        public DownloadFileDlg()
        {
            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
            _webClient = new WebClientWithProxy();
            _webClient.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.BypassCache);
            _webClient.UseDefaultCredentials = true;
        }

        private void BtnCancelClick(object sender, EventArgs e)
        {
            _webClient.CancelAsync();
        }

        private void DownloadFileDialog_Load(object sender, EventArgs e)
        {
            lblFileName.Text = Path.GetFileName(FilePath);
            lblRestZeit.Text = string.Empty;
            lblDataRateIn1s.Text = string.Empty;
            _watch = new Stopwatch();

            if (File.Exists(FilePath))
            {
                File.Delete(FilePath);
            }

            _webClient.DownloadProgressChanged += webClient_DownloadProgressChanged;
            _webClient.DownloadFileCompleted += webClient_DownloadFileCompleted;

            // Started directly before the transfer so the rate counts only download time.
            _watch.Start();
            _webClient.DownloadFileAsync(new Uri(DownloadUrl), FilePath);
        }

        private void webClient_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            int bytesPerSeconds;
            int remainingSeconds;

            // Integer division keeps the rate at 0 during the first 1000 ms, which also avoids
            // dividing by zero; e.g. 2,500,000 bytes after 2,000 ms gives 1,250,000 bytes/s.
            if (_watch.ElapsedMilliseconds/1000 > 0)
            {
                bytesPerSeconds = (int) ((e.BytesReceived*1000)/_watch.ElapsedMilliseconds);
            }
            else
            {
                bytesPerSeconds = 0;
            }

            if (bytesPerSeconds > 0 && e.TotalBytesToReceive > 0)
            {
                // With a total of 10,000,000 bytes, 2,500,000 received and 1,250,000 bytes/s this
                // yields 6 s; a rate of 0 or a total of 0 or less, as when no length is known,
                // leaves 0.
                remainingSeconds = (int) ((e.TotalBytesToReceive - e.BytesReceived))/bytesPerSeconds;
            }
            else
            {
                remainingSeconds = 0;
            }

            StringBuilder downloadInfo = new StringBuilder();

            // Splits the seconds into minutes and remainder, e.g. 125 s gives 2 and 5.
            downloadInfo.Append(
                (remainingSeconds/60).ToString()
                + Deklarationen.Properties.Resources.RS_Min
                +
                (remainingSeconds - 60*(remainingSeconds/60)).ToString()
                + Deklarationen.Properties.Resources.RS_S);

            downloadInfo.Append(Deklarationen.Properties.Resources.RS_Von
                                + (e.BytesReceived/1000).ToString()
                                + Deklarationen.Properties.Resources.RS_KB
                                + Deklarationen.Properties.Resources.RS_Von
                                + (e.TotalBytesToReceive/1000).ToString()
                                + Deklarationen.Properties.Resources.RS_KB);

            lblRestZeit.Text = downloadInfo.ToString();

            lblDataRateIn1s.Text = (bytesPerSeconds/1000).ToString() + Deklarationen.Properties.Resources.RS_KB_Zur_S;

            if (e.TotalBytesToReceive > 0)
            {
                // Percent of the known total, e.g. 2,500,000 of 10,000,000 gives 25; with no known
                // total the bar keeps its last value.
                progressBarDownload.Value = (int) (e.BytesReceived*100.0/e.TotalBytesToReceive);
            }
        }

        private void webClient_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            // Cancel follows the button's CancelAsync, Abort a transfer error, OK anything else;
            // callers treat everything but OK as a failed download.
            if (e.Cancelled)
            {
                DialogResult = DialogResult.Cancel;
            }
            else if (e.Error != null)
            {
                DialogResult = DialogResult.Abort;
            }
            else
            {
                DialogResult = DialogResult.OK;
            }

            Close();
        }
    }
}
