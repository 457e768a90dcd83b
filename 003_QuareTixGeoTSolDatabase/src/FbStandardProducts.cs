/*
 * Holds fixed IDs and names for the program's default products and produces those products.
 * GetStandardSpeicher and GetStandardKessel build new objects in memory, each with a fresh Guid
 * and StandardHerstellerId as the company. The Kollektor, Waermepumpe and Bodenart getters read
 * from a database instead: either an IDatabase passed in or the shared FbDataModule. Kollektor
 * look-ups first resolve a product name plus StandardCompany to an ID and then load the product,
 * while Waermepumpe look-ups parse fixed Guid strings directly. AdjustSpeicher recomputes
 * Waermeuebertrager KA values from a Speicher's current Volumen.
 */
using System;

namespace QuareTix.GeoTSol.Database {
    public static class FbStandardProducts {
        /// <summary>
        /// Parsed once when the class is first initialized; it becomes the CompanyID of each
        /// Speicher and Kessel built here.
        /// </summary>
        public static readonly Guid StandardHerstellerId = new Guid("1440F327-8D6F-4C3E-AC97-FEDA9D2DBCBE");

        public const string SoleWasserNameDeutsch = "Sole/Wasser";

        public const string LuftWasserNameDeutsch = "Luft/Wasser";

        public const string WasserWasserNameDeutsch = "Wasser/Wasser";

        /// <summary>
        /// Kept as strings and converted with new Guid(...) on each look-up, so a malformed value
        /// would throw FormatException only when a getter runs, not at type initialization as
        /// StandardHerstellerId would.
        /// </summary>
        public const string StandardSoleWasserWpId = "678DBDA9-4062-494A-86FC-61F028131814";
        public const string StandardLuftWasserWpId = "E730DB12-08F6-4CC8-963B-21150A78E8D1";
        public const string StandardWasserWasserWpId = "3FD59274-D5EB-48FE-8B55-7635407989A5";

        /// <summary>
        /// Product names that are matched together with StandardCompany in the database to find a
        /// Kollektor's ID.
        /// </summary>
        public const string FlachkollektorStandardprodukt = "Standard-Flachkollektor";
        public const string RoehrenkollektorStandardprodukt = "Standard-Roehrenkollektor";

        /// <summary>
        /// Alias of FlachkollektorStandardprodukt, so GetStandardKollektor and
        /// GetStandardFlachKollektor query the same name; as a const, its value is compiled into
        /// any assembly that references it.
        /// </summary>
        public const string KollektorStandardprodukt = FlachkollektorStandardprodukt;
        public const string StandardKessel = "Standardkessel";
        /// <summary>
        /// Used both as the company name for Kollektor look-ups and as the Name of each generated
        /// Speicher.
        /// </summary>
        public const string StandardCompany = "Standard";

        /// <summary>
        /// Sets every Waermeuebertrager's KA to Volumen × 1000, for example 0.3 gives 300 and 0.75
        /// gives 750. All exchangers receive the same value, so a Kombispeicher's second exchanger,
        /// built with 2000 × Volumen (1500 at 0.75), ends at 750 after this call. A Speicher with
        /// an empty Waermeuebertrager list is left unchanged.
        /// </summary>
        public static void AdjustSpeicher(FbSpeicher speicher) {
            foreach (var wt in speicher.Waermeuebertrager) {
                wt.KA = speicher.Volumen * 1000;
            }
        }

        /// <summary>
        /// Builds a new in-memory default Speicher for the requested product class without reading
        /// from or writing to a database. Common fields (new Guid, StandardCompany as the name,
        /// StandardHerstellerId, DaemmungDicke 0.1, DaemmungLeitwert 0.03) are set first. The
        /// switch then fills Durchmesser, Volumen, Fuehler, Anschluesse and Waermeuebertrager for
        /// each class. Any class without a case, such as Kessel, throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public static FbSpeicher GetStandardSpeicher(FbProductClass productClass) {
            // The initializer finishes before the switch, so retval.ID already holds the new Guid
            // when each child copies it into SpeicherID. Each call yields a different ID, and
            // since Guid is a value type, reassigning retval.ID later would not update the
            // children.
            var retval = new FbSpeicher {
                ProductClass = productClass,
                ID = Guid.NewGuid(),
                Name = StandardCompany,
                CompanyID = StandardHerstellerId,
                DaemmungDicke = 0.1,
                DaemmungLeitwert = 0.03
            };

            switch (productClass) {
                case FbProductClass.TrinkwasserspeicherOhneWT:
                    // This class gets Fuehler and Anschluesse but no Waermeuebertrager, so no
                    // Anschluss is marked IstWT.
                    retval.Durchmesser = 0.5;

                    //Volumen: 300 Liter / Wasser
                    retval.Volumen = 0.3;

                    // C# switch sections share one declaration scope, so each case declares its
                    // constant under its own name (uv to uv6); all of them are 0.1.
                    const double uv = 0.1;

                    // Heights are written as integers divided by 1000d. The d suffix forces
                    // floating-point division: 190 / 1000d is 0.19, whereas integer 190 / 1000
                    // would be 0.
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorEinAus, Hoehe = 190 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorMax, Hoehe = 900 / 1000d });
                    // NachheizungAus and NachheizungEin sit at the same height, 0.75, in this
                    // class.
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungAus, Hoehe = 750 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungEin, Hoehe = 750 / 1000d });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserOben, Hoehe = 990 / 1000d, Verlust = uv });
                    // A leading zero does not make an octal literal in C#: 010 is ten, so this
                    // height is 0.01.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserUnten, Hoehe = 010 / 1000d, Verlust = uv });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungOben, Hoehe = 950 / 1000d, Verlust = uv });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungUnten, Hoehe = 600 / 1000d, Verlust = uv });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorOben, Hoehe = 400 / 1000d, Verlust = uv });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorUnten, Hoehe = 020 / 1000d, Verlust = uv });
                    break;

                case FbProductClass.TrinkwasserspeicherMonovalent:
                    retval.Durchmesser = 0.5;
                    retval.Volumen = 0.3; //Volumen: 300 Liter / Wasser

                    const double uv2 = 0.1;

                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorEinAus, Hoehe = 190 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorMax, Hoehe = 900 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungAus, Hoehe = 580 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungEin, Hoehe = 580 / 1000d });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserOben, Hoehe = 990 / 1000d, Verlust = uv2 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserZirkRL, Hoehe = 800 / 1000d, Verlust = uv2 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserUnten, Hoehe = 010 / 1000d, Verlust = uv2 });
                    // The two IstWT entries are added fourth and fifth so that they land at
                    // indices 3 and 4, which the Waermeuebertrager below references. Inserting or
                    // reordering Anschluesse above them would wire the exchanger to other
                    // connections.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, IstWT = true, Typ = FbSpeicherAnschlussTyp.NachheizungOben, Hoehe = 600 / 1000d, Verlust = uv2 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, IstWT = true, Typ = FbSpeicherAnschlussTyp.NachheizungUnten, Hoehe = 020 / 1000d, Verlust = uv2 });

                    // KA = 1000 × 0.3 = 300.
                    retval.Waermeuebertrager.Add(new FbSpeicherWT { Typ = FbSpeicherWTTyp.Waermeubertrager, SpeicherID = retval.ID, KA = 1000 * retval.Volumen, AnschlussOben = retval.Anschluesse[3], AnschlussUnten = retval.Anschluesse[4] });
                    break;

                case FbProductClass.TrinkwasserspeicherBivalent:
                    retval.Durchmesser = 0.5;

                    //Volumen: 300 Liter / Wasser
                    retval.Volumen = 0.3;

                    const double uv3 = 0.1;

                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorEinAus, Hoehe = 190 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorMax, Hoehe = 900 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungAus, Hoehe = 750 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungEin, Hoehe = 750 / 1000d });

                    // The four IstWT entries come first, so indices 0–1 (NachheizungOben/Unten)
                    // and 2–3 (KollektorOben/Unten) are the pairs the two Waermeuebertrager below
                    // use.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, IstWT = true, Typ = FbSpeicherAnschlussTyp.NachheizungOben, Hoehe = 950 / 1000d, Verlust = uv3 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, IstWT = true, Typ = FbSpeicherAnschlussTyp.NachheizungUnten, Hoehe = 600 / 1000d, Verlust = uv3 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, IstWT = true, Typ = FbSpeicherAnschlussTyp.KollektorOben, Hoehe = 400 / 1000d, Verlust = uv3 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, IstWT = true, Typ = FbSpeicherAnschlussTyp.KollektorUnten, Hoehe = 020 / 1000d, Verlust = uv3 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserOben, Hoehe = 990 / 1000d, Verlust = uv3 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserZirkRL, Hoehe = 800 / 1000d, Verlust = uv3 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserUnten, Hoehe = 010 / 1000d, Verlust = uv3 });
                    // Both exchangers get KA = 1000 × 0.3 = 300.
                    retval.Waermeuebertrager.Add(new FbSpeicherWT { Typ = FbSpeicherWTTyp.Waermeubertrager, SpeicherID = retval.ID, KA = 1000 * retval.Volumen, AnschlussOben = retval.Anschluesse[0], AnschlussUnten = retval.Anschluesse[1] });
                    retval.Waermeuebertrager.Add(new FbSpeicherWT { Typ = FbSpeicherWTTyp.Waermeubertrager, SpeicherID = retval.ID, KA = 1000 * retval.Volumen, AnschlussOben = retval.Anschluesse[2], AnschlussUnten = retval.Anschluesse[3] });

                    break;

                // Volumen 0.75 with Durchmesser 0.7; as in the other OhneWT class, no
                // Waermeuebertrager is added.
                case FbProductClass.HeizungspufferspeicherOhneWT:
                    retval.Durchmesser = 0.7;

                    //Volumen: 750 Liter / Wasser
                    retval.Volumen = 0.75;

                    const double uv4 = 0.1;

                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorEinAus, Hoehe = 200 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorMax, Hoehe = 900 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungAus, Hoehe = 800 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungEin, Hoehe = 800 / 1000d });
                    // Umschaltventil Fuehler appear only in the two Heizungspufferspeicher cases;
                    // Ruecklaufanhebung also appears in Kombispeicher.
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.Umschaltventil, Hoehe = 500 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.Ruecklaufanhebung, Hoehe = 500 / 1000d });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserOben, Hoehe = 990 / 1000d, Verlust = uv4 });
                    // Mitte connections get Verlust 0 instead of the case's 0.1 constant.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserMitte, Hoehe = 500 / 1000d, Verlust = 0 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserUnten, Hoehe = 010 / 1000d, Verlust = uv4 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungOben, Hoehe = 990 / 1000d, Verlust = uv4 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungUnten, Hoehe = 010 / 1000d, Verlust = uv4 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungOben, Hoehe = 990 / 1000d, Verlust = uv4 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungUnten, Hoehe = 500 / 1000d, Verlust = uv4 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorOben, Hoehe = 400 / 1000d, Verlust = uv4 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorUnten, Hoehe = 100 / 1000d, Verlust = uv4 });
                    break;

                case FbProductClass.HeizungspufferspeicherMitWT:
                    retval.Durchmesser = 0.7;

                    //Volumen: 750 Liter / Wasser
                    retval.Volumen = 0.75;

                    const double uv5 = 0.1;

                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorEinAus, Hoehe = 200 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorMax, Hoehe = 900 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungAus, Hoehe = 600 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungEin, Hoehe = 600 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.Umschaltventil, Hoehe = 500 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.Ruecklaufanhebung, Hoehe = 500 / 1000d });

                    // The IstWT Kollektor entries are added first, at indices 0 and 1, which the
                    // single Waermeuebertrager below expects.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { IstWT = true, SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorOben, Hoehe = 400 / 1000d, Verlust = uv5 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { IstWT = true, SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorUnten, Hoehe = 100 / 1000d, Verlust = uv5 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserOben, Hoehe = 990 / 1000d, Verlust = uv5 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserMitte, Hoehe = 500 / 1000d, Verlust = 0 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserUnten, Hoehe = 010 / 1000d, Verlust = uv5 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungOben, Hoehe = 600 / 1000d, Verlust = uv5 });
                    // HeizungMitte has the same height, 0.01, as HeizungUnten in this class.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungMitte, Hoehe = 010 / 1000d, Verlust = 0 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungUnten, Hoehe = 010 / 1000d, Verlust = uv5 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungOben, Hoehe = 990 / 1000d, Verlust = uv5 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungUnten, Hoehe = 500 / 1000d, Verlust = uv5 });
                    // KA = 1000 × 0.75 = 750.
                    retval.Waermeuebertrager.Add(new FbSpeicherWT { Typ = FbSpeicherWTTyp.Waermeubertrager, SpeicherID = retval.ID, KA = 1000 * retval.Volumen, AnschlussOben = retval.Anschluesse[0], AnschlussUnten = retval.Anschluesse[1] });
                    break;

                // Kombispeicher adds NachheizungEin before NachheizungAus, the reverse of the
                // other cases, so Fuehler order within the list differs between classes.
                case FbProductClass.Kombispeicher:
                    retval.Durchmesser = 0.8;

                    //Volumen: 750 Liter / Wasser
                    retval.Volumen = 0.75;

                    const double uv6 = 0.1;

                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorEinAus, Hoehe = 300 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.KollektorMax, Hoehe = 900 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungEin, Hoehe = 750 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.NachheizungAus, Hoehe = 750 / 1000d });

                    // HeizungEin and HeizungAus Fuehler appear only in this class.
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.HeizungEin, Hoehe = 600 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.HeizungAus, Hoehe = 600 / 1000d });
                    retval.Fuehler.Add(new FbSpeicherFuehler { SpeicherID = retval.ID, Typ = FbSpeicherFuehlerTyp.Ruecklaufanhebung, Hoehe = 500 / 1000d });

                    // Four IstWT entries come first: 0–1 are Kollektor and 2–3 are Trinkwasser,
                    // the pairs the two exchangers below use.
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { IstWT = true, SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorOben, Hoehe = 500 / 1000d, Verlust = uv6 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { IstWT = true, SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.KollektorUnten, Hoehe = 020 / 1000d, Verlust = uv6 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { IstWT = true, SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserOben, Hoehe = 990 / 1000d, Verlust = uv6 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { IstWT = true, SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.TrinkwasserUnten, Hoehe = 010 / 1000d, Verlust = uv6 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungOben, Hoehe = 900 / 1000d, Verlust = uv6 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.NachheizungUnten, Hoehe = 550 / 1000d, Verlust = uv6 });

                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungOben, Hoehe = 700 / 1000d, Verlust = uv6 });
                    retval.Anschluesse.Add(new FbSpeicherAnschluss { SpeicherID = retval.ID, Typ = FbSpeicherAnschlussTyp.HeizungUnten, Hoehe = 350 / 1000d, Verlust = uv6 });
                    retval.Waermeuebertrager.Add(new FbSpeicherWT { Typ = FbSpeicherWTTyp.Waermeubertrager, SpeicherID = retval.ID, KA = 1000 * retval.Volumen, AnschlussOben = retval.Anschluesse[0], AnschlussUnten = retval.Anschluesse[1] });
                    // The second exchanger uses twice the factor, 2000 × 0.75 = 1500 against 750
                    // for the first; a later AdjustSpeicher call sets it to 750.
                    retval.Waermeuebertrager.Add(new FbSpeicherWT { Typ = FbSpeicherWTTyp.Waermeubertrager, SpeicherID = retval.ID, KA = 2000 * retval.Volumen, AnschlussOben = retval.Anschluesse[2], AnschlussUnten = retval.Anschluesse[3] });
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(productClass), productClass, null);
            }

            return retval;
        }

        /// <summary>
        /// Builds a new in-memory default FbKessel with a fresh Guid on each call. Absolute
        /// temperatures are stored in kelvin, for example Ruecklauf_T_Low = 30 + 273.15 = 303.15 K,
        /// while the Spreizung values are temperature differences and take no offset.
        /// </summary>
        public static FbKessel GetStandardKessel() {
            return new FbKessel {
                Name = StandardKessel,
                ID = Guid.NewGuid(),
                CompanyID = StandardHerstellerId,

                ProductClass = FbProductClass.Kessel,
                Nennleistung = 10000,       // W
                Nutzungsgrad_WW = 0.7,
                SpreizungNenn = 19.0,       // K

                ErsteStufeSpreizung = 15,   // K
                ErsteStufeLeistung = 0.5,

                SpreizungMax = 40,           // K
                SpreizungMin = 5,            // K

                Ruecklauf_T_Low_eta = 1.01,  // [-]
                Ruecklauf_T_High_eta = 0.910,// [-]
                Ruecklauf_T_Low = 30 + 273.15, // K
                Ruecklauf_T_High = 60 + 273.15, // K
                Nutzungsgrad_WW_HO = 0.5,       // [-]
                Ruecklauf_T_Low_eta_HO = 1,     // [-]

                Ruecklauf_T_High_eta_HO = 0.8,  // [-]
                Ruecklauf_T_Min = 40 + 273.15,  // K
                Ruecklaufbeimischung = false,

                ModulierungsartKennung = 0,
                BrennstoffNr = 0,
                NachheizungsKennung = 4,
                NachheizungsName = "Gasbrennwertkessel"
            };
        }

        /// <summary>
        /// Makes two database calls: the name and company name are first resolved to a product ID,
        /// then that ID is loaded as FbKollektor. Because KollektorStandardprodukt aliases the
        /// Flachkollektor name, this returns the same product as GetStandardFlachKollektor.
        /// </summary>
        public static FbKollektor GetStandardKollektor(IDatabase database) {
            var id = database.GetProductIdByNameAndCompanyName(KollektorStandardprodukt, StandardCompany);
            return database.GetProduct<FbKollektor>(id);
        }

        public static FbKollektor GetStandardFlachKollektor(IDatabase database) {
            var id = database.GetProductIdByNameAndCompanyName(FlachkollektorStandardprodukt, StandardCompany);
            return database.GetProduct<FbKollektor>(id);
        }

        /// <summary>
        /// Same two-step look-up, using the Roehrenkollektor name.
        /// </summary>
        public static FbKollektor GetStandardRoehrenKollektor(IDatabase database) {
            var id = database.GetProductIdByNameAndCompanyName(RoehrenkollektorStandardprodukt, StandardCompany);
            return database.GetProduct<FbKollektor>(id);
        }

        /// <summary>
        /// Waermepumpe getters skip the name look-up and load directly by their fixed Guid string.
        /// </summary>
        public static FbWaermepumpe GetStandardWasserWasserWaermepumpe(IDatabase database) {
            return database.GetProduct<FbWaermepumpe>(new Guid(StandardWasserWasserWpId));
        }

        /// <summary>
        /// Loads the standard Sole/Wasser Waermepumpe and appends one FbPruefpunkt to its
        /// Pruefpunkte. The nominal point has 2000 W P_Antrieb and 8000 W P_Heizen at Auslastung 1,
        /// a ratio of 8000 / 2000 = 4. It is stored with T_InQuelleCelsius 0 and T_OutSenkeCelsius
        /// 35.
        /// </summary>
        public static FbWaermepumpe UnitTest_GetVdi4650StandardSoleWasserWaermepumpe(IDatabase database) {
            var retval = database.GetProduct<FbWaermepumpe>(new Guid(StandardSoleWasserWpId));

            var p1 = new WpLeistungspunkt {
                P_Antrieb = 2000,   // W
                P_Heizen = 8000,    // W
                Auslastung = 1
            };
            // Min and Max are both scaled from p1 with the same STANDARD_CD, differing only in the
            // MIN_LEISTUNG or MAX_LEISTUNG argument.
            var p2 = p1.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MIN_LEISTUNG);
            var p3 = p1.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MAX_LEISTUNG);
            // The point is added only to the returned in-memory object; nothing here writes it
            // back to the database.
            retval.Pruefpunkte.Add(new FbPruefpunkt {
                Nenn = p1,
                Min = p2,
                Max = p3,
                T_InQuelleCelsius = 0,
                T_OutSenkeCelsius = 35
            });

            return retval;
        }

        public static FbWaermepumpe GetStandardSoleWasserWaermepumpe(IDatabase database) {
            return database.GetProduct<FbWaermepumpe>(new Guid(StandardSoleWasserWpId));
        }

        public static FbWaermepumpe GetStandardLuftWasserWaermepumpe(IDatabase database) {
            return database.GetProduct<FbWaermepumpe>(new Guid(StandardLuftWasserWpId));
        }

        /// <summary>
        /// Bodenart is keyed by int, so the standard one is fetched by the fixed key 1 rather than
        /// by a Guid.
        /// </summary>
        public static FbBodenart GetStandardBodenart(IDatabase database) {
            return database.GetBodenart(1);
        }

        // The same look-ups on the program's shared connection (FbDataModule).

        public static FbKollektor GetStandardKollektor() {
            // Same two-step name-then-ID look-up as the IDatabase overload.
            var id = FbDataModule.GetProductIdByNameAndCompanyName(KollektorStandardprodukt, StandardCompany);
            return FbDataModule.GetProduct<FbKollektor>(id);
        }

        public static FbWaermepumpe GetStandardSoleWasserWaermepumpe() {
            return FbDataModule.GetProduct<FbWaermepumpe>(new Guid(StandardSoleWasserWpId));
        }

        public static FbWaermepumpe GetStandardLuftWasserWaermepumpe() {
            return FbDataModule.GetProduct<FbWaermepumpe>(new Guid(StandardLuftWasserWpId));
        }

        public static FbWaermepumpe GetStandardWasserWasserWaermepumpe() {
            return FbDataModule.GetProduct<FbWaermepumpe>(new Guid(StandardWasserWasserWpId));
        }

        /// <summary>
        /// Same fixed key 1 as the IDatabase overload.
        /// </summary>
        public static FbBodenart GetStandardBodenart() {
            return FbDataModule.GetBodenart(1);
        }

    }
}
