/*
 * Shows a per-day table of first sunrise and last sunset for a location and exports it as
 * tab-separated text. Each SunriseSunset becomes a SauRow. A SauRow exposes display strings for
 * the four grid columns and the raw DateTimeOffset values for the UTC export. The save handler
 * walks the grid's items in the order shown. It writes either local month, day and time columns or
 * UTC timestamps, depending on the filter the user picked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using Meteonorm.Models;
using Microsoft.Win32;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Interaction logic for SunriseWindow.xaml
    /// </summary>
    public partial class SunriseWindow : Window
    {
        /// <summary>
        /// Used only to build the default export filename.
        /// </summary>
        private readonly Coordinates _locationCoord;

        public SunriseWindow(List<SunriseSunset> sunriseSunsets, Coordinates locationCoord)
        {
            InitializeComponent();
            _locationCoord = locationCoord;
            
            Title = "Sunrise/-set".Translate();

            // The columns are defined by hand so that only the four string properties appear.
            // Sorting is turned off, so rows keep the order in which they were supplied.
            sunriseDg.AutoGenerateColumns = false;
            sunriseDg.Columns.Add(new DataGridTextColumn
            {
                Header = "Month".Translate(),
                Binding = new System.Windows.Data.Binding("Month"),
                CanUserSort = false,
            });
            sunriseDg.Columns.Add(new DataGridTextColumn
            {
                Header = "Day".Translate(),
                Binding = new System.Windows.Data.Binding("Day"),
                CanUserSort = false,
            });
            sunriseDg.Columns.Add(new DataGridTextColumn
            {
                Header = "Sunrise".Translate(),
                Binding = new System.Windows.Data.Binding("Sunrise"),
                CanUserSort = false,
            });
            sunriseDg.Columns.Add(new DataGridTextColumn
            {
                Header = "Sunset".Translate(),
                Binding = new System.Windows.Data.Binding("Sunset"),
                CanUserSort = false,
            });
            sunriseDg.ItemsSource = PrepareItemsSource(sunriseSunsets);
        }

        public List<SauRow> PrepareItemsSource(List<SunriseSunset> sunriseSunsets)
        {
            // Each day becomes one row, in input order. Only the day's first sunrise and last
            // sunset are carried over.
            return sunriseSunsets.Select(day => new SauRow(day.Date, day.FirstSunrise, day.LastSunset)).ToList();
        }

        // Save the Sunrise/Sunset days
        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            // If the coordinates print as 47.5 and 8.2, the suggested name is
            // sunrise-set_47.5-8.2, to which DefaultExt adds .tsv.
            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter =
                    "Standard Sunrise/Sunset Format (TSV)|*.tsv|Sunrise/Sunset in UTC (TSV)|*.tsv",
                Title = "Sunrise/-set".Translate(), 
                DefaultExt = ".tsv", 
                CheckPathExists = true, 
                RestoreDirectory = true, 
                InitialDirectory = Directories.OutputDirectory,
                FileName =
                    "sunrise-set_" + _locationCoord.Latitude + "-" +
                    _locationCoord.Longitude
            };

            bool? dialogResult = saveFileDialog.ShowDialog();
            // Any result other than true, whether false or null, cancels the export.
            if (dialogResult != true) { return; }

            StringBuilder output = new StringBuilder();
            // FilterIndex is 1-based, so 1 is the first filter entry and selects the local
            // columns; the UTC entry takes the else branch. Both entries use *.tsv, so only the
            // chosen filter tells them apart.
            if (saveFileDialog.FilterIndex == 1)
            {
                output.AppendLine("month\tday\tsunrise\tsunset");
                foreach (var item in sunriseDg.Items)
                {
                    SauRow ssm = (SauRow)item;
                    // Month and Day are invariant-culture numbers. The times use the current
                    // culture's short time pattern in each value's own offset.
                    output.AppendLine(ssm.Month + "\t" + ssm.Day + "\t" + ssm.Sunrise + "\t" + ssm.Sunset);
                }
            }
            else
            {
                output.AppendLine("date\tsunrise UTC\tsunset UTC");
                foreach (var item in sunriseDg.Items)
                {
                    SauRow ssm = (SauRow)item;
                    // The "u" format gives a sortable yyyy-MM-dd HH:mm:ssZ stamp. "d" is the
                    // current culture's short date, so the layout of the date column varies by
                    // machine.
                    output.AppendLine(ssm.Date.UtcDateTime.ToString("d") + "\t" + ssm.SunriseDateTime.UtcDateTime.ToString("u") + "\t" + ssm.SunsetDateTime.UtcDateTime.ToString("u"));
                }
            }
            var data = output.ToString();
            // WriteAllText replaces any existing file at the chosen path.
            File.WriteAllText(saveFileDialog.FileName, data);

        }
    }

    /// <summary>
    /// Immutable row. Its string properties feed the grid and the local export; its DateTimeOffset
    /// properties feed the UTC export.
    /// </summary>
    public class SauRow
    {
        private readonly DateTimeOffset _date;
        private readonly DateTimeOffset _sunrise;
        private readonly DateTimeOffset _sunset;

        public string Month
        {
            get { return _date.Month.ToString(CultureInfo.InvariantCulture); }
        }

        public string Day
        {
            get { return _date.Day.ToString(CultureInfo.InvariantCulture); }
        }

        public string Sunrise
        {
            get { return _sunrise.ToString("t"); }
        }
        public string Sunset
        {
            get { return _sunset.ToString("t");}
        }

        public DateTimeOffset SunsetDateTime { get { return _sunset; } }
        public DateTimeOffset SunriseDateTime { get { return _sunrise; } }

        public DateTimeOffset Date { get { return _date; } }

        public SauRow(DateTimeOffset date, DateTimeOffset sunrise, DateTimeOffset sunset)
        {
            _date = date;
            _sunrise = sunrise;
            _sunset = sunset;
        }
    }
}
