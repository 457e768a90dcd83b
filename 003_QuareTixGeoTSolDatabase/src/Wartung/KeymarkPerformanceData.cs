using System.Collections.Generic;

namespace QuareTix.GeoTSol.Database.Wartung
{
	/// <summary>
	/// Certified performance values of one climate and temperature category together with their
	/// test points.
	/// </summary>
	public class KeymarkPerformanceData
	{
		/// <summary>
		/// Klimabedingungen
		/// </summary>
		public FbKlimaKategorie Climate { get; private set; }

		/// <summary>
		/// Normtemperatur 35°C oder 55°C
		/// </summary>
		public FbTemperaturKategorie Temperature { get; private set; }

		/// <summary>
		/// Prüfpunkte der importierten Keymarkdatei
		/// </summary>
		public List<KeymarkTestpoint> TestPoints { get; private set; }

		/// <summary>
		/// Nennleistung <c>Prated</c> des Prüfberichts
		/// </summary>
		public double P_rated { get; set; }

		/// <summary>
		/// Bivalenztemperaturpunkt laut Prüfbericht
		/// </summary>
		public int T_biv { get; set; }

		/// <summary>
		/// Auslegungstemperatur laut Prüfbericht
		/// </summary>
		public int T_design { get; set; }

		/// <summary>
		/// Grenzeinsatztemperatur des Verdichters laut Prüfbericht
		/// </summary>
		public int TOL { get; set; }

		/// <summary>
		/// Grenzeinsatztemperatur im reversierten Betrieb laut Prüfbericht (muss nicht zwingend rückwärts laufen!)
		/// </summary>
		public int WTOL { get; set; }

		public KeymarkPerformanceData(FbKlimaKategorie climate, FbTemperaturKategorie temperature)
		{
			Climate = climate;
			Temperature = temperature;
			TestPoints = new List<KeymarkTestpoint>();
			// WTOL stays 0 unless the report gives a value.
			WTOL = 0;
		}
	}
}
