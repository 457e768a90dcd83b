/*
 * Holds chart defaults shared by all charts. SetSize stores the size, the scaling and a scaled
 * font, and the Create*Template methods build UltraChart instances from them, so SetSize must run
 * before any template is created. OnDrawLegend takes chart draw-item event arguments and adjusts
 * legend primitives. It relies on two static fields that RenderChart resets before rendering a
 * chart into a bitmap. MonthLabelRenderer turns axis dates into localized month names.
 */
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace QuareTix.GeoTSol
{
    public static class DiagramProperties
    {
        /// <summary>
        /// The default size of a chart.
        /// </summary>
        public static Size Size { get; private set; }

        /// <summary>
        /// The default font of a chart.
        /// </summary>
        public static Font Font { get; private set; }

        /// <summary>
        /// The additional scaling factor that shall be applied to most elements in a chart
        /// due to possibly higher resolution setting in RenderingView.
        /// </summary>
        public static double Scaling { get; private set; }

        /// <summary>
        /// Sets the default size of a chart and its corresponding font.
        /// </summary>
        public static void SetSize(Size size, double factor)
        {
            Size = size;
            Scaling = factor;
            // The font size is truncated to whole points: factor 1.5 gives 13.5, so 13 pt.
            Font = new Font("Arial", (int)(9.0 * factor), FontStyle.Regular, GraphicsUnit.Point);
        }

        /// <summary>
        /// Gets the strokewidth.
        /// </summary>
        public static int GetStrokeWidth()
        {
            // Scales 5 by Scaling, caps the result at 3 and truncates it: Scaling 1 gives 3, 0.5
            // gives 2 and 0.1 gives 0.
            return (int)Math.Min(3.0, 5.0 * Scaling);
        }

        /// <summary>
        /// The percentage of the month as tickmark with the given data of a week.
        /// </summary>
        public const double TickmarkPercentageMonthForWeekData = 8.695652173913043;

        // We currently need to shift legend as there is an issue with side legend in Infragistics.
        const double _legendOffset = 40;

        /// <summary>
        /// True while draw calls belong to the matched legend; it keeps its value for later
        /// primitives whose path lacks ChartLegend.
        /// </summary>
        static bool _isLegend = false;

        /// <summary>
        /// Counts legend polylines to pick their line style; RenderChart starts it at 1.
        /// </summary>
        static int _legendLineIndex = 0;

        public static void OnDrawLegend(Object sender, ChartDrawItemEventArgs e)
        {
            // Only a primitive whose path contains ChartLegend updates the flag. The flag turns on
            // only if that lowercased path also contains the substring tested here.
            if (String.IsNullOrEmpty(e.Primitive.Path) == false &&
                e.Primitive.Path.IndexOf("ChartLegend") != -1)
            {
                _isLegend = e.Primitive.Path.ToLower().IndexOf("ariane") != -1;
            }

            if (_isLegend == false)
            {
                return;
            }


            // Text and the third polyline point are shifted right by 40 per 1000 pixels of chart
            // width, in integer math: width 800 gives 32 and width 500 gives 20.
            if (e.Primitive is Text)
            {
                ((e.Primitive as Text).bounds).X += (int)_legendOffset * Size.Width / 1000;
            }
            if (e.Primitive is Polyline)
            {
                Polyline poly = (e.Primitive as Polyline);
                // Needs a polyline with at least three points; the stroke also gets the scaled
                // width.
                poly.points[2].point.X += (int)_legendOffset * Size.Width / 1000;
                poly.PE.StrokeWidth = GetStrokeWidth();

                // Because of the reset to 1, the first legend line is dashed, the second dotted
                // and the third solid; later lines keep their style.
                switch (_legendLineIndex)
                {
                    case 1:
                        poly.lineStyle.DrawStyle = LineDrawStyle.Dash;
                        break;
                    case 2:
                        poly.lineStyle.DrawStyle = LineDrawStyle.Dot;
                        break;
                    case 3:
                        poly.lineStyle.DrawStyle = LineDrawStyle.Solid;
                        break;
                }

                _legendLineIndex++;
            }
        }

        internal static Bitmap RenderChart(UltraChart c)
        {
            // The bitmap matches the chart's current pixel size.
            Bitmap bitmap = new Bitmap(c.Width, c.Height);
            Graphics graphics = Graphics.FromImage(bitmap);

            // Resets the shared legend state so every render starts its line styles at Dash.
            _legendLineIndex = 1;
            _isLegend = false;

            c.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAliasGridFit;
            c.SmoothingMode = SmoothingMode.HighQuality;

            // Draws the chart through the bitmap's Graphics and returns the filled bitmap.
            c.RenderPdfFriendlyGraphics(graphics);
            return bitmap;
        }

        public static UltraChart CreateTemplate()
        {
            UltraChart template = new UltraChart
            {
                Size = Size,
                Font = Font,
                BackColor = Color.White
            };
            template.Border.Thickness = 0;

            // Every axis, title and legend text uses the Font stored by SetSize.
            template.Axis.X.Labels.Font = Font;
            template.Axis.Y.Labels.Font = Font;
            template.Axis.X2.Labels.Font = Font;
            template.Axis.Y2.Labels.Font = Font;

            template.TitleBottom.Font = Font;
            template.TitleLeft.Font = Font;
            template.TitleTop.Font = Font;
            template.TitleRight.Font = Font;
            template.Legend.Font = Font;

            template.Legend.Location = LegendLocation.Top;
            template.Legend.DataAssociation = Infragistics.UltraChart.Shared.Styles.ChartTypeData.LineChart;
            template.Legend.BorderThickness = 0;
            // Legend margins scale with chart width: width 800 gives a left margin of 80 and a top
            // margin of 24.
            template.Legend.Margins.Left = 100 * Size.Width / 1000;
            template.Legend.Margins.Top = 30 * Size.Width / 1000;
            template.Legend.Margins.Right = 000 / 1000;
            template.Legend.AlphaLevel = 0;
            // In case of many items, the side legend is better to see.
            template.Legend.SpanPercentage = 23;
            // The legend is hidden by default; CreateBarChartTemplate turns it on.
            template.Legend.Visible = false;

            template.ColorModel.ModelStyle = ColorModels.CustomPalette;
            // Series colours come from this palette of ten colours.
            template.ColorModel.CustomPalette = new Color[] { Color.DarkBlue, Color.Green, Color.Red, Color.GreenYellow, Color.DodgerBlue, Color.Orange, Color.DarkViolet, Color.Turquoise, Color.Brown, Color.LightSeaGreen };

            return template;
        }

        public static UltraChart CreateScatterLineChartTemplate()
        {
            UltraChart c = CreateTemplate();
            c.ChartType = ChartType.ScatterLineChart;
            return c;
        }

        public static UltraChart CreateLineChartTemplate()
        {
            UltraChart template = CreateTemplate();

            template.ChartType = ChartType.LineChart;
            // Null values are left out instead of being plotted.
            template.LineChart.NullHandling = NullHandling.DontPlot;

            return template;
        }

        public static UltraChart CreateColumnChartTemplate()
        {
            UltraChart template = CreateTemplate();

            template.ChartType = ChartType.ColumnChart;

            return template;
        }

        internal static UltraChart CreateBarChartTemplate()
        {
            UltraChart c = CreateTemplate();
            c.ChartType = ChartType.BarChart;
            // Replaces the palette with a skin of three fills at opacity 128 out of 255, in the
            // order they are added.
            c.ColorModel.ModelStyle = ColorModels.CustomSkin;
            PaintElement p = new PaintElement(Color.YellowGreen);
            p.FillOpacity = 128;
            c.ColorModel.Skin.PEs.Add(p);

            p = new PaintElement(Color.DarkBlue);
            p.FillOpacity = 128;
            c.ColorModel.Skin.PEs.Add(p);

            p = new PaintElement(Color.Green);
            p.FillOpacity = 128;
            c.ColorModel.Skin.PEs.Add(p);

            c.Legend.Visible = true;
            return c;
        }
    }

    public class MonthLabelRenderer : Infragistics.UltraChart.Resources.IRenderLabel
    {
        /// <summary>
        /// This field is public and static, so changing it affects every renderer; only dates in
        /// this year get a label.
        /// </summary>
        public static int FixedDataYear = 2000;
        private readonly string[] MonthNames;

        public MonthLabelRenderer()
        {
            MonthNames = new string[] {
                Deklarationen.Properties.Resources.RS_MonatJan,
                Deklarationen.Properties.Resources.RS_MonatFeb,
                Deklarationen.Properties.Resources.RS_MonatMrz,
                Deklarationen.Properties.Resources.RS_MonatApr,
                Deklarationen.Properties.Resources.RS_MonatMai,
                Deklarationen.Properties.Resources.RS_MonatJun,
                Deklarationen.Properties.Resources.RS_MonatJul,
                Deklarationen.Properties.Resources.RS_MonatAug,
                Deklarationen.Properties.Resources.RS_MonatSep,
                Deklarationen.Properties.Resources.RS_MonatOkt,
                Deklarationen.Properties.Resources.RS_MonatNov,
                Deklarationen.Properties.Resources.RS_MonatDez
            };
        }

        #region IRenderLabel Members

        public string ToString(System.Collections.Hashtable context)
        {
            // The context value under this key must be a DateTime, or the cast throws.
            DateTime time = (DateTime)context["Nc0cUke29O"];
            // Example: a March date in year 2000 returns the RS_MonatMrz text, because Month − 1
            // maps months 1..12 to indices 0..11; any date in another year returns an empty
            // string.
            if (time.Year != FixedDataYear)
            {
                return String.Empty;
            }
            return MonthNames[time.Month - 1];
        }

        #endregion IRenderLabel Members
    }
}
