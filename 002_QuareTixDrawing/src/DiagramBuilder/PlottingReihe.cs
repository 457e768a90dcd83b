/*
 * Fills PlottingValues with one value per plotting slot, either twelve calendar months or equal
 * intervals between Start and Stop, and tracks the smallest and largest value that is not NaN.
 * CalculateUserValue turns each index range of stored values into one slot value. The public
 * PreparePlotting sets Start and Stop, picks the month path or the interval path, and passes the
 * extremes to SetMinMaxValues.
 */
using QuareTix.Common;
using QuareTix.Drawing.Diagrams;
using System.Windows.Forms;

namespace QuareTix.Drawing.DiagramBuilder
{
    public class PlottingReihe : AbstractPlottingReihe
    {
        public PlottingReihe(Datenreihe daten) : base(daten)
        {
        }

        /// <summary>
        /// Months differ in length, so each slot's index range comes from that month's seconds
        /// divided by the write interval. The ranges follow each other without gaps and begin at
        /// index 0, whatever Start and Stop are.
        /// </summary>
        private (double valMin, double valMax) PreparePlottingMonatswerte()
        {
            PlottingValues = new double[12];

            double valMin = double.NaN;
            double valMax = double.NaN;

            int start = 0;
            int stop = 0;

            for (int z = 0; z < PlottingValues.Length; z++)
            {
                // Example: a 31-day month has 2,678,400 seconds; with a write interval of 3600
                // that is 744 values, so the slot covers indices 0 to 743 and the next month
                // starts at 744.
                stop = start + TimeHelper.GetSecondsOfMonth(z) / Daten!.WriteInterval - 1;

                double value = CalculateUserValue(start, stop);
                if (!double.IsNaN(value))
                {
                    PlottingValues[z] = value;

                    // NaN slots are left out of the extremes, so valMin and valMax both stay NaN
                    // when every slot is NaN.
                    if (double.IsNaN(valMax) || PlottingValues[z] > valMax)
                        valMax = PlottingValues[z];
                    if (double.IsNaN(valMin) || PlottingValues[z] < valMin)
                        valMin = PlottingValues[z];
                }
                else
                {
                    PlottingValues[z] = double.NaN;
                }

                start = stop + 1;
            }

            return (valMin, valMax);
        }

        private (double valMin, double valMax) PreparePlotting(Intervall intervall)
        {
            int intervalSeconds = TimeHelper.TotalSeconds(intervall);
            // Integer division drops a trailing partial interval, so only whole intervals between
            // Start and Stop get a slot.
            PlottingValues = new double[(Stop - Start) / intervalSeconds];
            int numOfWerteProIntervall = intervalSeconds / Daten!.WriteInterval;

            // Turns the start time into a value index aligned to whole intervals. Example: daily
            // intervals (86400 s) and a write interval of 3600 give 24 values per slot; Start =
            // 172800 gives indices 48 to 71 for the first slot.
            int start = Start / intervalSeconds * numOfWerteProIntervall;
            int stop = start + numOfWerteProIntervall - 1;

            double valMin = double.NaN;
            double valMax = double.NaN;

            for (int z = 0; z < PlottingValues.Length; z++)
            {
                double value = CalculateUserValue(start, stop);

                if (!double.IsNaN(value))
                {
                    PlottingValues[z] = value;

                    if (double.IsNaN(valMax) || PlottingValues[z] > valMax)
                        valMax = PlottingValues[z];
                    if (double.IsNaN(valMin) || PlottingValues[z] < valMin)
                        valMin = PlottingValues[z];
                }
                else
                {
                    PlottingValues[z] = double.NaN;
                }
                start += numOfWerteProIntervall;
                stop += numOfWerteProIntervall;
            }

            return (valMin, valMax);
        }
        /// <summary>
        /// PreparePlotting übernimmt die Start- und Stop-Zeit, ermittelt die Plotwerte
        /// (als Monatswerte oder im angegebenen Intervall) sowie deren Min- und Max-Wert
        /// und übergibt diese an SetMinMaxValues.
        /// </summary>
        public void PreparePlotting(int startTime, int stopTime, Intervall intervall)
        {
            // Start and Stop must be set before the helpers run, because the interval helper reads
            // them to size and position the slots.
            Start = startTime;
            Stop = stopTime;
            double dVA;
            double dVE;

            if (intervall == Intervall.Monat)
            {
                (dVA, dVE) = PreparePlottingMonatswerte();
            }
            else
            {
                (dVA, dVE) = PreparePlotting(intervall);
            }

            SetMinMaxValues(dVA, dVE);
        }
    }
}
