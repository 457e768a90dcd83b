/*
 * Collects data series for a time diagram, places each one on the left or right y-axis, and sets
 * the visible time window before drawing. The constructor creates every diagram part around one
 * shared DiagramProperties instance, so a start time or interval set here is what the axes and
 * drawing area read later. A caller adds series with AddDatenreihe, sets StartTime and
 * PrepareAnzeigebereich, then calls PrepareDiagram so each series is resampled for the current
 * window and the subtitle matches it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuareTix.Drawing.Diagrams;
using QuareTix.Common;
using System.Linq;

namespace QuareTix.Drawing.DiagramBuilder
{
    public class DiagramBuilder : AbstractDiagramBuilder
    {
        #region Instance

        /// <summary>
        /// Every part gets the same properties object, and the drawing area gets the axis objects
        /// themselves, so their scales and tickmarks are read directly when drawing. WithTitel and
        /// WithLegend are switched on by default.
        /// </summary>
        public DiagramBuilder(
            List<Color> dotColors,
            List<Color> lineColors,
            List<Color> barColors)
        {
            _properties = new DiagramProperties(dotColors, lineColors, barColors);
            _header = new Title(_properties);
            _xAchse = new XAchse(_properties);
            _yAchseLinks = new YAchse(_properties, YAchseLocation.Left);
            _yAchseRechts = new YAchse(_properties, YAchseLocation.Right);
            _legende = new Legende(_properties);
            _zeichenflaeche = new Zeichenflaeche(_properties)
            {
                YAchseLinks = _yAchseLinks,
                YAchseRechts = _yAchseRechts,
                XAchse = _xAchse,
                GraphType = GraphType.TimeDiagram
            };
            _datenreihen = new Dictionary<string, AbstractPlottingReihe>();

            WithTitel = true;
            WithLegend = true;
        }

        /// <summary>
        /// Diagram with the standard palette, one colour per series that fits (8).
        /// </summary>
        public DiagramBuilder()
            : this(StandardFarben(), StandardFarben(), StandardFarben())
        {
        }

        private static List<Color> StandardFarben()
        {
            return new List<Color> { Color.Red, Color.Blue, Color.Green, Color.Orange, Color.Purple, Color.Brown, Color.Gray, Color.DarkCyan };
        }
        #endregion

        // Forms of the calls of the main program: the series keeps its diagram type.
        public Color SetDefaultColor(string path) => SetDefaultColor(path, GetDiagramType(path));

        /// <summary>
        /// The series keeps the diagram type it already has and only its colour changes.
        /// </summary>
        public void SetColor(string path, Color color) => SetColorAndDiagramtype(path, color, GetDiagramType(path));

        public Bitmap GetBitmap(DrawingSize size, double fontSkalierung = 1.0) => GetBitmap(new Size2D(size.CX, size.CY), fontSkalierung);

        public override Boolean AddDatenreihe(String path, Datenreihe daten)
        {
            // The limit of 8 counts the series on both y-axes together, so a ninth series is
            // rejected whichever axis it would go to.
            if (_yAchseLinks.Datenreihen.Count + _yAchseRechts.Datenreihen.Count >= 8)
            {
                throw new ArgumentException("Es können max. " + 8 + " Reihen angezeigt werden.");
            }

            var plottingReihe = new PlottingReihe(daten)
            {
                Path = path,
                Marked = false,
            };

            // Dictionary.Add throws ArgumentException when the path is already present, so each
            // path can be added only once.
            _datenreihen.Add(path, plottingReihe);
            // The left axis is tried first, and the right axis only when the left one rejects the
            // series' quantity. A series that fits neither raises the exception below.
            if (_yAchseLinks.QuantityValid(plottingReihe))
            {
                _yAchseLinks.Datenreihen.Add(plottingReihe);
            }
            else if (_yAchseRechts.QuantityValid(plottingReihe))
            {
                _yAchseRechts.Datenreihen.Add(plottingReihe);
            }
            else
            {
                throw new ArgumentException("Es werden max. zwei Quantities angezeigt.");
            }
            // A legend label is added only after the series has been placed on an axis.
            _legende.AddLabel(plottingReihe);

            return true;
        }

        public Int32 GetTime(Double sx)
        {
            XAchse xAchse = (XAchse)_xAchse;
            return xAchse.GetTime(sx);
        }

        /// <summary>
        /// StartTime is stored in the shared properties, so the x-axis and the resampling in
        /// PrepareDiagram use it too.
        /// </summary>
        public Int32 StartTime
        {
            get
            {
                return ((DiagramProperties)_properties).StartTime;
            }
            set
            {
                // Values below zero or at or above 31536000 are ignored without an error, and the
                // old start time stays.
                if (value < 0 || value >= 31536000)
                {
                    return;
                }

                DiagramProperties m = (DiagramProperties)_properties;

                // The window is moved back so it ends exactly at the limit. With GesamtZeit
                // 1000000 and value 31000000, the sum 32000000 is too large, so StartTime becomes
                // 30536000.
                if (value + m.GesamtZeit > 31536000)
                {
                    m.StartTime = 31536000 - m.GesamtZeit;
                }
                else
                {
                    m.StartTime = value;
                }
            }
        }

        public Intervall Anzeigebereich
        {
            get
            {
                return ((DiagramProperties)_properties).Anzeigebereich;
            }
        }

        public Intervall Aufloesung
        {
            get
            {
                return ((DiagramProperties)_properties).Aufloesung;
            }
        }

        /// <summary>
        /// Range and resolution have to be set together, because StopTime and the tickmark widths
        /// both depend on them.
        /// </summary>
        public void PrepareAnzeigebereich(Intervall anzeigebereich, Intervall aufloesung)
        {
            DiagramProperties m = (DiagramProperties)_properties;
            m.Anzeigebereich = anzeigebereich;
            m.Aufloesung = aufloesung;

            // A larger range can push the end of the window past the limit, so the window then
            // restarts at zero.
            if (m.StopTime > 31536000)
            {
                m.StartTime = 0;
            }
        }

        public void PrepareDiagram()
        {
            DiagramProperties m = (DiagramProperties)_properties;

            // Both axes are resampled over the same window and resolution, so their series line up
            // with the x-axis tickmarks.
            foreach (var p in _yAchseLinks.Datenreihen)
            {
                ((PlottingReihe)p).PreparePlotting(m.StartTime, m.StopTime, m.Aufloesung);
            }
            foreach (var p in _yAchseRechts.Datenreihen)
            {
                ((PlottingReihe)p).PreparePlotting(m.StartTime, m.StopTime, m.Aufloesung);
            }

            String from = TimeHelper.ToString(m.StartTime, "m");
            // One is subtracted so the last second inside the window is used, not the first second
            // after it. When both ends format the same, the subtitle shows a single value.
            String to = TimeHelper.ToString(m.StopTime - 1, "m");
            if (from.Equals(to))
            {
                _header.SubTitle = from;
            }
            else
            {
                _header.SubTitle = from + " - " + to;
            }
        }
    }
}
