using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using Serilog;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Lists the design reference year files that the selected locations need and that are not
    /// on disk. It closes with true once all of them are present; the calculation waits for that.
    /// </summary>
    public partial class DryDownloadWindow : Window
    {
        private readonly IList<LocationDesignReferenceYear> _locations;
        private readonly ILogger _logger;

        public DryDownloadWindow(IList<LocationDesignReferenceYear> locations, ILogger logger)
        {
            InitializeComponent();
            _locations = locations;
            _logger = logger;
            FolderText.Text = Directories.CommonDryDataDirectory;
            ShowMissingFiles();
        }

        private List<string> ShowMissingFiles()
        {
            var missing = _locations.Where(l => !DryFileAccess.DryFileExists(l.DryFilename)).Select(l => l.DryFilename).Distinct().ToList();
            MissingFilesList.ItemsSource = missing;
            return missing;
        }

        private void CheckAgainClick(object sender, RoutedEventArgs e)
        {
            var missing = ShowMissingFiles();
            _logger?.Information("DRY files missing: {count}", missing.Count);
            if (missing.Count == 0) DialogResult = true;
        }

        private void OpenFolderClick(object sender, RoutedEventArgs e)
        {
            Files.OpenFileInExternalApplication(Directories.CommonDryDataDirectory);
        }
    }
}
