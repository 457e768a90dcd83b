/*
 * Converts a per-degree series into user-unit values for plotting and records their smallest and
 * largest values. The public PreparePlotting sets the range first and then runs the private
 * conversion over it.
 */
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.Diagrams;

namespace QuareTix.Drawing.Betriebscharakteristik
{
    public class PlottingReihe : AbstractPlottingReihe
    {
        public PlottingReihe(Datenreihe daten)
            : base(daten)
        {
        }

        /// <summary>
        /// Allocates one value per step from Start to Stop, converts each data value to user units
        /// and keeps NaN as a gap. Minimum and maximum skip NaN and stay NaN if every value is NaN.
        /// </summary>
        private (double, double) PreparePlotting()
        {
            PlottingValues = new double[Stop - Start + 1];
            double maxValue = double.NaN;
            double minValue = double.NaN;
            for (int i = 0; i < this.PlottingValues.Length; i++)
            {
                double value = UnitConvert.ToUserValue(Daten[i], Quantity);
                if (!double.IsNaN(value))
                {
                    PlottingValues[i] = value;

                    if (double.IsNaN(maxValue) || PlottingValues[i] > maxValue)
                    {
                        maxValue = PlottingValues[i];
                    }

                    if (double.IsNaN(minValue) || PlottingValues[i] < minValue)
                    {
                        minValue = PlottingValues[i];
                    }
                }
                else
                {
                    PlottingValues[i] = double.NaN;
                }
            }

            return (minValue, maxValue);
        }

        public void PreparePlotting(int startTemperatur, int stopTemperatur)
        {
            // Start and stop are temperatures here, so the array length equals the number of
            // per-degree bins the data was prepared with.
            this.Start = startTemperatur;
            this.Stop = stopTemperatur;
            (double minValue, double maxValue) = this.PreparePlotting();
            SetMinMaxValues(minValue, maxValue);
        }
    }
}
