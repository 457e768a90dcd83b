/*
 * Wraps one boiler record (FbKessel) so that each of its numeric fields can be read and written
 * through a ModelValue that carries a quantity, a unit and one decimal place. Assigning Werte is
 * the central step: it points the validator at the new record and rebuilds every wrapper around
 * it, so the wrappers stay null until Werte is first set. Check validates whatever record is
 * current. Copy duplicates the record and gives the copy its own validator and wrappers, so edits
 * to a copy never reach the original.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using System.Collections.Generic;
using QuareTix.GeoTSol.Deklarationen;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
	public class KesselInfo : IModelCheckable, IModelCopyable<KesselInfo>, IModelUIEquatable<KesselInfo>
    {
		#region Public members

		/// <summary>
		/// Backing field; assign through Werte instead, otherwise the wrappers and validator keep
		/// pointing at the old record.
		/// </summary>
		private FbKessel _Werte;
		/// <summary>
		/// The Candidate update is skipped when no validator exists yet, but initWerte runs on
		/// every assignment, so each wrapper is recreated around the new value.
		/// </summary>
		public FbKessel Werte { get => _Werte; set { _Werte = value;
			if (Validator is not null)
				Validator.Candidate = value; initWerte(); } }
		/// <summary>
		/// Wrappers are derived from Werte and rebuilt whenever it is set, so only Werte itself
		/// needs to be serialized.
		/// </summary>
		[XmlIgnore]
		public ModelValue<FbKessel> Nennleistung { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> SpreizungNenn { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> SpreizungMin { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> SpreizungMax { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> ErsteStufeLeistung { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> ErsteStufeSpreizung { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Nutzungsgrad_WW_HO { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Nutzungsgrad_WW { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_Min { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_High { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_High_eta { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_High_eta_HO { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_Low { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_Low_eta { get; set; } = null;
		[XmlIgnore]
		public ModelValue<FbKessel> Ruecklauf_T_Low_eta_HO { get; set; } = null;
		[XmlIgnore]
		public KesselValidator Validator { get; private set; }

		/// <summary>
		/// Resets Candidate first so the check always runs against the current Werte, even if the
		/// validator was pointed elsewhere. Relies on Validator being set, which the constructor
		/// ensures.
		/// </summary>
		public void Check(List<StatusMessage> messages)
        {
			Validator.Candidate = Werte;
			Validator.Check(messages);
		}

		#endregion Public members

		#region Constructors

		/// <summary>
		/// Werte is still null here, so the validator starts with a null candidate and all wrappers
		/// stay null until Werte is assigned.
		/// </summary>
		public KesselInfo()
        {
			Validator = new KesselValidator
			{
				Candidate = Werte
			};
		}

		#endregion Constructors

		#region Private members

		/// <summary>
		/// Each wrapper captures the Werte instance current at this call, together with a getter
		/// and setter for one field. Power fields use watts, spreads use kelvin, return
		/// temperatures use Celsius, and efficiency fields are dimensionless, all with one decimal
		/// place.
		/// </summary>
		void initWerte()
        {
			Nennleistung = new ModelValue<FbKessel>(Werte, x => x.Nennleistung, (x,y) => x.Nennleistung = y)
			{
				Quantity = Quantity.ThermischeLeistung, Places = 1, TSolUnit = Unit.Watt
			};

			SpreizungNenn = new ModelValue<FbKessel>(Werte, x => x.SpreizungNenn, (x, y) => x.SpreizungNenn = y)
			{
				Quantity = Quantity.Temperaturdifferenz,
				Places = 1,
				TSolUnit = Unit.Kelvin
			};

			SpreizungMin = new ModelValue<FbKessel>(Werte, x => x.SpreizungMin, (x, y) => x.SpreizungMin = y)
			{
				Quantity = Quantity.Temperaturdifferenz,
				Places = 1,
				TSolUnit = Unit.Kelvin
			};

			SpreizungMax = new ModelValue<FbKessel>(Werte, x => x.SpreizungMax, (x, y) => x.SpreizungMax = y)
			{
				Quantity = Quantity.Temperaturdifferenz,
				Places = 1, TSolUnit = Unit.Kelvin
			};

			ErsteStufeLeistung = new ModelValue<FbKessel>(Werte, x => x.ErsteStufeLeistung, (x, y) => x.ErsteStufeLeistung = y)
			{
				Quantity = Quantity.ThermischeLeistung, Places = 1, TSolUnit = Unit.Watt
			};

			ErsteStufeSpreizung = new ModelValue<FbKessel>(Werte, x => x.ErsteStufeSpreizung, (x, y) => x.ErsteStufeSpreizung = y)
			{
				Quantity = Quantity.Temperaturdifferenz,
				Places = 1,
				TSolUnit = Unit.Kelvin
			};

			Nutzungsgrad_WW_HO = new ModelValue<FbKessel>(Werte, x => x.Nutzungsgrad_WW_HO, (x, y) => x.Nutzungsgrad_WW_HO = y)
			{
				Quantity = Quantity.Dimensionslos, Places = 1, TSolUnit = Unit.Dimensionslos
			};

			Nutzungsgrad_WW = new ModelValue<FbKessel>(Werte, x => x.Nutzungsgrad_WW, (x, y) => x.Nutzungsgrad_WW = y)
			{
				Quantity = Quantity.Dimensionslos,
				Places = 1,
				TSolUnit = Unit.Dimensionslos
			};

			Ruecklauf_T_Min = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_Min, (x, y) => x.Ruecklauf_T_Min = y)
			{
				Quantity = Quantity.Temperatur, Places = 1, TSolUnit = Unit.Celsius
			};

			Ruecklauf_T_High = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_High, (x, y) => x.Ruecklauf_T_High = y)
			{
				Quantity = Quantity.Temperatur, Places = 1, TSolUnit = Unit.Celsius
			};

			Ruecklauf_T_High_eta = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_High_eta, (x, y) => x.Ruecklauf_T_High_eta = y)
			{
				Quantity = Quantity.Dimensionslos,
				Places = 1,
				TSolUnit = Unit.Dimensionslos
			};

			Ruecklauf_T_High_eta_HO = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_High_eta_HO, (x, y) => x.Ruecklauf_T_High_eta_HO = y)
			{
				Quantity = Quantity.Dimensionslos,
				Places = 1,
				TSolUnit = Unit.Dimensionslos
			};

			Ruecklauf_T_Low = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_Low, (x, y) => x.Ruecklauf_T_Low = y)
			{
				Quantity = Quantity.Temperatur, Places = 1, TSolUnit = Unit.Celsius
			};

			Ruecklauf_T_Low_eta = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_Low_eta, (x, y) => x.Ruecklauf_T_Low_eta = y)
			{
				Quantity = Quantity.Dimensionslos, Places = 1, TSolUnit = Unit.Dimensionslos
			};

			Ruecklauf_T_Low_eta_HO = new ModelValue<FbKessel>(Werte, x => x.Ruecklauf_T_Low_eta_HO, (x, y) => x.Ruecklauf_T_Low_eta_HO = y)
			{
				Quantity = Quantity.Dimensionslos, Places = 1, TSolUnit = Unit.Dimensionslos
			};
		}
		#endregion Private members

		#region Interface Impelementation
		public KesselInfo Copy()
        {
			// After the shallow clone the copy still shares this instance's wrappers and validator
			// until both are replaced below.
			var copy = (KesselInfo)MemberwiseClone();

			// Assigning through the Werte setter rather than the field rebuilds every ModelValue,
			// so the copy's wrappers read and write the copied FbKessel instead of this instance's
			// data. The copy gets its own validator, which the setter points at the copied FbKessel.
			copy.Validator = new KesselValidator();
			// Requires Werte to be non-null, since Copy is called on it directly.
			copy.Werte = (FbKessel)Werte.Copy();

			return copy;
        }

		/// <summary>
		/// A null argument is never equal, and the same instance always is.
		/// </summary>
		public bool UIEquals(KesselInfo other)
		{
			if (other is null)
				return false;

			if (ReferenceEquals(this, other))
				return true;

			// Only the Nennleistung wrappers are compared, so two instances that differ only in
			// other fields count as equal.
			return Nennleistung == other.Nennleistung;
		}
		#endregion Interface Impelementation

		/// <summary>
		/// Has an empty body, so calling it has no effect.
		/// </summary>
		public void Retranslate()
        {
        }
    }
}
