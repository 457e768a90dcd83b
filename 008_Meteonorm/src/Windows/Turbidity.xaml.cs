/*
 * Window that shows monthly turbidity for a location in three columns: calculated, nearest station
 * and custom. A thirteenth row holds the last array value, which for the custom column is the
 * mean. The constructor fills the grid with text boxes named after their column and row. Editing a
 * custom month recalculates the custom average box. Saving writes the twelve months plus their
 * mean back to the location's data. Every other method finds the text boxes again by those names,
 * so the naming in AddInputToGrid links all the methods.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using DllAccess;
using Meteonorm.Helpers.Coordinates;
using Meteonorm.Models;
using DORLATRA.Shared.Translation;

namespace Meteonorm.Windows
{
    ///<summary>
    /// Logique d'interaction pour Turbidity.xaml
    ///</summary>
    public partial class Turbidity
    {
        private const int Precision = 2;

        public Turbidity(Location l)
        {
            InitializeComponent();
            // PrepareTurbidity is called before anything is read, because the distance line and
            // the loop below use the nearest station and the three turbidity arrays.
            l.Data.PrepareTurbidity(l, ((App) Application.Current).State.AeronetStations);

            DataContext = l;
            Title = string.Format("Atmospheric turbidity for {0}".Translate(), l.name);

            // The distance to the nearest station is rounded to a whole number and printed with
            // the invariant culture.
            DistanceToLocation.Text = Math.Round(Coordinator.DistanceBetween(l.Coordinates.WGS, l.Data.NearestStation.Coordinates.WGS))
                                          .ToString(System.Globalization.CultureInfo.InvariantCulture);

            // Array indices 0-11 go to rows 1-12 and index 12 goes to row 13. Only custom cells
            // 0-11 are editable, so the custom average in row 13 stays read-only.
            for (var i = 0; i <= 12; i++) // Add all calculated turbidities at the correct position
            {
                // Values are rounded to Precision places and shown with two decimals, so 0.1234 is
                // shown as 0.12.
                AddInputToGrid(TurbidityGrid, string.Format("{0:0.00}", Math.Round(l.Data.CalculatedTurbidity[i], Precision)), 1, i + 1, false);

                AddInputToGrid(TurbidityGrid, string.Format("{0:0.00}", Math.Round(l.Data.NearestStationTurbidity[i], Precision)), 2, i + 1, false);

                AddInputToGrid(TurbidityGrid, string.Format("{0:0.00}", Math.Round(l.Data.CustomTurbidity[i], Precision)), 3, i + 1, i != 12);
            }

            foreach (var textBlock in TurbidityGrid.Children.OfType<TextBlock>().Where(t => Grid.GetRow(t) == 13))
            {
                textBlock.VerticalAlignment = VerticalAlignment.Center;
            }

            // Called directly with null arguments so the label of the active turbidity type is
            // coloured as soon as the window opens.
            SelectionChanged(null, null);
        }

        private void AddInputToGrid(Grid grid, string text, int column, int row, bool enabled)
        {
            // The name pattern input_{column}_{row} (for example input_3_5 for the fifth custom
            // month) is the key that OnTextChanged and FetchCustomTurbidityFromGrid search for.
            var inpTurbidityEveryMonth = new TextBox { Text = text, HorizontalAlignment = HorizontalAlignment.Center, HorizontalContentAlignment = HorizontalAlignment.Right, Width = 40, Height = 25, IsEnabled = enabled, Name = $"input_{column}_{row}" };

            if (enabled)
            {
                // Only the editable month boxes get this handler. Setting the disabled average box
                // from code therefore does not call OnTextChanged again.
                inpTurbidityEveryMonth.TextChanged += OnTextChanged;
            }

            grid.Children.Add(inpTurbidityEveryMonth);
            Grid.SetColumn(inpTurbidityEveryMonth, column);
            Grid.SetRow(inpTurbidityEveryMonth, row);
        }

        private void OnTextChanged(object sender, TextChangedEventArgs textChangedEventArgs)
        {
            TextBox average = null;

            // Looks up the custom average box in row 13 by its generated name.
            foreach (var conntrol in TurbidityGrid.Children.OfType<TextBox>())
            {
                average = conntrol;
                if (average.Name == "input_3_13") // custom turbidity -> average
                {
                    break;
                }
            }

            if (average != null)
            {
                // If any month fails to parse, the average box is emptied. Otherwise it shows the
                // mean of the twelve months; twelve months of 0.20 give 0.20.
                average.Text = FetchCustomTurbidityFromGrid(out var custom)
                       ? string.Format("{0:0.00}", Math.Round(custom.Average(), Precision))
                       : "";
            }
        }



        private void SelectionChanged(object sender, RoutedEventArgs e)
        {
            var black = new SolidColorBrush(Colors.Black);
            var orange = new SolidColorBrush(Colors.DarkOrange);

            if (!(DataContext is Location l))
            {
                return;
            }

            // The label that matches the location's current turbidity type turns dark orange and
            // the other labels turn black.
            InterpolatedText.Foreground = l.Data.TurbidityType == TurbidityType.interpolated ? orange : black;
            AeronetText.Foreground = l.Data.TurbidityType == TurbidityType.aeronet ? orange : black;
            CustomText.Foreground = l.Data.TurbidityType == TurbidityType.custom ? orange : black;
        }

        private void SaveClick(object sender, RoutedEventArgs e)
        {
            if (!(DataContext is Location l))
            {
                return;
            }

            // Nothing is saved and the window stays open unless every one of the twelve custom
            // months parses.
            if (!FetchCustomTurbidityFromGrid(out var custom))
            {
                return;
            }

            // This builds the same 13-value layout the constructor reads: months at indices 0-11
            // and their mean at index 12.
            var turbidity = new float[13];
            custom.CopyTo(turbidity, 0);
            turbidity[12] = custom.Average();

            l.Data.CustomTurbidity = turbidity;

            Close();
        }

        /// <summary>
        /// Returns false if a month box is missing or fails to parse. A value that fails stays 0 in
        /// custom.
        /// </summary>
        private bool FetchCustomTurbidityFromGrid(out float[] custom)
        {
            var success = true;
            custom = new float[12];

            for (var i = 1; i <= 12; i++)
            {
                var controlName = $"input_3_{i}";

                TextBox control = null;
                foreach (var c in TurbidityGrid.Children.OfType<TextBox>()) // Fetch array from Grid, Index is 1-12 here
                {
                    control = c;
                    if (control.Name == controlName)
                    {
                        break;
                    }
                }

                if (control == null)
                {
                    success = false;
                    continue;
                }

                try
                {
                    // float.Parse uses the current culture, so the decimal separator follows the
                    // system settings. Clearing a box that failed to parse raises OnTextChanged
                    // again.
                    custom[i - 1] = float.Parse(control.Text);
                }
                catch (Exception)
                {
                    control.Text = "";
                    success = false;
                }
            }
            return success;
        }
    }
}
