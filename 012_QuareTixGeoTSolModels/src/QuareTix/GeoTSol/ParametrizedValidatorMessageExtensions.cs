/*
 * FluentValidation rule-builder extensions that compare a double property with a limit given in a
 * display unit. Each comparison turns the limit into an SI value with UnitConvert.ToSIvalue and
 * checks the property against that, so the property must hold SI values. The message gets the
 * unconverted limit as {0} and the unit as {1}. Overloads taking valueFormat format the limit with
 * the current culture. Every message is built once, by string.Format when the rule is defined, not
 * when it is checked.
 */
using FluentValidation;
using System;
using QuareTix.Common.UnitConversion;
using System.Globalization;

namespace QuareTix.GeoTSol
{
	/// <summary>
	/// Validator Builder with Message using Arguments 
	/// See https://github.com/FluentValidation/FluentValidation/issues/427
	/// </summary>
	public static class ParametrizedValidatorMessageExtensions
	{
        public static IRuleBuilderOptions<T, TProperty> Must<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, Func<T, TProperty, bool> predicate, double valueToCompare, string unit,  string message)
        {

            // No unit conversion happens here; the predicate gets the raw value, and
            // valueToCompare and unit only fill the message.
            return ruleBuilder.Must(predicate).WithMessage(string.Format(message, valueToCompare, unit));
        }


        public static IRuleBuilderOptions<T, TProperty> Must<T, TProperty>(this IRuleBuilder<T, TProperty> ruleBuilder, Func<T, TProperty, bool> predicate, string message)
        {

            // Formatting with no arguments still parses the message: a {0} placeholder throws
            // FormatException, and doubled braces become single ones.
            return ruleBuilder.Must(predicate).WithMessage(string.Format(message));
        }

        public static IRuleBuilderOptions<T, double> GreaterThanOrEqualTo<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message)
		{
			// The converted limit is used only in the comparison, not in the text shown.
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);
		
			// The limit is formatted by its default ToString here, so its digits follow the
			// current culture.
			return ruleBuilder.GreaterThanOrEqualTo(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare, unit));
		}

		public static IRuleBuilderOptions<T, double> GreaterThanOrEqualTo<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message, string valueFormat)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);

			// valueFormat controls the printed digits, for example "F1" shows 3.456 as 3.5, while
			// the comparison uses the full SI value.
			return ruleBuilder.GreaterThanOrEqualTo(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare.ToString(valueFormat, CultureInfo.CurrentCulture), unit));
		}

		public static IRuleBuilderOptions<T, double> GreaterThan<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);

			// Unlike GreaterThanOrEqualTo, a property equal to the converted limit fails.
			return ruleBuilder.GreaterThan(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare, unit));
		}

		public static IRuleBuilderOptions<T, double> GreaterThan<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message, string valueFormat)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);

			return ruleBuilder.GreaterThan(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare.ToString(valueFormat, CultureInfo.CurrentCulture), unit));
		}

		public static IRuleBuilderOptions<T, double> LessThanOrEqualTo<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);
			// Same pattern as the lower bounds: SI comparison, display value and unit in the
			// message.
			return ruleBuilder.LessThanOrEqualTo(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare, unit));
		}

		public static IRuleBuilderOptions<T, double> LessThanOrEqualTo<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message, string valueFormat)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);
			return ruleBuilder.LessThanOrEqualTo(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare.ToString(valueFormat, CultureInfo.CurrentCulture), unit));
		}

		public static IRuleBuilderOptions<T, double> LessThan<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);

			// A property equal to the converted limit fails this strict bound.
			return ruleBuilder.LessThan(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare, unit));
		}

		public static IRuleBuilderOptions<T, double> LessThan<T>(this IRuleBuilder<T, double> ruleBuilder, double valueToCompare, string unit, string message, string valueFormat)
		{
			double SIvalueToCompare = UnitConvert.ToSIvalue(valueToCompare, unit);

			return ruleBuilder.LessThan(SIvalueToCompare).WithMessage(string.Format(message, valueToCompare.ToString(valueFormat, CultureInfo.CurrentCulture), unit));
		}
	}
}
