/*
 * Wraps a Projektdaten instance for editing and checking. Setting Werte points the validator at
 * the new instance and rebuilds two ModelValue wrappers for its interval fields, tagged as time in
 * minutes. Copy, Check and Retranslate keep validator and wrappers tied to the current Werte.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using System.Collections.Generic;
using System.Xml.Serialization;
using static QuareTix.Common.UnitConversion.Quantity;
using static QuareTix.Common.UnitConversion.Unit;

namespace QuareTix.GeoTSol.Models
{
	/// <summary>
	/// Kontextdaten des Projekts
	/// </summary>
	public class ProjektdatenInfo : IModelCheckable, IModelCopyable<ProjektdatenInfo>, IModelUIEquatable<ProjektdatenInfo>
	{
		private Projektdaten _projektdaten;
		/// <summary>
		/// Every assignment replaces SimulationIntervall and RecordingIntervall, so wrappers
		/// fetched earlier still refer to the previous instance.
		/// </summary>
		public Projektdaten Werte
		{
			get { return _projektdaten; }
			set
			{
				_projektdaten = value;
				// Validator is still null during the constructor's first assignment, so the
				// constructor sets the candidate itself afterwards.
				if (Validator != null)
					Validator.Candidate = value;
				create_indirect_models();
			}
		}

		[XmlIgnore]
		public ModelValue<Projektdaten> SimulationIntervall { get; private set; }

		[XmlIgnore]
		public ModelValue<Projektdaten> RecordingIntervall { get; private set; }

		#region Validation

		[XmlIgnore]
		public ProjektdatenValidator Validator { get; private set; }

		/// <summary>
		/// Only re-points the validator at the current Werte; nothing is added to messages here.
		/// </summary>
		public void Check(List<StatusMessage> messages)
		{
			Validator.Candidate = Werte;
		}
		#endregion

		public ProjektdatenInfo Copy()
		{
			// MemberwiseClone shares the original's interval wrappers and validator. The copy gets
			// its own validator; assigning Werte a fresh copy then sets that validator's candidate
			// and rebuilds both wrappers over that copy.
			ProjektdatenInfo other = (ProjektdatenInfo)MemberwiseClone();
			other.Validator = new();
			other.Werte = Werte.Copy();
			return other;
		}

		/// <summary>
		/// Order matters: assigning Werte first builds the wrappers, then the validator is created
		/// with that same instance as candidate.
		/// </summary>
		public ProjektdatenInfo()
		{
			Werte = new();
			Validator = new ProjektdatenValidator { Candidate = Werte };
		}

		/// <summary>
		/// Each wrapper gets the current Werte together with a getter and setter for one interval
		/// field, marked as quantity Zeit with unit Minute.
		/// </summary>
		void create_indirect_models()
		{
			SimulationIntervall = new(Werte, x => x.SimulationIntervall, (x, y) => x.SimulationIntervall = y) { Quantity = Zeit, TSolUnit = Minute };
			RecordingIntervall = new(Werte, x => x.RecordingIntervall, (x, y) => x.RecordingIntervall = y) { Quantity = Zeit, TSolUnit = Minute };
		}

		/// <summary>
		/// The text fields must be non-null because Equals is called on them; the intervals are
		/// compared through their wrappers with ==.
		/// </summary>
		public bool UIEquals(ProjektdatenInfo other)
		{
			if (other == null)
				return false;
			else if (this == other)
				return true;
			else
			{
				return Werte.Projekttitel.Equals(other.Werte.Projekttitel) &&
					Werte.Angebotsnummer.Equals(other.Werte.Angebotsnummer) &&
					Werte.Kundenname.Equals(other.Werte.Kundenname) &&
					Werte.Anlagenstandort.Equals(other.Werte.Anlagenstandort) &&
					Werte.Projektbeschreibung.Equals(other.Werte.Projektbeschreibung) &&
					Werte.Kundenadresse.Equals(other.Werte.Kundenadresse) &&
					Werte.TempFoldername.Equals(other.Werte.TempFoldername) &&
					RecordingIntervall == other.RecordingIntervall &&
					SimulationIntervall == other.SimulationIntervall;
			}
		}

		public void Retranslate()
		{
			// Replaces the validator and points it at the current Werte.
			Validator = new ProjektdatenValidator { Candidate = Werte };
		}
	}
}
