/*
 * Builds one heat pump's performance model from parsed CSV rows and records how well that import
 * went. InitFromCsv reads the title, application, refrigerant, power supply and source type,
 * derives ProductClass, then creates one KeymarkPerformanceData per available Average-climate sink
 * category with measured test points, plus Carnot-scaled helper points for brine and water
 * sources. After a complete parse, UpdatePerformanceData merges those points into TestPoints and
 * assigns full-load heat output, SetzeEinsatzgrenzen widens OperationLimits to cover them, and
 * CheckWaermepumpenImport runs plausibility checks; each step reads what the one before produced.
 * Problems are reported through SetImportStatus, which lets errors and ignores replace warnings,
 * and ImportOk summarises the final status. The TOL and WTOL lists gathered while parsing are
 * shared state read by the interpolation, the operating limits and the checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using static System.Convert;
using QuareTix.Common;

namespace QuareTix.GeoTSol.Database.Wartung
{
    /// <summary>
    /// Holds one heat pump's imported data together with the outcome of that import. The
    /// constructor leaves every list, the message buffer and OperationLimits non-null, so an
    /// instance whose import failed or was ignored can still be read without null checks on those
    /// members; only Refrigerant may stay null.
    /// </summary>
    public class KeymarkHeatpump
    {
        /// <summary>
        /// Keymark "application" of a space-heating heat pump: the water side as heat sink or
        /// as heat source; other values are hot-water heat pumps.
        /// </summary>
        public enum SourceOrSink
        {
            AsSink = 1,
            AsSource = 2
        }

        public string Herstellername { get; set; }

        public string CsvFileFullPath { get; set; }

        /// <summary>
        /// Taken from the title row during import with all characters of Unicode category C
        /// (control, format, surrogate, private-use, unassigned) removed; empty string until then.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Stays null when the refrigerant row is missing (the import then only warns) or when the
        /// import stops before reaching that row.
        /// </summary>
        public string Refrigerant { get; private set; }

        private FbProductClass _productClass;
        /// <summary>
        /// Setting the class always replaces OperationLimits with a fresh KeymarkOperationLimits
        /// for that class, so any widening done by SetzeEinsatzgrenzen is lost if ProductClass is
        /// assigned again afterwards.
        /// </summary>
        public FbProductClass ProductClass
        {
            get { return _productClass; }
            set
            {
                _productClass = value;
                OperationLimits = new KeymarkOperationLimits(value);
            }
        }

        /// <summary>
        /// Cast directly from the row's integer, so a value with no matching FbStromversorgung
        /// member is kept as is; stays Undefined when the row is missing.
        /// </summary>
        public FbStromversorgung PowerSupply { get; private set; }
        /// <summary>
        /// Filled by InitFromCsv with at most two entries, the Average-climate data for sink
        /// categories Low_35 and Medium_55, each holding its own test points sorted by source
        /// temperature.
        /// </summary>
        public List<KeymarkPerformanceData> PerformanceData { get; private set; }
        /// <summary>
        /// Deduplicated union of all PerformanceData test points, rebuilt by UpdatePerformanceData.
        /// It holds the same objects as PerformanceData, so full-load values set through TestPoints
        /// are visible there as well.
        /// </summary>
        public List<KeymarkTestpoint> TestPoints { get; private set; }
        
        public KeymarkOperationLimits OperationLimits { get; private set; }

        public double ModulationRangeLowerLimit { get; set; }

        public double ModulationRangeUpperLimit { get; set; }

        /// <summary>
        /// ProductClass is assigned through its setter, which also creates OperationLimits;
        /// everything else here is the empty or Undefined starting state that InitFromCsv builds
        /// on.
        /// </summary>
        public KeymarkHeatpump()
        {
            ImportStatus = KeymarkImportStatus.Undefined;
            ImportMessages = new StringBuilder();
            Name = string.Empty;
            PerformanceData = new List<KeymarkPerformanceData>();
            TestPoints = new List<KeymarkTestpoint>();
            ProductClass = FbProductClass.NichtDefiniert;
            PowerSupply = FbStromversorgung.Undefined;
            _alle_TOL = new List<int>();
            _alle_WTOL = new List<int>();
        }

        /// <summary>
        /// Changes only through SetImportStatus and two direct assignments in InitFromCsv: the
        /// reset to Undefined at its start and the step from Undefined to Ok at its end.
        /// </summary>
        public KeymarkImportStatus ImportStatus { get; private set; }

        /// <summary>
        /// One line per reported message. When WithError or Ignored replaces WithWarning (or each
        /// other), the buffer is cleared first, so it ends up holding only the messages that belong
        /// to the final status.
        /// </summary>
        public StringBuilder ImportMessages { get; private set; }
        /// <summary>
        /// True only for Ok and WithWarning; Undefined, the state before InitFromCsv has run,
        /// counts as failure just like an error or an ignored pump.
        /// </summary>
        public bool ImportOk
        {
            get
            {
                switch (ImportStatus)
                {
                    case KeymarkImportStatus.Ok:
                    case KeymarkImportStatus.WithWarning:
                        return true;
                    case KeymarkImportStatus.Ignored:
                    case KeymarkImportStatus.WithError:
                        return false;
                    case KeymarkImportStatus.Undefined:
                    default:
                        return false;
                }
            }
        }

        /// <summary>
        /// Ranks outcomes. From Undefined or Ok any status is taken and its text appended; a repeat
        /// of the current status only appends its text; a different status replaces the current one
        /// only if it is WithError or Ignored, and then earlier messages are discarded. Everything
        /// else is dropped, e.g. a warning after an error. Example: WithWarning "Kein Kühlmittel
        /// gefunden." followed by WithError "Keine Wärmequelle gefunden." leaves WithError with
        /// only the second text.
        /// </summary>
        public void SetImportStatus(KeymarkImportStatus status, string text)
        {
            if (ImportStatus == KeymarkImportStatus.Undefined || ImportStatus == KeymarkImportStatus.Ok)
            {
                ImportStatus = status;
                ImportMessages.AppendLine(text);
            }
            else if (ImportStatus == status)
            {
                ImportMessages.AppendLine(text);
            }
            else if (status == KeymarkImportStatus.WithError || status == KeymarkImportStatus.Ignored)
            {
                ImportStatus = status;
                ImportMessages.Clear();
                ImportMessages.AppendLine(text);
            }
        }

        /// <summary>
        /// TOL values, rounded to whole degrees, from every block that records one (Average W35 and
        /// W55, warm W35). Their minimum feeds the bivalent sink clamp, the lower source limit and
        /// a plausibility warning, so blocks read later see the values added by earlier ones.
        /// </summary>
        private readonly List<int> _alle_TOL;
        /// <summary>
        /// WTOL counterpart of _alle_TOL; its maximum caps the sink of each TOL test point, can
        /// raise MaxTQuelle and triggers the upper plausibility warning.
        /// </summary>
        private readonly List<int> _alle_WTOL;

        /// <summary>
        /// Expects rows[0] to be the title row and is meant to run once per instance: only
        /// ImportStatus is reset, while ImportMessages, PerformanceData and both TOL lists keep
        /// whatever an earlier call added. Every early return leaves a WithError or Ignored status
        /// and skips the post-processing after the try block.
        /// </summary>
        internal void InitFromCsv(KeymarkCsvRowList rows)
        {
            // Reset so that the first message of this run sets the status instead of being ranked
            // against a previous outcome.
            ImportStatus = KeymarkImportStatus.Undefined;

            try
            {
                #region Alle relevanten Zeilen lesen
                // Any other parameter in the first row rejects the file before any further row is
                // read.
                if (rows[0].Parameter != KeymarkParameter.Title)
                {
                    SetImportStatus(KeymarkImportStatus.WithError, "Kein Titel gefunden.");
                    return;
                }
                Name = Regex.Replace(rows[0].ValueAsString, @"\p{C}+", string.Empty);

                // FindRow returns null for a missing parameter; checking it here allows a specific
                // message, whereas the unchecked FindRow calls further down throw and end in the
                // catch block.
                var rowType = rows.FindRow(KeymarkParameter.Application);
                if (rowType == null)
                {
                    SetImportStatus(KeymarkImportStatus.WithError, "Keine Angabe zum Wärmepumpentyp (Application) gefunden");
                    return;
                }

                // Only application values 1 and 2 are imported; any other integer, including 0,
                // reaches the default branch and the pump is marked Ignored as a hot-water unit.
                switch ((SourceOrSink)rowType.ValueAsInt)
                {
                    case SourceOrSink.AsSink:
                    case SourceOrSink.AsSource:
                        {
                            // Refrigerant and power supply are optional: a missing row only raises
                            // a warning and the import continues.
                            var rowRefrigerant = rows.FindRow(KeymarkParameter.VES_Refrigerant);
                            if (rowRefrigerant == null)
                            {
                                SetImportStatus(KeymarkImportStatus.WithWarning, "Kein Kühlmittel gefunden.");
                            }
                            else
                            {
                                Refrigerant = rowRefrigerant.ValueAsString;
                            }

                            var rowPowerSupply = rows.FindRow(KeymarkParameter.PowerSupply);
                            if (rowPowerSupply == null)
                            {
                                SetImportStatus(KeymarkImportStatus.WithWarning, "Keine Angaben zur Stromversorgung gefunden.");
                            }
                            else
                            {
                                PowerSupply = (FbStromversorgung) rowPowerSupply.ValueAsInt;
                            }

                            // The source type is mandatory, since ProductClass, the test point
                            // layout and OperationLimits all follow from it.
                            var rowTypeOfSource = rows.FindRow(KeymarkParameter.VES_Type);
                            if (rowTypeOfSource == null)
                            {
                                SetImportStatus(KeymarkImportStatus.WithError, "Keine Wärmequelle gefunden.");
                                return;
                            }

                            // Matched by lower-cased substring in this order, so "Air/Water"
                            // becomes air, "Brine/Water" brine and "Water/Water" water; a source
                            // containing "dhw" is ignored rather than failed, and any other text
                            // is an error that quotes the text.
                            var wpKategorie = rowTypeOfSource.ValueAsString.ToLower();
                            if (wpKategorie.Contains("air/"))
                            {
                                ProductClass = FbProductClass.LuftWasserWaermepumpe;
                            }
                            else if (wpKategorie.Contains("brine/"))
                            {
                                ProductClass = FbProductClass.SoleWasserWaermepumpe;
                            }
                            else if (wpKategorie.Contains("water/"))
                            {
                                ProductClass = FbProductClass.WasserWasserWaermepumpe;
                            }
                            else if (wpKategorie.Contains("dhw"))
                            {
                                SetImportStatus(KeymarkImportStatus.Ignored, "DHW-Wärmepumpe");
                                return;
                            }
                            else
                            {
                                SetImportStatus(KeymarkImportStatus.WithError, "Unbekannte Wärmequelle: " + wpKategorie);
                                return;
                            }
                            // Source temperatures for derived helper points: the first list lies 3
                            // and 6 K on either side of the 0 °C used for brine pumps, the second
                            // on either side of the 10 °C used for water pumps.
                            var Tquelle_liste_14825 = new int[] { -6, -3, 3, 6 };
                            var Tquelle_liste_EN_14511 = new int[] { 4, 7, 13, 16 };
                            // Warm and cold climate blocks are not stored as performance data;
                            // they only demand TOL and WTOL wherever a rated output exists for
                            // that climate and sink, and brine pumps skip them entirely.
                            if (rows.HasRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Warm) && ProductClass != FbProductClass.SoleWasserWaermepumpe)
                            {
                                var datenW35warm = new KeymarkPerformanceData(FbKlimaKategorie.Warm, FbTemperaturKategorie.Low_35);
                                var tol = rows.FindRowOrDefault(KeymarkParameter.EN14825_TOL, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Warm);
                                var wtol = rows.FindRowOrDefault(KeymarkParameter.EN14825_WTOL, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Warm);
                                if (tol == null || wtol == null)
                                {
                                    SetImportStatus(KeymarkImportStatus.WithError, "TOL/WTOL fehlen bei (warmes Klima, W35)");
                                    return;
                                }
                                // Only the warm W35 block adds to the TOL lists, so its values can
                                // lower the minimum TOL and raise the maximum WTOL used by the
                                // Average blocks. Convert.ToInt32 rounds half to even, e.g. -6.5
                                // becomes -6.
                                _alle_TOL.Add(Convert.ToInt32(tol.ValueAsDouble));
                                _alle_WTOL.Add(Convert.ToInt32(wtol.ValueAsDouble));
                            }
                            // Same presence check for warm W55, without adding to the lists.
                            if (rows.HasRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Warm) && ProductClass != FbProductClass.SoleWasserWaermepumpe)
                            {
                                var datenW55warm = new KeymarkPerformanceData(FbKlimaKategorie.Warm, FbTemperaturKategorie.Medium_55);
                                var tol = rows.FindRowOrDefault(KeymarkParameter.EN14825_TOL, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Warm);
                                var wtol = rows.FindRowOrDefault(KeymarkParameter.EN14825_WTOL, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Warm);
                                if (tol == null || wtol == null)
                                {
                                    SetImportStatus(KeymarkImportStatus.WithError, "TOL/WTOL fehlen bei (warmes Klima, W55)");
                                    return;
                                }
                            }

                            // Cold-climate blocks check presence only; their TOL and WTOL values
                            // never reach the lists.
                            if (rows.HasRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Cold) && ProductClass != FbProductClass.SoleWasserWaermepumpe)
                            {
                                var datenW35kalt = new KeymarkPerformanceData(FbKlimaKategorie.Cold, FbTemperaturKategorie.Low_35);
                                var tol = rows.FindRowOrDefault(KeymarkParameter.EN14825_TOL, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Cold);
                                var wtol = rows.FindRowOrDefault(KeymarkParameter.EN14825_WTOL, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Cold);
                                if (tol == null || wtol == null)
                                {
                                    SetImportStatus(KeymarkImportStatus.WithError, "TOL/WTOL fehlen bei (kaltes Klima, W35)");
                                    return;
                                }
                            }
                            if (rows.HasRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Cold) && ProductClass != FbProductClass.SoleWasserWaermepumpe)
                            {
                                var datenW55kalt = new KeymarkPerformanceData(FbKlimaKategorie.Cold, FbTemperaturKategorie.Medium_55);
                                var tol = rows.FindRowOrDefault(KeymarkParameter.EN14825_TOL, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Cold);
                                var wtol = rows.FindRowOrDefault(KeymarkParameter.EN14825_WTOL, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Cold);
                                if (tol == null || wtol == null)
                                {
                                    SetImportStatus(KeymarkImportStatus.WithError, "TOL/WTOL fehlen bei (kaltes Klima, W55)");
                                    return;
                                }
                            }

                            #region Daten für Umgebungskategorie "average" lesen
                            // The Average climate is the only one turned into PerformanceData and
                            // test points; without its W35 rated-output row this whole block is
                            // skipped.
                            if (rows.HasRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average))
                            {
                                #region Performance Data W35A35
                                var datenW35A35 = new KeymarkPerformanceData(FbKlimaKategorie.Average, FbTemperaturKategorie.Low_35);
                                PerformanceData.Add(datenW35A35);
                                // Scaled by 1000 like every heat output read in CreatePruefpunkt,
                                // so stored outputs share one unit.
                                datenW35A35.P_rated = rows.FindRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average).ValueAsDouble * 1000;
                                // T_biv and TOL come from FindRow, so a missing row throws and the
                                // catch block reports it as an unknown error; rounding is half to
                                // even (2.5 becomes 2).
                                datenW35A35.T_biv = Convert.ToInt32(rows.FindRow(KeymarkParameter.EN14825_T_biv, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average).ValueAsDouble);
                                // The design temperature is fixed at -10 for every imported pump
                                // instead of being read from the rows.
                                datenW35A35.T_design = -10;
                                datenW35A35.TOL = Convert.ToInt32(rows.FindRow(KeymarkParameter.EN14825_TOL, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average).ValueAsDouble);
                                // WTOL is fetched with FindRowOrDefault, but a null result still
                                // throws on the member access and ends in the catch block.
                                datenW35A35.WTOL = Convert.ToInt32(rows.FindRowOrDefault(KeymarkParameter.EN14825_WTOL, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average).ValueAsDouble);
                                // Added before the test points are built, so _alle_TOL.Min() and
                                // _alle_WTOL.Max() below already include this block's own values.
                                _alle_TOL.Add(datenW35A35.TOL);
                                _alle_WTOL.Add(datenW35A35.WTOL);

                                switch (ProductClass)
                                {
                                    // Air pumps get four measured points whose sources -7, 2, 7
                                    // and 12 °C pair with sinks 34, 30, 27 and 24 °C, then one
                                    // bivalent and one TOL point placed on that same source/sink
                                    // curve.
                                    case FbProductClass.LuftWasserWaermepumpe:
                                        //Prüfpunkt bei -7 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, -7, 34, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_M7, KeymarkParameter.EN14825_COP_M7, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei 2 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 2, 30, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_2, KeymarkParameter.EN14825_COP_2, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei 7 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 7, 27, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_7, KeymarkParameter.EN14825_COP_7, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei 12 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 12, 24, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_12, KeymarkParameter.EN14825_COP_12, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei T_biv
                                        var Tsenke_biv = Math.Max(
                                                MathHelper.Interpolate(
                                                    new (int X, int Y)[] {(-7, 34), (2, 30), (7, 27), (12, 24)},
                                                    datenW35A35.T_biv),
                                                _alle_TOL.Min());
                                        // The bivalent point sits at source T_biv; its sink is the
                                        // curve's value at T_biv, raised to the smallest TOL if
                                        // that is higher. Example: a curve value of 33 with a
                                        // smallest TOL of -10 keeps the sink at 33.
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, datenW35A35.T_biv, Tsenke_biv, FbTemperaturKategorie.Low_35,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_BIV, KeymarkParameter.EN14825_COP_BIV, FbPruefpunktTyp.DIN14825_Bivalent));

                                        //Prüfpunkt bei TOL/WTOL
                                        var Tsenke_WTOL = Math.Min(
                                            MathHelper.Interpolate(
                                                new (int X, int Y)[] { (-7, 34), (2, 30), (7, 27), (12, 24) },
                                                datenW35A35.TOL),
                                            _alle_WTOL.Max());
                                        // The TOL point sits at source TOL with the curve's sink
                                        // there, capped by the largest WTOL. Example: a curve
                                        // value of 34 with a largest WTOL of 55 keeps 34; a
                                        // largest WTOL of 30 would cut it to 30.
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, datenW35A35.TOL, Tsenke_WTOL, FbTemperaturKategorie.Low_35,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_TOL, KeymarkParameter.EN14825_COP_TOL, FbPruefpunktTyp.DIN14825_TOL));

                                        break;
                                    // Brine pumps have every measured point at source 0 °C,
                                    // reusing the four sink temperatures of the air curve; each is
                                    // followed at once by its helper points, which is why Last()
                                    // refers to the measured point just added.
                                    case FbProductClass.SoleWasserWaermepumpe:
                                        //Prüfpunkt bei 0 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 34, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_M7, KeymarkParameter.EN14825_COP_M7, FbPruefpunktTyp.Normal));
                                        // Helpers copy the measured point's sink and scale its
                                        // heat output and COP to sources -6, -3, 3 and 6 °C.
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei 0 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 30, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_2, KeymarkParameter.EN14825_COP_2, FbPruefpunktTyp.Normal));
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei 0 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 27, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_7, KeymarkParameter.EN14825_COP_7, FbPruefpunktTyp.Normal));
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei 0 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 24, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_12, KeymarkParameter.EN14825_COP_12, FbPruefpunktTyp.Normal));
                                        // After the fourth measured point and its helpers the list
                                        // holds twenty points, all with sinks from the air curve.
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei T_biv
                                        var Tsenke_biv_sole = Math.Max(
                                            MathHelper.Interpolate(
                                                 new (int X, int Y)[] { (-7, 34), (2, 30), (7, 27), (12, 24) },
                                                 datenW35A35.T_biv),
                                            _alle_TOL.Min());
                                        // Bivalent and TOL points keep source 0 °C for brine; only
                                        // their sink comes from the air curve at T_biv or TOL, so
                                        // such a point may share source and sink with a measured
                                        // point and then replace it in UpdatePerformanceData.
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 0, Tsenke_biv_sole, FbTemperaturKategorie.Low_35,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_BIV, KeymarkParameter.EN14825_COP_BIV, FbPruefpunktTyp.DIN14825_Bivalent));

                                        //Prüfpunkt bei TOL/WTOL
                                        var Tsenke_WTOL_sole = Math.Min(
                                            MathHelper.Interpolate(
                                                 new (int X, int Y)[] { (-7, 34), (2, 30), (7, 27), (12, 24) },
                                                 datenW35A35.TOL),
                                            _alle_WTOL.Max());
                                        // TOL point for brine, its sink capped by the largest WTOL
                                        // as for air; neither this nor the bivalent point gets
                                        // helper points.
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 0, Tsenke_WTOL_sole, FbTemperaturKategorie.Low_35,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_TOL, KeymarkParameter.EN14825_COP_TOL, FbPruefpunktTyp.DIN14825_TOL));

                                        break;
                                    // Water pumps mirror the brine layout, with every measured
                                    // point at source 10 °C and helpers at 4, 7, 13 and 16 °C.
                                    case FbProductClass.WasserWasserWaermepumpe:
                                        //Prüfpunkt bei 10 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 34, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_M7, KeymarkParameter.EN14825_COP_M7, FbPruefpunktTyp.Normal));
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei 10 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 30, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_2, KeymarkParameter.EN14825_COP_2, FbPruefpunktTyp.Normal));
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei 10 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 27, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_7, KeymarkParameter.EN14825_COP_7, FbPruefpunktTyp.Normal));
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei 10 °C
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 24, FbTemperaturKategorie.Low_35, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_12, KeymarkParameter.EN14825_COP_12, FbPruefpunktTyp.Normal));
                                        datenW35A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW35A35.TestPoints.Last()));

                                        //Prüfpunkt bei T_biv
                                        var Tsenke_biv_waterWater = Math.Max(
                                            MathHelper.Interpolate(
                                                 new (int X, int Y)[] { (-7, 34), (2, 30), (7, 27), (12, 24) },
                                                 datenW35A35.T_biv),
                                            _alle_TOL.Min());
                                        // As for brine, the bivalent point keeps the fixed source
                                        // (10 °C) and takes only its sink from the curve at T_biv.
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 10, Tsenke_biv_waterWater, FbTemperaturKategorie.Low_35,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_BIV, KeymarkParameter.EN14825_COP_BIV, FbPruefpunktTyp.DIN14825_Bivalent));

                                        //Prüfpunkt bei TOL/WTOL
                                        var Tsenke_WTOL_waterWater = Math.Min(
                                            MathHelper.Interpolate(
                                                 new (int X, int Y)[] { (-7, 34), (2, 30), (7, 27), (12, 24) },
                                                 datenW35A35.TOL),
                                            _alle_WTOL.Max());
                                        // TOL point at source 10 °C, sink capped by the largest
                                        // WTOL.
                                        datenW35A35.TestPoints.Add(CreatePruefpunkt(rows, 10, Tsenke_WTOL_waterWater, FbTemperaturKategorie.Low_35,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_TOL, KeymarkParameter.EN14825_COP_TOL, FbPruefpunktTyp.DIN14825_TOL));
                                        break;
                                }
                                // Orders the points by source temperature only; List.Sort is not
                                // stable, so points sharing a source (all measured brine or water
                                // points) may end up in any order among themselves.
                                datenW35A35.TestPoints.Sort((x, y) => x.T_InQuelle.CompareTo(y.T_InQuelle));
                                #endregion

                            }
                            // Same procedure for sink category Medium_55. Because it runs after
                            // the W35 block, the TOL minimum and WTOL maximum used here also
                            // include the W35 values.
                            if (rows.HasRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average))
                            {

                                #region Performance Data W55A35
                                var datenW55A35 = new KeymarkPerformanceData(FbKlimaKategorie.Average, FbTemperaturKategorie.Medium_55);
                                PerformanceData.Add(datenW55A35);
                                datenW55A35.P_rated = rows.FindRow(KeymarkParameter.EN14825_P_rated, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average).ValueAsDouble * 1000;
                                datenW55A35.T_biv = Convert.ToInt32(rows.FindRow(KeymarkParameter.EN14825_T_biv, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average).ValueAsDouble);
                                datenW55A35.T_design = -10;
                                datenW55A35.TOL = Convert.ToInt32(rows.FindRow(KeymarkParameter.EN14825_TOL, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average).ValueAsDouble);
                                datenW55A35.WTOL = Convert.ToInt32(rows.FindRowOrDefault(KeymarkParameter.EN14825_WTOL, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average).ValueAsDouble);
                                // Added before the test points below, for the same reason as in
                                // the W35 block.
                                _alle_TOL.Add(datenW55A35.TOL);
                                _alle_WTOL.Add(datenW55A35.WTOL);

                                switch (ProductClass)
                                {
                                    // Air curve for this category: sources -7, 2, 7 and 12 °C pair
                                    // with sinks 52, 42, 36 and 30 °C; the bivalent and TOL points
                                    // take their sinks from it.
                                    case FbProductClass.LuftWasserWaermepumpe:

                                        //Prüfpunkt bei -7 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, -7, 52, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_M7, KeymarkParameter.EN14825_COP_M7, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei 2 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 2, 42, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_2, KeymarkParameter.EN14825_COP_2, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei 7 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 7, 36, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_7, KeymarkParameter.EN14825_COP_7, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei 12 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 12, 30, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_12, KeymarkParameter.EN14825_COP_12, FbPruefpunktTyp.Normal));

                                        //Prüfpunkt bei T_biv
                                        var Tsenke_biv = Math.Max(
                                            MathHelper.Interpolate(
                                                new (int X, int Y)[] { (-7, 52), (2, 42), (7, 36), (12, 30) },
                                                datenW55A35.T_biv),
                                            _alle_TOL.Min());
                                        // Bivalent sink is the curve value at T_biv, never below
                                        // the smallest TOL collected so far.
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, datenW55A35.T_biv, Tsenke_biv, FbTemperaturKategorie.Medium_55,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_BIV, KeymarkParameter.EN14825_COP_BIV, FbPruefpunktTyp.DIN14825_Bivalent));

                                        //Prüfpunkt bei TOL/WTOL
                                        var Tsenke_WTOL = Math.Min(
                                            MathHelper.Interpolate(
                                                new (int X, int Y)[] { (-7, 52), (2, 42), (7, 36), (12, 30) },
                                                datenW55A35.TOL),
                                            _alle_WTOL.Max());
                                        // TOL sink is the curve value at TOL, never above the
                                        // largest WTOL collected so far, W35 values included.
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, datenW55A35.TOL, Tsenke_WTOL, FbTemperaturKategorie.Medium_55,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_TOL, KeymarkParameter.EN14825_COP_TOL, FbPruefpunktTyp.DIN14825_TOL));

                                        break;
                                    // Brine layout again, with the Medium_55 sinks 52, 42, 36 and
                                    // 30 °C at source 0 °C and helpers from the same -6 to 6 °C
                                    // list.
                                    case FbProductClass.SoleWasserWaermepumpe:
                                        //Prüfpunkt bei 0 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 52, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_M7, KeymarkParameter.EN14825_COP_M7, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei 0 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 42, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_2, KeymarkParameter.EN14825_COP_2, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei 0 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 36, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_7, KeymarkParameter.EN14825_COP_7, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei 0 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 0, 30, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_12, KeymarkParameter.EN14825_COP_12, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_14825, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei T_biv
                                        var Tsenke_biv_sole = Math.Max(
                                            MathHelper.Interpolate(
                                                 new (int X, int Y)[] { (-7, 52), (2, 42), (7, 36), (12, 30) },
                                                 datenW55A35.T_biv),
                                            _alle_TOL.Min());
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 0, Tsenke_biv_sole, FbTemperaturKategorie.Medium_55,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_BIV, KeymarkParameter.EN14825_COP_BIV, FbPruefpunktTyp.DIN14825_Bivalent));

                                        //Prüfpunkt bei TOL/WTOL
                                        var Tsenke_WTOL_sole = Math.Min(
                                            MathHelper.Interpolate(
                                                new (int X, int Y)[] { (-7, 52), (2, 42), (7, 36), (12, 30) },
                                                datenW55A35.TOL),
                                            _alle_WTOL.Max());
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 0, Tsenke_WTOL_sole, FbTemperaturKategorie.Medium_55,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_TOL, KeymarkParameter.EN14825_COP_TOL, FbPruefpunktTyp.DIN14825_TOL));

                                        break;
                                    // Water layout again at source 10 °C with helpers from the 4
                                    // to 16 °C list.
                                    case FbProductClass.WasserWasserWaermepumpe:
                                        //Prüfpunkt bei 10 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 52, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_M7, KeymarkParameter.EN14825_COP_M7, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei 10 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 42, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_2, KeymarkParameter.EN14825_COP_2, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei 10 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 36, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_7, KeymarkParameter.EN14825_COP_7, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei 10 °C
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 10, 30, FbTemperaturKategorie.Medium_55, FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_12, KeymarkParameter.EN14825_COP_12, FbPruefpunktTyp.Normal));
                                        datenW55A35.TestPoints.AddRange(CreateHilfsPruefpunkte(Tquelle_liste_EN_14511, datenW55A35.TestPoints.Last()));

                                        //Prüfpunkt bei T_biv
                                        var Tsenke_biv_waterWater = Math.Max(
                                            MathHelper.Interpolate(
                                                 new (int X, int Y)[] { (-7, 52), (2, 42), (7, 36), (12, 30) },
                                                 datenW55A35.T_biv),
                                            _alle_TOL.Min());
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 10, Tsenke_biv_waterWater, FbTemperaturKategorie.Medium_55,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_BIV, KeymarkParameter.EN14825_COP_BIV, FbPruefpunktTyp.DIN14825_Bivalent));

                                        //Prüfpunkt bei TOL/WTOL
                                        var Tsenke_WTOL_waterWater = Math.Min(
                                            MathHelper.Interpolate(
                                                new (int X, int Y)[] { (-7, 52), (2, 42), (7, 36), (12, 30) },
                                                datenW55A35.TOL),
                                            _alle_WTOL.Max());
                                        datenW55A35.TestPoints.Add(CreatePruefpunkt(rows, 10, Tsenke_WTOL_waterWater, FbTemperaturKategorie.Medium_55,
                                            FbKlimaKategorie.Average, KeymarkParameter.EN14825_P_TH_TOL, KeymarkParameter.EN14825_COP_TOL, FbPruefpunktTyp.DIN14825_TOL));
                                        break;
                                }
                                // Sorted by source, like the W35 set.
                                datenW55A35.TestPoints.Sort((x, y) => x.T_InQuelle.CompareTo(y.T_InQuelle));
                                #endregion
                            }
                            #endregion

                            #region Prüfpunkte für alle Kategorien lesen
                            // At least one test point must exist; this catches files where neither
                            // Average rated-output row is present, since then no block above added
                            // anything.
                            if (PerformanceData.SelectMany(data => data.TestPoints).Count() == 0)
                            {
                                SetImportStatus(KeymarkImportStatus.WithError, "Fehler beim Einlesen 14825: Keine Prüfpunkte gefunden.");
                                return;
                            }
                            #endregion
                            #endregion
                        }
                        // Leaving through this break is the only way to reach the post-processing
                        // below; every other path has already returned.
                        break;
                    default:
                        // Same Ignored status and text as a source type containing "dhw".
                        SetImportStatus(KeymarkImportStatus.Ignored, "DHW-Wärmepumpe");
                        return;
                }
            }
            catch (Exception exc)
            {
                // Any exception, including the null dereference after a missing mandatory row,
                // becomes WithError with the exception message; since WithError replaces warnings,
                // earlier messages are cleared.
                SetImportStatus(KeymarkImportStatus.WithError, "Unbekannter Fehler: " + exc.Message);
                return;
            }

            // Runs only after a complete parse. It may itself raise WithError when a bivalent
            // point is missing, yet the method continues to the limits step regardless.
            UpdatePerformanceData();

            #region Setze Einsatzgrenzen transparent
            // Must follow UpdatePerformanceData because it walks the merged TestPoints; it runs
            // even when that call reported an error.
            SetzeEinsatzgrenzen();
            #endregion

            #region Zusätzliche Prüfungen

            // Checks run only while the import is still usable; an Undefined status here means
            // nothing was reported and becomes Ok, which the checks can then only downgrade.
            if (ImportStatus != KeymarkImportStatus.WithError && ImportStatus != KeymarkImportStatus.Ignored)
            {
                if (ImportStatus == KeymarkImportStatus.Undefined)
                {
                    ImportStatus = KeymarkImportStatus.Ok;
                }

                CheckWaermepumpenImport();
            }
            #endregion
        }

        /// <summary>
        /// Error handling: BWP U100 NTU
        /// t_quelle	T_senke		teta_senke	eta			COP
        ///-10.0        20.0        35.0	    7.026866259	3.74
        ///-10.0        30.0        35.0	    7.624803814	2.81
        ///-1.2         20.0        35.0	    7.592099916	4.46
        ///-1.2         30.0        35.0	    8.055170421	3.35
        ///7.8          20.0        35.0	    7.573124876	5.44
        ///7.8          30.0        35.0	    8.541408759	4.11
        /// ---> unterer Sollpunkt außerhalb liefert zu große Arbeitszahl, das wäre ein Fehler
        /// </summary>
        private void SetzeEinsatzgrenzen()
        {
            // Lowers the minimum source temperature to the smallest TOL when that lies below it,
            // e.g. a limit of -15 with a smallest TOL of -20 becomes -20.
            if (_alle_TOL.Min() < OperationLimits.MinTQuelle)
            {
                OperationLimits.MinTQuelle = _alle_TOL.Min();
            }
            // Raises MaxTQuelle to the largest WTOL when that is higher; both adjustments happen
            // before the area is built below.
            if (_alle_WTOL.Max() > OperationLimits.MaxTQuelle)
            {
                OperationLimits.MaxTQuelle = _alle_WTOL.Max();
            }

            // A WpEinsatzgrenzen copy of the limits answers the point-in-area test; it has to be
            // rebuilt whenever OperationLimits changes.
            var einsatzgrenzen = new WpEinsatzgrenzen();
            einsatzgrenzen.AddRange(OperationLimits);
            // Points are visited in TestPoints order, and each successful insertion enlarges the
            // area seen by the remaining points, so the result can depend on that order.
            foreach (var p in TestPoints)
            {
                if (!einsatzgrenzen.PruefpunktImBereich(p.Convert()))
                {
                    // Tries to add the outlying point as a new corner of OperationLimits; Insert
                    // reports whether that worked.
                    if (OperationLimits.Insert(new FbEinsatzgrenze() { T_InQuelleCelsius = p.T_InQuelle, T_OutSenkeCelsius = p.T_OutSenke }))
                    {
                        einsatzgrenzen.Clear();
                        einsatzgrenzen.AddRange(OperationLimits);
                    }
                    else
                    {
                        // A failed insertion only warns; CheckWaermepumpenImport warns again for
                        // the same point if it is still outside.
                        SetImportStatus(KeymarkImportStatus.WithWarning, $"Konnte die Einsatzgrenzen nicht durch Prüfpunkt {p.T_InQuelle}/{p.T_OutSenke} erweitern.");
                    }
                }
            }
        }

        /// <summary>
        /// Führt verschiedene Plausibilitätsprüfungen durch.
        /// </summary>
        private void CheckWaermepumpenImport()
        {
            // Bivalent and TOL points are looked up in PerformanceData, not in the merged
            // TestPoints.
            var biv35 = GetPruefpunkt(FbKlimaKategorie.Average, FbTemperaturKategorie.Low_35, FbPruefpunktTyp.DIN14825_Bivalent);
            var biv55 = GetPruefpunkt(FbKlimaKategorie.Average, FbTemperaturKategorie.Medium_55, FbPruefpunktTyp.DIN14825_Bivalent);
            var pTol35 = GetPruefpunkt(FbKlimaKategorie.Average, FbTemperaturKategorie.Low_35, FbPruefpunktTyp.DIN14825_TOL);
            var pTol55 = GetPruefpunkt(FbKlimaKategorie.Average, FbTemperaturKategorie.Medium_55, FbPruefpunktTyp.DIN14825_TOL);

            // A missing bivalent point in either category is an error and ends the checks; a
            // missing TOL point below only warns.
            if (biv35 == null)
            {
                SetImportStatus(KeymarkImportStatus.WithError, "Bivalenzpunkt Average/35 °C fehlt.");
                return;
            }
            if (biv55 == null)
            {
                SetImportStatus(KeymarkImportStatus.WithError, "Bivalenzpunkt Average/55 °C fehlt.");
                return;
            }
            if (pTol35 == null)
            {
                SetImportStatus(KeymarkImportStatus.WithWarning, "TOL Average/35 °C fehlt.");
            }
            if (pTol55 == null)
            {
                SetImportStatus(KeymarkImportStatus.WithWarning, "TOL Average/55 °C fehlt.");
            }

            // All PerformanceData entries are expected to share one WTOL; with W35 and W55 both
            // present, differing values warn.
            if (PerformanceData.Select(data => data.WTOL).Distinct().Count() > 1)
            {
                SetImportStatus(KeymarkImportStatus.WithWarning, "Unterschiedliche WTOL-Werte gefunden.");
            }

            // Every limit corner whose source temperature exceeds its sink temperature produces
            // its own warning.
            foreach (var e in OperationLimits)
            {
                if (e.T_InQuelleCelsius > e.T_OutSenkeCelsius)
                {
                    SetImportStatus(KeymarkImportStatus.WithWarning, $"Quellentemperatur {e.T_InQuelleCelsius} größer als Senkentemperatur {e.T_OutSenkeCelsius}.");
                }
            }

            // Compared against fixed bounds held by KeymarkOperationLimits itself; both
            // comparisons only warn.
            if (_alle_TOL.Min() < KeymarkOperationLimits.MinQuellenTemperatur)
            {
                SetImportStatus(KeymarkImportStatus.WithWarning, "Untere Einsatzgrenze ist unrealistisch.");
            }
            if (_alle_WTOL.Max() > KeymarkOperationLimits.MaxSenkenTemperatur)
            {
                SetImportStatus(KeymarkImportStatus.WithWarning, "Obere Einsatzgrenze ist unrealistisch.");
            }

            var einsatzgrenzen = new WpEinsatzgrenzen();
            einsatzgrenzen.AddRange(OperationLimits);
            // Limits that fail the convex-polygon test make the import fail, and the point check
            // below is then skipped.
            if (!einsatzgrenzen.TemperaturenLinksHerumKonvexesPolygon())
            {
                SetImportStatus(KeymarkImportStatus.WithError, "Einsantzgrenzen ungültig, kein konvexes Polygon.");
                return;
            }
            // Points still outside the area after SetzeEinsatzgrenzen only produce warnings.
            foreach (var p in TestPoints)
            {
                if (!einsatzgrenzen.PruefpunktImBereich(p.Convert()))
                {
                    SetImportStatus(KeymarkImportStatus.WithWarning, $"Prüfpunkt {p.T_InQuelle}/{p.T_OutSenke} außerhalb der Einsatzgrenzen gefunden.");
                }
            }
        }

        /// <summary>
        /// Returns the first test point of the given type in the matching PerformanceData, or null
        /// when either the data set or such a point is missing.
        /// </summary>
        private KeymarkTestpoint GetPruefpunkt(FbKlimaKategorie klima, FbTemperaturKategorie temperatur, FbPruefpunktTyp typ)
        {
            var data = GetPerformanceData(klima, temperatur);
            if (data == null)
            {
                return null;
            }

            return data.TestPoints.FirstOrDefault(p => p.Type == typ);
        }

        /// <summary>
        /// True if any PerformanceData entry has this climate; after InitFromCsv alone that can
        /// only be Average.
        /// </summary>
        public bool HasPerformanceData(FbKlimaKategorie climate) => PerformanceData.Any(x => x.Climate.Equals(climate));

        /// <summary>
        /// First entry matching both climate and sink category; null if none.
        /// </summary>
        private KeymarkPerformanceData GetPerformanceData(FbKlimaKategorie climate, FbTemperaturKategorie temperature)
            => PerformanceData.FirstOrDefault(
                x => x.Climate.Equals(climate)
                  && x.Temperature.Equals(temperature));

        /// <summary>
        /// Public and callable again after test points were changed: it clears TestPoints, rebuilds
        /// it from PerformanceData and recomputes full-load output. It needs both Average bivalent
        /// points, otherwise it sets WithError and stops before the full-load step.
        /// </summary>
        public void UpdatePerformanceData()
        {
            // Points with identical source and sink temperatures collapse to one; GroupBy keeps
            // groups in order of first appearance, so W35 points come before W55 points.
            var groupByQuelle = PerformanceData.SelectMany(x => x.TestPoints).ToList().GroupBy(p => (p.T_InQuelle, p.T_OutSenke));
            TestPoints.Clear();
            foreach (var group in groupByQuelle)
            {
                // A point alone at its temperatures is kept as it is.
                if (group.Count() == 1)
                {
                    TestPoints.Add(group.First());
                    continue;
                }
                // In a larger group the bivalent point wins, then the TOL point, then whichever
                // came first; e.g. a brine bivalent point landing on 0/34 replaces the measured
                // 0/34 point.
                var biv = group.FirstOrDefault(p => p.Type == FbPruefpunktTyp.DIN14825_Bivalent);
                if (biv != null)
                {
                    TestPoints.Add(biv);
                    continue;
                }
                var tol = group.FirstOrDefault(p => p.Type == FbPruefpunktTyp.DIN14825_TOL);
                if (tol != null)
                {
                    TestPoints.Add(tol);
                    continue;
                }
                TestPoints.Add(group.First());
            }

            // The bivalent points of both sink categories anchor the full-load model, so both must
            // exist.
            var biv35Doppelt = GetPruefpunkt(FbKlimaKategorie.Average, FbTemperaturKategorie.Low_35, FbPruefpunktTyp.DIN14825_Bivalent);
            var biv55Doppelt = GetPruefpunkt(FbKlimaKategorie.Average, FbTemperaturKategorie.Medium_55, FbPruefpunktTyp.DIN14825_Bivalent);
            if (biv35Doppelt == null || biv55Doppelt == null)
            {
                // Names the missing category; when both are missing only Low_35 is reported.
                var missingTemp=biv35Doppelt == null ? FbTemperaturKategorie.Low_35.Text() : FbTemperaturKategorie.Medium_55.Text();
                SetImportStatus(KeymarkImportStatus.WithError, "Nur eine Temperaturkategorie vorhanden. Es fehlt: "+missingTemp+".");
                return;
            }
            //Volllast für alle Prüfpunkte im Arbeitsbereich
            foreach (var p in TestPoints.Where(p => !p.VolllastPruefpunkt))
            {
                // For each point not already marked full-load: at W35 the bivalent output grows by
                // 50 % per 20 K of source temperature above the bivalent source, at W55 by 25 %
                // per 20 K, and shrinks by the same rates below it.
                var volllast35 = biv35Doppelt.P_Heizen_Original + 0.5 * biv35Doppelt.P_Heizen_Original * (p.T_InQuelle - biv35Doppelt.T_InQuelle) / 20;
                var volllast55 = biv55Doppelt.P_Heizen_Original + 0.25 * biv55Doppelt.P_Heizen_Original * (p.T_InQuelle - biv55Doppelt.T_InQuelle) / 20;
                // Linear blend by sink temperature, 35 °C giving volllast35 and 55 °C volllast55,
                // extrapolated outside. Example: bivalent outputs 8000 at -7 (W35) and 7000 at -7
                // (W55); a point at 3/45 gives 10000 and 7875, so 10000 + 10 × (7875 − 10000) / 20
                // = 8937.5.
                var volllastP_Heizen = volllast35 + (p.T_OutSenke - 35) * (volllast55 - volllast35) / 20;
                p.SetVolllastHeizen(volllastP_Heizen);
            }
            // Runs on every merged point, full-load ones included, and only after all full-load
            // values are set.
            TestPoints.ForEach(p => p.SetMinAntriebHeizen());
        }

        /// <summary>
        /// Builds one measured point from the heat-output and COP rows of the given sink category
        /// and climate. Both rows are mandatory: FindRow yields null when a row is absent, the
        /// member access then throws, and InitFromCsv turns that into an error.
        /// </summary>
        private KeymarkTestpoint CreatePruefpunkt(KeymarkCsvRowList rows, int T_quelle, int T_senke, FbTemperaturKategorie temperature, FbKlimaKategorie climate, KeymarkParameter P_heiz, KeymarkParameter COP, FbPruefpunktTyp type = FbPruefpunktTyp.Normal)
        {
            var datenquelle = new KeymarkTestpoint(ProductClass, climate, temperature, T_quelle, T_senke, type);
            var pHeiz_W = rows.FindRow(P_heiz, temperature, climate).ValueAsDouble * 1000;
            var cop = rows.FindRow(COP, temperature, climate).ValueAsDouble;
            // Heat output divided by COP is passed together with the heat output, e.g. 8.2 (8200
            // after scaling) at COP 4.1 gives 2000. A COP of 0 is not caught here; double division
            // then yields infinity instead of an exception.
            datenquelle.SetOriginalDaten(pHeiz_W / cop, pHeiz_W, datenquelle.VolllastPruefpunkt);
            // CDH is optional; without it Minderungsfaktor keeps the value KeymarkTestpoint starts
            // with.
            if (rows.HasRow(KeymarkParameter.EN14825_CDH, temperature, climate))
            {
                datenquelle.Minderungsfaktor = rows.FindRow(KeymarkParameter.EN14825_CDH, temperature, climate).ValueAsDouble;
            }

            return datenquelle;
        }

        /// <summary>
        /// Derives one helper point per listed source temperature from a measured point at the same
        /// sink. Heat output and COP are both multiplied by the Carnot ratio, so their quotient,
        /// the first value handed to SetOriginalDaten, stays that of the measured point;
        /// Minderungsfaktor is copied unchanged.
        /// </summary>
        private List<KeymarkTestpoint> CreateHilfsPruefpunkte(int[] T_quelle_liste, KeymarkTestpoint mitte)
        {
            var hilfsPruefpunkte = new List<KeymarkTestpoint>();
            foreach (var T_quelle in T_quelle_liste)
            {
                var datenquelle = new KeymarkTestpoint(ProductClass, mitte.Climate, mitte.Temperature, T_quelle, mitte.T_OutSenke, FbPruefpunktTyp.Hilfspunkt);
                // Example: measured 0/34 with 8000 at COP 4.0 and helper source -6 give a factor
                // of 34/40 = 0.85, hence 6800 at COP 3.4, with the quotient still 2000.
                var wirkungsgrad = ExergetischerWirkungsgrad(mitte.T_InQuelle, mitte.T_OutSenke, T_quelle);
                var P_heiz_W = mitte.P_Heizen_Original * wirkungsgrad;
                var cop = mitte.COP_Original * wirkungsgrad;
                datenquelle.SetOriginalDaten(P_heiz_W / cop, P_heiz_W, datenquelle.VolllastPruefpunkt);
                datenquelle.Minderungsfaktor = mitte.Minderungsfaktor;
                hilfsPruefpunkte.Add(datenquelle);
            }

            return hilfsPruefpunkte;
        }

        /// <summary>
        /// Ratio of ideal COPs at the new and the original source for the same sink. The numerators
        /// cancel, so it reduces to (sink − original source) / (sink − new source): above 1 for
        /// warmer sources, below 1 for colder ones.
        /// </summary>
        private double ExergetischerWirkungsgrad(double T_quelleKeymark, double T_senkeKeymark, double T_quelle)
        {
            return CarnotCOP(T_quelle, T_senkeKeymark) / CarnotCOP(T_quelleKeymark, T_senkeKeymark);
        }

        private double CarnotCOP(double T_quelle, double T_senke)
        {
            // Temperatures in °C; only the numerator needs kelvin, since a difference is the same
            // in both scales. Example: sink 34, source 0 gives 307.15 / 34 ≈ 9.03. Equal source
            // and sink divide by zero (infinity), and a source above the sink gives a negative
            // value.
            return (T_senke + 273.15) / (T_senke - T_quelle);
        }
    }
}
