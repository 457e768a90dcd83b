/*
 * Fills C1 charts with the monthly and daily series of one DLLResult. Each public method sets a
 * custom palette, calls BeginUpdate, clears the existing series, configures the X axis where
 * needed, adds newly built series and calls EndUpdate. Because the clear runs every time, calling
 * a method again for another result replaces the plotted data instead of adding to it. Most arrays
 * pass through ConvertMissingValuesToNull and become nullable; the two radiation charts use
 * Radiation conversions instead. The daily charts drop the last element of each daily array.
 */
using C1.WPF.C1Chart;
using DllAccess;
using Meteonorm.Helpers.Climatology;
using DORLATRA.Shared.Translation;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Media;

namespace Meteonorm.Views {
    public static class GraphGenerator {
        /// <summary>
        /// Requires GhMonthly and DhMonthly to have at least 12 entries, or the conversion loop
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static void FillRadiationChart(C1Chart radiationChart, DLLResult result) {
            // set palette
            radiationChart.CustomPalette = new Brush[] {
                new LinearGradientBrush(Colors.DarkOrange, Colors.Orange, 90),
                new LinearGradientBrush(Colors.Yellow, Colors.Gold, 90),
            };
            // directRadiationPerMonth is filled from GhMonthly and diffuseRadiationPerMonth from
            // DhMonthly, twelve entries each.
            float[] directRadiationPerMonth = new float[12], diffuseRadiationPerMonth = new float[12];
            float[] ghValues = result.GhMonthly;
            float[] dhValues = result.DhMonthly;
            // When MonthlyImportedData is null the starting month falls back to 1, and the year is
            // truncated to an int before the check.
            bool isLeap = mnd_70.math.IsLeapYearMonth(result.CalculationSettings.MonthlyImportedData?.startingMonth ?? 1, (int) result.Year);
            // The reference year is 2016 when IsLeapYearMonth returns true and 2015 otherwise.
            // Each conversion below gets this year together with the month index, e.g. index 1
            // with 2016.
            int yearTimespan = isLeap ? 2016 : 2015;
            for (int month = 0; month < 12; month++) {
                directRadiationPerMonth[month] = Radiation.ConvertWtoKWhperM(ghValues[month], month, yearTimespan);
                diffuseRadiationPerMonth[month] = Radiation.ConvertWtoKWhperM(dhValues[month], month, yearTimespan);
            }
            // First update in bulk
            radiationChart.BeginUpdate();

            // clear chart
            radiationChart.Data.Children.Clear();

            // set x axis range
            radiationChart.View.AxisX.Min = -.5;
            // The range -0.5 to 11.5 centres the month indices 0 to 11 in equal slots and leaves
            // half a slot of padding at each end.
            radiationChart.View.AxisX.Max = 11.5;

            // calculate direct radiation values
            IEnumerable< float> directRadiationValues = directRadiationPerMonth.Zip(diffuseRadiationPerMonth, (global, diffuse) => global - diffuse);
            // create diffuse radiation series
            DataSeries diffuseRadiationSeries = new DataSeries {
                Label = "Diffuse radiation [kWh/m²]".Translate(),
                ValuesSource = diffuseRadiationPerMonth,
            };
            // create global radiation series
            DataSeries directRadiationSeries = new DataSeries {
                Label = "Global radiation [kWh/m²]".Translate(),
                ValuesSource = directRadiationValues,
            };

            // render charts
            radiationChart.Data.Children.Add(diffuseRadiationSeries);
            // The second series is a lazy Zip of converted Gh minus converted Dh that the chart
            // enumerates, not this method. For example, Gh 120 and Dh 45 plot as 75 under the
            // global radiation label.
            radiationChart.Data.Children.Add(directRadiationSeries);
            
            // Now update to set the matching values
            radiationChart.EndUpdate();
        }

        /// <summary>
        /// Plots one high-low-open-close symbol per month index 0 to 11. Low and high come from
        /// TaMinMonthly and TaMaxMonthly, open from TaMaxDMonthly and close from TaMinDMonthly, all
        /// converted to nullable arrays first.
        /// </summary>
        public static void FillTemperatureChart(C1Chart temperatureChart, DLLResult result) {
            // set palette
            temperatureChart.CustomPalette = new Brush[] {
                new LinearGradientBrush(Colors.Red, Colors.DarkRed, 90),
            };
            // First update in bulk
            temperatureChart.BeginUpdate();

            // clear chart
            temperatureChart.Data.Children.Clear();

            // set x axis range
            temperatureChart.View.AxisX.Min = -.5;
            temperatureChart.View.AxisX.Max = 11.5;

            // create temperature series
            var temperatureSeries = new HighLowOpenCloseSeries {
                Label = "Temperature [°C]".Translate(),
                XValuesSource = Enumerable.Range(0, 12),
                LowValuesSource = ConvertMissingValuesToNull(result.TaMinMonthly),
                HighValuesSource = ConvertMissingValuesToNull(result.TaMaxMonthly),
                OpenValuesSource = ConvertMissingValuesToNull( result.TaMaxDMonthly),
                CloseValuesSource = ConvertMissingValuesToNull(result.TaMinDMonthly),

                SymbolStrokeThickness = 3.0,
                SymbolStroke = new LinearGradientBrush(Colors.Red, Colors.DarkRed, 90),
            };

            // render chart
            temperatureChart.Data.Children.Add(temperatureSeries);

            // Now update to set the matching values
            temperatureChart.EndUpdate();
        }
        /// <summary>
        /// Plots RrMonthly as bars and RdMonthly as a line. Unlike the other monthly charts, it
        /// leaves the X axis range unchanged.
        /// </summary>
        public static void FillPrecipitationChart(C1Chart precipitationChart, DLLResult result) {
            // set palette
            precipitationChart.CustomPalette = new Brush[] {
                new LinearGradientBrush(Colors.DarkSlateBlue, Colors.SkyBlue, 90),
                new LinearGradientBrush(Colors.Red, Colors.DarkRed, 90),
            };
            // First update in bulk
            precipitationChart.BeginUpdate();

            // clear chart
            precipitationChart.Data.Children.Clear();

            // create precipitation data series
            var precipitationSeries = new DataSeries {
                Label = "Precipitation [mm]".Translate(),
                ValuesSource = ConvertMissingValuesToNull(result.RrMonthly),
                ChartType = ChartType.Bar,
            };

            // create precipitation days data series
            var weatherDaysSeries = new DataSeries {
                Label = "Days with precipitation [d]".Translate(),
                ValuesSource = ConvertMissingValuesToNull(result.RdMonthly),
                ChartType = ChartType.Line,
                AxisY = "PrecipitationChartYRight",
            };

            // render charts
            precipitationChart.Data.Children.Add(precipitationSeries);
            // The days series names PrecipitationChartYRight as its axis, so it is scaled there
            // instead of on the default axis used by the bars. The name has to match an axis
            // defined for this chart.
            precipitationChart.Data.Children.Add(weatherDaysSeries);

            // Now update to set the matching values
            precipitationChart.EndUpdate();
        }
        /// <summary>
        /// Plots per-day averages for each month: the measured duration, and the astronomical
        /// duration minus the measured one. Both are divided by the number of days in that month of
        /// the result's year.
        /// </summary>
        public static void FillSunshineChart(C1Chart sunshineChart, DLLResult result) {
            // set palette
            sunshineChart.CustomPalette = new Brush[] {
                new LinearGradientBrush(Colors.Red, Colors.DarkRed, 90),
                new LinearGradientBrush(Colors.Yellow, Colors.Gold, 90),
            };
            // First update in bulk
            sunshineChart.BeginUpdate();

            // clear chart
            sunshineChart.Data.Children.Clear();

            // set x axis range
            sunshineChart.View.AxisX.Min = -.5;
            sunshineChart.View.AxisX.Max = 11.5;

            // get data
            float?[] averageSunshineDurations = ConvertMissingValuesToNull(result.SdMonthly);
            // Both arrays are nullable, so a missing entry in either one makes the matching
            // difference null, because lifted arithmetic with null yields null.
            float?[] astronomicalSunshineDurations = ConvertMissingValuesToNull(result.SdaMonthly);

            // combine data
            IEnumerable<float?> combinedMonthlyDurations = averageSunshineDurations.Zip(astronomicalSunshineDurations, (average, astronomical) => astronomical - average);
            // The difference is astronomical minus average, e.g. 300 astronomical and 180 measured
            // give 120. The year taken here decides February's day count.
            int year = (int) result.Year;

            // normalize for the daytime per day
            var astronomicalSunshineDurationValues = combinedMonthlyDurations.Select((value, month) => value / (float) System.DateTime.DaysInMonth(year, month + 1));
            // The Select index is the month, so more than 12 entries make DaysInMonth throw
            // ArgumentOutOfRangeException, and only when the chart enumerates. For example, in
            // 2020 a February value of 120 becomes 120 / 29 ≈ 4.14.
            var sunshineDurationValues = averageSunshineDurations.Select((value, month) => value / (float)System.DateTime.DaysInMonth(year, month + 1));

            // create sunshine duration series
            var sunshineDurationSeries = new DataSeries {
                Label = "Sunshine duration [h]".Translate(),
                ValuesSource = sunshineDurationValues,
            };

            // create astronomical sunshine duration series
            var astronomicalSunshineDurationsSeries = new DataSeries {
                Label = "Astronomical sunshine duration [h]".Translate(),
                ValuesSource = astronomicalSunshineDurationValues,
            };
            // render charts
            sunshineChart.Data.Children.Add(sunshineDurationSeries);
            sunshineChart.Data.Children.Add(astronomicalSunshineDurationsSeries);

            // Now update to set the matching values
            sunshineChart.EndUpdate();
        }

        /// <summary>
        /// Converts GhDaily with ConvertWtoKWhperD into one series on a month-labelled time axis,
        /// leaving out the last element. An empty GhDaily gives a length of -1, and the allocation
        /// throws OverflowException.
        /// </summary>
        public static void FillDailyGlobalRadiationChart(C1Chart dailyGlobalRadiationChart, DLLResult result) {
            // convert values
            float[] dataPoints = new float[result.GhDaily.Length - 1];
            // With 366 input values, entries 0 to 364 are converted and entry 365 is dropped.
            for (int i = 0; i < result.GhDaily.Length - 1; i++) {
                dataPoints[i] = Radiation.ConvertWtoKWhperD(result.GhDaily[i]);
            }

            // set palette
            dailyGlobalRadiationChart.CustomPalette = new Brush[] {
                new LinearGradientBrush(Colors.Olive, Colors.DarkOliveGreen, 90),
            };
            // First update in bulk
            dailyGlobalRadiationChart.BeginUpdate();

            // clear chart
            dailyGlobalRadiationChart.Data.Children.Clear();

            // setup axis
            dailyGlobalRadiationChart.View.AxisX.IsTime = true;
            dailyGlobalRadiationChart.View.AxisX.AnnoFormat = "MMM";
            // A major unit of 31 spaces ticks 31 units apart, close to one per month.
            dailyGlobalRadiationChart.View.AxisX.MajorUnit = 31;
            dailyGlobalRadiationChart.View.AxisX.Min = 1;

            // create series
            var dailyGlobalRadiationSeries = new DataSeries {
                ValuesSource = dataPoints,
                Label = "Global radiation [kWh/m² d]".Translate(),
            };

            // render chart
            dailyGlobalRadiationChart.Data.Children.Add(dailyGlobalRadiationSeries);

            // Now update to set the matching values
            dailyGlobalRadiationChart.EndUpdate();
        }
        /// <summary>
        /// Draws daily maxima and minima as two lines plus a light green band between them. The
        /// band is one closed outline, inserted at position 0 ahead of the lines and hidden from
        /// the legend.
        /// </summary>
        public static void FillDailyTemperatureChart(C1Chart dailyTemperatureChart, DLLResult result) {
            // set palette
            dailyTemperatureChart.CustomPalette = new Brush[] {
                new LinearGradientBrush(Colors.LightGreen, Colors.Olive, 90),
                new LinearGradientBrush(Colors.Olive, Colors.DarkOliveGreen, 90),
            };

            // First update in bulk
            dailyTemperatureChart.BeginUpdate();

            // clear chart
            dailyTemperatureChart.Data.Children.Clear();

            // setup axis
            dailyTemperatureChart.View.AxisX.IsTime = true;
            dailyTemperatureChart.View.AxisX.AnnoFormat = "MMM";
            dailyTemperatureChart.View.AxisX.MajorUnit = 31;
            dailyTemperatureChart.View.AxisX.Min = 1;

            // create series
            // Convert all zero values to missing values
            float?[] maxValues = ConvertMissingValuesToNull(result.TaMaxDaily.Take(result.TaMaxDaily.Length - 1).ToArray());
            // Take(Length - 1) drops each array's last element. minValues needs at least
            // maxValues.Length - 1 entries, or the band loop throws IndexOutOfRangeException.
            float?[] minValues = ConvertMissingValuesToNull(result.TaMinDaily.Take(result.TaMinDaily.Length -1).ToArray());

            var maxTemperatureSeries = new DataSeries {
                Label = "Daily temperatures max [°C]".Translate(),
                ValuesSource = maxValues,
            };

            var minTemperatureSeries = new DataSeries {
                Label = "Daily temperatures min [°C]".Translate(),
                ValuesSource = minValues,
            };

            // render charts
            dailyTemperatureChart.Data.Children.Add(maxTemperatureSeries);
            dailyTemperatureChart.Data.Children.Add(minTemperatureSeries);

            // calculate inbetween values
            int pointCount = maxValues.Length - 1;
            // pointCount leaves out one more day. The outline needs two points per day, one on the
            // maximum and one on the minimum.
            double[] xValues = new double[pointCount * 2];
            double?[] surroundingValues = new double?[pointCount * 2];

            // With pointCount 3, indices 0, 1 and 2 hold the maxima for days 0, 1 and 2, and
            // indices 5, 4 and 3 hold the minima for the same days. The path therefore runs
            // forward along the maxima and back along the minima to day 0.
            for( int i = 0; i < pointCount; i++ ) {
                xValues[i] = i;
                surroundingValues[i] = maxValues[i]; // first half is max values

                // The mirrored index keeps X value i, so each minimum sits under its own maximum.
                // Null values stay null after the float? to double? conversion.
                xValues[2 * pointCount - i - 1] = i;
                surroundingValues[2 * pointCount - i - 1] = minValues[i]; // second is min descending
            }

            // insert surrounding data series 
            dailyTemperatureChart.Data.Children.Insert(0, new XYDataSeries {
                XValuesSource = xValues,
                ValuesSource = surroundingValues,
                ChartType = ChartType.AreaSpline,
                ConnectionFill = new SolidColorBrush(Color.FromArgb(64, 144, 238, 144)),
                Display = SeriesDisplay.HideLegend,

            });

            // Now update to set the matching values
            dailyTemperatureChart.EndUpdate();
        }

        // Converts all missing values (0.0, NaN, etc. from the DLL) to null
        private static float?[] ConvertMissingValuesToNull(float[] myArray) {
            // Returns a new array of the same length and order and leaves the input unchanged. An
            // empty input gives an empty result, and a null input throws NullReferenceException on
            // Length.
            float?[] nullable = new float?[myArray.Length];
            for (int i = 0; i < myArray.Length; i++)
                nullable[i] = myArray[i].AsNullable();

            return nullable;
        }
    }
}
