using System;

namespace QuareTix.GeoTSol.Database.Wartung
{
	/// <summary>
	/// Ein Prüfpunkt der Keymark-Import-Datei
	/// </summary>
	public class KeymarkTestpoint
	{
		/// <summary>
		/// Only used for the source letter in FullName; classes other than the three heat pump
		/// types throw there.
		/// </summary>
		private readonly FbProductClass _productClass;

		/// <summary>
		/// Klimakategorie der Null- oder Niedertemperaturwärmepumpe<br></br>
		/// Unterscheidung über die Benennung des Prüfpunkt:<br></br>
		/// - H -> Heating; bzw. + -> Normtemperatur 35°C<br></br>
		/// - N -> Normtemperatur 55°C<br></br>
		/// - C -> Cooling<br></br>
		/// - M -> Mitteltemperatur W35
		/// </summary>
		public FbKlimaKategorie Climate { get; set; }

		/// <summary>
		/// Normtemperatur des Prüfpunktes: 35°C, 55°C oder, im Fall der 3-Temperaturen-Methode, Mitteltemperatur 
		/// </summary>
		public FbTemperaturKategorie Temperature { get; set; }

		/// <summary>
		/// Art des Prüfpunktes A, B bzw. C der Nieder- bzw. Nulltemperaturwärmepumpe<br></br>
		/// Tj bzw. Tc für Tol und Pdc (DC steht für Degredation)<br></br>
		/// Tbiv oder Tdesign
		/// </summary>
		public FbPruefpunktTyp Type { get; set; }

		/// <summary>
		/// Buchstabe für die Quelle
		/// </summary>
		private string QuelleBuchstabe
		{
			get
			{
				switch (_productClass)
				{
					case FbProductClass.LuftWasserWaermepumpe:					return "A";
					case FbProductClass.SoleWasserWaermepumpe:					return "B";
					case FbProductClass.WasserWasserWaermepumpe:				return "W";
					default:													throw new Exception($"Productclass not supported: {_productClass}");
				}
			}
		}

		/// <summary>
		/// Vollständiger Name des Prüfpunktes aus Quellentemperaturbuchstabe, Quellentemperatur und Senkentemperatur, z.B. A7/W35, W10/W55, ...
		/// </summary>
		public string FullName => $"{QuelleBuchstabe}{T_InQuelle}/W{T_OutSenke}";

		/// <summary>
		/// Quellentemperatur am Wärmepumpen-Wärmetauscher in °C
		/// </summary>
		public int T_InQuelle { get; private set; }

		/// <summary>
		/// Senkentemperatur am Wärmepumpen-Wärmetauscher in °C
		/// </summary>
		public int T_OutSenke { get; private set; }

		/// <summary>
		/// irgendeine Heizleistung in W laut Prüfbericht
		/// </summary>
		public double P_Heizen_Original { get; private set; }

		/// <summary>
		/// irgendeine Antriebsleistung in W laut Prüfbericht
		/// </summary>
		public double P_Antrieb_Original { get; private set; }

		/// <summary>
		/// Volllast-Heizleistung in W gemäß EN 14825
		/// </summary>
		public double P_Heizen_Volllast { get; private set; }

		/// <summary>
		/// Volllast-Antriebsleistung in W gemäß EN 14825
		/// </summary>
		public double P_Antrieb_Volllast { get; private set; }

		/// <summary>
		/// Mindet-Heizleistung 15% in W gemäß EN 14825
		/// </summary>
		public double P_Heizen_Min { get; private set; }

		/// <summary>
		/// Minest-Antriebsleistungsleistung 15% in W gemäß EN 14825
		/// </summary>
		public double P_Antrieb_Min { get; private set; }

		/// <summary>
		/// COP-Minderungsfaktor = COP-Minderung / (COP-Minderung - partCOP-Minderung) = 'Cd'<br></br>
		/// standardmäßig 0.9
		/// </summary>
		public double Minderungsfaktor { get; set; }

		/// <summary>
		/// Ist der Prüfpunkt zur Bestimmung der Volllast-Heizleistung geeignet? Dies gilt für Bivalenz- oder Grenzeinsatz-Prüfpunkte (denn hier haben wir möglicherweise eine Volllsat vorliegen).<br></br>
		/// </summary>
		public bool VolllastPruefpunkt => Type.Equals(FbPruefpunktTyp.DIN14825_Bivalent) || Type.Equals(FbPruefpunktTyp.DIN14825_TOL);


		public double Teillastgrad { get; private set; }

		/// <summary>
		/// Returns 0 instead of dividing when no drive power is known.
		/// </summary>
		public double COP_Original => P_Antrieb_Original > 0 ? P_Heizen_Original / P_Antrieb_Original : 0;
		public double COP_Volllast => P_Antrieb_Volllast > 0 ? P_Heizen_Volllast / P_Antrieb_Volllast : 0;

		public KeymarkTestpoint(
			FbProductClass productClass, 
			FbKlimaKategorie climate, 
			FbTemperaturKategorie temperature, 
			int inQuelle, int outSenke,
			FbPruefpunktTyp type)
		{
			_productClass = productClass;

			Climate = climate;
			Temperature = temperature;
			T_InQuelle = inQuelle;
			T_OutSenke = outSenke;

			// Defaults: Cd of 0.9 and a full-load share of 1 until SetVolllastHeizen is called.
			Minderungsfaktor = 0.9;
			Teillastgrad = 1;

			Type = type;
		}

		/// <summary>
		/// Originaldaten einer Wärmepumpe auf diesen Prüfpunkt schreiben
		/// </summary>
		/// <param name="P_Antrieb"></param>
		/// <param name="P_Heizen"></param>
		/// <param name="volllast"></param>
		public void SetOriginalDaten(double P_Antrieb, double P_Heizen, bool volllast = false)
		{
			P_Antrieb_Original = P_Antrieb;
			P_Heizen_Original = P_Heizen;
			// Only full-load points copy their values into the full-load fields; other points keep
			// 0 until SetVolllastHeizen.
			if (volllast)
			{
				P_Antrieb_Volllast = P_Antrieb;
				P_Heizen_Volllast = P_Heizen;
			}
		}

		/// <summary>
		/// Setzt Volllast-Datenpunkt um die Teillastverhältnisse zu berücksichtigen, soweit priorisierter Prüfpunkt besser geeignet (TOL-Grenzeinsatzpunkt)
		/// </summary>
		public void SetVolllastHeizen(double q_heizen_volllast)
		{
			// Full load is never below the measured heating power, so the part-load ratio stays at
			// most 1.
			P_Heizen_Volllast = (P_Heizen_Original > q_heizen_volllast) ? P_Heizen_Original : q_heizen_volllast;

			// TL-Grad
			Teillastgrad = P_Heizen_Original / P_Heizen_Volllast;

			// Faktor für Teil- bzw. Volllastbestimmung
			var cd = Minderungsfaktor;

			// Volllast-Antriebsleistung über COP-Mindernde aus EN14825 bestimmen
			var corrCop = COP_Original / Teillastgrad * (cd * Teillastgrad + (1 - cd));		// COPd aus EN14825, verwendet als COP-Korrektur des Datenpunktes
			// Example: original 6 kW heating at 2 kW drive gives COP 3; with full load 8 kW the
			// ratio is 0.75, corrCop = 3/0.75*(0.9*0.75+0.1) = 3.1, drive = 8/3.1 ≈ 2.58 kW. With
			// original heating 0 the ratio is 0 and the result is not a number.
			P_Antrieb_Volllast = P_Heizen_Volllast / corrCop;
		}

		/// <summary>
		/// Setzt Min-Datenpunkt (auf 15% der Volllast-Antriebseistung und Volllast-Heizleisung) um die Teillastverhältnisse zu berücksichtigen, soweit priorisierter Prüfpunkt besser geeignet (TOL-Grenzeinsatzpunkt)
		/// </summary>
		public void SetMinAntriebHeizen()
		{
			// Without full-load values the minimum stays as it was instead of becoming 0.
			if (P_Antrieb_Volllast == 0 || P_Heizen_Volllast == 0)
			{
				return;
			}

			// Example: full load 8 kW heating and 2.58 kW drive gives a minimum of 1.2 kW and
			// about 0.39 kW.
			P_Antrieb_Min = P_Antrieb_Volllast * 0.15;
			P_Heizen_Min = P_Heizen_Volllast * 0.15;
		}

		/// <summary>
		/// Konvertiert den Prüfpunkt anhand dieser Keymark-Prüfpunkt-Daten in einen Prüfpunkt der Datenbank.<br></br>
		/// Hierbei werden die Standardeinstellungen für Teil- und Volllast genutzt
		/// </summary>
		/// <returns></returns>
		public FbPruefpunkt Convert()
		{
			// Min and Max are both scaled from the full-load point, not from P_Antrieb_Min or
			// P_Heizen_Min.
			var nenn = new WpLeistungspunkt
			{
				P_Antrieb = P_Antrieb_Volllast,
				P_Heizen = P_Heizen_Volllast,
				Auslastung = 1
			};
			var min = nenn.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MIN_LEISTUNG);
			var max = nenn.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MAX_LEISTUNG);

			var ret = new FbPruefpunkt
			{
				AntriebsleistungOrigin = this.P_Antrieb_Original,
				HeizleistungOrigin = this.P_Heizen_Original,

				Nenn = nenn,
				Min = min,
				Max = max,

				T_InQuelleCelsius = this.T_InQuelle,
				T_OutSenkeCelsius = this.T_OutSenke,
				Typ = Type,
				KlimaKategorie = Climate,
				TemperaturKategorie = Temperature
			};

			return ret;
		}
	}
}
