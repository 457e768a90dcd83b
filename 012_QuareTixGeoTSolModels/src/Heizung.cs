using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen;
using System;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
	/// <summary>
	/// Holds the heating system inputs. All temperatures are in Kelvin, power is in watts, and
	/// energy is in joules (for example, 22284000000 J is 6190 kWh). XmlIgnore members are derived
	/// or not persisted.
	/// </summary>
	public class Heizung : IModelCopyable<Heizung>
	{

		#region Public Properties


		/// <summary>
		/// Gets or sets the anteil heat pump to floor heater.
		/// </summary>
		/// <value>The anteil.</value>
		public double AnteilNT { get; set; }

		/// <summary>
		/// Gets or sets the t vorlauf low temp.
		/// </summary>
		/// <value>The t vorlauf NT.</value>
		public double TVorlaufNT { get; set; }

		/// <summary>
		/// Gets or sets the t ruecklauf low temp.
		/// </summary>
		/// <value>The t ruecklauf NT.</value>
		public double TRuecklaufNT { get; set; }

		/// <summary>
		/// Gets or sets the t vorlauf high heat.
		/// </summary>
		/// <value>The t vorlauf HT.</value>
		public double TVorlaufHT { get; set; }

		/// <summary>
		/// Gets or sets the t ruecklauf high heat.
		/// </summary>
		/// <value>The t ruecklauf HT.</value>
		public double TRuecklaufHT { get; set; }

		/// <summary>
		/// Gets or sets the type of the bedarfseingabe.
		/// </summary>
		/// <value>The type of the bedarfseingabe.</value>
		public HeizungBedarfseingabe Bedarfseingabe { get; set; }

		/// <summary>
		/// Gets or sets the heizlast.
		/// </summary>
		/// <value>The heizlast.</value>
		public double Heizlast { get; set; }

		/// <summary>
		/// Gets or sets the erzeugerabgabe jahressumme.
		/// </summary>
		/// <value>The erzeugerabgabe jahressumme.</value>
		public double ErzeugerabgabeJahressumme { get; set; }

		/// <summary>
		/// Gets or sets the beheizte nutzflaeche.
		/// </summary>
		/// <value>The beheizte nutzflaeche.</value>
		public double BeheizteNutzflaeche { get; set; }

		/// <summary>
		/// Gets or sets the rauminnentemperatur.
		/// </summary>
		/// <value>The rauminnentemperatur.</value>
		public double Rauminnentemperatur { get; set; }

		/// <summary>
		/// Gets or sets the heizgrenztemperatur.
		/// </summary>
		/// <value>The heizgrenztemperatur.</value>
		public double Heizgrenztemperatur { get; set; }

		/// <summary>
		/// Gets or sets the normaussentemperatur.
		/// </summary>
		/// <value>The normaussentemperatur.</value>
		public double Normaussentemperatur { get; set; }

		/// <summary>
		/// Gets or sets a value indicating whether [mehr als zwei wohnungen].
		/// </summary>
		/// <value><c>true</c> if [mehr als zwei wohnungen]; otherwise, <c>false</c>.</value>
		public bool MehrAlsZweiWohnungen { get; set; }

		/// <summary>
		/// Gets or sets the erzeugerabgabe monatswerte.
		/// </summary>
		/// <value>The erzeugerabgabe monatswerte.</value>
		public double[] ErzeugerabgabeMonatswerte { get; set; }

		/// <summary>
		/// Gets or sets the betriebstage.
		/// </summary>
		/// <value>The betriebstage.</value>
		public bool[] Betriebstage { get; set; }

		/// <summary>
		/// Gets the anteil_ ht.
		/// </summary>
		/// <value>The anteil_ ht.</value>
		[XmlIgnore]
		public double AnteilHT
		{
			// The two shares always add up to 1. A value set outside 0..1 for AnteilNT is carried
			// over here without being limited.
			get { return 1.0 - this.AnteilNT; }
		}

		/// <summary>
		/// Gets the maximal difference temperature.
		/// </summary>
		/// <value>The maximum temperature.</value>
		[XmlIgnore]
		public double MaxDeltaT
		{
			get
			{
				// When the entire share belongs to one circuit, only that circuit's spread counts,
				// so an unused circuit's temperatures cannot raise the maximum. AreClose is used
				// because the share is a double.
				if (MathHelper.AreClose(1, AnteilNT))
				{
					return this.TVorlaufNT - this.TRuecklaufNT;
				}
				if (MathHelper.AreClose(1, AnteilHT))
				{
					return this.TVorlaufHT - this.TRuecklaufHT;
				}
				// Both circuits are in use, so the larger supply-return spread applies. With the
				// defaults, NT gives 35 - 28 = 7 K and HT gives 50 - 35 = 15 K.
				return Math.Max(
					this.TVorlaufNT - this.TRuecklaufNT,
					this.TVorlaufHT - this.TRuecklaufHT);
			}
		}

		/// <summary>
		/// Gets the maximum vorlauf temperature.
		/// </summary>
		/// <value>The maximum vorlauf temperature.</value>
		[XmlIgnore]
		public double MaxVorlaufTemperatur
		{
			// Follows the same circuit-selection rule as MaxDeltaT, but for the flow temperature
			// alone. It feeds the table choice in the bivalence point lookup.
			get
			{
				if (MathHelper.AreClose(1, AnteilNT))
				{
					return this.TVorlaufNT;
				}
				if (MathHelper.AreClose(1, AnteilHT))
				{
					return this.TVorlaufHT;
				}
				return Math.Max(this.TVorlaufNT, this.TVorlaufHT);
			}
		}

		#endregion Public Properties

		#region Public Methods

		/// <summary>
		/// Gets the gueltige index heizgrenztemperatur.
		/// </summary>
		/// <returns>System.Int32.</returns>
		public int GetValidHeizgrenztemperaturCelsius()
		{

			// Snaps the heating limit temperature in Kelvin to 10, 12 or 15 °C. For example,
			// 285.15 K is 12 °C, which is not below 11 but is below 13.5, so it returns 12.
			var tempCel = this.Heizgrenztemperatur - 273.15;

			if (tempCel < 11)
			{
				return 10;
			}
			else if (tempCel < 13.5)
			{
				return 12;
			}

			return 15;
		}

		#endregion Public Methods

		#region Private Methods

		private int NormaussentemperaturIndex()
		{
			// Heizgrenztemperatur and Normaussentemperatur are stored in Kelvin. Rounding to whole
			// degrees happens before the step comparisons, so -12.6 °C becomes -13 and falls into
			// the -12 step.
			var tempCelsius = (int)Math.Round(this.Normaussentemperatur - 273.15);
			// Maps to the steps -16, -14, -12 and -10. Anything at or above -11 °C, including mild
			// climates, uses the -10 table.
			if (tempCelsius < -15.0)
			{
				tempCelsius = -16;
			}
			else if (tempCelsius < -13.0)
			{
				tempCelsius = -14;
			}
			else if (tempCelsius < -11.0)
			{
				tempCelsius = -12;
			}
			else
			{
				tempCelsius = -10;
			}
			return tempCelsius;
		}

		/// <summary>
		/// Gets the gueltige index normaussentemperatur.
		/// </summary>
		/// <returns>System.Int32.</returns>
		public int GetValidVdiNormaussentemperaturCelsius()
		{
			// Rounds first, then clamps to -16..-8 °C. Unlike NormaussentemperaturIndex, values in
			// between keep their own whole degree.
			var tempCelsius = (int)Math.Round(this.Normaussentemperatur - 273.15);
			if (tempCelsius < -16)
			{
				tempCelsius = -16;
			}
			else if (tempCelsius > -8)
			{
				tempCelsius = -8;
			}
			return tempCelsius;
		}

		private int MaxVorlaufTemperaturGueltig()
		{
			// Rounds the highest flow temperature to a table step: below 40 °C uses 35, below 50
			// °C uses 45, and anything else uses 55. For example, the HT default of 50 °C selects
			// the 55 table.
			var tempCel = this.MaxVorlaufTemperatur - 273.15;

			if (tempCel < 40)
			{
				return 35;
			}
			else if (tempCel < 50)
			{
				return 45;
			}
			return 55;
		}

		/// <summary>
		/// Gets the gueltige heizlast.
		/// </summary>
		/// <returns>System.Int32.</returns>
		private int HeizlastGueltig()
		{
			// Heizlast is in watts and is rounded to whole kW. The result is the row index: 2 kW
			// or less gives row 0, n kW gives row n - 2, and more than 20 kW is capped at row 18.
			// For example, 5000 W gives 5 kW and row 3.
			var kw = Math.Round(this.Heizlast / 1000.0);
			if (kw < 2)
			{
				return 0;
			}
			else if (kw > 20)
			{
				return 18;
			}

			return (int)kw - 2;
		}

		/// <summary>
		/// Gets the gueltige heat pump.
		/// </summary>
		/// <param name="wpNennleistung">The wp nennleistung.</param>
		/// <returns>System.Int32.</returns>
		private static int HpGueltig(double wpNennleistung)
		{
			// No rounding is applied here, unlike the heating load. Columns are split by the
			// thresholds 5, 7, 9.5 and 12.5 kW, so 9400 W gives column 2 and 9500 W gives column
			// 3.
			var kw = wpNennleistung / 1000.0;

			if (kw < 5)
			{
				return 0;
			}
			else if (kw < 7)
			{
				return 1;
			}
			else if (kw < 9.5)
			{
				return 2;
			}
			else if (kw < 12.5)
			{
				return 3;
			}
			return 4;

		}

		/// <summary>
		/// Finds the bivalence point in Kelvin for an air-to-water heat pump with the given rated
		/// output in watts. For example, the defaults (NT flow 35 °C, design temperature -14 °C,
		/// load 5000 W giving row 3) with a 6000 W pump (column 1) read -15.0 from AWP_35_14, and
		/// the method returns 258.15.
		/// </summary>
		public double BivalenzpunktLuftWasserWp(double wpNennleistung)
		{

			// The lookup needs the design outdoor temperature snapped to the four table steps. The
			// public GetValidVdiNormaussentemperaturCelsius instead clamps to -16..-8, so its
			// value cannot choose a table.
			var normaussentemperaturIndex = this.NormaussentemperaturIndex();
			var maxVorlaufTemperaturIndex = this.MaxVorlaufTemperaturGueltig();
			// The heating load index ranges from 0 to 18 and picks the table row. The heat pump
			// index ranges from 0 to 4 and picks the column, so every table needs 19 rows of 5
			// entries.
			var heizlastIndex = this.HeizlastGueltig();
			var hpIndex = HpGueltig(wpNennleistung);

			// Selects one of twelve tables by the rounded flow temperature (35, 45 or 55) and the
			// rounded design outdoor temperature (-10, -12, -14 or -16), then reads the cell at
			// [heizlastIndex][hpIndex].
			var bivalenzpunktCel = maxVorlaufTemperaturIndex switch
			{
				35 => normaussentemperaturIndex switch
				{
					-10 => AWP_35_10(hpIndex, heizlastIndex),
					-12 => AWP_35_12(hpIndex, heizlastIndex),
					-14 => AWP_35_14(hpIndex, heizlastIndex),
					-16 => AWP_35_16(hpIndex, heizlastIndex),
					_ => double.NaN,
				},
				45 => normaussentemperaturIndex switch
				{
					-10 => AWP_45_10(hpIndex, heizlastIndex),
					-12 => AWP_45_12(hpIndex, heizlastIndex),
					-14 => AWP_45_14(hpIndex, heizlastIndex),
					-16 => AWP_45_16(hpIndex, heizlastIndex),
					_ => double.NaN,
				},
				55 => normaussentemperaturIndex switch
				{
					-10 => AWP_55_10(hpIndex, heizlastIndex),
					-12 => AWP_55_12(hpIndex, heizlastIndex),
					-14 => AWP_55_14(hpIndex, heizlastIndex),
					-16 => AWP_55_16(hpIndex, heizlastIndex),
					_ => double.NaN,
				},
				_ => double.NaN,
			};
			// The table values are in degrees Celsius; adding 273.15 returns Kelvin like the other
			// temperatures. A NaN cell or a NaN from an unmatched switch arm stays NaN after the
			// addition, so callers must check with double.IsNaN.
			return bivalenzpunktCel + 273.15;
		}

		/// <summary>
		/// -16C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_35_16(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_3516 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -13.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -10.0, -15.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -7.0, -12.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -4.0, -10.0, -14.0, double.NaN, double.NaN }, // 7 kW
				new[] { -3.0, -7.0, -12.0, double.NaN, double.NaN }, // 8 kW
				new[] { -1.0, -6.0, -10.0, -14.0, double.NaN }, // 9 kW
				new[] { double.NaN, -4.0, -9.0, -13.0, -16.0 }, // 10 kW
				new[] { double.NaN, -3.0, -7.0, -11.0, -14.0 }, // 11 kW
				new[] { double.NaN, -2.0, -6.0, -10.0, -12.0 }, // 12 kW
				new[] { double.NaN, 0.0, -4.0, -9.0, -11.0 }, // 13 kW
				new[] { double.NaN, 1.0, -3.0, -8.0, -10.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -2.5, -7.0, -9.0 }, // 15 kW
				new[] { double.NaN, double.NaN, -2.0, -6.0, -8.0 }, // 16 kW
				new[] { double.NaN, double.NaN, -1.0, -5.0, -7.5 }, // 17 kW
				new[] { double.NaN, double.NaN, 0.0, -4.0, -7.0 }, // 18 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -6.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -5.0 } // >= 20 kW
			};

			// The row is the heating load index and the column is the heat pump index; the
			// parameter named wpNennleistung holds that index, not a power in watts.
			return awpArray_3516[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -14C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_35_14(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_3514 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -12.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -9.0, -15.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -6.0, -11.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -4.0, -8.0, -14.0, double.NaN, double.NaN }, // 7 kW
				new[] { -2.0, -6.0, -12.0, double.NaN, double.NaN }, // 8 kW
				new[] { 0.0, -5.0, -9.0, -14.0, double.NaN }, // 9 kW
				new[] { double.NaN, -3.0, -8.0, -12.0, double.NaN }, // 10 kW
				new[] { double.NaN, -2.0, -6.0, -11.0, -13.0 }, // 11 kW
				new[] { double.NaN, -1.0, -5.0, -9.0, -12.0 }, // 12 kW
				new[] { double.NaN, 0.0, -4.0, -8.0, -11.0 }, // 13 kW
				new[] { double.NaN, 1.0, -3.0, -7.0, -9.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -2.0, -6.0, -8.0 }, // 15 kW
				new[] { double.NaN, double.NaN, -1.0, -5.0, -7.5 }, // 16 kW
				new[] { double.NaN, double.NaN, 0.0, -4.0, -7.0 }, // 17 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -6.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -4.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -3.0 } // >= 20 kW
			};

			return awpArray_3514[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -12C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_35_12(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_3512 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -11.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -8.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -5.0, -10.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -3.0, -7.0, double.NaN, double.NaN, double.NaN }, // 7 kW
				new[] { -1.0, -6.0, -11.0, double.NaN, double.NaN }, // 8 kW
				new[] { 1.0, -4.0, -8.0, double.NaN, double.NaN }, // 9 kW
				new[] { double.NaN, -3.0, -7.0, -11.0, double.NaN }, // 10 kW
				new[] { double.NaN, -2.0, -6.0, -9.0, double.NaN }, // 11 kW
				new[] { double.NaN, 0.0, -4.0, -8.0, -11.0 }, // 12 kW
				new[] { double.NaN, 1.0, -3.0, -7.0, -9.5 }, // 13 kW
				new[] { double.NaN, double.NaN, -2.0, -6.0, -8.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -1.0, -5.0, -7.0 }, // 15 kW
				new[] { double.NaN, double.NaN, 0.0, -4.0, -6.0 }, // 16 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -5.0 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -4.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.5, -3.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -2.0 } // >= 20 kW
			};

			return awpArray_3512[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -10C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_35_10(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_3510 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -11.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -7.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -4.0, -9.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -2.0, -7.0, double.NaN, double.NaN, double.NaN }, // 7 kW
				new[] { 0.0, -5.0, -9.0, double.NaN, double.NaN }, // 8 kW
				new[] { double.NaN, -3.0, -8.0, double.NaN, double.NaN }, // 9 kW
				new[] { double.NaN, -2.0, -6.0, -10.0, double.NaN }, // 10 kW
				new[] { double.NaN, 0.0, -4.0, -8.0, double.NaN }, // 11 kW
				new[] { double.NaN, double.NaN, -3.0, -7.0, -10.0 }, // 12 kW
				new[] { double.NaN, double.NaN, -2.0, -6.0, -8.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -1.0, -5.0, -7.0 }, // 14 kW
				new[] { double.NaN, double.NaN, 0.0, -3.5, -6.0 }, // 15 kW
				new[] { double.NaN, double.NaN, double.NaN, -3.0, -5.5 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -4.5 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.5, -3.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -0.5, -2.5 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, 0.0, -2.0 } // >= 20 kW
			};

			return awpArray_3510[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -16C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_45_16(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_4516 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -13.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -10.0, -12.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -7.0, -11.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -4.0, -8.0, -14.0, double.NaN, double.NaN }, // 7 kW
				new[] { -2.0, -7.0, -12.0, -16.0, double.NaN }, // 8 kW
				new[] { 0.0, -4.0, -10.0, -14.0, -16.0 }, // 9 kW
				new[] { double.NaN, -3.0, -9.0, -12.0, -14.0 }, // 10 kW
				new[] { double.NaN, -2.0, -7.0, -11.0, -12.0 }, // 11 kW
				new[] { double.NaN, -1.0, -6.0, -9.0, -11.0 }, // 12 kW
				new[] { double.NaN, 1.0, -4.0, -8.0, -10.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -3.0, -7.0, -9.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -2.5, -6.0, -8.0 }, // 15 kW
				new[] { double.NaN, double.NaN, -2.0, -5.0, -7.0 }, // 16 kW
				new[] { double.NaN, double.NaN, 0.0, -4.0, -6.0 }, // 17 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -5.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -4.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -3.0 } // >= 20 kW
			};

			return awpArray_4516[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -14C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_45_14(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_4514 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -12.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -8.0, -12.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -6.0, -10.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -3.0, -7.0, -13.0, double.NaN, double.NaN }, // 7 kW
				new[] { -1.0, -6.0, -11.0, double.NaN, double.NaN }, // 8 kW
				new[] { 0.0, -4.0, -9.0, -12.0, double.NaN }, // 9 kW
				new[] { double.NaN, -3.0, -7.0, -11.0, -13.0 }, // 10 kW
				new[] { double.NaN, -1.0, -6.0, -10.0, -12.0 }, // 11 kW
				new[] { double.NaN, 0.0, -5.0, -8.0, -11.0 }, // 12 kW
				new[] { double.NaN, 1.0, -4.0, -7.0, -9.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -3.0, -6.0, -8.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -2.0, -5.0, -7.0 }, // 15 kW
				new[] { double.NaN, double.NaN, -1.0, -4.0, -6.0 }, // 16 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -5.0 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -4.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -3.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, -2.0 } // >= 20 kW
			};

			return awpArray_4514[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -12C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_45_12(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_4512 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -11.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -8.0, -12.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -5.0, -9.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -2.0, -6.0, -12.0, double.NaN, double.NaN }, // 7 kW
				new[] { 0.0, -5.0, -11.0, double.NaN, double.NaN }, // 8 kW
				new[] { 1.0, -3.0, -8.0, -12.0, double.NaN }, // 9 kW
				new[] { double.NaN, -2.0, -7.0, -11.0, double.NaN }, // 10 kW
				new[] { double.NaN, 0.0, -5.0, -9.0, -11.0 }, // 11 kW
				new[] { double.NaN, 1.0, -4.0, -8.0, -9.0 }, // 12 kW
				new[] { double.NaN, double.NaN, -3.0, -7.0, -8.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -2.0, -6.0, -7.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -1.0, -4.0, -6.0 }, // 15 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -5.0 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -4.0 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -3.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -2.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, 0.0, -1.0 } // >= 20 kW
			};

			return awpArray_4512[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -10C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_45_10(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_4510 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -10.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -7.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -4.0, -7.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -2.0, -5.0, double.NaN, double.NaN, double.NaN }, // 7 kW
				new[] { 0.0, -3.0, -9.0, double.NaN, double.NaN }, // 8 kW
				new[] { 2.0, -2.0, -7.0, double.NaN, double.NaN }, // 9 kW
				new[] { double.NaN, -1.0, -6.0, -9.0, double.NaN }, // 10 kW
				new[] { double.NaN, 1.0, -4.0, -8.0, -10.0 }, // 11 kW
				new[] { double.NaN, 2.0, -3.0, -7.0, -8.0 }, // 12 kW
				new[] { double.NaN, 3.0, -2.0, -6.0, -7.0 }, // 13 kW
				new[] { double.NaN, 4.0, -1.0, -4.0, -6.0 }, // 14 kW
				new[] { double.NaN, 5.0, 1.0, -3.0, -5.0 }, // 15 kW
				new[] { double.NaN, 6.0, 2.0, -2.0, -4.0 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -3.0 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -2.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN } // >= 20 kW
			};

			return awpArray_4510[heizLastInd][wpNennleistung];
		}
		/// <summary>
		/// -16C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_55_16(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_5516 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -12.0, -15.0, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -8.0, -11.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -6.0, -9.0, -14.0, double.NaN, double.NaN }, // 6 kW
				new[] { -3.0, -6.0, -12.0, double.NaN, double.NaN }, // 7 kW
				new[] { -1.0, -5.0, -10.0, -15.5, -15 }, // 8 kW
				new[] { 0.0, -3.0, -7.0, -13.0, -14 }, // 9 kW
				new[] { double.NaN, -2.0, -6.0, -12.0, -13 }, // 10 kW
				new[] { double.NaN, -1.0, -5.0, -11.0, -12.0 }, // 11 kW
				new[] { double.NaN, 1.0, -4.0, -9.0, -10.0 }, // 12 kW
				new[] { double.NaN, double.NaN, -3.0, -8.0, -8.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -2.0, -7.0, -7.0 }, // 14 kW
				new[] { double.NaN, double.NaN, -1.0, -6.0, -6.0 }, // 15 kW
				new[] { double.NaN, double.NaN, 0.0, -5.0, -5.0 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -4.0, -4.0 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -3.5, -3.5 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -3.0, -3.0 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -2.5 } // >= 20 kW
			};

			return awpArray_5516[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -14C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_55_14(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_5514 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -11.0, -14.0, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -8.0, -12.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -5.0, -9.0, -14.0, double.NaN, double.NaN }, // 6 kW
				new[] { -2.0, -6.0, -12.0, double.NaN, double.NaN }, // 7 kW
				new[] { 0.0, -4.0, -9.0, double.NaN, double.NaN }, // 8 kW
				new[] { -1.0, -3.0, -7.0, -13.0, -15.0 }, // 9 kW
				new[] { double.NaN, -2.0, -6.0, -12.0, -13.0 }, // 10 kW
				new[] { double.NaN, -1.0, -5.0, -9.0, -11.0 }, // 11 kW
				new[] { double.NaN, double.NaN, -4.0, -8.0, -9.0 }, // 12 kW
				new[] { double.NaN, double.NaN, -2.5, -7.5, -8.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -1.0, -7.0, -7.0 }, // 14 kW
				new[] { double.NaN, double.NaN, 0.0, -6.0, -6.0 }, // 15 kW
				new[] { double.NaN, double.NaN, 1.0, -4.0, -4.0 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -3.5, -3.5 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -3.0, -3.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -2.5 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -2.0 } // >= 20 kW
			};

			return awpArray_5514[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -12C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_55_12(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_5512 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -10.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -7.0, -11.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -4.0, -8.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -1.0, -6.0, -11.0, double.NaN, double.NaN }, // 7 kW
				new[] { 0.0, -3.0, -8.0, double.NaN, double.NaN }, // 8 kW
				new[] { 2.0, -2.0, -6.0, -12.0, double.NaN }, // 9 kW
				new[] { double.NaN, -1.0, -5.0, -11.0, -11.0 }, // 10 kW
				new[] { double.NaN, 2.0, -3.0, -9.0, -9.0 }, // 11 kW
				new[] { double.NaN, double.NaN, -2.0, -8.0, -8.0 }, // 12 kW
				new[] { double.NaN, double.NaN, -1.0, -6.5, -7.0 }, // 13 kW
				new[] { double.NaN, double.NaN, 0.0, -6.0, -6.0 }, // 14 kW
				new[] { double.NaN, double.NaN, 1.0, -4.0, -4.0 }, // 15 kW
				new[] { double.NaN, double.NaN, double.NaN, -3.0, -3.0 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -2.5 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -2.0 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.5, -1.5 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -1.0 } // >= 20 kW
			};

			return awpArray_5512[heizLastInd][wpNennleistung];
		}

		/// <summary>
		/// -10C
		/// </summary>
		/// <param name="wpNennleistung"></param>
		/// <param name="heizLastInd"></param>
		/// <returns></returns>
		private static double AWP_55_10(int wpNennleistung, int heizLastInd)
		{
			double[][] awpArray_5510 =
			{
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // <= 2 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, double.NaN }, // 3 kW
				new[] { -9.0, double.NaN, double.NaN, double.NaN, double.NaN }, // 4 kW
				new[] { -6.0, -11.0, double.NaN, double.NaN, double.NaN }, // 5 kW
				new[] { -3.0, -7.0, double.NaN, double.NaN, double.NaN }, // 6 kW
				new[] { -1.0, -6.0, -11.0, double.NaN, double.NaN }, // 7 kW
				new[] { 1.0, -4.0, -9.0, double.NaN, double.NaN }, // 8 kW
				new[] { double.NaN, -3.0, -7.0, double.NaN, double.NaN }, // 9 kW
				new[] { double.NaN, -1.0, -6.0, -9.0, double.NaN }, // 10 kW
				new[] { double.NaN, 1.0, -4.0, -7.0, -10.0 }, // 11 kW
				new[] { double.NaN, double.NaN, -3.0, -6.0, -8.0 }, // 12 kW
				new[] { double.NaN, double.NaN, -2.0, -5.0, -7.0 }, // 13 kW
				new[] { double.NaN, double.NaN, -1.0, -4.0, -6.0 }, // 14 kW
				new[] { double.NaN, double.NaN, 1.0, -3.0, -5.0 }, // 15 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.5, -4.0 }, // 16 kW
				new[] { double.NaN, double.NaN, double.NaN, -2.0, -3.0 }, // 17 kW
				new[] { double.NaN, double.NaN, double.NaN, -1.0, -2.5 }, // 18 kW
				new[] { double.NaN, double.NaN, double.NaN, 0.0, -1.5 }, // 19 kW
				new[] { double.NaN, double.NaN, double.NaN, double.NaN, -1.0 } // >= 20 kW
			};

			return awpArray_5510[heizLastInd][wpNennleistung];
		}

		#endregion Private Methods

		#region NTHTAufteilung

		/// <summary>
		/// The arrays are created before the defaults are filled in, because
		/// SetBilanzierungstandard2021 writes into them by index. An instance deserialized from XML
		/// may replace both arrays with ones of a different length.
		/// </summary>
		public Heizung()
		{
			this.ErzeugerabgabeMonatswerte = new double[12];
			this.Betriebstage = new bool[365];
			this.SetBilanzierungstandard2021();
		}

		/// <summary>
		/// Kennzeichen NTHT Aufteilung
		/// </summary>
		[XmlIgnore]
		public bool NTHTAufteilung { get; set; }

		#endregion NTHTAufteilung

		/// <summary>
		/// MemberwiseClone would share the arrays between the copies, so both are cloned to keep
		/// edits to the copy from reaching the original. A null array here throws
		/// NullReferenceException.
		/// </summary>
		public Heizung Copy()
		{
			//flat copy
			var copy = (Heizung)this.MemberwiseClone();
			//deep copy
			copy.ErzeugerabgabeMonatswerte = (double[])this.ErzeugerabgabeMonatswerte.Clone();
			copy.Betriebstage = (bool[])this.Betriebstage.Clone();

			return copy;
		}


		/// <summary>
		/// Sets standard defaults: a low temperature circuit only (35/28 °C), HT prepared at 50/35
		/// °C, a 5 kW load, 130 m² of area, a 12 °C heating limit and a -14 °C design temperature.
		/// </summary>
		private void SetBilanzierungstandard2021()
		{
			// Monthly values in joules, January through December. They sum to 3.096e10 J, which
			// does not equal ErzeugerabgabeJahressumme.
			var monatswerteSummeTagFalls12TageMonat = new double[] { 6.48e9, 5.04e9, 3.6e9, 1.8e9, 7.2e8, 0.0e0, 0.0e0, 0.0e0, 3.6e8, 2.16e9, 4.68e9, 6.12e9 };

			this.NTHTAufteilung = true;
			this.AnteilNT = 1.0;
			this.TVorlaufNT = 273.15 + 35;
			this.TRuecklaufNT = 273.15 + 28;
			this.TVorlaufHT = 273.15 + 50;
			this.TRuecklaufHT = 273.15 + 35;

			this.Bedarfseingabe = HeizungBedarfseingabe.Heizlast;
			this.Heizlast = 5000;
			this.ErzeugerabgabeJahressumme = 22284000000;
			this.BeheizteNutzflaeche = 130;
			this.Rauminnentemperatur = 21.0 + 273.15;
			this.Heizgrenztemperatur = 12 + 273.15;
			this.Normaussentemperatur = -14.0 + 273.15;
			this.MehrAlsZweiWohnungen = false;
			// The values are copied element by element so the array instance created in the
			// constructor is kept.
			for (int i = 0; i < 12; i++)
			{
				this.ErzeugerabgabeMonatswerte[i] = monatswerteSummeTagFalls12TageMonat[i];
			}

			for (int i = 0; i < 365; i++)
			{
				// Days are zero-based with day 0 as 1 January. Days 152 to 212 (31 days each) are
				// not operating days, and 304 of the 365 days remain. Leap years are not
				// represented.
				this.Betriebstage[i] = i <= 151 || i >= 213;
			}
		}
	}
}
