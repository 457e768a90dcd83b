/*
 * Holds one simulation output as a yearly total plus weekly and hourly series, with a unit used
 * when hourly values are formatted as text. Empty gives a zeroed 52-week, 8760-hour (365 * 24)
 * value. The + operator adds yearly totals and weekly series element by element. Hourly values are
 * read through a bounds-checked lookup before unit conversion.
 */
using QuareTix.Common.UnitConversion;
using System;
using System.Globalization;
using System.Linq;

namespace QuareTix.GeoTSol.Models
{
    public class OutputValue
    {
        private double _yearlyValue;
        public double YearlyValue
        {
            get { return _yearlyValue; }
            set { _yearlyValue = value; }
        }

        private double[] _weeklyValues;
        public double[] WeeklyValues
        {
            get { return _weeklyValues; }
            set { _weeklyValues = value; }
        }

        private double[] _hourlyValues;
        public double[] HourlyValues
		{
            get { return _hourlyValues; }
            set { _hourlyValues = value; }
        }

        private Unit _tsolUnit;
        public Unit TSolUnit
        {
            get { return _tsolUnit; }
            set { _tsolUnit = value; }
        }

        /// <summary>
        /// True only when the yearly total is exactly 0.0. The int 0 converts to double, so
        /// Equals(double) is used, and weekly or hourly data are never looked at.
        /// </summary>
        public bool IsEmpty
		{
            get { return YearlyValue.Equals(0); }
		}

        public static OutputValue Empty
		{
			get
			{
                return new OutputValue
                {
                    YearlyValue = 0,
					WeeklyValues = new double[52],
					HourlyValues = new double[365 * 24]
				};
            }
		}

        /// <summary>
        /// Zip pairs weeks by index and stops at the shorter array, so 52 and 50 weeks give 50
        /// sums. Both operands and their WeeklyValues must be non-null.
        /// </summary>
        public static OutputValue operator+(OutputValue left, OutputValue right)
        {
            return new OutputValue
            {
                YearlyValue = left.YearlyValue + right.YearlyValue,
                WeeklyValues = left.WeeklyValues.Zip(right.WeeklyValues, (l, r) => l + r).ToArray()
            };
        }

        /// <summary>
        /// Turns off the static WithGroupSeparator setting for the call, so the value is formatted
        /// without grouping, with ten significant places and the invariant culture. The previous
        /// setting is then restored for other callers.
        /// </summary>
        public string ToTSolHourlyValue(int i)
		{
			var withSeparator = UnitConvert.WithGroupSeparator;
			UnitConvert.WithGroupSeparator = false;

			var val = UnitConvert.ToUserValueWithSignificantPlaces(gib_stundenwert(i), TSolUnit, 10, CultureInfo.InvariantCulture);
			
			UnitConvert.WithGroupSeparator = withSeparator;

			return val;
		}
		/// <summary>
		/// Returns 0 instead of throwing for a null series or an index outside it, e.g. index 8760
		/// on an Empty value.
		/// </summary>
		private double gib_stundenwert(int i)
		{
			if (HourlyValues is null) 
				return 0;
			else if (i < 0 || i >= HourlyValues.Length) 
				return 0;
			else 
				return HourlyValues[i];
		}
    }
}
