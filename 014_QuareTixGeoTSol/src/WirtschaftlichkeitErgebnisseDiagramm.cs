/*
 * Runs the WirtschaftlichkeitErgebnisse calculation for a model and renders the results as a
 * composite chart bitmap with one chart area, two X axes and a shared Y axis. A spline layer plots
 * SaldoKumuliert, and when MIRR is positive it also plots a bank-account line and a flat
 * RestInvestition line. A column layer plots the yearly cashflows of the WP system and the
 * comparison system. Points run from year 0 to the model's Lebensdauer inclusive. Annotations add
 * the currency symbol, a year caption and, when RestInvestition is positive, a label at its last
 * point. ChartFillSceneGraph resets polyline stroke widths during rendering.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Threading;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace QuareTix.GeoTSol
{
    public static class WirtschaftlichkeitErgebnisseDiagramm
    {
        private static UltraChart ultraChart;

        public static Bitmap GetDiagram(Models.Model model, Size size, double fontScaling)
        {
            DiagramProperties.SetSize(size, fontScaling);
            var wirtschaftlichkeitErgebnisse = new WirtschaftlichkeitErgebnisse(model);
            // Calculate must run before the result arrays, RestInvestition and MIRR are read
            // below.
            wirtschaftlichkeitErgebnisse.Calculate();

            var chart = DiagramProperties.CreateTemplate();
            ultraChart = chart;
            chart.ChartType = ChartType.Composite;
            // The two cashflow series get no PaintElement of their own, so their colors come from
            // this palette.
            chart.ColorModel.CustomPalette = new[] { Color.ForestGreen, Color.LightSkyBlue };
            chart.Data.ZeroAligned = true;
            chart.FillSceneGraph += ChartFillSceneGraph;

            var chartArea = new ChartArea();
            chart.CompositeChart.ChartAreas.Add(chartArea);
            chartArea.Border.Thickness = 0;
            chartArea.BoundsMeasureType = MeasureType.Percentage;
            // Bounds are percentages of the chart, spanning 0 to 99 percent of the width and 5 to
            // 82 percent of the height.
            chartArea.Bounds = new Rectangle(0, 5, 99, 77);

            var xAxisCashflow = new AxisItem();
            var xAxisSums = new AxisItem();
            var yAxis = new AxisItem();
            chartArea.Axes.Add(xAxisCashflow);
            chartArea.Axes.Add(xAxisSums);
            chartArea.Axes.Add(yAxis);

            xAxisCashflow.OrientationType = AxisNumber.X_Axis;
            xAxisCashflow.DataType = AxisDataType.String;
            xAxisCashflow.Labels.Orientation = TextOrientation.Horizontal;
            xAxisCashflow.SetLabelAxisType = SetLabelAxisType.ContinuousData;
            xAxisCashflow.TickmarkStyle = AxisTickStyle.Percentage;
            // Offsets scale with the width: at a width of 1000 the labels shift 15 and the axis
            // extent is 100. Math.Floor drops the fraction, so a width of 850 gives 12 and 85.
            xAxisCashflow.Labels.LabelStyle.Dx = (int)Math.Floor(15 * 1.0 * DiagramProperties.Size.Width / 1000);
            xAxisCashflow.MajorGridLines.Visible = false;
            xAxisCashflow.Labels.Font = DiagramProperties.Font;
            xAxisCashflow.Labels.SeriesLabels.Font = DiagramProperties.Font;
            xAxisCashflow.Labels.ItemFormatString = string.Empty;
            xAxisCashflow.Extent = (int)Math.Floor(100 * 1.0 * DiagramProperties.Size.Width / 1000);

            xAxisSums.OrientationType = AxisNumber.X_Axis;
            xAxisSums.DataType = AxisDataType.String;
            // This axis serves the column layer and groups its points by series.
            xAxisSums.SetLabelAxisType = SetLabelAxisType.GroupBySeries;
            xAxisSums.TickmarkStyle = AxisTickStyle.Percentage;
            xAxisSums.MajorGridLines.Visible = false;
            xAxisSums.Labels.ItemFormatString = string.Empty;
            xAxisSums.Extent = (int)Math.Floor(100 * 1.0 * DiagramProperties.Size.Width / 1000);
            xAxisSums.Labels.Font = DiagramProperties.Font;
            xAxisSums.Labels.SeriesLabels.Font = DiagramProperties.Font;

            yAxis.OrientationType = AxisNumber.Y_Axis;
            yAxis.TickmarkStyle = AxisTickStyle.Smart;
            yAxis.Extent = (int)Math.Floor(70 * 1.0 * DiagramProperties.Size.Width / 1000);
            yAxis.DataType = AxisDataType.Numeric;
            yAxis.Labels.LabelStyle.Dx = -5;
            yAxis.Labels.HorizontalAlign = StringAlignment.Far;
            yAxis.Labels.ItemFormat = AxisItemLabelFormat.Custom;
#pragma warning disable CA1305 // Specify IFormatProvider
            // Labels are whole numbers with group separators.
            yAxis.Labels.ItemFormatString = "<DATA_VALUE:N0>";
#pragma warning restore CA1305 // Specify IFormatProvider
            yAxis.MajorGridLines.Visible = false;
            yAxis.Labels.Font = DiagramProperties.Font;
            yAxis.Labels.SeriesLabels.Font = DiagramProperties.Font;

            var saldoKumuliertSeries = new NumericSeries();
            var bankkontoSeries = new NumericSeries();
            var restinvestitionSeries = new NumericSeries();
            var cashflowWpSystemSeries = new NumericSeries();
            var cashflowVergleichssystemSeries = new NumericSeries();

            // Series labels become the legend entries; the RestInvestition series has an empty
            // label.
            saldoKumuliertSeries.Label = Resources.RS_WirtschaftlichkeitSaldo;
            // The placeholder in the resource string receives MIRR as a percentage, formatted with
            // the current culture: a MIRR of 0.035 passes 3.5.
            bankkontoSeries.Label = string.Format(Thread.CurrentThread.CurrentCulture, Resources.RS_BankkontoMitXXZinsen, wirtschaftlichkeitErgebnisse.MIRR * 100);
            restinvestitionSeries.Label = string.Empty;
            cashflowWpSystemSeries.Label = Resources.RS_CashflowWPSystem;
            cashflowVergleichssystemSeries.Label = Resources.RS_CashflowVergleichssystem;

            // The bound is inclusive: a Lebensdauer of 20 yields 21 points labeled "0" to "20", so
            // each result array needs at least Lebensdauer + 1 entries. RestInvestition() gives
            // the same value for every year, which draws a horizontal line.
            for (var i = 0; i <= model.WirtschaftlichkeitInfo.Werte.Lebensdauer; i++)
            {
                saldoKumuliertSeries.Points.Add(new NumericDataPoint(wirtschaftlichkeitErgebnisse.SaldoKumuliert[i], i.ToString(CultureInfo.CurrentCulture), false));
                bankkontoSeries.Points.Add(new NumericDataPoint(wirtschaftlichkeitErgebnisse.Bankkonto[i], i.ToString(CultureInfo.CurrentCulture), false));
                restinvestitionSeries.Points.Add(new NumericDataPoint(wirtschaftlichkeitErgebnisse.RestInvestition(), i.ToString(CultureInfo.CurrentCulture), false));
                cashflowWpSystemSeries.Points.Add(new NumericDataPoint(wirtschaftlichkeitErgebnisse.CashflowWpSystem[i], i.ToString(CultureInfo.CurrentCulture), false));
                cashflowVergleichssystemSeries.Points.Add(new NumericDataPoint(wirtschaftlichkeitErgebnisse.CashflowVergleichssystem[i], i.ToString(CultureInfo.CurrentCulture), false));
            }

            chart.CompositeChart.Series.Add(saldoKumuliertSeries);
            chart.CompositeChart.Series.Add(bankkontoSeries);
            chart.CompositeChart.Series.Add(restinvestitionSeries);
            chart.CompositeChart.Series.Add(cashflowWpSystemSeries);
            chart.CompositeChart.Series.Add(cashflowVergleichssystemSeries);

            var chartLayer0 = new ChartLayerAppearance
            {
                AxisX = xAxisCashflow,
                AxisY = yAxis,
                ChartArea = chartArea,
                ChartType = ChartType.SplineChart,
            };
            // Appearances are added in the order of the layer's series. The same solid appearance
            // object fills positions 0 and 1, for SaldoKumuliert and the bank line, and the dashed
            // half-width one below goes to the RestInvestition series.
            var lineChartAppearance0 = new LineAppearance();
            lineChartAppearance0.IconAppearance.Icon = SymbolIcon.Diamond;
            lineChartAppearance0.SplineTension = 0.3f;
            lineChartAppearance0.Thickness = DiagramProperties.GetStrokeWidth();
            ((SplineChartAppearance)chartLayer0.ChartTypeAppearance).LineAppearances.Add(lineChartAppearance0);
            ((SplineChartAppearance)chartLayer0.ChartTypeAppearance).LineAppearances.Add(lineChartAppearance0);

            lineChartAppearance0 = new LineAppearance();
            lineChartAppearance0.IconAppearance.Icon = SymbolIcon.Diamond;
            lineChartAppearance0.Thickness = DiagramProperties.GetStrokeWidth() / 2;
            lineChartAppearance0.LineStyle.DrawStyle = LineDrawStyle.Dash;
            ((SplineChartAppearance)chartLayer0.ChartTypeAppearance).LineAppearances.Add(lineChartAppearance0);
            // Per-series PaintElements set the line colors: black, royal blue and gray.
            saldoKumuliertSeries.PEs.Add(new PaintElement(Color.Black));
            chartLayer0.Series.Add(saldoKumuliertSeries);
            // With a MIRR of zero or below, only SaldoKumuliert is plotted. The bank and
            // RestInvestition series then stay out of this layer, though they remain in the
            // CompositeChart series collection.
            if (wirtschaftlichkeitErgebnisse.MIRR > 0)
            {
                bankkontoSeries.PEs.Add(new PaintElement(Color.RoyalBlue));
                chartLayer0.Series.Add(bankkontoSeries);
                restinvestitionSeries.PEs.Add(new PaintElement(Color.Gray));
                chartLayer0.Series.Add(restinvestitionSeries);
            }

            chart.CompositeChart.ChartLayers.Add(chartLayer0);

            // The column layer shares the Y axis with the spline layer, so bars and lines use one
            // value scale, but it uses its own series-grouped X axis.
            var chartLayer1 = new ChartLayerAppearance
            {
                AxisX = xAxisSums,
                AxisY = yAxis,
                ChartArea = chartArea,
                ChartType = ChartType.ColumnChart,
                SwapRowsAndColumns = true,
            };

            chartLayer1.Series.Add(cashflowWpSystemSeries);
            chartLayer1.Series.Add(cashflowVergleichssystemSeries);
            chart.CompositeChart.ChartLayers.Add(chartLayer1);

            var legend = new CompositeLegend();
            chart.CompositeChart.Legends.Add(legend);

            legend.BoundsMeasureType = MeasureType.Percentage;
            legend.Border.Thickness = 0;
            // Layer order sets the legend order, so the cashflow columns are listed before the
            // lines.
            legend.ChartLayers.Add(chartLayer1);
            legend.ChartLayers.Add(chartLayer0);
            // Percentage bounds place the legend starting at 73 percent of the chart height.
            legend.Bounds = new Rectangle(10, 73, 70, 50);
            legend.LabelStyle.Font = DiagramProperties.Font;

            // The currency symbol comes from the current thread culture and is placed at
            // ComputedXY (5, 2) as a caption for the value axis.
            var currencyAnnotation = new BoxAnnotation { Text = System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol, TextStyle = { Font = DiagramProperties.Font, Orientation = TextOrientation.Horizontal }, Border = { Thickness = 0 } };
            currencyAnnotation.Location = new Location { Type = LocationType.ComputedXY, LocationX = 5, LocationY = 2 };
            chart.Annotations.Add(currencyAnnotation);

            var yearAnnotation = new BoxAnnotation { Text = Resources.RS_Jahr, TextStyle = { Font = DiagramProperties.Font, Orientation = TextOrientation.Horizontal }, Border = { Thickness = 0 } };
            yearAnnotation.Location = new Location { Type = LocationType.ComputedXY, LocationX = 50, LocationY = 74 };
            chart.Annotations.Add(yearAnnotation);

            // The label is shown only when RestInvestition is positive. It is anchored in axis
            // coordinates at the last year and the RestInvestition value, then shifted left by
            // half its measured width and up by half the font height to center it over that point.
            // E.g. text 120 pixels wide shifts 60 pixels left.
            if (wirtschaftlichkeitErgebnisse.RestInvestition() > 0)
            {
                var restinvestitionText = Resources.RS_Restinvestition;
                var dx = (int)(Platform.GetStringSizePixels(restinvestitionText, chart.Font).Width / 2.0);
                var annotation2 = new BoxAnnotation { Text = restinvestitionText, TextStyle = { Font = DiagramProperties.Font, Orientation = TextOrientation.Horizontal, Dx = -dx, Dy = -chart.Font.Height / 2 }, Border = { Thickness = 0 } };
                annotation2.Location = new Location { Type = LocationType.AxisCoordinates, ValueX = model.WirtschaftlichkeitInfo.Werte.Lebensdauer, ValueY = wirtschaftlichkeitErgebnisse.RestInvestition() };
                chart.Annotations.Add(annotation2);
            }

            return DiagramProperties.RenderChart(chart);
        }

        /// <summary>
        /// Runs while the chart builds its scene graph and sets every polyline whose path contains
        /// "LineChart" to the standard stroke width. Primitives with a null or empty path are
        /// skipped.
        /// </summary>
        private static void ChartFillSceneGraph(object sender, FillSceneGraphEventArgs e)
        {
            foreach (Primitive primitive in e.SceneGraph)
            {
                if (!string.IsNullOrEmpty(primitive.Path))
                {
                    if (primitive.Path.Contains("LineChart"))
                    {
                        if (primitive is Polyline)
                        {
                            (primitive as Polyline).PE.StrokeWidth = DiagramProperties.GetStrokeWidth();
                        }
                    }
                }
            }
        }
    }
}
