/*
 * Names one result series: a Datenreihe built from id, quantity and aggregation, plus the group it
 * belongs to. Its path, standard unit symbol and yearly SI value are derived from these.
 */
using QuareTix.Common;
using QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol.Models
{
	public class Result
	{
		private Datenreihe _daten;
		public Datenreihe Daten
		{
			get { return _daten; }
			private set { _daten = value; }
		}


		private ResultGruppe _gruppe;
		public ResultGruppe Gruppe
		{
			get { return _gruppe; }
			set { _gruppe = value; }
		}

		public string Id
		{
			get { return Daten.Id; }
		}

		/// <summary>
		/// Needs Gruppe, which ResultGruppe.AddResult sets; e.g. group A and id B give A#B.
		/// </summary>
		public string Path
		{
			get { return Gruppe.Id + ResultId.PATH_DELIMITER + Id; }
		}

		public string StandardEinheit
		{
			get { return UnitConvert.GetStandardUnit(Daten.Quantity).Symbol; }
		}

		/// <summary>
		/// Aggregates the whole series, from index 0 to Length - 1.
		/// </summary>
		public double YearlyValue
		{
			get { return Daten.CalculateSIValue(0, Daten.Length - 1); }
		}


		public Result(string id, Quantity quantity = null, DatenreiheAggregation aggregation = DatenreiheAggregation.None)
		{
			Daten = new Datenreihe(id)
			{
				Quantity = quantity,
				Aggregation = aggregation
			};
		}
	}
}
