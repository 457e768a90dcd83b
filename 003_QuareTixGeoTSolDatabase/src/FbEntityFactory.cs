/*
 * Turns two enums into localized display texts and builds synthetic standard heat pumps from fixed
 * id/kW tables. ErzeugeWaermepumpen passes each table entry to ErzeugeWp, which converts kW to W,
 * names the pump, sets its operating limits through SetStandardEinsatzgrenzen and adds test points
 * through AddPruefpunkt. It then calls CalculateVolumenstroeme last. Test point powers come from a
 * Carnot COP divided by 2.5, normalised so that T_InQuelle_NennCelsius with a 35 °C sink yields
 * the nominal heating power. Only the three water-based product classes are handled, and any other
 * class throws NotImplementedException.
 */
using QuareTix.Drawing;
using QuareTix.GeoTSol.Deklarationen;
using FirebirdSql.Data.FirebirdClient;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO.Compression;
using System.Linq;
using System.Linq.Expressions;

namespace QuareTix.GeoTSol.Database
{
    public static class FbDatasourceExtensions
    {
        /// <summary>
        /// Maps each of the five listed FbDatasource values to its resource text. Any other value,
        /// such as a cast integer outside the enum, throws ArgumentException instead of returning a
        /// fallback text.
        /// </summary>
        public static string Text(this FbDatasource value)
        {
            var res = value switch
            {
                FbDatasource.Undefiniert => Deklarationen.Properties.Resources.RS_NichtDefiniert,
                FbDatasource.Standard => Deklarationen.Properties.Resources.RS_Standard,
                FbDatasource.Benutzer => Deklarationen.Properties.Resources.RS_Benutzerdefiniert,
                FbDatasource.Keymark => Deklarationen.Properties.Resources.RS_Keymark,
                FbDatasource.Datenblatt => Deklarationen.Properties.Resources.RS_Datenblatt,
                _ => throw new ArgumentException($"Der Wert {value} des Aufzählungstypen ist nicht lokalisiert!"),
            };
            return res;
        }
    }

    public static class FbPruefpunktTypExtensions
    {
        /// <summary>
        /// Works like FbDatasource.Text for the seven listed FbPruefpunktTyp values. UserDefined
        /// shares RS_Benutzerdefiniert with FbDatasource.Benutzer, and any other value throws
        /// ArgumentException.
        /// </summary>
        public static string Text(this FbPruefpunktTyp typ)
        {
            var res = typ switch
            {
                FbPruefpunktTyp.Undefined => Deklarationen.Properties.Resources.RS_PruefpunktTypUndefiniert,
                FbPruefpunktTyp.Normal => Deklarationen.Properties.Resources.RS_PruefpunktTypNormal,
                FbPruefpunktTyp.DIN14825_Bivalent => Deklarationen.Properties.Resources.RS_PruefpunktTypDIN14825Bivalent,
                FbPruefpunktTyp.DIN14825_TOL => Deklarationen.Properties.Resources.RS_PruefpunktTypDIN14825TOL,
                FbPruefpunktTyp.DIN14511_Nennleistungspunkt => Deklarationen.Properties.Resources.RS_PruefpunktTypDIN14511Nennleistungspunkt,
                FbPruefpunktTyp.UserDefined => Deklarationen.Properties.Resources.RS_Benutzerdefiniert,
                FbPruefpunktTyp.Hilfspunkt => Deklarationen.Properties.Resources.RS_PruefpunktTypHilfspunkt,
                _ => throw new ArgumentException($"Der Wert {typ} des Aufzählungstypen ist nicht lokalisiert!"),
            };
            return res;
        }
    }

    /// <summary>
    /// Holds no state besides the three id tables. Each pump is built fresh but takes its Guid
    /// straight from a table, so building the same table twice gives pumps with equal IDs.
    /// </summary>
    public static class StandardWpFactory
    {
        /// <summary>
        /// Erstellt die Standard-WPs aus den mitgelieferten Ids
        /// </summary>
        public static List<FbWaermepumpe> ErzeugeWaermepumpen(List<(string id, int nennleistung)> liste, FbProductClass productClass)
        {
            // The result keeps the input order, with one pump per entry, and an empty list gives
            // an empty result. A malformed id string makes new Guid throw FormatException, which
            // aborts the whole list.
            var wps = new List<FbWaermepumpe> { };
            foreach (var item in liste)
            {
                var wpid = item.id;
                var nl_kW = item.nennleistung;
                // Table values are whole kW while ErzeugeWp works in W, so 7 becomes 7000.0.
                wps.Add(ErzeugeWp(nl_kW * 1000d, productClass, wpid));
            }
            return wps;
        }

        /// <summary>
        /// Air/water table with 19 entries: a Guid text used verbatim as the pump ID, and a nominal
        /// power in kW running from 2 to 20 in steps of 1.
        /// </summary>
        public static List<(string id, int nennleistung)> LuftWp = new List<(string id, int nennleistung)>
        {
            ("05AF9381-9E36-4C94-9BB6-87CBF4A86C3D",  2),
            ("D604C286-DF10-4E43-8E0E-49829F76697A",  3),
            ("B9D08B74-B80D-4BED-903E-C28EB0CFE2CF",  4),
            ("79FA1712-E2A9-4BF3-8897-BB81C1F1D3A4",  5),
            ("E730DB12-08F6-4CC8-963B-21150A78E8D1",  6),
            ("4C281733-6693-43F2-BC7A-59FE7DA1867C",  7),
            ("343CC0C6-5CE9-46D4-8588-1E405DAB7A67",  8),
            ("DF803AB1-1363-461F-812B-F7AB4411FFC8",  9),
            ("2B7D77B7-4036-4C2A-B21F-4FAFF803C3DC", 10),
            ("04023598-012F-4285-A5B3-0B8F30701CA7", 11),
            ("68594D60-1B99-40EC-B7A0-38E731991D79", 12),
            ("8557BA42-B964-4690-B930-DE1B4D6CB9D5", 13),
            ("FB016200-22DF-4F87-A544-D91041459D58", 14),
            ("1B0EC516-037D-46B7-8531-6BFED946BE35", 15),
            ("7188C522-C019-4E85-8497-86017934BA7A", 16),
            ("27765B73-431D-4278-92C9-5EE2E8414533", 17),
            ("55155377-AA18-42A4-A25F-89C7A337BC43", 18),
            ("9898B267-A864-4B43-9680-27354D257830", 19),
            ("7A8EBFAA-A4CD-4A36-A10A-AAC58E0011E0", 20),
        };

        /// <summary>
        /// Brine/water table with 17 entries, 4 to 20 kW, with the same shape as LuftWp.
        /// </summary>
        public static List<(string id, int nennleistung)> SoleWp = new List<(string id, int nennleistung)>
        {
            ("06263252-DEAB-462E-80A9-AE3B4A1FE700",  4),
            ("83ECA85C-7F91-462D-B0E5-704A9D1A38D0",  5),
            ("678DBDA9-4062-494A-86FC-61F028131814",  6),
            ("6058A84D-B0A5-4C97-A80E-18C07E05B6BC",  7),
            ("034425B1-728F-46E8-A3C9-746BA26192D1",  8),
            ("04E078B5-B928-49BE-8EDA-DD95CCEBDAF5",  9),
            ("4D1ACAA9-FCC2-4A28-A1F8-617C925357AB", 10),
            ("7A37F9F3-8595-4561-9365-25D7B66F0297", 11),
            ("381CA1CE-DDF8-4EFD-80B9-2BF22ADD5AD1", 12),
            ("0F05CB17-4E97-499A-9F4B-555D985255B9", 13),
            ("2330BDC4-05D0-4666-9BE3-AFA1BC03F86E", 14),
            ("ED0A736B-2BCA-41A7-A831-998EDB370135", 15),
            ("CB60F72D-9CB6-46DD-BA8D-E4C25F4CD7AD", 16),
            ("C758E2B7-FD08-4238-8369-6085116394DD", 17),
            ("F5C5B6F8-F68F-4637-A4D1-F01EE297AF42", 18),
            ("2EC28053-B38A-426D-9FCB-5DCC73F23C63", 19),
            ("733EB840-9338-4C72-806A-4732B7103292", 20),
        };

        /// <summary>
        /// Water/water table with 17 entries, 4 to 20 kW, with the same shape as SoleWp.
        /// </summary>
        public static List<(string id, int nennleistung)> WasserWp = new List<(string id, int nennleistung)>
        {
            ("F21881E8-2255-476D-9922-46875B40B676",  4),
            ("2986A958-D5EE-478B-A650-B0EA5DF39EC1",  5),
            ("3FD59274-D5EB-48FE-8B55-7635407989A5",  6),
            ("74EB7630-809C-43C2-8E4D-08C16CD63561",  7),
            ("44A1B95D-779C-4BC3-BCD9-A0026483C068",  8),
            ("8CCF79EC-3C0A-44FF-931D-0DEFEFFEEE5A",  9),
            ("2221919D-22E2-47F5-8193-CD4E5B78507A", 10),
            ("204A061B-370F-4895-94C4-6C1DE33ACC47", 11),
            ("20842551-FBCA-40D2-921D-A8EA089EAB0F", 12),
            ("871AB5CF-0D5E-4F90-A82A-A9B1651A1755", 13),
            ("4C82C63E-3EEE-4CCB-B4B0-28E6C6871BEB", 14),
            ("C34A5858-A573-47B8-8239-899D5D3C7C1A", 15),
            ("91F26279-A6D6-410E-B677-39A7BB652428", 16),
            ("19280D60-5C6B-48A4-A445-693BAB891D28", 17),
            ("63E45A67-76DF-47D4-9043-72BBDAEF7BB4", 18),
            ("EE0A1B7B-7038-436D-845E-0244929EB448", 19),
            ("E5FA8A2A-A889-4CE4-B076-F1BD0999287F", 20),
        };

        /// <summary>
        /// Takes power in W and prints it in whole kW by integer division, so 7000 gives
        /// "Luft/Wasser - 7" and 7500 would also give 7. Classes outside the three cases throw
        /// NotImplementedException.
        /// </summary>
        private static string CreateStandardWpName(FbProductClass productClass, int nennleistung)
        {
            return productClass switch
            {
                FbProductClass.SoleWasserWaermepumpe => $"Sole/Wasser - {nennleistung / 1000}",
                FbProductClass.LuftWasserWaermepumpe => $"Luft/Wasser - {nennleistung / 1000}",
                FbProductClass.WasserWasserWaermepumpe => $"Wasser/Wasser - {nennleistung / 1000}",
                _ => throw new NotImplementedException(),
            };
        }

        /// <summary>
        /// Clears the list first, so calling it again replaces the limits instead of doubling them.
        /// Each class adds (source, sink) temperature points in a fixed order, and AddEinsatzgrenze
        /// numbers them by that order, so reordering the calls changes their Idx values.
        /// </summary>
        public static void SetStandardEinsatzgrenzen(FbWaermepumpe wp)
        {
            wp.Einsatzgrenzen.Clear();
            switch (wp.ProductClass)
            {
                // Air/water gets five points with source temperatures from -20 to 35 and sink
                // temperatures from 25 to 65.
                case FbProductClass.LuftWasserWaermepumpe:
                    AddEinsatzgrenze(wp, -20, 25);
                    AddEinsatzgrenze(wp, 20, 25);
                    AddEinsatzgrenze(wp, 35, 65);
                    AddEinsatzgrenze(wp, 5, 65);
                    AddEinsatzgrenze(wp, -20, 50);
                    break;
                // Brine/water gets five points with source temperatures from -5 to 20 and sink
                // temperatures from 25 to 60.
                case FbProductClass.SoleWasserWaermepumpe:
                    AddEinsatzgrenze(wp, -5, 25);
                    AddEinsatzgrenze(wp, 20, 25);
                    AddEinsatzgrenze(wp, 20, 60);
                    AddEinsatzgrenze(wp, 5, 60);
                    AddEinsatzgrenze(wp, -5, 55);
                    break;
                // Water/water gets the four corners of a box with source 3 to 20 and sink 25 to
                // 60.
                case FbProductClass.WasserWasserWaermepumpe:
                    AddEinsatzgrenze(wp, 3, 60);
                    AddEinsatzgrenze(wp, 3, 25);
                    AddEinsatzgrenze(wp, 20, 25);
                    AddEinsatzgrenze(wp, 20, 60);
                    break;
                default:
                    throw new NotImplementedException();
            }
        }


        /// <summary>
        /// nennleistung is in W. The name is computed inside the object initializer, so an
        /// unsupported product class already throws there, before any limits or points are built.
        /// </summary>
        public static FbWaermepumpe ErzeugeWp(double nennleistung, FbProductClass productClass, string id)
        {
            var wp = new FbWaermepumpe()
            {
                ID = new Guid(id),
                CompanyID = FbStandardProducts.StandardHerstellerId,
                Name = CreateStandardWpName(productClass, (int)nennleistung),
                ProductClass = productClass,
                CreatedBy = Environment.UserName,
                CreatedAt = DateTime.Now,
                UpdatedBy = Environment.UserName,
                UpdatedAt = DateTime.Now,
                Description = "autogeneriert über Unittests",
                Visible = true,
                Kaeltemittel = string.Empty,
                Stromversorgung = FbStromversorgung.Undefined,
                HeizstabElLeistung = 0,
            };

            // Limits and test points both copy wp.ID into their WaermepumpeID, which is why they
            // are added only after the initializer has set ID.
            SetStandardEinsatzgrenzen(wp);

            // Each class crosses a set of source temperatures with sinks of 35, 45 and 55. This
            // gives 15 points for air/water and water/water and 16 for brine/water, whose extra
            // point is (0, 35).
            switch (wp.ProductClass)
            {
                case FbProductClass.LuftWasserWaermepumpe:
                    AddPruefpunkt(wp, nennleistung, -7, 35);
                    AddPruefpunkt(wp, nennleistung, -7, 45);
                    AddPruefpunkt(wp, nennleistung, -7, 55);
                    AddPruefpunkt(wp, nennleistung, -2, 35);
                    AddPruefpunkt(wp, nennleistung, -2, 45);
                    AddPruefpunkt(wp, nennleistung, -2, 55);
                    AddPruefpunkt(wp, nennleistung, 2, 35);
                    AddPruefpunkt(wp, nennleistung, 2, 45);
                    AddPruefpunkt(wp, nennleistung, 2, 55);
                    AddPruefpunkt(wp, nennleistung, 7, 35);
                    AddPruefpunkt(wp, nennleistung, 7, 45);
                    AddPruefpunkt(wp, nennleistung, 7, 55);
                    AddPruefpunkt(wp, nennleistung, 15, 35);
                    AddPruefpunkt(wp, nennleistung, 15, 45);
                    AddPruefpunkt(wp, nennleistung, 15, 55);
                    // Besides the points, each class sets one auxiliary electric power: zero fan
                    // power for air, and 100 for the brine pump or the groundwater pump.
                    wp.VentilatorElLeistung = 0;
                    break;
                case FbProductClass.SoleWasserWaermepumpe:
                    AddPruefpunkt(wp, nennleistung, -5, 35);
                    AddPruefpunkt(wp, nennleistung, -5, 45);
                    AddPruefpunkt(wp, nennleistung, -5, 55);
                    AddPruefpunkt(wp, nennleistung, -2, 35);
                    AddPruefpunkt(wp, nennleistung, -2, 45);
                    AddPruefpunkt(wp, nennleistung, -2, 55);
                    AddPruefpunkt(wp, nennleistung, 0, 35);
                    AddPruefpunkt(wp, nennleistung, 2, 35);
                    AddPruefpunkt(wp, nennleistung, 2, 45);
                    AddPruefpunkt(wp, nennleistung, 2, 55);
                    AddPruefpunkt(wp, nennleistung, 7, 35);
                    AddPruefpunkt(wp, nennleistung, 7, 45);
                    AddPruefpunkt(wp, nennleistung, 7, 55);
                    AddPruefpunkt(wp, nennleistung, 15, 35);
                    AddPruefpunkt(wp, nennleistung, 15, 45);
                    AddPruefpunkt(wp, nennleistung, 15, 55);
                    wp.SolepumpeElLeistung = 100;
                    break;
                case FbProductClass.WasserWasserWaermepumpe:
                    AddPruefpunkt(wp, nennleistung, 3, 35);
                    AddPruefpunkt(wp, nennleistung, 3, 45);
                    AddPruefpunkt(wp, nennleistung, 3, 55);
                    AddPruefpunkt(wp, nennleistung, 7, 35);
                    AddPruefpunkt(wp, nennleistung, 7, 45);
                    AddPruefpunkt(wp, nennleistung, 7, 55);
                    AddPruefpunkt(wp, nennleistung, 10, 35);
                    AddPruefpunkt(wp, nennleistung, 10, 45);
                    AddPruefpunkt(wp, nennleistung, 10, 55);
                    AddPruefpunkt(wp, nennleistung, 15, 35);
                    AddPruefpunkt(wp, nennleistung, 15, 45);
                    AddPruefpunkt(wp, nennleistung, 15, 55);
                    AddPruefpunkt(wp, nennleistung, 20, 35);
                    AddPruefpunkt(wp, nennleistung, 20, 45);
                    AddPruefpunkt(wp, nennleistung, 20, 55);
                    wp.GrundwasserpumpeElLeistung = 100;
                    break;
                default:
                    throw new NotImplementedException();
            }

            // Runs last, once all test points and the auxiliary pump power have been set.
            wp.CalculateVolumenstroeme();

            return wp;
        }

        /// <summary>
        /// P_Antrieb is fixed per pump by the reference point, and P_Heizen is P_Antrieb times the
        /// COP at (T_Quelle, T_Senke). The 2.5 therefore cancels in P_Heizen but multiplies
        /// P_Antrieb by 2.5. For example, with a reference source of 2 °C the reference COP is
        /// 308.15/33/2.5 ≈ 3.735, so 5000 W gives P_Antrieb ≈ 1339 W. At (-7, 35) the COP is
        /// 308.15/42/2.5 ≈ 2.935, so P_Heizen ≈ 3929 W. Callers here always pass T_Senke above
        /// T_Quelle, which keeps the divisor positive.
        /// </summary>
        private static void AddPruefpunkt(FbWaermepumpe wp, double nennleistung, int T_Quelle, int T_Senke)
        {
            var cop_carnot = (T_Senke + 273.15) / (T_Senke - T_Quelle) / 2.5;
            var cop_carnot_wpnl = GetNennleistungCarnotCOP(wp) / 2.5; // Bezugspunkt ist T_Senke = 35
            var p_antr = nennleistung / cop_carnot_wpnl;
            var p_heiz = p_antr * cop_carnot;
            var pktNenn = new WpLeistungspunkt()
            {
                P_Antrieb = p_antr,
                P_Heizen = p_heiz,
                Auslastung = 1,
            };
            // Min and Max are scaled from the nominal point with STANDARD_CD and the MIN_LEISTUNG
            // or MAX_LEISTUNG constant, so all three share one temperature pair.
            var pktMin = pktNenn.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MIN_LEISTUNG);
            var pktMax = pktNenn.Skalieren(FbWaermepumpe.STANDARD_CD, FbWaermepumpe.MAX_LEISTUNG);

            // Idx reads the count before the add, so test points are numbered from 0. Categories
            // stay Undefined, and every generated point has Typ Normal.
            wp.Pruefpunkte.Add(new FbPruefpunkt()
            {
                Min = pktMin,
                Max = pktMax,
                Nenn = pktNenn,
                Idx = wp.Pruefpunkte.Count(),
                KlimaKategorie = FbKlimaKategorie.Undefined,
                TemperaturKategorie = FbTemperaturKategorie.Undefined,
                T_InQuelleCelsius = T_Quelle,
                T_OutSenkeCelsius = T_Senke,
                WaermepumpeID = wp.ID,
                Typ = FbPruefpunktTyp.Normal,
            });
        }

        private static void AddEinsatzgrenze(FbWaermepumpe wp, int T_Quelle, int T_Senke)
        {
            wp.Einsatzgrenzen.Add(new FbEinsatzgrenze()
            {
                WaermepumpeID = wp.ID,
                T_InQuelleCelsius = T_Quelle,
                T_OutSenkeCelsius = T_Senke,
            });
            // Idx is set after the add from the new count, so limits are numbered from 1, unlike
            // test points, which start at 0.
            wp.Einsatzgrenzen.Last().Idx = wp.Einsatzgrenzen.Count();
        }

        /// <summary>
        /// Returns the Carnot COP for the pump's T_InQuelle_NennCelsius and a fixed 35 °C sink,
        /// without the 2.5 factor, which AddPruefpunkt applies itself.
        /// </summary>
        private static double GetNennleistungCarnotCOP(FbWaermepumpe wp)
        {
            var T_Quelle = wp.T_InQuelle_NennCelsius;
            var T_Senke = 35;
            var cop_carnot = (T_Senke + 273.15) / (T_Senke - T_Quelle);
            return cop_carnot;
        }
    }
}
