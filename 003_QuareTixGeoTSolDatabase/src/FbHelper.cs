using System;
using System.Globalization;
using System.Linq;

namespace QuareTix.GeoTSol.Database
{
	public static class FbHelper
	{
		/// <summary>
		/// Anything that is not a string, such as DBNull, becomes an empty string.
		/// </summary>
		public static string SqlToString(object sql)
		{
			return sql is string s ? s : string.Empty;
		}

		/// <summary>
		/// Turns line breaks into Firebird ASCII_CHAR(13)/(10) concatenation; a null txt throws on
		/// Trim.
		/// </summary>
		public static string MultiLineTextToSql(string txt)
		{
			// Quotes of the text are doubled before the line breaks bring in their own quotes.
			string s = StringToSql(txt.Trim());

			if (string.IsNullOrWhiteSpace(s))
			{
				return s;
			}

			s = s.Replace(Environment.NewLine, "' || ASCII_CHAR(13) || ASCII_CHAR(10) ||'");

			return s;
		}

		public static string DateTimeToSql(DateTime datum)
		{
			// The format uses the invariant culture, so date separators never change with the UI culture.
			return datum.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Ersetzt eventuell vorhandene ' durch '' in einem String (z.B. für SQL-Statements).
		/// </summary>
		/// <param name="text">zu ersetzendes Texts</param>
		/// <returns>String: Eingabetext mit maskierten ''</returns>
		public static string StringToSql(string text)
		{
			// Doubles single quotes for SQL string literals; a null text throws.
			return text.Replace("'", "''");
		}
	}
}
