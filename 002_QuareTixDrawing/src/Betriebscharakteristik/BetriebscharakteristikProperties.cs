/*
 * Holds the temperature range of the diagram in whole SI units. The base range starts at 0, and
 * Stop is set to the number of per-degree bins whenever StopTemperatur is assigned. The base range
 * is therefore counted in bin indices rather than temperatures.
 */
using System.Collections.Generic;
using System.Drawing;
using QuareTix.Drawing.Diagrams;

namespace QuareTix.Drawing.Betriebscharakteristik
{
    public class BetriebscharakteristikProperties : AbstractDiagramProperties
    {
        public int StartTemperatur { get; set; }
        private int _stopTemperatur;
        public int StopTemperatur
        {
            get => this._stopTemperatur;
            set
            {
                this._stopTemperatur = value;
                // Stop is derived from the current StartTemperatur, so StartTemperatur must be
                // assigned before StopTemperatur. For example, a start of 2 and a stop of 19 give
                // 18 bins and a Stop of 18.
                this.Stop = this.AnzahlTemperaturen;
            }
        }
        /// <summary>
        /// Counts both ends, so the range 2 to 19 holds 18 temperatures.
        /// </summary>
        public int AnzahlTemperaturen => this.StopTemperatur - this.StartTemperatur + 1;

        public BetriebscharakteristikProperties(List<Color> dotColors,
                                                List<Color> lineColors,
                                                List<Color> barColors)
            : base(dotColors, lineColors, barColors)
        {
            Start = 0;
        }
    }
}
