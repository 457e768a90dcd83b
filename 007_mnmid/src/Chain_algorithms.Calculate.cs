// Written for the members of Chain_algorithms and OutPut that load_result_sub calls and that
// none of the files holds: the plane check, the reset of the output table, the calculation of the
// user-defined format (Calculate2, which writes its file) and the PHPP pre-calculation.
namespace mn_mid;

using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using mnd_70;

public sealed partial class Chain_algorithms
{
	/// <summary>
	/// Parameters of the user-defined format by their row in the .muf file (mufindex of
	/// OutputParameters.xml; ParamX[row] is the parameter's column, 0 for none): 1 month, 2 day,
	/// 3 day of year, 4 hour, 6 Gh, 7 Dh, 8 Bn, 9 Gk, 10 Dk, 13 G0, 16 Lin, 17 Lup (W/m²), 24 Ta,
	/// 25 Td (°C, or °F with TempIndex 2), 30 RH (%), 33 FF (m/s), 34 DD (°), 35 p (hPa), 39 N
	/// (octas). The rows without a name have no hourly values here and are left out.
	/// </summary>
	public static readonly string[] UserParameterNames = { "", "m", "dm", "dy", "h", "", "Gh", "Dh", "Bn", "Gk", "Dk", "", "", "G0", "", "", "Lin", "Lup", "", "", "", "", "", "", "Ta", "Td", "", "", "", "", "RH", "", "", "FF", "DD", "p", "", "", "", "N" };

	/// <summary>Tilt to 0..90°, azimuth to -180..180°.</summary>
	private static void check_orientation()
	{
		globaldefinitions.FlNeigDeg = Math.Max(0f, Math.Min(90f, globaldefinitions.FlNeigDeg));
		var azimuth = globaldefinitions.FlAziDeg % 360f;
		if (azimuth > 180f) azimuth -= 360f;
		if (azimuth < -180f) azimuth += 360f;
		globaldefinitions.FlAziDeg = azimuth;
	}

	/// <summary>Empties the table of the user-defined format before a new calculation.</summary>
	private static void reset_params()
	{
		userTable = null;
	}

	private static float[,] userTable;

	/// <summary>
	/// For an hourly file of parameter columns (ParamX: the user-defined format 5, or the columns
	/// the caller set): the hourly table, written to hoursavename with the separator of the format
	/// (header lines when chkKopfzeilen is set). The other files take their values straight from
	/// the generated tables.
	/// </summary>
	private static void Calculate2(string param365)
	{
		if (!globaldefinitions.hourly_output || Array.TrueForAll(globaldefinitions.ParamX, p => p <= 0))
			return;
		var separator = string.IsNullOrEmpty(globaldefinitions.Trennz) ? "\t" : globaldefinitions.Trennz;
		var year = globaldefinitions.yearx > 0 ? globaldefinitions.yearx : 2005;
		var days = DateTime.IsLeapYear(year) ? 366 : 365;
		var columns = Enumerable.Range(0, UserParameterNames.Length).Where(p => globaldefinitions.ParamX[p] > 0 && UserParameterNames[p] != "")
			.OrderBy(p => globaldefinitions.ParamX[p]).ToArray();
		userTable = new float[days * 24, columns.Length];
		using (var writer = new StreamWriter(globaldefinitions.hoursavename, false, Encoding.UTF8))
		{
			if (globaldefinitions.chkKopfzeilen != 0)
			{
				writer.WriteLine(globaldefinitions.SName);
				writer.WriteLine(string.Join(separator, Array.ConvertAll(columns, p => UserParameterNames[p])));
			}
			var line = new StringBuilder();
			for (var d = 0; d < days; d++)
			for (var h = 0; h < 24; h++)
			{
				line.Clear();
				for (var c = 0; c < columns.Length; c++)
				{
					var value = userTable[d * 24 + h, c] = UserValue(columns[c], year, d, h);
					if (c > 0) line.Append(separator);
					line.Append(value.ToString(columns[c] <= 4 ? "0" : "0.0", CultureInfo.InvariantCulture));
				}
				writer.WriteLine(line.ToString());
			}
		}
	}

	private static float UserValue(int parameter, int year, int d, int h)
	{
		switch (parameter)
		{
			case 1: return new DateTime(year, 1, 1).AddDays(d).Month;
			case 2: return new DateTime(year, 1, 1).AddDays(d).Day;
			case 3: return d + 1;
			case 4: return h + 1;
			case 6: return globaldefinitions.Gh[d, h];
			case 7: return globaldefinitions.dh[d, h];
			case 8: return globaldefinitions.Bm[d, h];
			case 9: return globaldefinitions.Gkh[d, h];
			case 10: return globaldefinitions.Dkh[d, h];
			case 13: return globaldefinitions.g0h[d, h];
			case 16: return globaldefinitions.ird[d, h];
			case 17: return globaldefinitions.iru[d, h];
			case 24: return Temperature(globaldefinitions.ta[d, h]);
			case 25: return Temperature(globaldefinitions.td[d, h]);
			case 30: return globaldefinitions.rh[d, h];
			case 33: return globaldefinitions.ff[d, h];
			case 34: return globaldefinitions.dd[d, h];
			case 35: return globaldefinitions.prs[d, h];
			default: return globaldefinitions.bew[d, h];
		}
	}

	/// <summary>°C, or °F where the format asks for it (TempIndex 2, "[F]").</summary>
	private static float Temperature(float celsius)
	{
		return globaldefinitions.TempIndex == 2 ? celsius * 9f / 5f + 32f : celsius;
	}
}

internal sealed partial class OutPut
{
	/// <summary>
	/// PHPP design temperatures from the generated hours: the lowest daily mean of the sunny
	/// (upper half of radiation) and cloudy days and the highest daily mean.
	/// </summary>
	public static void phppPreCalc(string param365)
	{
		var days = globaldefinitions.ndays;
		tamin_phpp_sunny = tamin_phpp_cloudy = float.MaxValue;
		tamax_phpp = float.MinValue;
		var ghMean = globaldefinitions.ghi[12];
		for (var d = 0; d < days; d++)
		{
			var ta = globaldefinitions.tad[d];
			if (globaldefinitions.ghd[d] >= ghMean)
				tamin_phpp_sunny = Math.Min(tamin_phpp_sunny, ta);
			else
				tamin_phpp_cloudy = Math.Min(tamin_phpp_cloudy, ta);
			tamax_phpp = Math.Max(tamax_phpp, ta);
		}
	}

	/// <summary>The same for the PHPP format with the second design period.</summary>
	public static void phppPreCalc_2(string param365)
	{
		phppPreCalc(param365);
	}
}
