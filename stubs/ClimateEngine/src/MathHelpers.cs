// Stand-in for the number formatting and unit conversion helpers of the climate engine
// (ClimateModel.MathHelpers, mn7_output.mn_output_calc) that the output writers call.
using System;
using System.Globalization;
using System.Text;

namespace ClimateModel
{
    public class MathHelpers
    {
        /// <summary>Right-aligns the text in a field of the given width (longer text stays whole).</summary>
        public static string LnTrm(string text, int width)
        {
            return (text ?? "").PadLeft(width);
        }

        public static string LnTrm(double value, int width)
        {
            return LnTrm(Math.Round(value).ToString(CultureInfo.InvariantCulture), width);
        }

        /// <summary>Left-aligns the text in a field of the given width.</summary>
        public static string LnTrmLeft(string text, int width)
        {
            return (text ?? "").PadRight(width);
        }

        /// <summary>A rounded whole number, zero-padded to the width, as the fixed TMY2 columns hold them.</summary>
        public static string Tmy2Format(double value, int width)
        {
            var rounded = (long) Math.Round(value, MidpointRounding.AwayFromZero);
            var digits = Math.Abs(rounded).ToString(CultureInfo.InvariantCulture).PadLeft(rounded < 0 ? width - 1 : width, '0');
            return rounded < 0 ? "-" + digits : digits;
        }

        /// <summary>
        /// Monthly radiation (mean irradiance in W/m²) in the unit of the index: 0 W/m², 1 kWh/m²
        /// per day, 2 MJ/m², 3 kJ/m² per day, 4 kWh/m²; month 12 is the year.
        /// </summary>
        public static string UniGX(float value, int month, int unitIndex, int days)
        {
            switch (unitIndex)
            {
                case 1: return (value * 24f / 1000f).ToString("0.00", CultureInfo.InvariantCulture);
                case 2: return (value * days * 24f * 0.0036f).ToString("0.0", CultureInfo.InvariantCulture);
                case 3: return (value * 24f * 3.6f).ToString("0", CultureInfo.InvariantCulture);
                case 4: return (value * days * 24f / 1000f).ToString("0", CultureInfo.InvariantCulture);
                default: return value.ToString("0", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Temperature in °C in the unit of the index: 0 °C, 1 K, 2 °F.</summary>
        public static string UniTX(float value, int unitIndex)
        {
            switch (unitIndex)
            {
                case 1: return (value + 273.15f).ToString("0.0", CultureInfo.InvariantCulture);
                case 2: return (value * 9f / 5f + 32f).ToString("0.0", CultureInfo.InvariantCulture);
                default: return value.ToString("0.0", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Wind speed in m/s in the unit of the index: 0 m/s, 1 km/h, 2 mph, 3 kn.</summary>
        public static string UniFX(float value, int unitIndex)
        {
            switch (unitIndex)
            {
                case 1: return (value * 3.6f).ToString("0.0", CultureInfo.InvariantCulture);
                case 2: return (value * 2.23694f).ToString("0.0", CultureInfo.InvariantCulture);
                case 3: return Unitkn(value).ToString("0.0", CultureInfo.InvariantCulture);
                default: return value.ToString("0.0", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Monthly sum in kWh/m² of a mean irradiance in W/m².</summary>
        public static float UnitkWh(float value, object month, int days)
        {
            return value * days * 24f / 1000f;
        }

        /// <summary>Monthly sum in Wh/m² of a mean irradiance in W/m².</summary>
        public static float UnitWh(float value, object month, int days)
        {
            return value * days * 24f;
        }

        /// <summary>Daily sum in MJ/m² of a mean irradiance in W/m².</summary>
        public static float UnitMJm2m1(float value, object month, int days)
        {
            return value * 24f * 0.0036f;
        }

        /// <summary>Knots of a speed in m/s.</summary>
        public static float Unitkn(float value)
        {
            return value * 1.943844f;
        }

        /// <summary>Accented letters to their plain letter; other characters outside ASCII dropped.</summary>
        public static string clear_specialsigns(string text)
        {
            var decomposed = (text ?? "").Normalize(NormalizationForm.FormD);
            var result = new StringBuilder();
            foreach (var c in decomposed)
            {
                if (c < 128)
                    result.Append(c);
            }
            return result.ToString();
        }
    }
}

namespace mn7_output
{
    public static class mn_output_calc
    {
        private static readonly int[] Days = {31, 28, 31, 30, 31, 30, 31, 31, 30, 31, 30, 31};

        /// <summary>Days of the month 0..11 of the calculated year; month 12 is the whole year.</summary>
        public static int DaysPM(object month)
        {
            var m = Convert.ToInt32(month);
            var leap = DateTime.IsLeapYear(ClimateModel.globaldefinitions.yearx > 0 ? ClimateModel.globaldefinitions.yearx : 2005);
            if (m >= 12)
                return leap ? 366 : 365;
            return Days[m] + (m == 1 && leap ? 1 : 0);
        }

        /// <summary>The value with the given decimals, point as separator.</summary>
        public static string KoTrm(double value, int decimals)
        {
            return value.ToString("F" + decimals, CultureInfo.InvariantCulture);
        }
    }
}
