/*
 * Builds and serves an in-memory catalogue of simulation result groups and the results inside each
 * group. Its source is a static table that pairs each group id and a flag with a list of result
 * ids, each carrying its own flag and a default diagram type. Initialize walks that table and
 * fills two lookup dictionaries: groups keyed by id, and results keyed by their Path. Every query
 * method reads only those dictionaries, so each one answers null, false or "missing" until
 * Initialize has run. A false flag marks a group or result as shown only in debug mode and leaves
 * its ResourceId empty, while a true flag gives it a dotted resource key under
 * AppResources.ResultsInfo. Two test helpers use the filled catalogue to report absent paths and
 * results that have no name in two UI cultures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

using QuareTix.Drawing;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.Simulation {
    /// <summary>
    /// Sammlung von Informationen zu allen Simulationsergebnissen. 
    /// </summary>
    public static class ResultsInfoManager {

        /// <summary>
        /// Appended in debug mode to the names of results that only the debug mode shows.
        /// </summary>
        public const string RESULT_DEBUG_MARKER = " (debug)";

        /// <summary>
        /// Resource manager over the base name AppResources.ResultsInfo, looked up in the assembly
        /// that contains this class. It is created once, when the static fields of the class are
        /// initialized. The same AppResources.ResultsInfo value also starts every non-empty
        /// ResourceId that Initialize composes for groups and results. The field is public and not
        /// readonly, so code outside the class can assign a different instance to it.
        /// </summary>
        public static System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(AppResources.ResultsInfo, System.Reflection.Assembly.GetAssembly(typeof(ResultsInfoManager)));

        /// <summary>
        /// Lookupt für alle <see cref="ResultGruppeInfo" />.
        /// </summary>
        private static readonly Dictionary<String, ResultGruppeInfo> mGruppeInfoById = new Dictionary<String, ResultGruppeInfo>();

        /// <summary>
        /// Lookupt für alle <see cref="ResultInfo" />.
        /// </summary>
        private static readonly Dictionary<String, ResultInfo> mResultInfoByPath = new Dictionary<String, ResultInfo>();

        /// <summary>
        /// Daten zum initialziieren der Einträge für ResultGruppeInfo und ResultInfo
        /// </summary>
        private static readonly Dictionary<ValueTuple<String, Boolean>, List<ValueTuple<String, Boolean, DiagramType>>> mDataInfos = new Dictionary<ValueTuple<String, Boolean>, List<ValueTuple<String, Boolean, DiagramType>>>() {

            [new ValueTuple<string,bool>(ResultId.GRUPPE_ID_ANLAGE, true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_SOLARKREISPUMPE, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1476410783 ^ -1476469531), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-61736002 ^ 61807315), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-527566479 - 643605384) ^ -1171240117), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1732800809 ^ -1732865941), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(167670516 ^ 167734322), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-1138995649 - 1996446890) ^ 1159589701), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-458099230)) ^ 458167538), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(772642130 ^ 772574120), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1154074534 ^ 1154013364), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1740711180 ^ 1740651046), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~104837852 ^ -104770969), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-728159938)) ^ 728222114), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1833184274 ^ 1833251694), false, DiagramType.Verlauf),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1930824621 ^ 1930892297), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-150201663 ^ 150141678), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-190881088 << 3 ^ -1527117324), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-426540679 ^ -1543154450 ^ 1117255045), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1827826196 << 1 ^ 639241204), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1185637834 ^ 1185564060), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~2107969658 ^ -2107912203), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-515169743 - -490901164) ^ -24342367), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-634800299 ^ 634873912), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031843347), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1930824621 ^ 1930898285), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(928191117 ^ 928133719), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1199089813 + -1222870227) ^ -23854292), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(928191117 ^ 928134027), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(734123744 ^ 734066686), true, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(-789249609 ^ -789307239), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-6514033 ^ -6439989), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031843823), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~1172686620 ^ -1172629109), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(1394558332)) ^ -1394500858), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(-1226435277 ^ -1226361681), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1780019351 >> 1 ^ 890067425), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1419211140 >> 1 ^ 709531904), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(885784750 ^ 885858636), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-759138775 - -1717440727) ^ 958375676), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(587977487 - -460661646) ^ 1048695953), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ResultId.GRUPPE_ID_PHOTOVOLTAIK, true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_ERZEUGT, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_AN_WP, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_NETZ_AN_WP, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_AN_HEIZSTAB, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_NETZ_AN_HEIZSTAB, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_AN_SOLARKREISPUMPE, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_NETZ_AN_SOLARKREISPUMPE, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_AN_QUELLENPUMPEN, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_NETZ_AN_QUELLENPUMPEN, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_UEBERSCHUSS, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_PV_AN_VERBRAUCHER, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_NETZ_AN_VERBRAUCHER, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_VERBRAUCHER_ELEK, true, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ResultId.GRUPPE_ID_WAERMEPUMPE, true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(885784750 ^ 885858994), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-293708112 ^ -293634920), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_ZUSATZHEIZER, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(772642130 ^ 772585326), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(50834239 ^ 1560760271 ^ 1577174702), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_WP_ELEK, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(734123744 ^ 734065822), true, DiagramType.Verlauf),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(352428439 ^ -1018597514 ^ -699798401), true, DiagramType.Verlauf),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-56850415 ^ -56776001), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1425675515 ^ -1425749551), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-879775474 ^ -879848464), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1425675515 ^ -1425749991), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-687605888 + 253029462) ^ -434519828), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-515169743 - -490901164) ^ -24341627), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1538093804 ^ -1143441896 ^ 529258618), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~1061408333 ^ -1061350870), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1160848540 ^ -1160775458), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-190881088 << 3 ^ -1527106100), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ResultId.RESULT_ID_ENERGIE_QUELLENPUMPEN, true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1048678520 ^ 1498320647 ^ 1741569185), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1419211140 >> 1 ^ 709535312), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1059502268 << 3 ^ 113974828), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-527566479 - 643605384) ^ -1171230219), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1819441591 ^ 1819499905), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1134465310 ^ 1134540102), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(406532774 >> 6 ^ 6408368), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-1552456985 + 995924601) ^ -556606980), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-458099230)) ^ 458174120), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1694464874 ^ 1383233140 ^ 915155408), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-627058891)) ^ 627117099), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-789249609 ^ -789306043), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1337418139 + 201820927) ^ 1539295634), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1425675515 ^ -1425748455), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(2128537420 ^ 2128593510), false, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(-984945944 ^ -984887338), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-548677404 ^ -548733558), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1780019351 >> 1 ^ 890068279), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1868420984 ^ -1868362466), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-1458085355 ^ 1458157632), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~1172686620 ^ -1172628131), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1337418139 + 201820927) ^ 1539295572), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1260424141 << 5 ^ 1678793800), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(2128537420 ^ 2128593220), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-1458085355 ^ 1458158580), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1337418139 + 201820927) ^ 1539295914), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-2104081433 ^ -2104007247), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(1452673943 ^ 1452748263), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(347555796 ^ 145322012 ^ 471798438), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-56850415 ^ -56775315), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1280969919 ^ 2002782252 ^ -993730861), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-401081548 ^ -401154658), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(734123744 ^ 734064676), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1460964476 ^ -1461037734), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-426540679 ^ -1543154450 ^ 1117254509), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(140460583 ^ 140404017), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1889524928 ^ -794917389 ^ -1610580739), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(2138257502 >> 1 ^ 1069070791), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(487912220 ^ 487970068), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-458099230)) ^ 458173742), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(unchecked(-(-1056599682)) ^ 1056655816), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-789249609 ^ -789306151), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(776971460 << 6 ^ -1813506948), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1740711180 ^ 1740636314), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1538093804 ^ -1143441896 ^ 529260198), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1615293236 ^ -1615220070), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1732800809 ^ -1732859111), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~428602722 ^ -428528509), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~104837852 ^ -104764653), false, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(1011442917 >> 5 ^ 31681625), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(776971460 << 6 ^ -1813506372), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1820466123 ^ 1820539923), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-1186491001)) ^ 1186549135), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-627058891)) ^ 627114197), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(776971460 << 6 ^ -1813505722), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(167670516 ^ 167729818), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(318162225 ^ 318238115), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-879775474 ^ -879846988), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-984945944 ^ -984890880), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(734123744 ^ 734068716), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-789249609 ^ -789305097), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(331899138 ^ 331958364), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(355200910 ^ 355124762), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(347555796 ^ 145322012 ^ 471801346), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(352428439 ^ -1018597514 ^ -699799779), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-293708112 ^ -293636978), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(352428439 ^ -1018597514 ^ -699800435), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-515169743 - -490901164) ^ -24341069), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-1552456985 + 995924601) ^ -556607266), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(2128537420 ^ 2128593456), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-426540679 ^ -1543154450 ^ 1117257499), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-916304888 + -1836335730) ^ 1542398768), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1836338317 ^ 1836410445), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(44541027 + -1643503125) ^ -1599020160), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1048678520 ^ 1498320647 ^ 1741568663), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-984945944 ^ -984888096), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1836338317 ^ 1836410459), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-172365568 ^ -172440602), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1919634720 ^ 1919575596), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1154074534 ^ 1154018452), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-1086403216)) ^ 1086331336), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-984945944 ^ -984890990), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-1086403216)) ^ 1086331194), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(873031101 + -624927216) ^ 248047647), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-401081548 ^ -401157938), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(928191117 ^ 928136851), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-728159938)) ^ 728234640), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ResultId.GRUPPE_ID_KOLLEKTORKREIS_2WT, true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(579596197 ^ 579519447), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-731505693)) ^ 731433059), true, DiagramType.Verlauf),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1780019351 >> 1 ^ 890066143), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(352428439 ^ -1018597514 ^ -699801009), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1827826196 << 1 ^ 639240036), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1476410783 ^ -1476464977), false, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ResultId.GRUPPE_ID_KOLLEKTORKREIS_1, true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1185637834 ^ 1185564968), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-150201663 ^ 150128696), true, DiagramType.Verlauf),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(556537275 ^ 556611727), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-879775474 ^ -879846246), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~104837852 ^ -104767253), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ResultId.GRUPPE_ID_KOLLEKTORFELD, true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(13219187)) ^ -13146255), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(352428439 ^ -1018597514 ^ -699801397), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1083693912 >> 1 ^ 541770736), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1660425700 ^ 1660500856), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031839843), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~1172686620 ^ -1172629517), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(556537275 ^ 556612225), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-356702725)) ^ 356775265), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031840041), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1930824621 ^ 1930896493), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1827826196 << 1 ^ 639245264), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-759138775 - -1717440727) ^ 958379852), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1134465310 ^ 1134535056), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-293708112 ^ -293638574), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031847863), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1545897929 ^ 1545975429), false, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(-1160848540 ^ -1160779028), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(873031101 + -624927216) ^ 248050299), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1889524928 ^ -794917389 ^ -1610585865), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-6514033 ^ -6444205), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(2053534590 << 4 ^ -1503263220), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1452673943 ^ 1452751471), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-150201663 ^ 150132536), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-6514033 ^ -6444881), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(1419211140 >> 1 ^ 709528318), false)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1611205951 ^ -512481257 ^ 2122573954), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(1491458886 ^ 1491464886), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-458099230)) ^ 458176626), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(347555796 ^ 145322012 ^ 471795124), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(776971460 << 6 ^ -1813511262), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031846913), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-426540679 ^ -1543154450 ^ 1117254567), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-6514033 ^ -6444991), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-869117730 ^ -993588612 ^ 150235226), true, DiagramType.Jahressumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(734123744 ^ 734062020), false)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(77831096 ^ 77768912), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(2053534590 << 4 ^ -1503263642), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1588228218 ^ 1588282304), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1867726757 << 1 ^ -559461212), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-789249609 ^ -789301871), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-759138775 - -1717440727) ^ 958378846), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1833184274 ^ 1833244828), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1833184274 ^ 1833244880), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(1930824621 ^ 1930903381), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(487912220 ^ 487969952), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(873031101 + -624927216) ^ 248046613), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-879775474 ^ -879847688), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(723986579 + 1532492360) ^ -2038560059), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1212562035 ^ 1212617269), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-293708112 ^ -293636386), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-1552456985 + 995924601) ^ -556608014), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-61736002 ^ 61811999), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-1138995649 - 1996446890) ^ 1159583745), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-1458085355 ^ 1458156576), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1452673943 ^ 1452745323), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(355200910 ^ 355124656), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(~1172686620 ^ -1172632077), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1168120159 ^ 1168194609), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1207935010 - -2002901917) ^ -1084203325), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(723986579 + 1532492360) ^ -2038560681), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1510806276 ^ -1510750630), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(885784750 ^ 885859600), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-731505693)) ^ 731431379), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-429273114 ^ 97467764 ^ -475539590), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1545897929 ^ 1545970113), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-618888109)) ^ 618811723), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1679811812 >> 5 ^ 52549105), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-759138775 - -1717440727) ^ 958377408), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1280969919 ^ 2002782252 ^ -993734559), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~428602722 ^ -428531281), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-984945944 ^ -984890960), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1512170653 << 6 ^ 2005398458), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-879775474 ^ -879846052), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(1919634720 ^ 1919580218), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1207935010 - -2002901917) ^ -1084207479), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-136878758 - -162344517) ^ 25536215), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1740711180 ^ 1740640356), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1173879104 ^ -1173802168), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1611205951 ^ -512481257 ^ 2122575680), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(998326581 ^ -1759344961 ^ -1398607328), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(44541027 + -1643503125) ^ -1599016040), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~-634800299 ^ 634879656), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-1378937808)) ^ 1378999806), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(579596197 ^ 579525113), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(1093550191 - 1347844415) ^ -254348870), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1615293236 ^ -1615224204), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(723986579 + 1532492360) ^ -2038557635), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(~104837852 ^ -104760777), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(667835073 ^ 667905413), false, DiagramType.Monatssumme),
            },

            [new ValueTuple<string,bool>(ProtectedStrings.Get(-1732800809 ^ -1732855369), true)] = new List<ValueTuple<string,bool,DiagramType>>() {
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1134465310 ^ 1134535720), true, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-736817031 ^ -1870040662 ^ 1151161943), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(167670516 ^ 167724386), true, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1260424141 << 5 ^ 1678789672), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1425675515 ^ -1425744721), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(998326581 ^ -1759344961 ^ -1398607800), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-731505693)) ^ 731435971), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(1212562035 ^ 1212616073), false, DiagramType.Jahressumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(521294784 + -1553195641) ^ -1031845557), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1425675515 ^ -1425747153), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(unchecked(-(-627058891)) ^ 627118209), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(-1611205951 ^ -512481257 ^ 2122572478), false, DiagramType.Monatssumme),
                new ValueTuple<string,bool,DiagramType>(ProtectedStrings.Get(832342482 ^ 832418136), false, DiagramType.Monatssumme),
            },
        };

        /// <summary>
        /// Überprüft, ob der angebenene Pfad nicht vorhanden ist.
        /// </summary>
        /// <param name="path">Pfad (<see cref="ResultGruppeInfo.Id" /> oder <see cref="ResultGruppeInfo.Id" /> + <see cref="ResultId.PATH_DELIMITER" /> + <see cref="ResultInfo.Id" />)</param>
        /// <returns> <c>true</c>, wenn pfad nicht vorhanden ist, anderenfalls <c>false</c></returns>
        public static Boolean UnitTest_Missing(String path) {
            // A path is classified only by whether it contains ResultId.PATH_DELIMITER. A string
            // that contains the delimiter is looked up as a result Path, and anything else is
            // looked up as a group id. Because Contains is called on the argument itself, a null
            // path throws NullReferenceException here, before any lookup takes place.
            if (path.Contains(ResultId.PATH_DELIMITER)) {
                // The out value of TryGetValue is discarded because only the miss matters. The
                // method returns true when no registered result has exactly this Path. Before
                // Initialize has filled the dictionary, every result path counts as missing.
                return (mResultInfoByPath.TryGetValue(path, out ResultInfo resultInfo) == false);
            }
            else {
                // Group ids are matched exactly and case-sensitively, because the dictionary uses
                // the default string comparer. Any id without the delimiter that was never a group
                // key in the table returns true. The same holds for every id before Initialize has
                // run.
                return (mGruppeInfoById.TryGetValue(path, out ResultGruppeInfo gruppeInfo) == false);
            }
        }

        /// <summary>
        /// Findet alle ergebnisse, denen kein Übersetzungstext zugewiesen wurde
        /// </summary>
        /// <returns> Liste mit Pfaden</returns>
        public static Dictionary<String, List<String>> UnitTest_FindMissingResultTranslations() {
            // Result: one entry per checked language name. Each entry lists the Paths of non-debug
            // results whose Name is null while that language is the current UI culture. A language
            // with no gaps still gets an entry, holding an empty list.
            var mergedDictionary = new Dictionary<String, List<String>>();
            // Exactly two culture names are checked, in array order. Each is passed to the
            // CultureInfo constructor, which throws CultureNotFoundException for a name the
            // platform does not recognise.
            foreach (var language in new string[2] { ProtectedStrings.Get(1452673943 ^ 1452690899), ProtectedStrings.Get(-429273114 ^ 97467764 ^ -475613018) }) {
                // Sets the UI culture of the calling thread, which culture-dependent lookups on
                // that thread use by default while the loop below reads Name. The previous culture
                // is not restored, so the thread stays on the second language after the method
                // returns.
                Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo(language);
                // A fresh list per language keeps a result that is missing in one culture from
                // being reported under the other.
                var missingResultTranslations = new List<String>();
                // Walks every registered result across all groups. Groups themselves are not
                // checked for names here. The order follows Dictionary enumeration, which is not
                // guaranteed, so callers should not rely on the order of the returned paths.
                foreach (var resultInfo in mResultInfoByPath.Values) {
                    // Debug-only results, which had a false flag in the table and so carry an
                    // empty ResourceId, are skipped. Only results meant for normal display are
                    // required to have a name. Name is read after the culture switch above, so a
                    // null here reflects the language currently being checked.
                    if (resultInfo.OnlyDebugMode == false && resultInfo.Name == null) {
                        // Path is recorded rather than Id, in the same form that serves as the key
                        // of the result lookup. A reported entry can therefore be passed straight
                        // to GetResultInfo(String).
                        missingResultTranslations.Add(resultInfo.Path);
                    }
                }
                // Dictionary.Add would throw ArgumentException if both language names were equal.
                // With two distinct names, each language gets exactly one entry.
                mergedDictionary.Add(language, missingResultTranslations);
            }

            // The returned dictionary is built new on every call and shares no state with the
            // manager's own lookups. Callers may modify it freely.
            return mergedDictionary;
        }

        /// <summary>
        /// Überprüft, ob die angegebene <paramref name="id"/> eine bekannte Ergebnisgruppe ist.
        /// </summary>
        /// <param name="id">Id der Ergebnisgruppe (<see cref="ResultGruppeInfo.Id" />)</param>
        /// <returns><c>true</c>, wenn Ergebnisgruppe bekannt ist, anderenfalls <c>false</c></returns>
        public static Boolean HasGruppe(String id) {
            // Delegates to GetGruppeInfo and inherits its behaviour. It returns false for every id
            // before Initialize has run, and the dictionary throws ArgumentNullException for a
            // null id. Debug-only groups count as known.
            return (GetGruppeInfo(id) != null);
        }

        /// <summary>
        /// Liefert die Daten einer Ergebnisgruppe.
        /// </summary>
        /// <param name="id">Id der Ergebnisgruppe (<see cref="ResultGruppeInfo.Id" />)</param>
        /// <returns><see cref="ResultGruppeInfo" />, wenn Ergebnisgruppe bekannt ist, anderenfalls <c>null</c></returns>
        public static ResultGruppeInfo GetGruppeInfo(String id) {
            // TryGetValue makes an unknown id yield null instead of the KeyNotFoundException the
            // indexer would throw. Debug-only groups are returned like any other, so callers must
            // check OnlyDebugMode themselves if they want to hide them.
            if (mGruppeInfoById.TryGetValue(id, out ResultGruppeInfo gruppenInfo)) {
                // Returns the stored instance itself, the same object that each ResultInfo of this
                // group references through its Gruppe property.
                return gruppenInfo;
            }

            // Reached for unknown ids, and for every id before Initialize has filled the lookup.
            return null;
        }

        /// <summary>
        /// Überprüft, ob das angebenen <paramref name="resultId"/> in der angegebenen Ergebnisgruppe <paramref name="gruppeId"/>bekannt ist.
        /// </summary>
        /// <param name="gruppeId">Id der Ergebnisgruppe (<see cref="ResultGruppeInfo.Id" />)</param>
        /// <param name="resultId">Id des Ergebnis (<see cref="ResultInfo.Id" />)</param>
        /// <returns><c>true</c>, wenn das Ergebnis in der Ergebnisgruppe bekannt ist, anderenfalls <c>false</c></returns>
        public static Boolean HasResult(String gruppeId, String resultId) {
            // Checks the composed path through the two-argument GetResultInfo. A false result does
            // not tell whether the group id or the result id was unknown, because both cases end
            // in the same failed lookup.
            return (GetResultInfo(gruppeId, resultId) != null);
        }

        /// <summary>
        /// Liefert die Daten eines Ergebnis.
        /// </summary>
        /// <param name="path">Pfad (<see cref="ResultInfo.Path" />)</param>
        /// <returns><see cref="ResultInfo" />, wenn das Ergebnis bekannt ist, anderenfalls <c>null</c></returns>
        public static ResultInfo GetResultInfo(String path) {
            // Looks up the full Path as given. Unlike UnitTest_Missing, it does not inspect the
            // string, so a bare group id simply finds nothing and returns null. A null path makes
            // the dictionary throw ArgumentNullException.
            if (mResultInfoByPath.TryGetValue(path, out ResultInfo resultInfo)) {
                // Returns the shared instance registered by Initialize. Its properties are
                // settable, so a change a caller makes to it is seen by every later lookup until
                // Initialize builds new instances.
                return resultInfo;
            }

            // Unknown paths, paths written in another form than ResultInfo.Path, and every path
            // before Initialize has run all end here.
            return null;
        }

        /// <summary>
        /// Liefert die Daten eines Ergebnis.
        /// </summary>
        /// <param name="gruppenId">Id der Ergebnisgruppe (<see cref="ResultGruppeInfo.Id" />)</param>
        /// <param name="resultId">Id des Ergebnisses (<see cref="ResultInfo.Id" />)</param>
        /// <returns><see cref="ResultInfo" />, wenn das Ergebnis bekannt ist, anderenfalls <c>null</c></returns>
        public static ResultInfo GetResultInfo(String gruppenId, String resultId) {
            // Joins the two ids with ResultId.PATH_DELIMITER in between: group G and result X give
            // G + delimiter + X. This finds an entry only when ResultInfo.Path uses that same
            // form. String concatenation turns a null id into an empty piece instead of throwing,
            // so a null group id gives delimiter + X, which matches no registered result built
            // from a non-empty group id.
            return GetResultInfo(gruppenId + ResultId.PATH_DELIMITER + resultId);
        }

        /// <summary>
        /// Initialisiert diesen Manager.
        /// </summary>
        public static void Initialize() {
            // Both lookups are emptied first. Calling Initialize a second time therefore rebuilds
            // them from the table, rather than making the Add calls below fail on keys left over
            // from the first run.
            mGruppeInfoById.Clear();
            // The result lookup is emptied together with the group lookup, so it never mixes
            // results from an earlier run with the group objects created in this one.
            mResultInfoByPath.Clear();

            // Iterates the static table, whose keys are (group id, flag) pairs. The table is built
            // with indexer assignments, so a key listed twice keeps only its last list without any
            // error. Two keys with the same group id but different flags are distinct tuples,
            // however, and would make the group Add below throw. Groups are registered in the
            // table's enumeration order.
            foreach (var keyValuePair in mDataInfos) {
                // Item1 is the group id. It serves as the key in the group lookup and as the last
                // segment of the group's resource key.
                var gruppenId = keyValuePair.Key.Item1;
                // Item2 decides whether the group is regular (true) or shown only in debug mode
                // (false).
                var isDefaultResult = keyValuePair.Key.Item2;

                // For a regular group with resource base R and id G, ResourceId becomes "R.G". A
                // debug-only group gets String.Empty instead, so it carries no resource key at
                // all. OnlyDebugMode is simply the negated table flag.
                var gruppenInfo = new ResultGruppeInfo {
                    Id = gruppenId,
                    ResourceId = (isDefaultResult ? AppResources.ResultsInfo + "." + gruppenId : String.Empty),
                    OnlyDebugMode = (isDefaultResult == false)
                };
                // Add throws ArgumentException when the same group id occurs under two table keys.
                // The lookups are then left filled only up to the group before it.
                mGruppeInfoById.Add(gruppenId, gruppenInfo);

                // Results are registered in the order they are listed under this group. The list
                // belongs to the static table and is only read here, never changed.
                foreach (var resultTuple in keyValuePair.Value) {
                    // Item1 is the result id. Together with the group id, it forms the result's
                    // resource key and its Path.
                    var resultId = resultTuple.Item1;
                    // Item2 is the result's own flag. It is applied independently of the group
                    // flag, so a result marked true inside a debug-only group would still get a
                    // resource key and count as a normal result.
                    var isPrincipalResult = resultTuple.Item2;
                    // Item3 is kept as the result's default diagram type. The table uses the
                    // values Jahressumme, Monatssumme and Verlauf for it.
                    var defaultDiagramType = resultTuple.Item3;

                    // ResourceId nests the result under its group: with base R, group G and result
                    // X it is "R.G.X". Non-principal results get String.Empty and OnlyDebugMode
                    // true. Gruppe points back to the same ResultGruppeInfo instance that was just
                    // stored in the group lookup.
                    var resultInfo = new ResultInfo {
                        Id = resultId,
                        Gruppe = gruppenInfo,
                        ResourceId = (isPrincipalResult ? AppResources.ResultsInfo + "." + gruppenInfo.Id + "." + resultId : String.Empty),
                        DefaultDiagramType = defaultDiagramType,
                        OnlyDebugMode = (isPrincipalResult == false)
                    };
                    // Keyed by resultInfo.Path. GetResultInfo(gruppenId, resultId) and
                    // UnitTest_Missing expect that key to read group id, delimiter, result id. A
                    // result id repeated within one group, or any two results whose Paths
                    // coincide, makes Add throw ArgumentException and leaves the lookups partly
                    // filled.
                    mResultInfoByPath.Add(resultInfo.Path, resultInfo);
                }
            }
        }
    }
}
