/*
 * Holds the time window of the diagram: a start time in seconds, a visible range and a resolution,
 * both given as Intervall values. The stop time and total duration are derived from these each
 * time they are read, and the visible range also sets the step at which the x-axis places
 * tickmarks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using QuareTix.Common;
using QuareTix.Drawing.Diagrams;
using QuareTix.Drawing.SVG;

namespace QuareTix.Drawing.DiagramBuilder
{
    public class DiagramProperties : AbstractDiagramProperties
    {
        public DiagramProperties(
            List<Color> dotColors,
            List<Color> lineColors,
            List<Color> barColors)
            : base(dotColors, lineColors, barColors)
        {
            // Defaults are a start at zero, a one-Jahr range and a Woche resolution.
            Start = 0;
            Anzeigebereich = Intervall.Jahr;
            Aufloesung = Intervall.Woche;
        }

        public Int32 StartTime
        {
            get
            {
                return Start;
            }
            set
            {
                Start = value;
            }
        }

        public Int32 StopTime
        {
            get
            {
                // Reading StopTime also writes the base field Stop, so Stop stays current after
                // any call that reads StopTime or GesamtZeit.
                return this.Stop = StartTime + TimeHelper.TotalSeconds(Anzeigebereich);
            }
        }

        public Int32 GesamtZeit
        {
            get
            {
                // Because StopTime is StartTime plus the range length, this always equals
                // TimeHelper.TotalSeconds(Anzeigebereich).
                return StopTime - StartTime;
            }
        }

        public Intervall Aufloesung { get; set; }

        public Intervall Anzeigebereich { get; set; }

        public Intervall Anzeigeintervall
        {
            get
            {
                return GetAnzeigeintervall(Anzeigebereich);

            }
        }

        private Intervall GetAnzeigeintervall(Intervall anzeigebereich)
        {
            // Jahr gives Monat ticks, Monat and Woche give Tag ticks, and Tag gives Stunde ticks.
            // Any other range throws, so it cannot be drawn.
            switch (anzeigebereich)
            {
                case Intervall.Jahr:
                    return Intervall.Monat;
                case Intervall.Monat:
                case Intervall.Woche:
                    return Intervall.Tag;
                case Intervall.Tag:
                    return Intervall.Stunde;
                default:
                    throw new ArgumentOutOfRangeException("Anzeigebereich: " + anzeigebereich.ToString());
            }
        }
    }
}
