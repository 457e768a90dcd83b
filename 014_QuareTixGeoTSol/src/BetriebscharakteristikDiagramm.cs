/*
 * Renders the system characteristics held in a semicolon-separated CSV in the program temp folder
 * as a spline chart bitmap. GetDiagram calls ParseCsv, which fills static fields with the header
 * values, the per-series values, the legend labels and a DataTable. GetDiagram then binds that
 * table, adds one line style per series and renders the chart. During rendering, FillSceneGraph
 * gathers matching box and legend-text primitives, and the boxes' fill colors, into index-aligned
 * static lists. ItemChart reads those lists to highlight one box and restore the others. All of
 * this state is static, and each GetDiagram call overwrites it.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing;
using QuareTix.GeoTSol.Models;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using Microsoft.VisualBasic.FileIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Unit = QuareTix.Common.UnitConversion.Unit;

namespace QuareTix.GeoTSol
{
    public static class BetriebscharakteristikDiagramm
    {
        /// <summary>
        /// Boxes whose path contains "heat", in scene-graph order; index i here pairs with index i
        /// in originalPrimitiveColors.
        /// </summary>
        private static readonly List<Box> geothermalStorageBars = new List<Box>();
        private static readonly List<Color> originalPrimitiveColors = new List<Color>();
        private static readonly List<Text> legendTexts = new List<Text>();
        /// <summary>
        /// Holds the last chart built by GetDiagram; ItemChart reads the tooltip highlight colors
        /// from it.
        /// </summary>
        private static UltraChart ultraChart;
        /// <summary>
        /// Has one entry per plotted series: its key followed by the sum of its values in
        /// parentheses. The same strings become the DataTable column names.
        /// </summary>
        private static IList<string> chartLegendList;
        /// <summary>
        /// Parsed values per series, in file order. It is null when the CSV file does not exist,
        /// and GetDiagram checks for that.
        /// </summary>
        private static IList<IList<double>> csvRowDataCollection;
        private static DataTable csv;
        /// <summary>
        /// Numbers from the header row after its first two fields; each becomes the first cell of
        /// one table row.
        /// </summary>
        private static IList<double> rowValues;

        public static Bitmap GetDiagram(Models.Model model, Size size, double fontScaling)
        {
            DiagramProperties.SetSize(size, fontScaling);
            var chart = DiagramProperties.CreateScatterLineChartTemplate();
            ultraChart = chart;
            chart.ChartType = ChartType.SplineChart;
            ParseCsv();

            // ParseCsv leaves the collection null when no file is found. Then an
            // empty template is rendered rather than a chart with no data bound.
            if (csvRowDataCollection == null)
            {
                return DiagramProperties.RenderChart(chart);
            }
            else
            {
                var xAxis = chart.Axis.X;
                var yAxis = chart.Axis.Y;

                xAxis.TickmarkStyle = AxisTickStyle.Smart;
                // Axis space grows with the diagram width: a width of 1000 gives an extent of 30.
                xAxis.Extent = 30 * DiagramProperties.Size.Width / 1000;
                xAxis.MajorGridLines.Visible = true;
                xAxis.Labels.Font = DiagramProperties.Font;
                xAxis.Labels.Orientation = TextOrientation.Horizontal;

                chart.TitleBottom.Text = Unit.Celsius.Symbol;
                chart.TitleBottom.Visible = true;
                chart.TitleBottom.HorizontalAlign = StringAlignment.Far;
                chart.TitleBottom.VerticalAlign = StringAlignment.Far;
                chart.TitleBottom.Orientation = TextOrientation.Horizontal;

                yAxis.TickmarkStyle = AxisTickStyle.Smart;
                yAxis.Labels.ItemFormat = AxisItemLabelFormat.Custom;
#pragma warning disable CA1305 // Specify IFormatProvider
                // Labels show at least two integer digits and at most one decimal, e.g. 7 as "07"
                // and 12.34 as "12.3".
                yAxis.Labels.ItemFormatString = "<DATA_VALUE:00.#>";
#pragma warning restore CA1305 // Specify IFormatProvider
                yAxis.MajorGridLines.Visible = true;
                yAxis.Labels.Font = DiagramProperties.Font;
                yAxis.Extent = 80 * DiagramProperties.Size.Width / 1000;

                chart.TitleLeft.Text = Unit.Kilowattstunde.Symbol;
                chart.TitleLeft.HorizontalAlign = StringAlignment.Far;
                chart.TitleLeft.VerticalAlign = StringAlignment.Far;
                chart.TitleLeft.Visible = true;

                chart.Legend.Visible = true;
                chart.Legend.Margins.Top = 0;
                chart.Legend.Margins.Bottom = 0;
                chart.Legend.Margins.Left = 10;
                chart.Legend.Margins.Right = 10;
                // Legend height follows the series count: 4 series give floor(6.7 * 4 / 2) =
                // floor(13.4) = 13 percent.
                chart.Legend.SpanPercentage = (int)Math.Floor(6.7 * csvRowDataCollection.Count / 2.0);

                // Subscribed before DataBind and rendering so the primitive lists are rebuilt from
                // the scene graph of this render.
                chart.FillSceneGraph += FillSceneGraph;
                chart.Data.RowLabelsColumn = 0;
                chart.Data.UseRowLabelsColumn = true;
                // Column 0 ("Months") supplies the labels, and the swap plots the remaining
                // columns, one per parsed series, as the lines.
                chart.Data.SwapRowsAndColumns = true;
                chart.DataSource = csv;
                chart.DataBind();

                // Adds one appearance per series, so each line gets circle markers and a spline
                // tension of 0.3.
                for (var i = 0; i < chartLegendList.Count; i++)
                {
                    var lineAppearance = new LineAppearance();
                    lineAppearance.IconAppearance.Icon = SymbolIcon.Circle;
                    lineAppearance.IconAppearance.IconSize = SymbolIconSize.Medium;
                    lineAppearance.SplineTension = 0.3f;
                    chart.SplineChart.LineAppearances.Add(lineAppearance);
                }

                return DiagramProperties.RenderChart(chart);
            }
        }

        /// <summary>
        /// Restores every collected box to its stored fill with a dim gray outline, then paints the
        /// box at e.DataRow in the chart's tooltip highlight colors. It relies on FillSceneGraph
        /// having filled both lists in matching order, and e.DataRow must be a valid index into
        /// them.
        /// </summary>
        private static void ItemChart(object sender, ChartDataEventArgs e)
        {
            for (var i = 0; i < geothermalStorageBars.Count; i++)
            {
                geothermalStorageBars[i].PE.Fill = originalPrimitiveColors[i];
                geothermalStorageBars[i].PE.Stroke = Color.DimGray;
                geothermalStorageBars[i].Value = e;
            }

            geothermalStorageBars[e.DataRow].PE.Fill = ultraChart.Tooltips.HighlightFillColor;
            geothermalStorageBars[e.DataRow].PE.Stroke = ultraChart.Tooltips.HighlightOutlineColor;
        }

        private static void FillSceneGraph(object sender, FillSceneGraphEventArgs e)
        {
            // The lists are cleared on each render so they hold only this scene graph's primitives
            // and stay aligned by index.
            geothermalStorageBars.Clear();
            originalPrimitiveColors.Clear();
            legendTexts.Clear();

            foreach (Primitive heat in e.SceneGraph)
            {
                // The path match ignores case, and boxes with a Row or Column of -1 are left out.
                if (heat is Box && heat.Path != null && heat.Path.ToLower().IndexOf("heat") != -1 && heat.Row != -1 && heat.Column != -1)
                {
                    geothermalStorageBars.Add(heat as Box);
                    originalPrimitiveColors.Add(heat.PE.Fill);
                }

                if (heat is Text && heat.Path != null && heat.Path.ToLower().IndexOf("legenditemtext") != -1)
                {
                    legendTexts.Add(heat as Text);
                }
            }
        }

        /// <summary>
        /// Reads the characteristic CSV. It clears the series collection and returns early when
        /// the file is missing.
        /// </summary>
        private static void ParseCsv()
        {
            // The file is read from the program temp folder under a fixed name.
            var csvFilePath = Path.Combine(Preferences.ProgramTempFolder, "SpecificSystemCharacteristics.csv");

            if (!File.Exists(csvFilePath))
            {
                csvRowDataCollection = null;
                return;
            }

            // Text is decoded with code page 1250, and fields are split on semicolons.
            using (var parser = new TextFieldParser(csvFilePath, Encoding.GetEncoding(1250)))
            {
                parser.SetDelimiters(new string[] { ";" });

                // Header row: the first two fields are dropped and the rest are parsed with the
                // current culture, so the file's decimal separator must match that culture.
                var properties = new List<string>(parser.ReadFields());
                properties.RemoveAt(0);
                properties.RemoveAt(0);
                rowValues = new List<double>();
                foreach (var item in properties)
                {
                    rowValues.Add(double.Parse(item, CultureInfo.CurrentCulture));
                }

                chartLegendList = new List<string>();
                csvRowDataCollection = new List<IList<double>>();
                while (!parser.EndOfData)
                {
                    var fields = new List<string>(parser.ReadFields());
                    // Rows whose first field is "Monatswerte" are skipped. Every other row is one
                    // series, named by its second field, with its values taken from the fields
                    // after the first two. E.g. "x;A;1;2;3" yields the values 1, 2, 3 and the
                    // legend "A (6)".
                    if (fields[0] != "Monatswerte")
                    {
                        var key = fields[1];
                        fields.RemoveAt(0);
                        fields.RemoveAt(0);
                        var values = new List<double>();
                        // The list is added before it is filled but sits at the same index as its
                        // legend entry, so csvRowDataCollection[j] matches chartLegendList[j].
                        csvRowDataCollection.Add(values);
                        values.AddRange(fields.Select(wert => double.Parse(wert, CultureInfo.CurrentCulture)));
                        chartLegendList.Add(key + " (" + values.Sum().ToString("N0") + ")");
                    }
                }

                // Builds one row per header value: row i holds rowValues[i] and the i-th value of
                // each series. Every series must have at least as many values as the header, and
                // any extra values are ignored. Two series with identical legend text would make
                // Columns.Add throw.
                csv = new DataTable();
                csv.Columns.Add("Months", typeof(double));
                foreach (var item in chartLegendList)
                {
                    csv.Columns.Add(item, typeof(double));
                }

                for (var i = 0; i < rowValues.Count; i++)
                {
                    var row = csv.NewRow();
                    row[0] = rowValues[i];
                    for (var j = 0; j < chartLegendList.Count; j++)
                    {
                        row[j + 1] = csvRowDataCollection[j][i];
                    }

                    csv.Rows.Add(row);
                }
            }
        }
    }
}
