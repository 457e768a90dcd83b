/*
 * Plain set of project context values: descriptive text fields plus simulation and recording
 * intervals. Defaults are applied in the constructor, and the type offers a copy method and a
 * field-by-field comparison.
 */
using FluentValidation;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Models;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
	/// <summary>
	/// Kontextdaten des Projekts
	/// </summary>
	public class Projektdaten : IModelCopyable<Projektdaten>
	{
		/// <summary>
		/// Projekttitel
		/// </summary>
		public string Projekttitel { get; set; }

		public string Angebotsnummer { get; set; }

		public string Kundenname { get; set; }

		public string Anlagenstandort { get; set; }

		public string Projektbeschreibung { get; set; }

		public string Kundenadresse { get; set; }

		public string TempFoldername { get; set; }

		public double SimulationIntervall { get; set; }

		public double RecordingIntervall { get; set; }

		/// <summary>
		/// MemberwiseClone gives an independent copy here because every field is a string or a
		/// double.
		/// </summary>
		public Projektdaten Copy()
		{
			return (Projektdaten)MemberwiseClone();
		}

		public Projektdaten()
		{
			init_default_values();
		}

		/// <summary>
		/// Texts start as empty strings rather than null, so the Equals calls on them in
		/// ProjektdatenInfo.UIEquals don't meet null; the intervals default to 360 and 3600.
		/// </summary>
		private void init_default_values()
		{
			Projekttitel = string.Empty;
			Angebotsnummer = string.Empty;
			Kundenname = string.Empty;
			Anlagenstandort = string.Empty;
			Projektbeschreibung = string.Empty;
			Kundenadresse = string.Empty;
			TempFoldername = string.Empty;
			SimulationIntervall = 360;
			RecordingIntervall = 3600;
		}

		/// <summary>
		/// Compares all nine values, strings by ordinal content and doubles exactly with ==, so 360
		/// and 360.0000001 differ. other must not be null.
		/// </summary>
		public bool Equals(Projektdaten other)
		{
			return Projekttitel == other.Projekttitel &&
				Angebotsnummer == other.Angebotsnummer &&
				Kundenname == other.Kundenname &&
				Anlagenstandort == other.Anlagenstandort &&
				Projektbeschreibung == other.Projektbeschreibung &&
				Kundenadresse == other.Kundenadresse &&
				TempFoldername == other.TempFoldername &&
				SimulationIntervall == other.SimulationIntervall &&
				RecordingIntervall == other.RecordingIntervall;
		}
	}
}
