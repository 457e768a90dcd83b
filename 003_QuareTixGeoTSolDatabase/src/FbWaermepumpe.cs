/*
 * Holds a heat-pump product with its measured test points (Pruefpunkte) and operating limits
 * (Einsatzgrenzen), and loads and saves it in Firebird according to its product class. Select
 * picks the GET_ procedure for the class, reads the test-point and limit tables, and hands all
 * rows to ReadBase, which rebuilds both lists and the cached Betriebspunkte. Update writes the
 * head through a class-specific procedure with parameters, then the flag columns, then deletes and
 * reinserts test points and limits. Betriebspunkte is built lazily from the two lists and has to
 * be reset after editing them. Lookups by name or temperature fall back to that map when no
 * measured point exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using QuareTix.Common;
using QuareTix.GeoTSol.Database.Wartung;
using QuareTix.GeoTSol.Deklarationen;
using FirebirdSql.Data.FirebirdClient;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Database
{
    public class FbWaermepumpe : FbProduct
    {
        /// <summary>
        /// Cache behind Betriebspunkte; null means it is built again from the current lists on the
        /// next access.
        /// </summary>
        private WpBetriebspunkte _betriebspunkte = null;

        public static double MIN_LEISTUNG { get; } = 0.3;
        public static double MAX_LEISTUNG { get; } = 1.1;
        public static double STANDARD_CD { get; } = 0.9;

        /// <summary>
        /// Each item carries its own WaermepumpeID, and that value, not ID, is what gets saved;
        /// SetIdInExtendedProperties sets them all to ID.
        /// </summary>
        public List<FbPruefpunkt> Pruefpunkte { get; set; }
        /// <summary>
        /// Enumerated as FbEinsatzgrenze items, and cleared, filled, copied and turned into an
        /// array by the methods below.
        /// </summary>
        public WpEinsatzgrenzen Einsatzgrenzen { get; set; }

        /// <summary>
        /// Built on first access from the lists as they are then. This getter does not rebuild it
        /// when the lists change; only InvalidateBetriebspunkte, Read or ReadBase reset it.
        /// </summary>
        [XmlIgnore]
        public WpBetriebspunkte Betriebspunkte
        {
            get
            {
                if (_betriebspunkte == null)
                {
                    _betriebspunkte = new WpBetriebspunkte(Pruefpunkte, Einsatzgrenzen);
                }

                return _betriebspunkte;
            }
        }

        /// <summary>
        /// Ungültige Betriebspunkte löschen
        /// 
        /// Nachdem man ein Prüfpunkt oder eine Einsatzgrenze bearbeitet hat, müssen danach
        /// zwangsweise die Betriebspunkte neu berechnet werden. 
        /// Das kann auch am Ende des Bearbeitungs-Dialoges erfolgen, da ja die mehrfache Neuberechnung 
        /// nach jeder Bearbeitung nicht sinnvoll ist.
        /// </summary>
        public void InvalidateBetriebspunkte()
        {
            _betriebspunkte = null;     // gültige Betriebspunkte sind ungültig 
        }


        public double VpQuelleNenn { get; set; }
        public double VpQuelleMin { get; set; }
        public double VpQuelleMax { get; set; }
        public double VpSenkeNenn { get; set; }
        public double VpSenkeMin { get; set; }
        public double VpSenkeMax { get; set; }
        public double HeizstabElLeistung { get; set; }
        public double VentilatorElLeistung { get; set; }
        public double SolepumpeElLeistung { get; set; }
        public double GrundwasserpumpeElLeistung { get; set; }
        public string Kaeltemittel { get; set; }
        public FbStromversorgung Stromversorgung { get; set; }

        /// <summary>
        /// Starts with empty lists, zero flows and powers, an empty refrigerant name and an
        /// undefined power supply; the cache stays null until first use.
        /// </summary>
        public FbWaermepumpe()
        {
            Pruefpunkte = new List<FbPruefpunkt>();
            Einsatzgrenzen = new WpEinsatzgrenzen();
            _betriebspunkte = null;
            VpQuelleNenn = 0;
            VpQuelleMin = 0;
            VpQuelleMax = 0;
            VpSenkeNenn = 0;
            VpSenkeMin = 0;
            VpSenkeMax = 0;
            HeizstabElLeistung = 0;
            VentilatorElLeistung = 0;
            SolepumpeElLeistung = 0;
            GrundwasserpumpeElLeistung = 0;
            Kaeltemittel = "";
            Stromversorgung = FbStromversorgung.Undefined;
        }
        #region Ermittelte Werte

        /// <summary>
        /// Nennleistungspunk holen.
        /// es ist der Betriebspunkt aus den Herstellerangaben bei Nenn-Quellentemperatur/35°C
        /// </summary>
        [XmlIgnore]
        public WpBetriebspunkt Nennleistungspunkt
        {
            get
            {
                // Each access asks Betriebspunkte and may build it first. For a brine-to-water
                // pump this is the point at 0/35; a product class that is not a heat pump throws
                // from T_InQuelle_NennCelsius.
                return Betriebspunkte.Get(T_InQuelle_NennCelsius, T_OutSenke_NennCelsius);
            }
        }
        #endregion

        /// <summary>
        /// Builds the display name from the point's two temperatures, for example "B0/W35" for a
        /// brine-to-water pump at 0 °C and 35 °C.
        /// </summary>
        public string GetPruefpunktName(FbPruefpunkt p)
        {
            return GetPruefpunktName(p.T_InQuelleCelsius, p.T_OutSenkeCelsius);
        }

        /// <summary>
        /// One-letter source prefix used in test-point names: A for air, W for water, B for brine.
        /// Any other product class throws.
        /// </summary>
        public string AbkQuelle
        {
            get
            {
                switch (ProductClass)
                {
                    case FbProductClass.LuftWasserWaermepumpe:
                        return "A";
                    case FbProductClass.WasserWasserWaermepumpe:
                        return "W";
                    case FbProductClass.SoleWasserWaermepumpe:
                        return "B";
                    default:
                        throw new Exception("Unknown ProductClass");
                }
            }
        }

        /// <summary>
        /// Six for air-to-water, four for brine-to-water and water-to-water; any other class
        /// throws.
        /// </summary>
        public int MinPruefpunkte()
        {
            switch (ProductClass)
            {
                case FbProductClass.LuftWasserWaermepumpe:
                    return 6;
                case FbProductClass.SoleWasserWaermepumpe:
                    return 4;
                case FbProductClass.WasserWasserWaermepumpe:
                    return 4;
                default:
                    throw new Exception("Unknown ProductClass");
            }
        }

        /// <summary>
        /// For an air-to-water pump, (-7, 35) gives "A-7/W35"; a negative sign comes from the
        /// number's own formatting.
        /// </summary>
        public string GetPruefpunktName(int T_InQuelleCelsius, int T_OutSenkeCelsius)
        {
            return string.Format("{0}{1}/W{2}", AbkQuelle, T_InQuelleCelsius, T_OutSenkeCelsius);
        }


        /// <summary>
        /// The sink temperature of the nominal point is fixed at 35 °C for every product class.
        /// </summary>
        public int T_OutSenke_NennCelsius => 35;

        /// <summary>
        /// Nominal source temperature by class: 2 °C for air, 10 °C for water, 0 °C for brine.
        /// </summary>
        public int T_InQuelle_NennCelsius
        {
            get
            {
                switch (ProductClass)
                {
                    case FbProductClass.LuftWasserWaermepumpe:
                        return 2;
                    case FbProductClass.WasserWasserWaermepumpe:
                        return 10;
                    case FbProductClass.SoleWasserWaermepumpe:
                        return 0;
                    default:
                        throw new Exception("Unknown ProductClass");
                }
            }
        }



        #region Volumenströme

        /// <summary>
        /// Each flow is a power divided by heat capacity, density and a temperature difference.
        /// Only VpQuelleNenn and the three sink flows change; VpQuelleMin and VpQuelleMax keep
        /// their values. Needs at least one test point with Nenn set, because Min and Max over an
        /// empty list throw.
        /// </summary>
        public void CalculateVolumenstroeme()
        {
            #region Nennleistung
            // Hier weil wir den Nennpunkt brauchen
            double Pzu = Nennleistungspunkt.Nenn.P_Quelle;

            // There is no default case, so for any other product class VpQuelleNenn keeps its old
            // value.
            switch (ProductClass)
            {
                case FbProductClass.LuftWasserWaermepumpe:
                    this.VpQuelleNenn = Pzu / PhysikHelper.Cp_Luft / PhysikHelper.DichteLuft0 / WpKonstanten.MaxDeltaT_QuelleLuft;
                    break;
                case FbProductClass.WasserWasserWaermepumpe:
                    this.VpQuelleNenn = Pzu / PhysikHelper.Cp_H2O / PhysikHelper.DichteWasser38 / WpKonstanten.MaxDeltaT_QuelleWasser;
                    break;
                case FbProductClass.SoleWasserWaermepumpe:
                    this.VpQuelleNenn = Pzu / PhysikHelper.Cp_H2O / PhysikHelper.DichteWasser38 / WpKonstanten.MaxDeltaT_QuelleSole;
                    break;
            }
            #endregion

            #region Senkeleistung
            this.VpSenkeNenn = Nennleistungspunkt.Nenn.P_Heizen / PhysikHelper.Cp_H2O / PhysikHelper.DichteWasser38 / WpKonstanten.DeltaT_Senke;
            // The minimum and maximum sink flows come from the smallest and largest nominal
            // heating power over all test points, not from their Min and Max points.
            this.VpSenkeMin = Pruefpunkte.Min(x => x.Nenn.P_Heizen) / PhysikHelper.Cp_H2O / PhysikHelper.DichteWasser38 / WpKonstanten.DeltaT_Senke;
            this.VpSenkeMax = Pruefpunkte.Max(x => x.Nenn.P_Heizen) / PhysikHelper.Cp_H2O / PhysikHelper.DichteWasser38 / WpKonstanten.DeltaT_Senke;
            #endregion
        }
        #endregion Volumenströme

        /// <summary>
        /// Stamps the IDs only after base.Init, so every test point and limit gets the ID the
        /// product holds at that moment.
        /// </summary>
        public override void Init()
        {
            base.Init();

            SetIdInExtendedProperties();
        }

        // setzt die FB-ID im Extended-Properties
        public void SetIdInExtendedProperties()
        {
            // Stamping matters because UpdateExtraProperties writes each row with the item's own
            // WaermepumpeID; an item that was never stamped would be saved under a different ID.
            foreach (FbPruefpunkt p in Pruefpunkte)
            {
                p.WaermepumpeID = ID;
            }

            foreach (FbEinsatzgrenze eg in Einsatzgrenzen)
            {
                eg.WaermepumpeID = ID;
            }
        }

        /// <summary>
        /// Rebuilds the product from the database rows, and leaves Complete false for Select to set
        /// after it has read the audit and power columns.
        /// </summary>
        public void ReadBase(DataRow row, IEnumerable<DataRow> pruefpunkte, IEnumerable<DataRow> einsatzgrenzen)
        {
            Complete = false;

            // Both lists are cleared first, so reading twice does not leave the points or limits
            // doubled.
            Pruefpunkte.Clear();
            Einsatzgrenzen.Clear();

            ID = new Guid((string)row["ID"]);
            Name = (string)row["NAME"];
            ProductClass = (FbProductClass)(int)row["PRODUCT_CLASS_ID"];
            // SMALLINT columns count as true only when they are 1.
            UserDefined = 1 == (short)row["USERDEFINED"];
            Visible = 1 == (short)row["VISIBLE"];
            Description = FbHelper.SqlToString(row["DESCRIPTION"]);
            CompanyID = new Guid((string)row["COMPANY_ID"]);
            Hersteller = FbHelper.SqlToString(row["HERSTELLER"]);
            Datasource = (FbDatasource)(int)row["DATASOURCE_ID"];
            DateOfDatasource = (DateTime)row["DATASOURCE_DATE"];

            VpQuelleMax = (double)row["VP_QUELLE_MAX"];
            VpQuelleMin = (double)row["VP_QUELLE_MIN"];
            VpQuelleNenn = (double)row["VP_QUELLE_NENN"];
            VpSenkeMax = (double)row["VP_SENKE_MAX"];
            VpSenkeMin = (double)row["VP_SENKE_MIN"];
            VpSenkeNenn = (double)row["VP_SENKE_NENN"];
            HeizstabElLeistung = (double)row["HEIZSTAB_EL_LEISTUNG"];
            Kaeltemittel = this.ReadSqlValue<string>(row["KAELTEMITTEL"], null);
            Stromversorgung = ((FbStromversorgung)this.ReadSqlValue<int>(row["STROMVERSORGUNG"], 0));
            // Reads the inverter and list flags from the same row, which therefore needs
            // HAT_INVERTER, FROM_BAFA_LISTE and BAFA_LISTE_DATUM.
            ReadKennzeichen(row);

            // um doppelte Prüfpunkte oder Einsatzgrenzen zu vermeiden von Datenbank komplett neu aufbauen
            foreach (DataRow r in pruefpunkte)
            {
                // Name is not read, so it stays null until WithName fills it. Convert.ToInt32
                // rounds half to even: 9.9999 gives 10, and 10.5 gives 10.
                FbPruefpunkt pp = new FbPruefpunkt
                {
                    AntriebsleistungOrigin = (double)r["ANTRIEBSLEISTUNG_ORIGIN"],
                    HeizleistungOrigin = (double)r["HEIZLEISTUNG_ORIGIN"],
                    Idx = (int)r["IDX"],
                    // von Waermepumpenbaukasten übernommene Firebird-Datenbanken liefern doubles, z.B. statt 10 dann 9.9... -> runden!
                    T_InQuelleCelsius = Convert.ToInt32((double)r["T_IN_QUELLE"]),
                    T_OutSenkeCelsius = Convert.ToInt32((double)r["T_OUT_SENKE"]),
                    WaermepumpeID = new Guid((string)r["WAERMEPUMPE_ID"]),
                    KlimaKategorie = (FbKlimaKategorie)(int)r["KLIMA_KATEGORIE"],
                    TemperaturKategorie = (FbTemperaturKategorie)(int)r["TEMPERATUR_KATEGORIE"],
                    Typ = (FbPruefpunktTyp)(int)r["TYP"],
                    Min = new WpLeistungspunkt()
                    {
                        P_Antrieb = (double)r["P_ANTRIEB_MIN"],
                        P_Heizen = (double)r["P_HEIZEN_MIN"],
                        Auslastung = (double)r["AUSLASTUNG_MIN"]
                    },
                    Max = new WpLeistungspunkt()
                    {
                        P_Antrieb = (double)r["P_ANTRIEB_MAX"],
                        P_Heizen = (double)r["P_HEIZEN_MAX"],
                        Auslastung = (double)r["AUSLASTUNG_MAX"]
                    },
                    Nenn = new WpLeistungspunkt()
                    {
                        P_Antrieb = (double)r["P_ANTRIEB_NENN"],
                        P_Heizen = (double)r["P_HEIZEN_NENN"],
                        Auslastung = (double)r["AUSLASTUNG_NENN"]
                    }
                };
                // Items are added in row order; nothing sorts them by Idx.
                Pruefpunkte.Add(pp);
            }

            // um doppelte Prüfpunkte oder Einsatzgrenzen zu vermeiden von Datenbank komplett neu aufbauen
            foreach (DataRow r in einsatzgrenzen)
            {
                // Limits get the same half-to-even rounding of their temperatures as the test
                // points.
                FbEinsatzgrenze eg = new FbEinsatzgrenze
                {
                    Idx = (int)r["IDX"],
                    // von Waermepumpenbaukasten übernommene Firebird-Datenbanken liefern doubles, z.B. statt 10 dann 9.9... -> runden!
                    T_InQuelleCelsius = Convert.ToInt32((double)r["T_GRENZ_QUELLE"]),
                    T_OutSenkeCelsius = Convert.ToInt32((double)r["T_GRENZ_SENKE"]),
                    WaermepumpeID = new Guid((string)r["WAERMEPUMPE_ID"])
                };
                Einsatzgrenzen.Add(eg);
            }

            // Betriebspunkte erzeugen und gleich in unser Produkt-Objekt einhängen
            _betriebspunkte = new WpBetriebspunkte(Pruefpunkte, Einsatzgrenzen);
        }

        /// <summary>
        /// Speichert Prüfpunkte & Einsatzgrenzen (nach ausführlicher Validierung innerhalb des GUI)
        /// </summary>
        public override void Update(Func<FbCommand> createCommand)
        {
            // SqlUpdateText ends with a comma, so each class-specific procedure call can close its
            // argument list with @EL_LEISTUNG.
            using (FbCommand update = createCommand())
            {
                string sqlText = "";
                double elLeistung;

                // Any other product class throws before anything has been written.
                switch (ProductClass)
                {
                    case FbProductClass.SoleWasserWaermepumpe:
                        sqlText = "execute procedure UPDATE_SOLEWASSER_WAERMEPUMPE(" + SqlUpdateText() + "@EL_LEISTUNG)";
                        elLeistung = SolepumpeElLeistung;
                        break;

                    case FbProductClass.LuftWasserWaermepumpe:
                        sqlText = "execute procedure UPDATE_LUFTWASSER_WAERMEPUMPE(" + SqlUpdateText() + "@EL_LEISTUNG)";
                        elLeistung = VentilatorElLeistung;
                        break;

                    case FbProductClass.WasserWasserWaermepumpe:
                        sqlText = "execute procedure UPDATE_WASSERWASSER_WAERMEPUMPE(" + SqlUpdateText() + "@EL_LEISTUNG)";
                        elLeistung = GrundwasserpumpeElLeistung;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }

                update.CommandText = sqlText;
                // The names added here must match the placeholders in SqlUpdateText.
                AddUpdateParameters(update);
                update.Parameters.AddWithValue("@EL_LEISTUNG", elLeistung);

                update.ExecuteNonQuery();
            }

            // The flag columns go through a separate UPDATE after the procedure, and the test
            // points and limits are replaced last.
            UpdateKennzeichen(createCommand);

            UpdateExtraProperties(createCommand);
        }

        /// <summary>
        /// löscht und erzeugt Prüfpunkte und Einsatzgrenzen komplett neu - mit Waermepumpe.ID-ExtendedProperty
        /// </summary>
        private void UpdateExtraProperties(Func<FbCommand> createCommand)
        {
            // Deletes match this product's ID, while inserts use each item's WaermepumpeID, so
            // items should be stamped with ID before saving.
            using (FbCommand delete = createCommand())
            {
                delete.CommandText = "delete from WAERMEPUMPEN_PRUEFPUNKTE where WAERMEPUMPE_ID='" + ID.ToString() + "'";
                delete.ExecuteNonQuery();
            }
            using (FbCommand delete = createCommand())
            {
                delete.CommandText = "delete from WAERMEPUMPEN_EINSATZGRENZEN where WAERMEPUMPE_ID='" + ID.ToString() + "'";
                delete.ExecuteNonQuery();
            }
            using (FbCommand update = createCommand())
            {
                string sqlText = "execute block" + Environment.NewLine +
                                 "as" + Environment.NewLine +
                                 "begin" + Environment.NewLine;

                foreach (FbPruefpunkt p in Pruefpunkte)
                {
                    // The name argument is always empty, so names are not saved. Min, Max and Nenn
                    // are each read, so all three must be set. Doubles use F15 with the invariant
                    // culture, which gives a dot as decimal separator.
                    sqlText += "execute procedure UPDATE_WP_PRUEFPUNKT(" +
                               "'" + p.WaermepumpeID.ToString().ToUpper() + "', " +
                               "'" + string.Empty + "', " +
                               "'" + p.Idx.ToString() + "', " +
                               "'" + p.T_InQuelleCelsius.ToString() + "', " +
                               "'" + p.T_OutSenkeCelsius.ToString() + "', " +
                               "'" + p.Min.P_Antrieb.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Min.P_Heizen.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Min.Auslastung.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Max.P_Antrieb.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Max.P_Heizen.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Max.Auslastung.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Nenn.P_Antrieb.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Nenn.P_Heizen.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.Nenn.Auslastung.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.HeizleistungOrigin.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + p.AntriebsleistungOrigin.ToString("F15", CultureInfo.InvariantCulture) + "', " +
                               "'" + ((int)p.KlimaKategorie).ToString() + "', " +
                               "'" + ((int)p.TemperaturKategorie).ToString() + "', " +
                               "'" + ((int)p.Typ).ToString() + "');" + Environment.NewLine;
                }

                foreach (FbEinsatzgrenze eg in Einsatzgrenzen)
                {
                    sqlText += "execute procedure UPDATE_WP_EINSATZGRENZE(" +
                               "'" + eg.WaermepumpeID.ToString().ToUpper() + "', " +
                               "'" + string.Empty + "', " +
                               "'" + eg.Idx.ToString() + "', " +
                               "'" + eg.T_InQuelleCelsius.ToString() + "', " +
                               "'" + eg.T_OutSenkeCelsius.ToString() + "');" + Environment.NewLine;
                }

                // With no test points and no limits, the block is only begin and end and inserts
                // nothing.
                sqlText += "end";

                update.CommandText = sqlText;

                update.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// bauart chooses the GET_ procedure and the power column. An ID with no row in that
        /// procedure's result makes Rows[0] throw.
        /// </summary>
        public static FbWaermepumpe Select(Guid id, FbProductClass bauart, Func<FbCommand> createCommand)
        {
            using (FbCommand command = createCommand())
            using (DataTable result = new DataTable())
            using (FbDataAdapter adapter = new FbDataAdapter(command))
            {
                switch (bauart)
                {
                    case FbProductClass.LuftWasserWaermepumpe:
                        command.CommandText = "select * from GET_LUFTWASSER_WAERMEPUMPE('" + id.ToString() + "')";
                        break;
                    case FbProductClass.SoleWasserWaermepumpe:
                        command.CommandText = "select * from GET_SOLEWASSER_WAERMEPUMPE('" + id.ToString() + "')";
                        break;
                    case FbProductClass.WasserWasserWaermepumpe:
                        command.CommandText = "select * from GET_WASSERWASSER_WAERMEPUMPE('" + id.ToString() + "')";
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(bauart), bauart, null);
                }


                // DATA-Transfer in DataTable
                adapter.Fill(result);

                // A new object is built on every call, so the result never shares lists with a
                // product loaded earlier.
                FbWaermepumpe wp = new FbWaermepumpe();

                // Datenzeile holen:
                DataRow r = result.Rows[0];

                // Prüfpunkt-Tabelle und Zeilen holen mit SELECT-Statement da stored-procedure "TABLE"-RESULT
                // funktioniert NICHT!      Warum auch immer, wahrscheinlich ein Bug in Firebird!!!
                command.CommandText = "select * from WAERMEPUMPEN_PRUEFPUNKTE where WAERMEPUMPE_ID='" + id.ToString() + "'";

                DataTable pruefpunkteDbResult = new DataTable();
                adapter.Fill(pruefpunkteDbResult);

                // Einsatzgrenzen- Tabelle und Zeilen holen mit SELECT-Statement da stored-procedure "TABLE"-RESULT
                // funktioniert NICHT!      Warum auch immer, wahrscheinlich ein Bug in Firebird!!!
                command.CommandText = "select * from WAERMEPUMPEN_EINSATZGRENZEN where WAERMEPUMPE_ID='" + id.ToString() + "'";


                DataTable einsatzgrenzenDbResult = new DataTable();
                adapter.Fill(einsatzgrenzenDbResult);

                // DataTable.Select() with no filter returns all rows as an array.
                wp.ReadBase(r, pruefpunkteDbResult.Select(), einsatzgrenzenDbResult.Select());
                wp.CreatedAt = (DateTime)r["CREATED_AT"];
                wp.CreatedBy = (string)r["CREATED_BY"];
                wp.UpdatedAt = (DateTime)r["UPDATED_AT"];
                wp.UpdatedBy = (string)r["UPDATED_BY"];

                // Only the power field for this class is filled; the other two stay 0 from the
                // constructor.
                switch (bauart)
                {
                    case FbProductClass.LuftWasserWaermepumpe:
                        wp.VentilatorElLeistung = (double)r["VENTILATOR_EL_LEISTUNG"];
                        break;
                    case FbProductClass.SoleWasserWaermepumpe:
                        wp.SolepumpeElLeistung = (double)r["SOLEPUMPE_EL_LEISTUNG"];
                        break;
                    case FbProductClass.WasserWasserWaermepumpe:
                        wp.GrundwasserpumpeElLeistung = (double)r["GRUNDWASSERPUMPE_EL_LEISTUNG"];
                        break;
                    default:
                        throw new ArgumentOutOfRangeException(nameof(bauart), bauart, null);
                }

                // Marks the product as fully loaded, since ReadBase had set this to false.
                wp.Complete = true;

                return wp;
            }
        }

        private string SqlUpdateText()
        {
            string sqlText = "@ID, @NAME, @COMPANY_ID, @PICTURE_FILENAME, @DATASOURCE_ID, @DATASOURCE_DATE, " +
                             "@USERDEFINED, @VISIBLE, @DESCRIPTION, @UPDATED_AT, @UPDATED_BY, @CREATED_AT, @CREATED_BY, " +
                             "@VP_QUELLE_NENN, @VP_QUELLE_MIN, @VP_QUELLE_MAX, @VP_SENKE_NENN, @VP_SENKE_MIN, @VP_SENKE_MAX, " +
                             "@HEIZSTAB_EL_LEISTUNG, @KAELTEMITTEL, @STROMVERSORGUNG, ";

            return sqlText;
        }

        /// <summary>
        /// Null strings are sent as empty strings, the description is trimmed, the ID is sent in
        /// upper case, and boolean and enum values go in as integers.
        /// </summary>
        private void AddUpdateParameters(FbCommand command)
        {
            command.Parameters.AddWithValue("@ID", ID.ToString().ToUpper());
            command.Parameters.AddWithValue("@NAME", Name);
            command.Parameters.AddWithValue("@COMPANY_ID", CompanyID.ToString());
            command.Parameters.AddWithValue("@PICTURE_FILENAME", PictureFilename ?? string.Empty);
            command.Parameters.AddWithValue("@DATASOURCE_ID", Convert.ToInt32(Datasource));
            command.Parameters.AddWithValue("@DATASOURCE_DATE", DateOfDatasource);
            command.Parameters.AddWithValue("@USERDEFINED", Convert.ToInt32(UserDefined));
            command.Parameters.AddWithValue("@VISIBLE", Convert.ToInt32(Visible));
            command.Parameters.AddWithValue("@DESCRIPTION", (Description ?? string.Empty).Trim());
            command.Parameters.AddWithValue("@UPDATED_AT", UpdatedAt);
            command.Parameters.AddWithValue("@UPDATED_BY", UpdatedBy ?? string.Empty);
            command.Parameters.AddWithValue("@CREATED_AT", CreatedAt);
            command.Parameters.AddWithValue("@CREATED_BY", CreatedBy ?? string.Empty);
            command.Parameters.AddWithValue("@VP_QUELLE_NENN", VpQuelleNenn);
            command.Parameters.AddWithValue("@VP_QUELLE_MIN", VpQuelleMin);
            command.Parameters.AddWithValue("@VP_QUELLE_MAX", VpQuelleMax);
            command.Parameters.AddWithValue("@VP_SENKE_NENN", VpSenkeNenn);
            command.Parameters.AddWithValue("@VP_SENKE_MIN", VpSenkeMin);
            command.Parameters.AddWithValue("@VP_SENKE_MAX", VpSenkeMax);
            command.Parameters.AddWithValue("@HEIZSTAB_EL_LEISTUNG", HeizstabElLeistung);
            command.Parameters.AddWithValue("@KAELTEMITTEL", Kaeltemittel ?? string.Empty);
            command.Parameters.AddWithValue("@STROMVERSORGUNG", Convert.ToInt32(Stromversorgung));
        }

        /// <summary>
        /// Head of a PRODUKT row and the heat-pump data of its WAERMEPUMPEN row; test points and
        /// limits are left to Select, so the product stays not Complete.
        /// </summary>
        public void Read(DataRow row, DataTable waermepumpen)
        {
            // Resets the lists and the cache without loading points or limits. With no matching
            // row it returns after the head, and the pump values keep their earlier values.
            ReadProdukt(row);
            Pruefpunkte.Clear();
            Einsatzgrenzen.Clear();
            _betriebspunkte = null;
            // The first row whose ID string parses to this product's Guid is used; letter case of
            // the stored ID does not matter.
            var ext = waermepumpen.Rows.Cast<DataRow>().FirstOrDefault(r => ID.Equals(new Guid((string)r["ID"])));
            if (ext == null)
                return;
            VpQuelleMax = (double)ext["VP_QUELLE_MAX"];
            VpQuelleMin = (double)ext["VP_QUELLE_MIN"];
            VpQuelleNenn = (double)ext["VP_QUELLE_NENN"];
            VpSenkeMax = (double)ext["VP_SENKE_MAX"];
            VpSenkeMin = (double)ext["VP_SENKE_MIN"];
            VpSenkeNenn = (double)ext["VP_SENKE_NENN"];
            HeizstabElLeistung = (double)ext["HEIZSTAB_EL_LEISTUNG"];
            Kaeltemittel = this.ReadSqlValue<string>(ext["KAELTEMITTEL"], null);
            Stromversorgung = (FbStromversorgung)this.ReadSqlValue<int>(ext["STROMVERSORGUNG"], 0);
            ReadKennzeichen(ext);
            // The single EL_LEISTUNG column goes into the power field for this class; for any
            // other class it is read and then dropped.
            var elLeistung = (double)ext["EL_LEISTUNG"];
            switch (ProductClass)
            {
                case FbProductClass.LuftWasserWaermepumpe:
                    VentilatorElLeistung = elLeistung;
                    break;
                case FbProductClass.SoleWasserWaermepumpe:
                    SolepumpeElLeistung = elLeistung;
                    break;
                case FbProductClass.WasserWasserWaermepumpe:
                    GrundwasserpumpeElLeistung = elLeistung;
                    break;
            }
        }

        #region Kennwerte (Nennpunkt, Prüfpunkte nach Namen)

        /// <summary>
        /// Heizleistung am Nennleistungspunkt in W.
        /// </summary>
        [XmlIgnore]
        public double Nennheizleistung => Nennleistungspunkt.Nenn.P_Heizen;

        /// <summary>
        /// Elektrische Leistung am Nennleistungspunkt in W.
        /// </summary>
        [XmlIgnore]
        public double ElektrischeNennleistung => Nennleistungspunkt.Nenn.P_Antrieb;

        /// <summary>
        /// COP of the nominal point's nominal operating state, computed by WpLeistungspunkt.
        /// </summary>
        [XmlIgnore]
        public double COP_Nennleistungspunkt => Nennleistungspunkt.Nenn.COP;

        /// <summary>
        /// Name des Nennleistungspunkts, z.B. "B0/W35" (Spalte der Produktauswahl).
        /// </summary>
        [XmlIgnore]
        public string NennleistungspunktName => GetPruefpunktName(T_InQuelle_NennCelsius, T_OutSenke_NennCelsius);

        /// <summary>
        /// Inverter-Wärmepumpe (WAERMEPUMPEN.HAT_INVERTER). Nicht gesetzt gilt eine Wärmepumpe als
        /// Inverter, deren Prüfpunkte eine kleinere Minimal- als Nennleistung haben.
        /// </summary>
        public bool HatInverter
        {
            // When no value has been set, it is derived: for example, Min.P_Heizen 4000 W below
            // Nenn.P_Heizen 8000 W makes it true. ReadKennzeichen always sets a value, so after
            // Read, ReadBase or Select the stored flag is used.
            get { return _hatInverter ?? Pruefpunkte.Any(p => p.Min != null && p.Nenn != null && p.Min.P_Heizen < p.Nenn.P_Heizen); }
            set { _hatInverter = value; }
        }

        /// <summary>
        /// Null means not set, which makes the getter derive the value from the test points.
        /// </summary>
        private bool? _hatInverter;

        /// <summary>
        /// Produkt aus der BAFA-Liste (WAERMEPUMPEN.FROM_BAFA_LISTE).
        /// </summary>
        public bool FromBafaListe { get; set; }

        /// <summary>
        /// Gültigkeit des BAFA-Listeneintrags (WAERMEPUMPEN.BAFA_LISTE_DATUM).
        /// </summary>
        public DateTime BafaListeDatum { get; set; }

        /// <summary>
        /// Die Kennzeichen der älteren Produktdaten aus einer WAERMEPUMPEN-Zeile.
        /// </summary>
        private void ReadKennzeichen(DataRow row)
        {
            // Assigning through the property here replaces any derived value with the stored flag.
            HatInverter = ReadSqlValue<short>(row["HAT_INVERTER"]) == 1;
            FromBafaListe = ReadSqlValue<short>(row["FROM_BAFA_LISTE"]) == 1;
            BafaListeDatum = ReadSqlValue(row["BAFA_LISTE_DATUM"], DateTime.MinValue);
        }

        /// <summary>
        /// Writes the getter's current HatInverter, so a derived value is saved and from then on
        /// read back as a set flag.
        /// </summary>
        private void UpdateKennzeichen(Func<FbCommand> createCommand)
        {
            using (FbCommand update = createCommand())
            {
                update.CommandText = "update WAERMEPUMPEN set HAT_INVERTER = @HAT_INVERTER, FROM_BAFA_LISTE = @FROM_BAFA_LISTE, BAFA_LISTE_DATUM = @BAFA_LISTE_DATUM where ID = @ID";
                update.Parameters.AddWithValue("@HAT_INVERTER", Convert.ToInt32(HatInverter));
                update.Parameters.AddWithValue("@FROM_BAFA_LISTE", Convert.ToInt32(FromBafaListe));
                update.Parameters.AddWithValue("@BAFA_LISTE_DATUM", BafaListeDatum);
                update.Parameters.AddWithValue("@ID", ID.ToString());
                update.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Der Prüfpunkt, der als Nennleistungspunkt markiert ist, sonst der bei
        /// Nenn-Quellentemperatur/35 °C.
        /// </summary>
        public FbPruefpunkt GetNennleistungsPruefpunkt()
        {
            // Returns the first point whose Typ counts as Nennleistungspunkt; otherwise
            // GetPruefpunkt at the nominal temperatures, which builds an auxiliary point from
            // Betriebspunkte when there is no measured one.
            return WithName(Pruefpunkte.FirstOrDefault(p => p.Nennleistungspunkt)) ?? GetPruefpunkt(T_InQuelle_NennCelsius, T_OutSenke_NennCelsius);
        }

        /// <summary>
        /// Gemessener Prüfpunkt mit dem Namen, z.B. "B0/W35", oder null.
        /// </summary>
        public FbPruefpunkt GetPruefpunktOrNull(string name)
        {
            // Compares each point's generated name with the trimmed input, ignoring case, so "
            // b0/w35 " finds B0/W35. A null name matches nothing and returns null.
            return WithName(Pruefpunkte.FirstOrDefault(p => GetPruefpunktName(p).Equals(name?.Trim(), StringComparison.OrdinalIgnoreCase)));
        }

        public FbPruefpunkt GetPruefpunktOrNull(WpWerteFilter filter)
        {
            // The filter supplies source and sink temperatures given the nominal source
            // temperature. Only a measured point with both temperatures equal is returned; there
            // is no fallback.
            var (tq, ts) = filter.Temperaturen(T_InQuelle_NennCelsius);
            return WithName(Pruefpunkte.FirstOrDefault(p => p.T_InQuelleCelsius == tq && p.T_OutSenkeCelsius == ts));
        }

        /// <summary>
        /// Prüfpunkt nach Namen; ohne Messung an dieser Stelle ein Punkt aus dem Kennfeld der
        /// Betriebspunkte.
        /// </summary>
        public FbPruefpunkt GetPruefpunkt(string name)
        {
            // A measured point with this name comes first; otherwise the name is parsed and looked
            // up by temperatures.
            var p = GetPruefpunktOrNull(name);
            if (p != null)
                return p;
            // Any capital letter is accepted as prefix and not checked against AbkQuelle. For
            // example, " B-5 / W45 " gives -5 and 45. A name that does not fit throws an
            // ArgumentException.
            var m = System.Text.RegularExpressions.Regex.Match(name ?? "", @"^\s*[A-Z](-?\d+)\s*/\s*W(-?\d+)\s*$");
            if (!m.Success)
                throw new ArgumentException("Unbekannter Prüfpunkt: " + name, nameof(name));
            // The sink part is parsed as a double and rounded in the temperature overload.
            return GetPruefpunkt(int.Parse(m.Groups[1].Value), double.Parse(m.Groups[2].Value, CultureInfo.InvariantCulture));
        }

        public FbPruefpunkt GetPruefpunkt(WpWerteFilter filter)
        {
            var (tq, ts) = filter.Temperaturen(T_InQuelle_NennCelsius);
            return GetPruefpunkt(tq, ts);
        }

        /// <summary>
        /// The sink temperature is rounded half to even, so 34.5 gives 34 and 35.5 gives 36.
        /// </summary>
        public FbPruefpunkt GetPruefpunkt(int T_InQuelleCelsius, double T_OutSenkeCelsius)
        {
            var ts = Convert.ToInt32(T_OutSenkeCelsius);
            var p = Pruefpunkte.FirstOrDefault(x => x.T_InQuelleCelsius == T_InQuelleCelsius && x.T_OutSenkeCelsius == ts);
            if (p == null)
            {
                // The auxiliary point is typed Hilfspunkt and is not added to Pruefpunkte. It
                // takes its Min, Nenn and Max objects from the operating point without copying
                // them.
                var b = Betriebspunkte.Get(T_InQuelleCelsius, ts);
                p = new FbPruefpunkt { WaermepumpeID = ID, T_InQuelleCelsius = T_InQuelleCelsius, T_OutSenkeCelsius = ts, Min = b.Min, Nenn = b.Nenn, Max = b.Max, Typ = FbPruefpunktTyp.Hilfspunkt };
            }
            return WithName(p);
        }

        /// <summary>
        /// Sets Name on the object itself, so a stored test point keeps the generated name. An
        /// existing non-empty name is left as it is.
        /// </summary>
        private FbPruefpunkt WithName(FbPruefpunkt p)
        {
            if (p != null && string.IsNullOrEmpty(p.Name))
                p.Name = GetPruefpunktName(p);
            return p;
        }

        #endregion

        /// <summary>
        /// Each test point is cloned with MemberwiseClone, so original and copy share their Min,
        /// Nenn and Max objects. The cached Betriebspunkte object is also shared until either side
        /// resets it.
        /// </summary>
        public override FbAbstractEntity Copy()
        {
            FbWaermepumpe clone = (FbWaermepumpe)this.MemberwiseClone();

            clone.Pruefpunkte = Pruefpunkte.Select(p => p.Copy()).ToList();
            clone.Einsatzgrenzen = Einsatzgrenzen.Copy();

            return clone;
        }

        /// <summary>
        /// A new array is built on each access, so changes to it do not reach Pruefpunkte.
        /// </summary>
        public FbPruefpunkt[] PruefpunkteSerialized => Pruefpunkte.ToArray();

        /// <summary>
        /// Also a fresh array on every access, built from the current Einsatzgrenzen.
        /// </summary>
        public FbEinsatzgrenze[] EinsatzgrenzenSerialized => Einsatzgrenzen.ToArray();

    }
}
