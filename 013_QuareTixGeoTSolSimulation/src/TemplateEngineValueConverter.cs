namespace QuareTix.GeoTSol.Simulation
{
	#region using Direktiven

	using System;
	using System.Collections.Generic;

	using QuareTix.GeoTSol.Deklarationen.Properties;
	using QuareTix.GeoTSol.Models;
	using QuareTix.GeoTSol.Database;

	#endregion

	/// <summary>
	/// Umrechner und Konvertierer für die Verwendung im Velocity Output-Templates.
	/// </summary>
	public class TemplateEngineValueConverter
	{
		/// <summary>
		/// Holds every enum type EnumToInt accepts; it has three more types than
		/// EnumTemplateKeyToEnumTypeMap, which lists only those exposed to templates.
		/// </summary>
		private static readonly IList<Type> typeList;

		/// <summary>
		/// Keys are the names under which CreateContext puts the enum types into the Velocity
		/// context.
		/// </summary>
		public static readonly Dictionary<string, Type> EnumTemplateKeyToEnumTypeMap = new Dictionary<string, Type>()
			{
				{ "enumBauart", typeof(Bauart) },
				{ "enumFuellmaterial", typeof(Fuellmaterial) },
				{ "enumHeizungBedarfseingabe", typeof(HeizungBedarfseingabe) },
				{ "enumWaermequellenTyp", typeof(WaermequellenTyp) },
				{ "enumWpMedienTyp", typeof(WpMedienTyp) },
				{ "enumWpBetriebsweise", typeof(WpBetriebsweise) }
			};
		/// <summary>
		/// Runs before the first static member access, so typeList is filled before EnumToInt can
		/// read it.
		/// </summary>
		static TemplateEngineValueConverter()
		{
			typeList = new Type[] 
				{
					typeof(Bauart),
					typeof(Fuellmaterial),
					typeof(HeizungBedarfseingabe),
					typeof(WaermequellenTyp),
					typeof(WpMedienTyp),
					typeof(WpBetriebsweise),
					typeof(FbSpeicherAnschlussTyp),
					typeof(FbSpeicherFuehlerTyp),
					typeof(FbSpeicherWTTyp)
				};
		}  //TemplateEngineValueConverter

		/// <summary>
		/// Konvertiert einen Enumerationswert in einen Integerwert.
		/// </summary>
		/// <param name="enumValue">Enumerationswert.</param>
		/// <returns>Integerwert.</returns>
		public static int EnumToInt(object enumValue)
		{
			if (enumValue == null)
			{
				throw new ArgumentException(Resources.RS_InternerFehler + ":" + Resources.RS_InternerFehlerKeinAufzaehlungswertAngegeben);
			}
			// The type must match exactly; an enum type not in typeList is rejected even if it
			// converts to int.
			if (!typeList.Contains(enumValue.GetType()))
			{
				throw new ArgumentException(Resources.RS_InternerFehler + ":" + string.Format(Resources.RS_InternerFehlerKeinBekannterEnumTyp, enumValue.GetType().FullName));
			}

			// Unboxing to int requires the enum's underlying type to be int; another underlying
			// type would throw InvalidCastException here.
			return (int)enumValue;
		} // EnumToInt

		/// <summary>
		/// Konvertiert die angegebene Gleitkommazahl unter Verwendung der Invarianten Kultur in ihre Zeichenfolgendarstellung.
		/// </summary>
		/// <param name="value">Die zu konvertierende Gleitkommazahl.</param>
		/// <returns>Eine aus 64 Bits bestehende Gleitkommazahl mit doppelter Genauigkeit (wie sie von <see cref="System.Double"/> unter Verwendung der Invarianten Kultur in ihre Zeichenfolgendarstellung.) konvertiert wird.</returns>
		public static string DoubleToInvariantDouble(double value)
		{
			// Invariant culture always writes a dot as decimal separator, e.g. 1.5 stays "1.5"
			// instead of "1,5" under a German culture.
			return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
		}// DoubleToInvariantDouble

		/// <summary>
		/// Konvertiert alle Zeichen der angegebenen Zeichenfolge die unzulässige XML-Zeichen enthält (z.B. &lt;) in ihre escapten
		/// Entsprechungen (z.B &amp;lt;).
		/// </summary>
		/// <param name="value">Die jede Zeichenfolge, die unzulässige XML-Zeichen (z.B. &lt;) enthält.</param>
		/// <returns>Die konvertierten Zeichenfolge.</returns>
		public static string EscapeXmlLiterals(string value)
		{
			// escapte Zeichen In den Zeichenfolgen müssen kompatibel zu XML-Dateien sein (XML-Standard).
			return System.Security.SecurityElement.Escape(value);
		} // EscapeXmlLiterals

		/// <summary>
		/// Konvertiert einen Boolschen Wert in einen String (lower - case Wert) für die T*Sol-Simulation.
		/// </summary>
		/// <param name="value">Boolscher Wert.</param>
		/// <returns>Zeichenfolgenrepräsentation des Werte in Kleinschrift.</returns>
		public static string BoolToString(bool value)
		{
			// Returns lowercase literals, unlike bool.ToString, which yields "True" and "False".
			if (!value)
			{
				return "false";
			}
			else
			{
				return "true";
			}
		} // BoolToString
	} // TemplateEngineValueConverter
} // namespace
