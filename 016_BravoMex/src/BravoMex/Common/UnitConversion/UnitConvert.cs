namespace QuareTix.Common.UnitConversion
{
    using System;
    using System.Globalization;

    using QuareTix.Common.UnitConversion.Internal;

    /// <summary>
    /// This is global static state: Repository, CurrentSystem and the two flags are shared by every
    /// thread and every caller.
    /// </summary>
    public static class UnitConvert
    {
        /// <summary>
        /// Gets or sets the repository.
        /// </summary>
        /// <value>
        /// The repository.
        /// </value>
        public static IUnitConverterRepository Repository { get; set; }

        /// <summary>
        /// Gets or sets the system.
        /// </summary>
        /// <value>
        /// The system.
        /// </value>
        public static UnitSystem CurrentSystem { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [with group separator].
        /// </summary>
        /// <value>
        /// <c>true</c> if [with group separator]; otherwise, <c>false</c>.
        /// </value>
        public static bool WithGroupSeparator { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether [with automatic unit].
        /// </summary>
        /// <value>
        /// <c>true</c> if [with automatic unit]; otherwise, <c>false</c>.
        /// </value>
        public static bool WithAutomaticUnit { get; set; }

        /// <summary>
        /// Initializes static members of the <see cref="UnitConvert"/> class.
        /// </summary>
        static UnitConvert()
        {
            // By default, output is grouped and automatic unit selection is off. Both are
            // process-wide and affect every caller.
            WithGroupSeparator = true;
            WithAutomaticUnit = false;
            // The repository built from the static units and the GeoTSOL system serve every
            // overload that takes a Quantity from the first call on.
            Repository = new StandardUnitRepository();
            CurrentSystem = UnitSystem.GeoTSOL;
        }

        /// <summary>
        /// Converts to sivalue.
        /// </summary>
        /// <param name="userValue">The user value.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <returns>A double</returns>
        public static double ToSIvalue(this double userValue, Unit userUnit)
        {
            // SI value is userValue * Factor + Offset; ToUserValue inverts it. With Factor 2 and
            // Offset 3, a user value of 5 gives 13, and 13 converts back to 5.
            return userValue * userUnit.Factor + userUnit.Offset;
        }

        /// <summary>
        /// Converts to sivalue.
        /// </summary>
        /// <param name="userValue">The user value.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A double</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static double ToSIvalue(string userValue, Unit userUnit, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                // A null provider means the current culture is used for both parsing and
                // formatting.
                provider = CultureInfo.CurrentCulture;
            }

            double tempValue;
            // NumberStyles.Any accepts group separators, currency symbols, exponents and
            // parentheses in the provider's format. Text that cannot be parsed throws
            // ArgumentException instead of returning 0.
            if (!double.TryParse(userValue, NumberStyles.Any, provider, out tempValue))
            {
                throw new ArgumentException(string.Format("{0} is not a valid number.", userValue));
            }

            return ToSIvalue(tempValue, userUnit);
        }

        /// <summary>
        /// Converts to sivalue.
        /// </summary>
        /// <param name="userValue">The user value.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <returns>A double</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public static double ToSIvalue(double userValue, string userUnit)
        {
            // A name the repository cannot resolve to a unit raises ArgumentOutOfRangeException.
            Unit tempUnit = Repository.GetUnit(userUnit);

            if (tempUnit == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("Unit \"{0}\" not found.", userUnit));
            }

            return ToSIvalue(userValue, tempUnit);
        }

        /// <summary>
        /// Converts to sivalue.
        /// </summary>
        /// <param name="userValue">The user value.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A double</returns>
        /// <exception cref="System.ArgumentOutOfRangeException"></exception>
        public static double ToSIvalue(string userValue, string userUnit, IFormatProvider provider = null)
        {
            Unit tempUnit = Repository.GetUnit(userUnit);

            if (tempUnit == null)
            {
                throw new ArgumentOutOfRangeException(string.Format("Unit \"{0}\" not found.", userUnit));
            }

            return ToSIvalue(userValue, tempUnit, provider);
        }

        /// <summary>
        /// Converts a value in the standard unit of the quantity to SI.
        /// </summary>
        public static double ToSIvalue(double userValue, Quantity quantity)
        {
            return ToSIvalue(userValue, GetStandardUnit(quantity));
        }

        /// <summary>
        /// Gets the text shown for a unit.
        /// </summary>
        public static string GetUnitString(Unit unit)
        {
            return unit.Symbol;
        }

        /// <summary>
        /// Converts to uservalue.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <returns>A double</returns>
        public static double ToUserValue(double SIvalue, Unit userUnit)
        {
            // This inverts ToSIvalue by removing the offset before dividing. A Factor of zero
            // gives an infinite or NaN result instead of throwing.
            return (SIvalue - userUnit.Offset) / userUnit.Factor;
        }

        /// <summary>
        /// Converts to uservalue.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A double</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static double ToUserValue(string SIvalue, Unit userUnit, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            double tempValue;
            if (!double.TryParse(SIvalue, NumberStyles.Any, provider, out tempValue))
            {
                throw new ArgumentException(string.Format("{0} is not a valid number.", SIvalue));
            }

            return ToUserValue(tempValue, userUnit);
        }

        /// <summary>
        /// Gets the standard unit.
        /// </summary>
        /// <param name="quantity">The quantity.</param>
        /// <returns>A Unit.</returns>
        public static Unit GetStandardUnit(Quantity quantity)
        {
            return Repository.GetStandardUnit(CurrentSystem.ID, quantity.ID);
        }

        /// <summary>
        /// Converts to uservalue.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <returns>A double.</returns>
        public static double ToUserValue(double SIvalue, Quantity quantity)
        {
            // When automatic unit selection is enabled, every overload that takes a Quantity
            // throws here, before any conversion is done.
            if (WithAutomaticUnit)
            {
                throw new NotImplementedException();
            }

            return ToUserValue(SIvalue, GetStandardUnit(quantity));
        }

        /// <summary>
        /// Converts to uservalue.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A double.</returns>
        /// <exception cref="System.ArgumentException">
        /// </exception>
        public static double ToUserValue(string SIvalue, Quantity quantity, IFormatProvider provider = null)
        {
            if (WithAutomaticUnit)
            {
                throw new NotImplementedException();
            }

            return ToUserValue(SIvalue, Repository.GetStandardUnit(CurrentSystem.ID, quantity.ID), provider);
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        public static string ToUserValueWithDecimalPlaces(double SIvalue, Unit userUnit, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            // The value is formatted in fixed-point notation with exactly `places` digits after
            // the decimal point. The same provider is then used for grouping, so the separators
            // match.
            string tempString = ToUserValue(SIvalue, userUnit).ToString(string.Format("f{0}", places), provider);

            if (!WithGroupSeparator)
            {
                return tempString;
            }

            return InsertGroupSeparator(tempString, provider);
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToUserValueWithDecimalPlaces(string SIvalue, Unit userUnit, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            double tempValue;
            if (!double.TryParse(SIvalue, NumberStyles.Any, provider, out tempValue))
            {
                throw new ArgumentException(string.Format("{0} is not a valid number.", SIvalue));
            }

            // The provider that was resolved here is passed on, so parsing and formatting use the
            // same culture.
            return ToUserValueWithDecimalPlaces(tempValue, userUnit, places, provider);
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        public static string ToUserValueWithDecimalPlaces(double SIvalue, Quantity quantity, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            string tempString = ToUserValue(SIvalue, quantity).ToString(string.Format("f{0}", places), provider);

            if (!WithGroupSeparator)
            {
                return tempString;
            }

            return InsertGroupSeparator(tempString, provider);
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToUserValueWithDecimalPlaces(string SIvalue, Quantity quantity, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            double tempValue;
            if (!double.TryParse(SIvalue, NumberStyles.Any, provider, out tempValue))
            {
                throw new ArgumentException(string.Format("{0} is not a valid number.", SIvalue));
            }

            return ToUserValueWithDecimalPlaces(tempValue, quantity, places, provider);
        }

        /// <summary>
        /// Converts to uservaluewithsignificantplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="places">The significantPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        public static string ToUserValueWithSignificantPlaces(double SIvalue, Unit userUnit, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            string tempString = SignificantPlaces(ToUserValue(SIvalue, userUnit), places, provider);

            if (!WithGroupSeparator)
            {
                return tempString;
            }

            return InsertGroupSeparator(tempString, provider);
        }

        /// <summary>
        /// Converts to uservaluewithsignificantplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToUserValueWithSignificantPlaces(string SIvalue, Unit userUnit, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            double tempValue;
            if (!double.TryParse(SIvalue, NumberStyles.Any, provider, out tempValue))
            {
                throw new ArgumentException(string.Format("{0} is not a valid number.", SIvalue));
            }

            return ToUserValueWithSignificantPlaces(tempValue, userUnit, places, provider);
        }

        /// <summary>
        /// Converts to uservaluewithsignificantplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        public static string ToUserValueWithSignificantPlaces(double SIvalue, Quantity quantity, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            string tempString = SignificantPlaces(ToUserValue(SIvalue, quantity), places, provider);

            if (!WithGroupSeparator)
            {
                return tempString;
            }

            return InsertGroupSeparator(tempString, provider);
        }

        /// <summary>
        /// Converts to uservaluewithsignificantplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="places">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        /// <exception cref="System.ArgumentException"></exception>
        public static string ToUserValueWithSignificantPlaces(string SIvalue, Quantity quantity, int places, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            double tempValue;
            if (!double.TryParse(SIvalue, NumberStyles.Any, provider, out tempValue))
            {
                throw new ArgumentException(string.Format("{0} is not a valid number.", SIvalue));
            }

            return ToUserValueWithSignificantPlaces(tempValue, quantity, places, provider);
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="stellen">The decimalPlaces.</param>
        /// <param name="userValue">The user value.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="System.NotImplementedException"></exception>
        public static void ToUserValueAndUnitWithDecimalPlaces(double SIvalue, Quantity quantity, int stellen, out string userValue, out string userUnit, IFormatProvider provider = null)
        {
            if (WithAutomaticUnit)
            {
                throw new NotImplementedException();
            }

            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            userValue = ToUserValue(SIvalue, quantity).ToString(string.Format("f{0}", stellen), provider);
            // The unit symbol comes from the standard unit of CurrentSystem for the quantity. This
            // is the same unit ToUserValue converted the value into.
            userUnit = Repository.GetStandardUnit(CurrentSystem.ID, quantity.ID).Symbol;

            // Grouping is applied to the number only, before the unit symbol is returned
            // separately.
            userValue = WithGroupSeparator ? InsertGroupSeparator(userValue, provider) : userValue;
        }

        /// <summary>
        /// Converts to uservalueandunitwithsignificantplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="stellen">The decimalPlaces.</param>
        /// <param name="userValue">The user value.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="NotImplementedException"></exception>
        public static void ToUserValueAndUnitWithSignificantPlaces(double SIvalue, Quantity quantity, int stellen, out string userValue, out string userUnit, IFormatProvider provider = null)
        {
            if (WithAutomaticUnit)
            {
                throw new NotImplementedException();
            }

            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            userValue = SignificantPlaces(ToUserValue(SIvalue, quantity), stellen, provider);
            userUnit = Repository.GetStandardUnit(CurrentSystem.ID, quantity.ID).Symbol;

            userValue = WithGroupSeparator ? InsertGroupSeparator(userValue, provider) : userValue;
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="userUnit">The user unit.</param>
        /// <param name="stellen">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        public static string ToUserValueAndUnitWithDecimalPlaces(double SIvalue, Unit userUnit, int stellen, IFormatProvider provider = null)
        {
            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            string tempString = ToUserValue(SIvalue, userUnit).ToString(string.Format("f{0}", stellen), provider);

            tempString = WithGroupSeparator ? InsertGroupSeparator(tempString, provider) : tempString;

            // The symbol is appended after a single space, once grouping has been done, so the
            // symbol's characters are never grouped.
            return tempString + " " + userUnit.Symbol;
        }

        /// <summary>
        /// Converts to uservalueandunitwithdecimalplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="stellen">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        /// <exception cref="NotImplementedException"></exception>
        public static string ToUserValueAndUnitWithDecimalPlaces(double SIvalue, Quantity quantity, int stellen, IFormatProvider provider = null)
        {
            if (WithAutomaticUnit)
            {
                throw new NotImplementedException();
            }

            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            string tempValue = ToUserValue(SIvalue, quantity).ToString(string.Format("f{0}", stellen), provider);
            string tempUnit = Repository.GetStandardUnit(CurrentSystem.ID, quantity.ID).Symbol;

            tempValue = WithGroupSeparator ? InsertGroupSeparator(tempValue, provider) : tempValue;

            return tempValue + " " + tempUnit;
        }

        /// <summary>
        /// Converts to uservalueandunitwithsignificantplaces.
        /// </summary>
        /// <param name="SIvalue">The s ivalue.</param>
        /// <param name="quantity">The groessen.</param>
        /// <param name="stellen">The decimalPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <exception cref="NotImplementedException"></exception>
        public static string ToUserValueAndUnitWithSignificantPlaces(double SIvalue, Quantity quantity, int stellen, IFormatProvider provider = null)
        {
            if (WithAutomaticUnit)
            {
                throw new NotImplementedException();
            }

            if (provider == null)
            {
                provider = CultureInfo.CurrentCulture;
            }

            string tempValue = SignificantPlaces(ToUserValue(SIvalue, quantity), stellen, provider);
            string tempUnit = Repository.GetStandardUnit(CurrentSystem.ID, quantity.ID).Symbol;

            tempValue = WithGroupSeparator ? InsertGroupSeparator(tempValue, provider) : tempValue;

            return tempValue + " " + tempUnit;
        }

        /// <summary>
        /// Fmts the specified value.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="significantPlaces">The significantPlaces.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string.</returns>
        private static string SignificantPlaces(double value, int significantPlaces, IFormatProvider provider)
        {
            string signPlaces = "0.";
            // Zero takes a separate path because the logarithm below is undefined for it.
            if (value == 0)
            {
                signPlaces += new string('0', significantPlaces - 1);
                return value.ToString(signPlaces, provider);
            }

            // This counts the digits before the decimal point as floor(log10|v|) + 1. For 1234.5
            // that is 3 + 1 = 4. For 0.05 it is -2 + 1 = -1, so the number of places after the
            // point grows to significantPlaces + 1. Zero returns earlier because log10(0) is
            // negative infinity.
            int numberOfBeforeCommaPlaces = (int)Math.Round(Math.Floor(Math.Log10(Math.Abs(value))) + 1);

            int places = significantPlaces - numberOfBeforeCommaPlaces;

            if (places < 0)
            {
                // When the value has more integer digits than significant places, the surplus
                // digits are rounded away here. For 1234.5 with 3 places, -places is 1, so the
                // result is Math.Round(123.45) * 10 = 1230. Math.Round rounds midpoints to even,
                // so 1225 becomes 1220 and 1235 becomes 1240.
                value = Math.Round(value / PowerOfTen(-places)) * PowerOfTen(-places);
                signPlaces += "0";
            }
            else
            {
                signPlaces += new string('0', places);
            }

            return value.ToString(signPlaces, provider);
        }

        /// <summary>
        /// Calculates ten raised to the specified exponent.
        /// </summary>
        /// <param name="exponent">The exponent.</param>
        /// <returns>A double.</returns>
        private static double PowerOfTen(int exponent)
        {
            // The exponent is negated so the loop always counts upward. A negative input returns
            // the reciprocal, so -2 gives 1 / 100.
            bool negative = false;
            if (exponent < 0)
            {
                negative = true;
                exponent *= -1;
            }

            double result = 1;
            // The value is built by repeated multiplication by 10. Inside this class the method is
            // only called with -places, which is positive when it is reached.
            while (exponent-- > 0)
            {
                result *= 10;
            }

            if (negative)
            {
                return 1 / result;
            }

            return result;
        }

        /// <summary>
        /// Inserts the group separator.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <param name="provider">The provider.</param>
        /// <returns>A string</returns>
        private static string InsertGroupSeparator(string value, IFormatProvider provider)
        {
            string toInsert = value.Trim();

            bool negative = false;
            string decimalSep, groupSep;

            // Only a CultureInfo provider supplies its own separators. Any other IFormatProvider
            // falls back to the current culture, which can differ from the culture used to format
            // the number.
            if (provider is CultureInfo)
            {
                decimalSep = ((CultureInfo)provider).NumberFormat.NumberDecimalSeparator;
                groupSep = ((CultureInfo)provider).NumberFormat.NumberGroupSeparator;
            }
            else
            {
                decimalSep = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                groupSep = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
            }

            // The string is indexed without a length check, so an empty or all-whitespace value
            // throws IndexOutOfRangeException. The sign is removed before the digits are counted,
            // so the minus sign never counts as a digit.
            if (toInsert[0] == '-')
            {
                negative = true;
                toInsert = toInsert.Substring(1);
            }

            int startPos;
            // Grouping starts three characters to the left of the decimal separator. Without a
            // separator it starts three characters from the end.
            int i = toInsert.IndexOf(decimalSep);
            if (i >= 0)
            {
                startPos = i - 3;
            }
            else
            {
                startPos = toInsert.Length - 3;
            }

            // Separators are inserted from right to left, so positions that have not been handled
            // yet stay valid. The condition startPos > 0 stops a separator from being put in front
            // of the first digit. For example, "1234567.89" becomes "1,234,567.89" in a culture
            // using a comma for groups, while "123" is left unchanged.
            while (startPos > 0)
            {
                toInsert = toInsert.Insert(startPos, groupSep);
                startPos -= 3;
            }

            if (negative)
            {
                // The minus sign is put back after grouping, so a value like "-123456" becomes
                // "-123,456" and not "-,123,456".
                toInsert = toInsert.Insert(0, "-");
            }

            return toInsert;
        }
    }
}
