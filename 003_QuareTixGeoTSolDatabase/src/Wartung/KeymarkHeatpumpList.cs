using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Database.Wartung
{
	/// <summary>
	/// Liste mit allen Datenzeilen der Keymark-Zertifikat-Datei (Liste der Liste ;-)
	/// </summary>
	public class KeymarkHeatpumpList : List<KeymarkHeatpump>
	{
		/// <summary>
		/// Name des Herstellers, so wie in der Datei Certificate.csv angegeben
		/// </summary>
		public string Herstellername { get; set; }
		/// <summary>
		/// Verzeichnis der .pdf Dateien mit den Prüfberichten
		/// </summary>
		public string FolderFullPath { get; set; }

		/// <summary>
		/// Daten der einzelnen Modelle
		/// </summary>
		public List<Produktvergleich> Produkte { get; private set; } = new List<Produktvergleich>();

		/// <summary>
		/// Datum des Keymark-Zertifikats für diesen Hersteller
		/// </summary>
		public DateTime KeymarkDate { get; set; }

		/// <summary>
		/// Die passende Firmen-Datenbank-Datei, wenn sich ein Firmenname aus der Keymark-Datei in der Datenbank findet (auch unter Umlauten)
		/// </summary>
		public FbCompany Company { get; set; }

		/// <summary>
		/// Ist ein anderer Name als im Firmenprofil angelegt: Firmenname aus der Keymark-Datei stimmt nicht exakt überein.
		/// </summary>
		public bool HasAlternateCompanyName => Company != null && !Herstellername.Equals(Company.Name);

		/// <summary>
		/// Gibt es für diesen Hersteller Einträge in der Certificate.csv bzw. ist ein Keymark-Pfad hinterlegt
		/// </summary>
		public bool HasKeymarkProducts => !string.IsNullOrEmpty(FolderFullPath);

		/// <summary>
		/// Sind alle Datensätze für diesen Hersteller ignoriert worden?
		/// </summary>
		public bool Ignored => Anzahl(KeymarkImportStatus.Ignored) == Count;

		/// <summary>
		/// Wieviele Datensätze für diesen Hersteller sind für den angegebenen Import-Status vorhanden?
		/// </summary>
		public int Anzahl(KeymarkImportStatus status)
		{
			// Counts only rows whose status matches exactly; on an empty list it returns zero, so
			// Ignored is then true because zero equals Count.
			return this.Where(wp => wp.ImportStatus == status).Count();
		}

		/// <summary>
		/// Hides List.Clear so the comparison results are dropped together with the rows; calls
		/// through a List&lt;KeymarkHeatpump&gt; reference skip this and leave Produkte filled.
		/// </summary>
		public new void Clear()
		{
			base.Clear();
			Produkte.Clear();
		}
	}
}
