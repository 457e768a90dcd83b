/*
 * Holds a storage tank product: tank geometry, insulation, heater and burner data, plus lists of
 * connections, sensors and heat-exchanger entries. It derives the tank height and a standard heat
 * loss from that geometry, and moves everything to and from a Firebird database. Select runs
 * GET_SPEICHER and reads the connections first, then the sensors and exchangers; each exchanger is
 * linked to connection objects already in Anschluesse, which are then flagged IstWT. Update writes
 * the head through UPDATE_SPEICHER, deletes every child row for the ID and reinserts the lists in
 * one execute block, so the lists in memory replace what was stored. Copy deep-copies the three
 * lists and keeps exchangers pointing at the copied connections.
 */
using QuareTix.GeoTSol.Deklarationen;
using FirebirdSql.Data.FirebirdClient;
using Microsoft.VisualBasic.CompilerServices;
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Database
{
    /// <summary>
    /// The three lists start empty from the constructor. ReadBase, Read and the Get lookups call
    /// methods on them and so need them to be non-null; Copy also handles null lists.
    /// </summary>
    public class FbSpeicher : FbProduct
    {
        /// <summary>
        /// Starts a tank with zero geometry and insulation, no heater and no burner, and empty
        /// lists, so the derived Hoehe is 0 until Durchmesser exceeds 0.001 m.
        /// </summary>
        public FbSpeicher() : base()
        {
            Anschluesse = new System.Collections.Generic.List<FbSpeicherAnschluss>();
            Waermeuebertrager = new System.Collections.Generic.List<FbSpeicherWT>();
            Fuehler = new System.Collections.Generic.List<FbSpeicherFuehler>();
            Volumen = 0;
            Durchmesser = 0;
            DaemmungDicke = 0;
            DaemmungLeitwert = 0;
            HeizstabVorhanden = false;
            HeizstabHoehe = 0;
            HeizstabLeistung = 0;
            BrennerVorhanden = false;
            BrennerHoehe = 0;
            BrennerLeistung = 0;
        }

        /// <summary>
        /// True as soon as any connection has type KollektorOben; other collector connection types
        /// are not checked.
        /// </summary>
        [XmlIgnore]
        public bool HatKollektor
        {
            get
            {
                return Anschluesse.Any(a => a.Typ == FbSpeicherAnschlussTyp.KollektorOben);
            }
        }

        /// <summary>
        /// True as soon as any connection has type NachheizungOben, the same test HatKollektor
        /// makes for its own type.
        /// </summary>
        [XmlIgnore]
        public bool HatNachheizung
        {
            get
            {
                return Anschluesse.Any(a => a.Typ == FbSpeicherAnschlussTyp.NachheizungOben);
            }
        }
        /// <summary>
        /// The result matches Select's structure: an exchanger whose connection is also in
        /// Anschluesse points at the copied list entry, not at a second copy and not at the
        /// original.
        /// </summary>
        public override FbAbstractEntity Copy()
        {
            // MemberwiseClone copies the fields. The Anschluesse, Waermeuebertrager and Fuehler
            // lists and their items are then copied, so the copy does not share them.
            var copy = (FbSpeicher)MemberwiseClone();
            // Maps each original connection object to its copy, so exchanger entries can be
            // rewired to the same copied instances that sit in copy.Anschluesse.
            var map = new System.Collections.Generic.Dictionary<FbSpeicherAnschluss, FbSpeicherAnschluss>();
            if (Anschluesse != null)
            {
                copy.Anschluesse = new System.Collections.Generic.List<FbSpeicherAnschluss>();
                foreach (var a in Anschluesse)
                {
                    var c = CopyAnschluss(a);
                    // Null entries are copied as null and are never keys. If the same object
                    // appears twice in the list, each slot gets its own copy, but the map keeps
                    // only the first one, and exchangers are wired to that one.
                    if (a != null && !map.ContainsKey(a))
                        map.Add(a, c);
                    copy.Anschluesse.Add(c);
                }
            }
            // Sensors are rebuilt from their three fields; a null entry stays null, so positions
            // in the list are kept.
            if (Fuehler != null)
                copy.Fuehler = Fuehler.Select(f => f == null ? null : new FbSpeicherFuehler() { SpeicherID = f.SpeicherID, Typ = f.Typ, Hoehe = f.Hoehe }).ToList();
            if (Waermeuebertrager != null)
            {
                copy.Waermeuebertrager = new System.Collections.Generic.List<FbSpeicherWT>();
                foreach (var wt in Waermeuebertrager)
                {
                    // A null exchanger entry stays null in the copy so indexes still line up with
                    // the original list.
                    if (wt == null)
                    {
                        copy.Waermeuebertrager.Add(null);
                        continue;
                    }
                    // A connection found in the map reuses the shared copy. A connection that is
                    // not in Anschluesse gets a private copy instead, so if Oben and Unten held
                    // the same such object, the copy holds two separate objects.
                    copy.Waermeuebertrager.Add(new FbSpeicherWT()
                    {
                        SpeicherID = wt.SpeicherID,
                        Typ = wt.Typ,
                        AnschlussOben = wt.AnschlussOben != null && map.ContainsKey(wt.AnschlussOben) ? map[wt.AnschlussOben] : CopyAnschluss(wt.AnschlussOben),
                        AnschlussUnten = wt.AnschlussUnten != null && map.ContainsKey(wt.AnschlussUnten) ? map[wt.AnschlussUnten] : CopyAnschluss(wt.AnschlussUnten),
                        KA = wt.KA,
                        VolumenOben = wt.VolumenOben,
                        VolumenMitte = wt.VolumenMitte,
                        VolumenUnten = wt.VolumenUnten,
                        HoeheLanze = wt.HoeheLanze,
                        HoeheObenMitte = wt.HoeheObenMitte,
                        HoeheUntenMitte = wt.HoeheUntenMitte,
                        TankVolumen = wt.TankVolumen,
                        TankWandstaerke = wt.TankWandstaerke
                    });
                }
            }
            return copy;
        }

        /// <summary>
        /// Returns null for null. Otherwise it makes a new connection with all five properties
        /// copied, including IstWT.
        /// </summary>
        private static FbSpeicherAnschluss CopyAnschluss(FbSpeicherAnschluss a)
        {
            if (a == null)
                return null;
            return new FbSpeicherAnschluss() { SpeicherID = a.SpeicherID, IstWT = a.IstWT, Typ = a.Typ, Hoehe = a.Hoehe, Verlust = a.Verlust };
        }

        // Daten des Speichers
        public System.Collections.Generic.List<FbSpeicherAnschluss> Anschluesse { get; set; }
        /// <summary>
        /// After Select, each entry's AnschlussOben and AnschlussUnten are the same objects that
        /// sit in Anschluesse, not separate copies.
        /// </summary>
        public System.Collections.Generic.List<FbSpeicherWT> Waermeuebertrager { get; set; }
        public System.Collections.Generic.List<FbSpeicherFuehler> Fuehler { get; set; }
        // Tankdaten
        public double Volumen { get; set; } //in m³
        /// <summary>
        /// Read-only alias of Volumen in m³ and not serialized, so it never appears twice in XML.
        /// </summary>
        [XmlIgnore]
        public double Speichervolumen => Volumen; // in m³, Spaltenname der Produktauswahl
        public double Durchmesser { get; set; } // in m
        public double DaemmungDicke { get; set; } // in m
        public double DaemmungLeitwert { get; set; } // in W/mK

        // E-/Brennerdaten
        public bool HeizstabVorhanden { get; set; }
        public double HeizstabHoehe { get; set; } // in m
        public double HeizstabLeistung { get; set; } // in W
        public bool BrennerVorhanden { get; set; }
        public double BrennerHoehe { get; set; } // in m
        public double BrennerLeistung { get; set; } // in W

        /// <summary>
        /// Returns the first connection with this type, or null when none matches, as List.Find
        /// does.
        /// </summary>
        public FbSpeicherAnschluss GetAnschluss(FbSpeicherAnschlussTyp typ)
        {
            return Anschluesse.Find(a => a.Typ == typ);
        }

        /// <summary>
        /// Returns the first sensor with this type, or null when there is none.
        /// </summary>
        public FbSpeicherFuehler GetFuehler(FbSpeicherFuehlerTyp typ)
        {
            return Fuehler.Find(f => f.Typ == typ);
        }

        /// <summary>
        /// Matches an exchanger on either its lower or its upper connection type and reads Typ from
        /// both, so both connections must be set, as Select leaves them.
        /// </summary>
        public FbSpeicherWT GetWT(FbSpeicherAnschlussTyp anschlussTyp)
        {
            return Waermeuebertrager.Find(wt => wt.AnschlussUnten.Typ == anschlussTyp || wt.AnschlussOben.Typ == anschlussTyp);
        }

        /// <summary>
        /// Runs in three steps on one command: the head procedure, three deletes of the child
        /// tables for this ID, then one execute block that reinserts every sensor, connection and
        /// exchanger.
        /// </summary>
        public override void Update(Func<FbCommand> createCommand)
        {
            using (var command = createCommand())
            {
                string sql;
                sql = "execute block" + Environment.NewLine + "as" + Environment.NewLine + "begin" + Environment.NewLine;
                // Every value goes in as a quoted literal, in the order UPDATE_SPEICHER declares
                // its parameters. Booleans become 0 or 1, and doubles use F15 with the invariant
                // culture so the decimal separator is always a dot; for example, Volumen 0.3
                // becomes '0.300000000000000'. ProductClass is passed as its integer value.
                sql += "execute procedure UPDATE_SPEICHER('" + ID.ToString().ToUpper() + "', " + "'" + FbHelper.StringToSql(Name) + "', " + "'" + CompanyID.ToString() + "', " + "'" + PictureFilename?.Replace("'", "''") + "', " + "'" + Convert.ToInt32(Datasource).ToString() + "', " + "'" + FbHelper.DateTimeToSql(DateOfDatasource) + "', " + "'" + Convert.ToInt32(UserDefined).ToString() + "', " + "'" + Convert.ToInt32(Visible).ToString() + "', " + "'" + FbHelper.MultiLineTextToSql(Description) + "', " + "'" + FbHelper.DateTimeToSql(UpdatedAt) + "', " + "'" + UpdatedBy?.Replace("'", "''") + "', " + "'" + FbHelper.DateTimeToSql(CreatedAt) + "', " + "'" + CreatedBy?.Replace("'", "''") + "', " + "'" + ((int)ProductClass).ToString() + "', " +
                       "'" + Volumen.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + Durchmesser.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + DaemmungDicke.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + DaemmungLeitwert.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + Convert.ToInt32(HeizstabVorhanden).ToString() + "', " + "'" + HeizstabHoehe.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + HeizstabLeistung.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + Convert.ToInt32(BrennerVorhanden).ToString() + "', " + "'" + BrennerHoehe.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + BrennerLeistung.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "');" + Environment.NewLine;
                sql += "end";
                command.CommandText = sql;
                command.ExecuteNonQuery();

                // Alte Fühler löschen
                command.CommandText = "delete from SPEICHER_FUEHLER where SPEICHER_ID='" + ID.ToString() + "'";
                // The deletes run before any insert, so removed list items disappear from the
                // database and existing ones are not doubled.
                command.ExecuteNonQuery();

                // Alte Anschlüsse löschen
                command.CommandText = "delete from SPEICHER_ANSCHLUESSE where SPEICHER_ID='" + ID.ToString() + "'";
                command.ExecuteNonQuery();

                // Alte WT löschen
                command.CommandText = "delete from SPEICHER_WAERMEUEBERTRAGER where SPEICHER_ID='" + ID.ToString() + "'";
                command.ExecuteNonQuery();

                // If all three lists are empty, the block has nothing between begin and end and
                // inserts no rows.
                sql = "execute block" + Environment.NewLine + "as" + Environment.NewLine + "begin" + Environment.NewLine;
                foreach (var f in Fuehler)
                {
                    sql += "execute procedure UPDATE_SPEICHER_FUEHLER('" + ID.ToString().ToUpper() + "', " + "'" + ((int)f.Typ).ToString() + "', " + "'" + f.Hoehe.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "');" + Environment.NewLine;

                }
                // IstWT is not saved; Select derives it again from the exchanger rows that
                // reference the connection.
                foreach (var a in Anschluesse)
                {
                    sql += "execute procedure UPDATE_SPEICHER_ANSCHLUSS('" + ID.ToString().ToUpper() + "', " + "'" + ((int)a.Typ).ToString() + "', " + "'" + a.Hoehe.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + a.Verlust.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "');" + Environment.NewLine;
                }
                // An exchanger row stores only the types of its two connections. Select later
                // finds them again with First against the saved connection rows, so both types
                // must also be in Anschluesse, or loading throws.
                foreach (var wt in Waermeuebertrager)
                {
                    // The argument order (type, upper and lower connection type, KA, the three
                    // volumes, two heights, wall thickness, tank volume, HoeheLanze) differs from
                    // the property order and must match UPDATE_SPEICHER_WT.
                    sql += "execute procedure UPDATE_SPEICHER_WT('" + ID.ToString().ToUpper() + "', " + "'" + ((int)wt.Typ).ToString() + "', " +
                        "'" + ((int)wt.AnschlussOben.Typ).ToString() + "', " + "'" + ((int)wt.AnschlussUnten.Typ).ToString() + "', " +
                        "'" + wt.KA.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.VolumenOben.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.VolumenMitte.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.VolumenUnten.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.HoeheObenMitte.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.HoeheUntenMitte.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) +
                        "', " + "'" + wt.TankWandstaerke.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.TankVolumen.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "', " + "'" + wt.HoeheLanze.ToString("F15", System.Globalization.CultureInfo.InvariantCulture) + "');" + Environment.NewLine;
                }

                sql += "end";
                command.CommandText = sql;
                command.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Loads the complete tank. If the procedure returns no row for the ID, Rows[0] throws an
        /// IndexOutOfRangeException.
        /// </summary>
        public static FbSpeicher Select(Guid id, Func<FbCommand> createCommand)
        {
            using (var command = createCommand())
            using (var selDT = new System.Data.DataTable())
            using (var da = new FbDataAdapter(command))
            {
                // Speicher lesen
                command.CommandText = "select * from GET_SPEICHER('" + id.ToString() + "')";
                da.Fill(selDT);
                var row = selDT.Rows[0];
                // The command text is replaced before each Fill, so the same command and adapter
                // read one table after another.
                command.CommandText = "select * from SPEICHER_ANSCHLUESSE where SPEICHER_ID='" + id.ToString() + "'";
                var selAnschluesse = new System.Data.DataTable();
                da.Fill(selAnschluesse);

                // Objekt anlegen
                FbSpeicher sp = new FbSpeicher();
                // ReadBase clears all lists and fills the head, the tank values and the
                // connections, each with IstWT false; the exchanger loop below sets the flags.
                sp.ReadBase(row, selAnschluesse.Select());

                // The audit columns are read only here, not in ReadBase or Read.
                sp.CreatedAt = (DateTime)row["CREATED_AT"];
                sp.CreatedBy = (string)row["CREATED_BY"];
                sp.UpdatedAt = (DateTime)row["UPDATED_AT"];
                sp.UpdatedBy = (string)row["UPDATED_BY"];

                // Fühler lesen
                command.CommandText = "select * from SPEICHER_FUEHLER where SPEICHER_ID='" + sp.ID + "'";
                var selFuehler = new System.Data.DataTable();
                da.Fill(selFuehler);
                foreach (DataRow dr in selFuehler.Rows)
                {
                    // TYP_ID is unboxed as int and then cast to the enum.
                    sp.Fuehler.Add(new FbSpeicherFuehler() { SpeicherID = sp.ID, Typ = (FbSpeicherFuehlerTyp)(int)dr["TYP_ID"], Hoehe = (double)dr["HOEHE"] });
                }
                // WTs laden
                command.CommandText = "select * from SPEICHER_WAERMEUEBERTRAGER where SPEICHER_ID='" + sp.ID + "'";
                var selWTs = new System.Data.DataTable();
                da.Fill(selWTs);

                foreach (DataRow row2 in selWTs.Rows)
                {
                    FbSpeicherWT wt = new FbSpeicherWT()
                    {
                        SpeicherID = sp.ID,
                        Typ = (FbSpeicherWTTyp)row2["Typ"],
                        KA = (double)row2["KA"],
                        HoeheObenMitte = (double)row2["HOEHE_OBEN_MITTE"],
                        HoeheUntenMitte = (double)row2["HOEHE_UNTEN_MITTE"],
                        VolumenOben = (double)row2["VOLUMEN_OBEN"],
                        VolumenMitte = (double)row2["VOLUMEN_MITTE"],
                        VolumenUnten = (double)row2["VOLUMEN_UNTEN"],
                        HoeheLanze = (double)row2["LANZE_HOEHE"],
                        TankVolumen = (double)row2["TANK_VOLUMEN"],
                        TankWandstaerke = (double)row2["TANK_WANDSTAERKE"]
                    };
                    sp.Waermeuebertrager.Add(wt);

                    // First takes the first connection with a matching type and throws an
                    // InvalidOperationException if there is none. The matched object is flagged
                    // IstWT and shared with the exchanger, not copied.
                    var a = sp.Anschluesse.First(x => x.Typ == (FbSpeicherAnschlussTyp)row2["ANSCHLUSS_UNTEN_ID"]);
                    a.IstWT = true;
                    wt.AnschlussUnten = a;
                    a = sp.Anschluesse.First(x => x.Typ == (FbSpeicherAnschlussTyp)row2["ANSCHLUSS_OBEN_ID"]);
                    a.IstWT = true;
                    wt.AnschlussOben = a;
                }

                // ReadBase set Complete to false; it turns true only after sensors and exchangers
                // are loaded.
                sp.Complete = true;
                return sp;
            }
        }

        /// <summary>
        /// Head of a PRODUKT row and the tank data from whichever of the three storage tables
        /// holds its ID; connections, sensors and heat exchangers are left to Select.
        /// </summary>
        public void Read(DataRow row, params DataTable[] speicherTabellen)
        {
            // Clearing the lists removes children from an earlier load, since this method fills
            // none of them.
            ReadProdukt(row);
            Anschluesse.Clear();
            Waermeuebertrager.Clear();
            Fuehler.Clear();
            // Searches the rows of all the given tables and takes the first whose ID string parses
            // to this product's Guid. Guid parsing ignores letter case, so upper- and lower-case
            // IDs both match.
            var ext = speicherTabellen.SelectMany(t => t.Rows.Cast<DataRow>()).FirstOrDefault(r => ID.Equals(new Guid((string)r["ID"])));
            // With no matching row, the tank values stay as the object already had them, for
            // example the constructor's zeros.
            if (ext == null)
                return;
            Volumen = (double)ext["VOLUMEN"];
            Durchmesser = (double)ext["DURCHMESSER"];
            DaemmungDicke = (double)ext["DAEMMUNG_DICKE"];
            DaemmungLeitwert = (double)ext["DAEMMUNG_LEITFAEHIGKEIT"];
            // SMALLINT flags count as true only when they are 1; any other value is false.
            HeizstabVorhanden = (Int16)ext["HEIZSTAB_VORHANDEN"] == 1;
            HeizstabHoehe = (double)ext["HEIZSTAB_HOEHE"];
            HeizstabLeistung = (double)ext["HEIZSTAB_LEISTUNG"];
            BrennerVorhanden = (Int16)ext["BRENNER_VORHANDEN"] == 1;
            BrennerHoehe = (double)ext["BRENNER_HOEHE"];
            BrennerLeistung = (double)ext["BRENNER_LEISTUNG"];
        }

        /// <summary>
        /// Fills the head, the tank values and the connections from a GET_SPEICHER row, and leaves
        /// Complete false for Select to set.
        /// </summary>
        public void ReadBase(System.Data.DataRow row, System.Collections.Generic.IEnumerable<System.Data.DataRow> anschluesse)
        {
            Complete = false;
            Anschluesse.Clear();
            Waermeuebertrager.Clear();
            Fuehler.Clear();
            ID = new Guid((string)row["ID"]);
            Name = (string)row["NAME"];
            ProductClass = (FbProductClass)(int)row["PRODUCT_CLASS_ID"];
            Visible = (Int16)row["VISIBLE"] == 1;
            UserDefined = (Int16)row["USERDEFINED"] == 1;
            // The picture file name is not read from the row; it is always reset to an empty
            // string.
            PictureFilename = "";
            Description = FbHelper.SqlToString(row["DESCRIPTION"]);
            CompanyID = new Guid((string)row["COMPANY_ID"]);
            Hersteller = FbHelper.SqlToString(row["HERSTELLER"]);
            Datasource = (FbDatasource)(int)row["DATASOURCE_ID"];
            DateOfDatasource = (DateTime)row["DATASOURCE_DATE"];

            Volumen = (double)row["VOLUMEN"];
            Durchmesser = (double)row["DURCHMESSER"];
            DaemmungDicke = (double)row["DAEMMUNG_DICKE"];
            DaemmungLeitwert = (double)row["DAEMMUNG_LEITFAEHIGKEIT"];
            HeizstabVorhanden = (Int16)row["HEIZSTAB_VORHANDEN"] == 1;
            HeizstabHoehe = (double)row["HEIZSTAB_HOEHE"];
            HeizstabLeistung = (double)row["HEIZSTAB_LEISTUNG"];
            BrennerVorhanden = (Int16)row["BRENNER_VORHANDEN"] == 1;
            BrennerHoehe = (double)row["BRENNER_HOEHE"];
            BrennerLeistung = (double)row["BRENNER_LEISTUNG"];

            foreach (DataRow r in anschluesse)
            {
                Anschluesse.Add(new FbSpeicherAnschluss()
                {
                    SpeicherID = ID,
                    IstWT = false,
                    Typ = (FbSpeicherAnschlussTyp)(int)r["TYP_ID"],
                    Hoehe = (double)r["HOEHE"],
                    Verlust = (double)r["VERLUST"]
                });
            }
        }

        /// <summary>
        /// Height of a cylinder, volume divided by π·r². For example, Volumen 0.5 m³ and
        /// Durchmesser 0.65 m give r² = 0.105625, π·r² ≈ 0.3318 and a height of about 1.507 m. A
        /// diameter of 0.001 m or less returns 0.
        /// </summary>
        [XmlIgnore]
        public double Hoehe
        {
            get
            {
                if (Durchmesser > 0.001)
                    return Volumen / (3.141592653589793 * (Durchmesser / 2d * (Durchmesser / 2d)));
                else
                    return 0d;
            }
        }

        /// <summary>
        /// Insulation conductance (DaemmungLeitwert / DaemmungDicke) times side area π·d·h plus two
        /// lids of π·d²/4 each, plus all connection losses, all multiplied by 45. With λ 0.04,
        /// thickness 0.1, d 0.65, h 1.507 and connection losses of 0.5: 1.231 + 0.265 + 0.5 =
        /// 1.996, times 45 ≈ 89.8.
        /// </summary>
        [XmlIgnore]
        public double Standardverlust
        {
            get
            {
                double verlustSeiten, verlustDeckel;
                verlustSeiten = DaemmungLeitwert / DaemmungDicke * (Durchmesser * 3.141592653589793d * Hoehe);
                verlustDeckel = DaemmungLeitwert / DaemmungDicke * 2d * (Durchmesser * Durchmesser * 3.141592653589793d / 4d);
                return 45d * (verlustSeiten + verlustDeckel + Anschluesse.Sum(x => x.Verlust));
            }

            // Inverts the getter by solving for DaemmungDicke only; Hoehe depends on Volumen and
            // Durchmesser alone, so it does not change. With the getter's example, 89.84 / 45 −
            // 0.5 = 1.4964, and 0.04·π·(0.65·1.507 + 0.65²/2) / 1.4964 gives 0.1 again. A result
            // below zero is replaced by 0.001.
            set
            {
                double sumAnschluesse = Anschluesse.Sum(x => x.Verlust);
                double standardVerlust = value / 45d - sumAnschluesse;
                if (standardVerlust < 0d)
                    standardVerlust = 0.001;

                DaemmungDicke = (DaemmungLeitwert * Math.PI * (Durchmesser * Hoehe + Durchmesser * Durchmesser / 2d) / standardVerlust); // auf Seiten und Deckel aufteilen
            }
        }
    }

    /// <summary>
    /// Speicheranschluss.
    /// </summary>
    public class FbSpeicherAnschluss
    {
        /// <summary>
        /// Id des Speichers.
        /// </summary>
        public Guid SpeicherID { get; set; }

        /// <summary>
        /// Gibt an, ob es sich um einen WT handelt.
        /// </summary>
        public bool IstWT { get; set; } = false;

        /// <summary>
        /// Typ.
        /// </summary>
        public FbSpeicherAnschlussTyp Typ { get; set; }

        /// <summary>
        /// Höhe in m.
        /// </summary>
        public double Hoehe { get; set; }

        /// <summary>
        /// Verlust in W/K.
        /// </summary>
        public double Verlust { get; set; }
    }

    /// <summary>
    /// Speicherfühler.
    /// </summary>
    public class FbSpeicherFuehler
    {
        /// <summary>
        /// Id des Speichers.
        /// </summary>
        public Guid SpeicherID { get; set; }

        /// <summary>
        /// Typ.
        /// </summary>
        public FbSpeicherFuehlerTyp Typ { get; set; }

        /// <summary>
        /// Höhe in m.
        /// </summary>
        public double Hoehe { get; set; }
    }

    /// <summary>
    /// Speicher-Wärmeübertrager.
    /// </summary>
    public class FbSpeicherWT
    {
        /// <summary>
        /// Id des Speichers.
        /// </summary>
        public Guid SpeicherID { get; set; }

        /// <summary>
        /// Typ.
        /// </summary>
        public FbSpeicherWTTyp Typ { get; set; }



        /// <summary>
        /// Oberer Anschluss.
        /// </summary>
        public FbSpeicherAnschluss AnschlussOben { get; set; }

        /// <summary>
        /// Unterer Anschluss.
        /// </summary>
        public FbSpeicherAnschluss AnschlussUnten { get; set; }

        /// <summary>
        /// Wärmeleitwert in W/K
        /// </summary>
        public double KA { get; set; }

        /// <summary>
        /// Volumen in m³.
        /// </summary>
        public double VolumenOben { get; set; }
        /// <summary>
        /// Volumen in m³.
        /// </summary>
        public double VolumenMitte { get; set; }
        /// <summary>
        /// Volumen in m³.
        /// </summary>
        public double VolumenUnten { get; set; }

        /// <summary>
        /// Höhe in m.
        /// </summary>
        public double HoeheLanze { get; set; }
        /// <summary>
        /// Höhe in m.
        /// </summary>
        public double HoeheObenMitte { get; set; }
        /// <summary>
        /// Höhe in m.
        /// </summary>
        public double HoeheUntenMitte { get; set; }

        /// <summary>
        /// Volumen in m³.
        /// </summary>
        public double TankVolumen { get; set; }

        /// <summary>
        /// Wandstärke in m.
        /// </summary>
        public double TankWandstaerke { get; set; }
    }
}
