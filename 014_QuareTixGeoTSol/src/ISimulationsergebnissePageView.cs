/*
 * Contract for the results page, filled in by a SimulationsergebnissePagePresenter. Almost every
 * member is a write-only string, so the view only shows figures that arrive already formatted. The
 * few get/set members are LeistungsanteilNormaussentemperatur with its unit, MehrAlsZweiWohnungen
 * and KesselErfuelltGesetz; these are the only values the presenter can read back. Many absolute
 * values have a companion with the same stem and an Anteil suffix. The sections cover system
 * sizing, heating-law fulfilment with a parallel BaWu_ block, and the photovoltaic and grid split
 * of electricity.
 */
namespace QuareTix.GeoTSol {
    public interface ISimulationsergebnissePageView : IAbstractPageView {
        void SetPresenter( SimulationsergebnissePagePresenter presenter );

        #region Anlage/Systemauslegung
        string Jaz_Waermepumpe { set; }
        string Jaz_Waermepumpenanlage { set; }
        string Jaz_Erzeugersystem { set; }
        string EnergieverbrauchWp { set; }
        string EnergieverbrauchQuellenseitigePumpen { set; }
        string EnergieverbrauchZusatzheizer { set; }
        string EnergieverbrauchKessel { set; }
        string EnergieverbrauchSolarkreispumpe { set; }
        string EnergieGeliefertVonWP { set; }
        string EnergieGeliefertVomKessel { set; }
        string EnergieGeliefertVonSolarsystem { set; }
        string EnergieGeliefertVonZusatzheizer { set; }
        string EnergieGeliefertVonWPAnteil { set; }
        string EnergieGeliefertVomKesselAnteil { set; }
        string EnergieGeliefertKollektorkreisAnteil { set; }
        string EnergieGeliefertHeizstabAnteil { set; }
        string EnergieTWWAnteil { set; }
        string EnergieHeizungAnteil { set; }
        string EnergieverbrauchWpAnteil { set; }
        string EnergieverbrauchQuellenseitigePumpenAnteil { set; }
        string EnergieverbrauchZusatzheizerAnteil { set; }
        string EnergieverbrauchKesselAnteil { set; }
        string EnergieverbrauchSolarkreispumpeAnteil { set; }
        string EnergieTWW { set; }
        string EnergieHeizung { set; }
        string VerlusteSpeicher { set; }
        string VerlusteSpeicherSolar { set; }
        string VerlusteRohreInnen { set; }
        string VerlusteRohreAussen { set; }
        string VerlusteZirkulation { set; }
        /// <summary>
        /// This is the one editable text among the results. It follows the text, unit and
        /// write-only validity pattern, and a separate write-only IsEditable switch decides whether
        /// the field can be changed.
        /// </summary>
        string LeistungsanteilNormaussentemperatur { get; set; }
        string LeistungsanteilNormaussentemperatur_Unit { get; set; }
        bool LeistungsanteilNormaussentemperatur_Valid { set; }
        bool LeistungsanteilNormaussentemperaturIsEditable { set; }
        string AbschalttemperaturWp { set; }
        string Deckungsanteil { set; }
        string TempScInMin { set; }
        string TempScInMin_Unit { set; }
        string Jaz_VDI4650 { set; }
        string Jaz_VDI4650_Solar { set; }
        string SolareDeckung { set; }
        string SolareDeckungTWW { set; }
        string Systemnutzungsgrad { set; }
        string EinstrahlungKollektorflaeche { set; }
        string AbgegebeneEnergieKollektoren { set; }
        string Gebauedenutzflaeche { set; }
        string Gesamtwaermebedarf { set; }
        string AuslegungstemperaturHeizung { set; }
        string Waermequelle { set; }
        #endregion
        /// <summary>
        /// These two get/set flags can be read back by the presenter, unlike the display-only
        /// strings around them.
        /// </summary>
        bool MehrAlsZweiWohnungen { get; set; }
        bool KesselErfuelltGesetz { get; set; }
        string KesselErfuellungsgradKommentar { set; }
        string Heizgrenztemperatur { set; }
        /// <summary>
        /// COPUeberschrift heads three label and value pairs, where each LabelCOPn belongs to the
        /// COPn with the same digit.
        /// </summary>
        string COPUeberschrift { set; }
        string LabelCOP1 { set; }
        string LabelCOP2 { set; }
        string LabelCOP3 { set; }
        string COP1 { set; }
        string COP2 { set; }
        string COP3 { set; }
        string WpErfuellungsgradKommentar { set; }
        string KollektorErfuellungsgradKommentar { set; }
        string ErfuellungsgradWP { set; }
        string ErfuellungsgradSolar { set; }
        string ErfuellungsgradKessel { set; }
        string ErfuellungsgradGesamt { set; }

        bool EnableHinweisHeizgrenztemperatur { set; }

        /// <summary>
        /// The BaWu_ members form a second fulfilment block alongside the Erfuellungsgrad members
        /// above. It has its own solar label, its own comment and its own heating-limit hint flag.
        /// </summary>
        string BaWu_Gesamtwaermebedarf { set; }
        string BaWu_AnrechenbareWaermemengeWp { set; }
        string BaWu_GeliefertWp { set; }
        string BaWu_JAZWPausreichend_ja_nein { set; }
        string BaWu_JAZWPausreichend_VDI4650 { set; }
        string BaWu_ErfuellungsgradWP { set; }
        string BaWu_ErfuellungsgradSolar { set; }
        string BaWu_ErfuellungsgradGesamt { set; }
        string BaWu_LabelErfuellungsgradSolar { set; }
        string BaWu_ErfuellungsgradeSolarKommentar { set; }
        bool BaWu_EnableHinweisHeizgrenztemperatur { set; }

        /// <summary>
        /// The heating-law section has two separate controls: a method that takes a flag named
        /// disabled, and a write-only EnableWaermeGesetze switch.
        /// </summary>
        void HideWaermegesetze( bool disabled );

        bool EnableWaermeGesetze { set; }

        /// <summary>
        /// These are write-only switches, so the view cannot report their state back to the
        /// presenter.
        /// </summary>
        bool EnableMonovalent { set; }
        bool EnableSolaranlage { set; }

        #region PV-Anlage
        /// <summary>
        /// Photovoltaic totals come in two groups. Delivered energy is split into own use and
        /// feed-in, and total electrical consumption is split into a PV-covered part and outside
        /// supply, each with an Anteil companion.
        /// </summary>
        string PhotovoltaikGelieferteEnergie { set; }
        string PhotovoltaikEigenverbrauch { set; }
        string PhotovoltaikNetzeinspeisung { set; }
        string PhotovoltaikEigenverbrauchAnteil { set; }
        string PhotovoltaikNetzeinspeisungAnteil { set; }
        string ElektrischeEnergieVerbrauchGesamt { set; }
        string ElektrischeEnergieGedecktDurchPV { set; }
        string ElektrischeEnergieFremdbezug { set; }
        string PhotovoltaikAutarkiegrad { set; }
        string ElektrischeEnergieGedecktDurchPVAnteil { set; }
        string ElektrischeEnergieFremdbezugAnteil { set; }

        /// <summary>
        /// The PvAn and NetzAn groups name the same four consumers: heat pump, heating rod, source
        /// pumps and solar-circuit pump. Each consumer therefore gets a PV value and a grid value,
        /// both with Anteil companions.
        /// </summary>
        string PvAnWaermepumpe { set; }
        string PvAnHeizstab { set; }
        string PvAnQuellenpumpen { set; }
        string PvAnSolarkreispumpe { set; }
        string PvAnWaermepumpeAnteil { set; }
        string PvAnHeizstabAnteil { set; }
        string PvAnQuellenpumpenAnteil { set; }
        string PvAnSolarkreispumpeAnteil { set; }

        string NetzAnWaermepumpe { set; }
        string NetzAnHeizstab { set; }
        string NetzAnQuellenpumpen { set; }
        string NetzAnSolarkreispumpe { set; }
        string NetzAnWaermepumpeAnteil { set; }
        string NetzAnHeizstabAnteil { set; }
        string NetzAnQuellenpumpenAnteil { set; }
        string NetzAnSolarkreispumpeAnteil { set; }

        /// <summary>
        /// There is one write-only flag per consumer, matching the four stems of the PvAn and
        /// NetzAn members above.
        /// </summary>
        bool MitPvFuerWaermepumpe { set; }
        bool MitPvFuerHeizstab { set; }
        bool MitPvFuerQuellenpumpe { set; }
        bool MitPvFuerSolarkreispumpe { set; }
        #endregion
    }
}
