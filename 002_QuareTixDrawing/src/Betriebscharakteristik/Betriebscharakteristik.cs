/*
 * Bins pairs of duration and temperature series into per-degree totals and shows them as stacked
 * bars over a temperature X axis. The constructor wires the title, both Y axes, the X axis, the
 * legend and the drawing area to one shared properties object. SetDaten takes the overall
 * temperature range of all inputs and stores it on that object. It then sums each input's
 * durations into one bin per whole degree and registers the resulting series with the left Y axis
 * and the legend. GetTemperature and XAchseLabel pass through to the X axis.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.Diagrams;
using QuareTix.Drawing.DiagramBuilder;

namespace QuareTix.Drawing.Betriebscharakteristik
{
    public class Betriebscharakteristik : AbstractDiagramBuilder
    {
        /// <summary>
        /// All entities get the same properties object, so the temperature range that SetDaten
        /// writes there is seen by all of them. The drawing area holds references to both Y axes
        /// and the X axis.
        /// </summary>
        public Betriebscharakteristik(
            List<System.Drawing.Color> dotColors,
            List<System.Drawing.Color> lineColors,
            List<System.Drawing.Color> barColors)
        {
            _properties = new BetriebscharakteristikProperties(dotColors, lineColors, barColors);
            _header = new Title(this._properties);
            _xAchse = new XAchse(_properties);
            _yAchseLinks = new YAchse(_properties, YAchseLocation.Left);
            _yAchseRechts = new YAchse(_properties, YAchseLocation.Right);
            _legende = new Legende(_properties);
            _zeichenflaeche = new Zeichenflaeche(_properties)
            {
                YAchseLinks = this._yAchseLinks,
                YAchseRechts = this._yAchseRechts,
                XAchse = this._xAchse,
                GraphType = DiagramBuilder.GraphType.TemperatureDiagram
            };

            _datenreihen = new();
            WithTitel = true;
            WithLegend = true;
        }

        public Color GetColor(int index)
        {
            return _properties.GetPaletteBarColor(index);
        }

        /// <summary>
        /// Maps a screen x coordinate to a temperature through the X axis, whose pixel scale is
        /// only set once its InitDraw has run.
        /// </summary>
        public int GetTemperature(double sx)
        {
            return ((XAchse)_xAchse).GetTemperature(sx);
        }

        /// <summary>
        /// Series can only be supplied as a whole through SetDaten, which builds the binned series
        /// itself.
        /// </summary>
        public override bool AddDatenreihe(string path, Datenreihe daten)
        {
            throw new NotSupportedException();
        }

        public void SetDaten(List<(Datenreihe dauer, Datenreihe temperatur, string path, Color col, string txt)> werte)
        {
            // This local shadows the field and casts it to the derived type, which holds the
            // temperature range.
            BetriebscharakteristikProperties _properties = ((BetriebscharakteristikProperties)this._properties);

            double minSi = werte.Select(x => x.temperatur).Min(d => d.MinSiValue);
            double maxSI = werte.Select(x => x.temperatur).Max(d => d.MaxSiValue);
            // The range is taken in user units and widened to whole degrees with one spare degree
            // on each side; for example, 3.4 and 17.2 give 2 and 19.
            int min = (int)Math.Floor(UnitConvert.ToUserValue(minSi, Quantity.Temperatur)) - 1;
            int max = (int)Math.Ceiling(UnitConvert.ToUserValue(maxSI, Quantity.Temperatur)) + 1;

            // Convert.ToInt32 rounds to the nearest whole number, so the bounds are stored as
            // whole SI values. StartTemperatur is set first because the StopTemperatur setter
            // derives Stop from it.
            _properties.StartTemperatur = Convert.ToInt32(UnitConvert.ToSIvalue(min, Quantity.Temperatur));
            _properties.StopTemperatur = Convert.ToInt32(UnitConvert.ToSIvalue(max, Quantity.Temperatur));

            // Clearing the series, both axes' lists and the chart colours first makes each call
            // replace the earlier series instead of adding to them.
            _datenreihen.Clear();
            ((YAchse)_yAchseLinks).Datenreihen.Clear();
            ((YAchse)_yAchseRechts).Datenreihen.Clear();
            _properties.FreeAllChartColors();
            foreach ((Datenreihe dauer, Datenreihe temperatur, string path, Color col, string txt) in werte)
            {
                Datenreihe neueReihe = new Datenreihe(string.Empty)
                {
                    Aggregation = DatenreiheAggregation.Sum,
                    Quantity = dauer.Quantity
                };

                // The new series gets one slot per whole degree in the range.
                neueReihe.Prepare(1, _properties.AnzahlTemperaturen, 1, 0);

                for (int i = 0; i < 8760; i++)
                {
                    // Pairs where either value is NaN add nothing.
                    if (double.IsNaN(dauer[i]) || double.IsNaN(temperatur[i])) { continue; }
                    // The temperature is rounded and offset by the start; for example, 12.6 with a
                    // start of 10 lands in bin 3, and all durations for the same bin are summed.
                    int index = Convert.ToInt32(temperatur[i]) - _properties.StartTemperatur;
                    // Negative durations count as zero.
                    neueReihe.SiValues[index] += Math.Max(0.0, dauer[i]);
                }

                PlottingReihe pd = new PlottingReihe(neueReihe)
                {
                    Path = path,
                    Marked = false
                };
                pd.Color = this._properties.GetChartColor(pd.DiagramType);

                // The start and stop temperatures span AnzahlTemperaturen values, matching the
                // slot count prepared above.
                pd.PreparePlotting(_properties.StartTemperatur, _properties.StopTemperatur);
                this._datenreihen.Add(path, pd);
                ((YAchse)_yAchseLinks).Datenreihen.Add(pd);
                ((Legende)_legende).AddLabel(pd);

                // Label, colour and diagram type are set by path, so they are set only after the
                // series has been registered under that path.
                this.SetLegendeLabel(path, txt);
                this.SetColorAndDiagramtype(path, col, DiagramType.StackedBar);
            }

            ((Title)_header).SubTitle = string.Empty;
        }

        public string XAchseLabel
        {
            get { return ((XAchse)_xAchse).Label; }
            set { ((XAchse)_xAchse).Label = value; }
        }
    }
}
