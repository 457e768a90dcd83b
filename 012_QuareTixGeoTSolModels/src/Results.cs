/*
 * Collects result groups and finds single results by a path of group id and result id joined with
 * '#'. ResultId supplies the delimiter and fixed ids whose strings equal their field names, e.g.
 * GRUPPE_ID_WAERMEPUMPE and RESULT_ID_ENERGIE_WP_ELEK give the path
 * GRUPPE_ID_WAERMEPUMPE#RESULT_ID_ENERGIE_WP_ELEK. Results keeps groups in insertion order. A
 * lookup goes from Results to the matching ResultGruppe, which finds the Result under its own
 * keyed path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
	public static class ResultId
	{
		/// <summary>
		/// Used both to build paths and to split them, so an id containing '#' splits wrongly:
		/// group A#X with result B gives A#X#B, which is read as group A and result X.
		/// </summary>
		public static readonly char PATH_DELIMITER = '#';

		/// <summary>
		/// nameof makes each value equal to the field's own name, e.g. GRUPPE_ID_ANLAGE holds the
		/// text GRUPPE_ID_ANLAGE.
		/// </summary>
		public static readonly string GRUPPE_ID_ANLAGE = nameof(GRUPPE_ID_ANLAGE);

		public static readonly string RESULT_ID_ENERGIE_SOLARKREISPUMPE = nameof(RESULT_ID_ENERGIE_SOLARKREISPUMPE);

		public static readonly string GRUPPE_ID_KOLLEKTORFELD = nameof(GRUPPE_ID_KOLLEKTORFELD);

		public static readonly string GRUPPE_ID_KOLLEKTORKREIS = nameof(GRUPPE_ID_KOLLEKTORKREIS);

		public static readonly string GRUPPE_ID_KOLLEKTORKREIS_1 = nameof(GRUPPE_ID_KOLLEKTORKREIS_1);

		public static readonly string RESULT_ID_ENERGIE_KOLLEKTORKREIS_1 = nameof(RESULT_ID_ENERGIE_KOLLEKTORKREIS_1);

		public static readonly string GRUPPE_ID_KOLLEKTORKREIS_2WT = nameof(GRUPPE_ID_KOLLEKTORKREIS_2WT);

		public static readonly string RESULT_ID_ENERGIE_KOLLEKTORKREIS = nameof(RESULT_ID_ENERGIE_KOLLEKTORKREIS);

		public static readonly string GRUPPE_ID_PHOTOVOLTAIK = nameof(GRUPPE_ID_PHOTOVOLTAIK);

		public static readonly string RESULT_ID_ENERGIE_PV_ERZEUGT = nameof(RESULT_ID_ENERGIE_PV_ERZEUGT);

		public static readonly string RESULT_ID_ENERGIE_PV_AN_WP = nameof(RESULT_ID_ENERGIE_PV_AN_WP);

		public static readonly string RESULT_ID_ENERGIE_NETZ_AN_WP = nameof(RESULT_ID_ENERGIE_NETZ_AN_WP);

		public static readonly string RESULT_ID_ENERGIE_PV_AN_HEIZSTAB = nameof(RESULT_ID_ENERGIE_PV_AN_HEIZSTAB);

		public static readonly string RESULT_ID_ENERGIE_NETZ_AN_HEIZSTAB = nameof(RESULT_ID_ENERGIE_NETZ_AN_HEIZSTAB);

		public static readonly string RESULT_ID_ENERGIE_PV_AN_SOLARKREISPUMPE = nameof(RESULT_ID_ENERGIE_PV_AN_SOLARKREISPUMPE);

		public static readonly string RESULT_ID_ENERGIE_NETZ_AN_SOLARKREISPUMPE = nameof(RESULT_ID_ENERGIE_NETZ_AN_SOLARKREISPUMPE);

		public static readonly string RESULT_ID_ENERGIE_PV_AN_QUELLENPUMPEN = nameof(RESULT_ID_ENERGIE_PV_AN_QUELLENPUMPEN);

		public static readonly string RESULT_ID_ENERGIE_NETZ_AN_QUELLENPUMPEN = nameof(RESULT_ID_ENERGIE_NETZ_AN_QUELLENPUMPEN);

		public static readonly string RESULT_ID_ENERGIE_PV_UEBERSCHUSS = nameof(RESULT_ID_ENERGIE_PV_UEBERSCHUSS);

		public static readonly string RESULT_ID_ENERGIE_PV_AN_VERBRAUCHER = nameof(RESULT_ID_ENERGIE_PV_AN_VERBRAUCHER);

		public static readonly string RESULT_ID_ENERGIE_NETZ_AN_VERBRAUCHER = nameof(RESULT_ID_ENERGIE_NETZ_AN_VERBRAUCHER);

		public static readonly string RESULT_ID_ENERGIE_VERBRAUCHER_ELEK = nameof(RESULT_ID_ENERGIE_VERBRAUCHER_ELEK);

		public static readonly string GRUPPE_ID_WAERMEPUMPE = nameof(GRUPPE_ID_WAERMEPUMPE);

		public static readonly string RESULT_ID_ENERGIE_WP_ELEK = nameof(RESULT_ID_ENERGIE_WP_ELEK);

		public static readonly string RESULT_ID_ENERGIE_ZUSATZHEIZER = nameof(RESULT_ID_ENERGIE_ZUSATZHEIZER);

		public static readonly string RESULT_ID_ENERGIE_QUELLENPUMPEN = nameof(RESULT_ID_ENERGIE_QUELLENPUMPEN);
	}

	public class Results : IEnumerable<ResultGruppe>
	{
		private readonly List<ResultGruppe> _gruppen;


		public Results()
		{
			_gruppen = [];
		}


		/// <summary>
		/// Drops all groups; Result objects keep their Gruppe references.
		/// </summary>
		public void Clear()
		{
			_gruppen.Clear();                        
		}

		/// <summary>
		/// Ids are not checked for duplicates; GetGruppe returns the first group added with a given
		/// id.
		/// </summary>
		public void AddGruppe(ResultGruppe gruppe)
		{
			_gruppen.Add(gruppe);
		}

		public void AddGruppen(IEnumerable<ResultGruppe> gruppen)
		{
			_gruppen.AddRange(gruppen);
		}

		/// <summary>
		/// Returns null when no group has this id.
		/// </summary>
		public ResultGruppe GetGruppe(string id)
		{
			return _gruppen.FirstOrDefault(g => g.Id == id);
		}



		/// <summary>
		/// Splits on '#' and uses only the first two parts, so A#B#C looks up B in group A. A path
		/// without '#' returns null unless some group's id equals the whole path; in that case
		/// parts[1] is out of range and IndexOutOfRangeException is thrown.
		/// </summary>
		public Result GetResult(string path)
		{
			var parts = path.Split(ResultId.PATH_DELIMITER);

			var gruppenId = parts[0];
			var gruppe = GetGruppe(gruppenId);
			
			if (gruppe is null) 
				return null;

			var resultId = parts[1];
			return gruppe.GetResult(resultId);
		}

		/// <summary>
		/// True when both the group and the result are found; the same path rules as in GetResult
		/// apply.
		/// </summary>
		public bool HasResult(string path)
		{
			return GetResult(path) != null;
		}


		public IEnumerator<ResultGruppe> GetEnumerator()
		{
			return _gruppen.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _gruppen.GetEnumerator();
		}
	}
}
