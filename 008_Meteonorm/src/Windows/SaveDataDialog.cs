/*
 * Lets the user pick one of six output time resolutions for a system output format, adjust the
 * proposed filename for each, and choose the target directory. The constructor builds every
 * filename from the location's name, or a placeholder token, plus a resolution suffix. Overwrite
 * indicators mark which of those files already exist in the directory, and they are refreshed
 * whenever a name or the directory changes. A resolution button records Choice and the matching
 * filename, then closes the dialog. Callers read Choice, OutputDirectory and Filename afterwards.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using DllAccess;
using BriteFen.Support;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Interaction logic for SaveDataDialog.xaml
    /// </summary>
    public partial class SaveDataDialog
    {
        /// <summary>
        /// Stays Undefined unless a resolution button is pressed, so a dialog closed any other way
        /// reports no choice.
        /// </summary>
        public OutputDataTimeFormatCodes Choice { get; set; }
        public string OutputDirectory { get; set; }
        private string _filename;
        public string Filename
        {
            // Rebuilt on every read by joining OutputDirectory and the stored name; the setter
            // stores only the bare name. Path.Combine throws on a null argument, so read this only
            // after a button press or after setting it.
            get { return DetermineFilename(); } 
            set { _filename = value; }
        }

        private readonly SystemOutputFormat _currentFormat;
        private readonly Location _location;

        /// <summary>
        /// These tokens are placeholders that stay in the filenames when no location is given. This
        /// class inserts only the location-name token.
        /// </summary>
        public const string LocationNameToken = "LOCATIONNAME";
        public const string AzimuthToken = "AZIMUTH";
        public const string InclinationToken = "INCLINATION";

        public SaveDataDialog(SystemOutputFormat format)
            :this(format, null)
        {}

        public SaveDataDialog(SystemOutputFormat format, Location location)
        {
            _location = location;
            InitializeComponent();
            DataContext = _currentFormat = format;
            Choice = OutputDataTimeFormatCodes.Undefined;
            OutputDirectoryTextBox.Text = OutputDirectory = Directories.OutputDirectory;
            // With no location and a format extension of dat, the hour box reads
            // LOCATIONNAME-hour.dat. The month file always ends in .txt, whatever the format's
            // extension.
            string tok = _location == null ? LocationNameToken : _location.SaneName; // if no Location then use tokens as placeholder
            MonthFilename.Text = tok + "-mon.txt";
            DayFilename.Text = tok + "-day."+_currentFormat.Extension;
            HourFilename.Text = tok + "-hour."+_currentFormat.Extension;
            FifteenMinutesFilename.Text = tok + "-15min."+_currentFormat.Extension;
            TenMinutesFilename.Text = tok + "-10min."+_currentFormat.Extension;
            MinutesFilename.Text = tok + "-min."+_currentFormat.Extension;
            // Runs after the directory and all six names are set, so every indicator starts out
            // matching the initial names.
            CheckForExistingFiles();
            Title = Title + " (" + format.Name + ")";
        }

        private string DetermineFilename()
        {
            return Path.Combine(OutputDirectory, _filename);
        }

        private void ButtonClick(object sender, RoutedEventArgs e)
        {
            // Dispatch uses the button's Name from the markup. A renamed button therefore falls to
            // the default branch, which clears the filename and closes the dialog with a false
            // result.
            switch (((Button) sender).Name)
            {
                case "Month":
                    Choice = OutputDataTimeFormatCodes.Month;
                    _filename = MonthFilename.Text;
                    DialogResult = true;
                    break;
                case "Day":
                    Choice = OutputDataTimeFormatCodes.Day;
                    _filename = DayFilename.Text;
                    DialogResult = true;
                    break;
                case "Hour":
                    Choice = OutputDataTimeFormatCodes.Hour;
                    _filename = HourFilename.Text;
                    DialogResult = true;
                    break;
                case "FifteenMinutes":
                    Choice = OutputDataTimeFormatCodes.FifteenMinutes;
                    _filename = FifteenMinutesFilename.Text;
                    DialogResult = true;
                    break;
                case "TenMinutes":
                    Choice = OutputDataTimeFormatCodes.TenMinutes;
                    _filename = TenMinutesFilename.Text;
                    DialogResult = true;
                    break;
                case "Minutes":
                    Choice = OutputDataTimeFormatCodes.Minute;
                    _filename = MinutesFilename.Text;
                    DialogResult = true;
                    break;
                default:
                    Choice = OutputDataTimeFormatCodes.Undefined;
                    _filename = string.Empty;
                    DialogResult = false;
                    break;
            }
        }

        private void ChooseNewOutputDirectoryClick(object sender, RoutedEventArgs e)
        {
            string directory;
            // When the chooser returns false, the method leaves the previous directory in place.
            if (!Chooser.ChooseDirectoryModal("Select the output directory:".Translate(), OutputDirectoryTextBox.Text, out directory, this))
                return;
            OutputDirectoryTextBox.Text = OutputDirectory = directory;
            // Whether a file exists depends on the directory, so every indicator is re-evaluated
            // against the new one.
            CheckForExistingFiles();
        }

        private void CheckForExistingFiles()
        {
            // A file that exists at the combined path shows its indicator. Hidden rather than
            // Collapsed keeps each indicator's layout space, so the rows don't shift as files
            // appear or vanish.
            MonthOverwriteIndicator.Visibility =
                File.Exists(Path.Combine(OutputDirectory, MonthFilename.Text))
                    ? Visibility.Visible
                    : Visibility.Hidden;
            DayOverwriteIndicator.Visibility =
                File.Exists(Path.Combine(OutputDirectory, DayFilename.Text))
                    ? Visibility.Visible
                    : Visibility.Hidden;
            HourOverwriteIndicator.Visibility =
                File.Exists(Path.Combine(OutputDirectory, HourFilename.Text))
                    ? Visibility.Visible
                    : Visibility.Hidden;
            FifteenMinutesOverwriteIndicator.Visibility =
                File.Exists(Path.Combine(OutputDirectory, FifteenMinutesFilename.Text))
                    ? Visibility.Visible
                    : Visibility.Hidden;
            TenMinutesOverwriteIndicator.Visibility =
                File.Exists(Path.Combine(OutputDirectory, TenMinutesFilename.Text))
                    ? Visibility.Visible
                    : Visibility.Hidden;
            MinutesOverwriteIndicator.Visibility =
                File.Exists(Path.Combine(OutputDirectory, MinutesFilename.Text))
                    ? Visibility.Visible
                    : Visibility.Hidden;
        }

        private void FilenameChanged(object sender, TextChangedEventArgs e)
        {
            // Any edit to a name re-checks all six files, not only the one that was edited.
            CheckForExistingFiles();
        }
    }
}
