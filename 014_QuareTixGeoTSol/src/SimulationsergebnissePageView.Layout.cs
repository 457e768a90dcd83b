/*
 * Builds the results page in code: the tab control fills the view, then InitializeComponent
 * creates each tab page, group box and label top-down through Add. Add places every control
 * beneath its earlier siblings, so the order of calls is the default vertical order. Layout stays
 * suspended until all controls exist, and the event handlers are attached only once every control
 * is built.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Misc;

namespace QuareTix.GeoTSol
{
    // Creates the controls of the results page declared in SimulationsergebnissePageView.cs and
    // the photovoltaics labels that SimulationsergebnissePageView.Designer.cs fills. Each control
    // sits in the tab page or group box that precedes it in the declarations, but the yearly
    // result groups (with the shares, the boiler row and the source's lowest inlet temperature beside their values) sit on the first tab:
    // tabPageMonovalent is also tabPageBaWu, which HideWaermegesetze removes outside the German localization.
    // The photovoltaics labels sit in groups made here, each beside its caption and unit.
    // Texts, positions and sizes come from the class's resources.
    partial class SimulationsergebnissePageView
    {
        /// <summary>
        /// Value labels of the photovoltaics tab; the captions and units that AddRows makes get no
        /// fields and are reachable only through their parent's Controls.
        /// </summary>
        private TabPage tabPagePhotovoltaik;
        private Label Label_PhotovoltaikGelieferteEnergie;
        private Label Label_PhotovoltaikEigenverbrauch;
        private Label Label_PhotovoltaikEigenverbrauchAnteil;
        private Label Label_PhotovoltaikNetzeinspeisung;
        private Label Label_PhotovoltaikNetzeinspeisungAnteil;
        private Label Label_PhotovoltaikAutarkiegrad;
        private Label Label_ElektrischeEnergieVerbrauchGesamt;
        private Label Label_ElektrischeEnergieGedecktDurchPV;
        private Label Label_ElektrischeEnergieGedecktDurchPVAnteil;
        private Label Label_ElektrischeEnergieFremdbezug;
        private Label Label_ElektrischeEnergieFremdbezugAnteil;
        private Label Label_MitPvFuerWaermepumpe;
        private Label Label_PvAnWaermepumpe;
        private Label Label_PvAnWaermepumpeAnteil;
        private Label Label_NetzAnWaermepumpe;
        private Label Label_NetzAnWaermepumpeAnteil;
        private Label Label_MitPvFuerHeizstab;
        private Label Label_PvAnHeizstab;
        private Label Label_PvAnHeizstabAnteil;
        private Label Label_NetzAnHeizstab;
        private Label Label_NetzAnHeizstabAnteil;
        private Label Label_MitPvFuerQuellenpumpe;
        private Label Label_PvAnQuellenpumpen;
        private Label Label_PvAnQuellenpumpenAnteil;
        private Label Label_NetzAnQuellenpumpen;
        private Label Label_NetzAnQuellenpumpenAnteil;
        private Label Label_MitPvFuerSolarkreispumpe;
        private Label Label_PvAnSolarkreispumpe;
        private Label Label_PvAnSolarkreispumpeAnteil;
        private Label Label_NetzAnSolarkreispumpe;
        private Label Label_NetzAnSolarkreispumpeAnteil;

        /// <summary>
        /// Each group box is added before its labels so that Add stacks them inside it; the
        /// photovoltaics groups reuse the local box variable and are not kept in fields.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(SimulationsergebnissePageView));
            this.components = new Container();
            this.SimulationsergebnisseBWorker = new BackgroundWorker();
            this.SuspendLayout();
            this.tabControl1 = new TabControl();
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Dock = DockStyle.Fill;
            this.Controls.Add(this.tabControl1);
            // Brought to the front so it fills the space left by the docked header.
            this.tabControl1.BringToFront();
            this.tabPageAuslegungsergebnisse = Add(new TabPage(), this.tabControl1, "tabPageAuslegungsergebnisse", resources);
            this.tabPageAuslegungsergebnisse.AutoScroll = true;
            this.ultraButtonShowBilanz = Add(new UltraButton(), this.tabPageAuslegungsergebnisse, "ultraButtonShowBilanz", resources);
            this.tabPageEigeneSimulation = Add(new TabPage(), this.tabControl1, "tabPageEigeneSimulation", resources);
            this.tabPageEigeneSimulation.AutoScroll = true;
            this.Energieaufnahme = Add(new UltraGroupBox(), this.tabPageEigeneSimulation, "Energieaufnahme", resources);
            this.label67 = Add(new Label(), this.Energieaufnahme, "label67", resources);
            this.pictureBox4 = Add(new PictureBox(), this.Energieaufnahme, "pictureBox4", resources);
            this.pictureBox3 = Add(new PictureBox(), this.Energieaufnahme, "pictureBox3", resources);
            this.Label_Erzeugersystem = Add(new Label(), this.Energieaufnahme, "Label_Erzeugersystem", resources);
            this.Label_WP_Anlage = Add(new Label(), this.Energieaufnahme, "Label_WP_Anlage", resources);
            this.Label_WP = Add(new Label(), this.Energieaufnahme, "Label_WP", resources);
            this.label1 = Add(new Label(), this.Energieaufnahme, "label1", resources);
            this.label2 = Add(new Label(), this.Energieaufnahme, "label2", resources);
            this.tabPageMonovalent = Add(new TabPage(), this.tabControl1, "tabPageMonovalent", resources);
            this.tabPageMonovalent.AutoScroll = true;
            this.EnergieDeckung = Add(new UltraGroupBox(), this.tabPageMonovalent, "EnergieDeckung", resources);
            this.label3 = Add(new Label(), this.EnergieDeckung, "label3", resources);
            this.Label_TempHeizung = Add(new Label(), this.EnergieDeckung, "Label_TempHeizung", resources);
            this.Label_Gesamtwaermebedarf = Add(new Label(), this.EnergieDeckung, "Label_Gesamtwaermebedarf", resources);
            this.Label_Gebauedenutzflaeche_UST_MITTEL = Add(new Label(), this.EnergieDeckung, "Label_Gebauedenutzflaeche_UST_MITTEL", resources);
            this.label4 = Add(new Label(), this.EnergieDeckung, "label4", resources);
            this.label5 = Add(new Label(), this.EnergieDeckung, "label5", resources);
            this.Vdi4650_Box = Add(new UltraGroupBox(), this.tabPageAuslegungsergebnisse, "Vdi4650_Box", resources);
            this.Label_VDI4650_Solar = Add(new Label(), this.Vdi4650_Box, "Label_VDI4650_Solar", resources);
            this.Label_VDI4650 = Add(new Label(), this.Vdi4650_Box, "Label_VDI4650", resources);
            this.label6 = Add(new Label(), this.Vdi4650_Box, "label6", resources);
            this.label7 = Add(new Label(), this.Vdi4650_Box, "label7", resources);
            this.Solar_Box = Add(new UltraGroupBox(), this.tabPageAuslegungsergebnisse, "Solar_Box", resources);
            this.label8 = Add(new Label(), this.Solar_Box, "label8", resources);
            this.Label_AbgegebeneEnergieKollektoren = Add(new Label(), this.Solar_Box, "Label_AbgegebeneEnergieKollektoren", resources);
            this.label9 = Add(new Label(), this.Solar_Box, "label9", resources);
            this.label10 = Add(new Label(), this.Solar_Box, "label10", resources);
            this.label11 = Add(new Label(), this.Solar_Box, "label11", resources);
            this.Label_Einstrahlung = Add(new Label(), this.Solar_Box, "Label_Einstrahlung", resources);
            this.Label_Systemnutzungsgrad = Add(new Label(), this.Solar_Box, "Label_Systemnutzungsgrad", resources);
            this.label12 = Add(new Label(), this.Solar_Box, "label12", resources);
            this.label13 = Add(new Label(), this.Solar_Box, "label13", resources);
            this.Label_SolareDeckungTWW = Add(new Label(), this.Solar_Box, "Label_SolareDeckungTWW", resources);
            this.Label_SolareDeckung = Add(new Label(), this.Solar_Box, "Label_SolareDeckung", resources);
            this.label14 = Add(new Label(), this.Solar_Box, "label14", resources);
            this.label15 = Add(new Label(), this.Solar_Box, "label15", resources);
            this.label16 = Add(new Label(), this.Solar_Box, "label16", resources);
            this.label17 = Add(new Label(), this.Solar_Box, "label17", resources);
            this.Energieverbrauch_Box = Add(new UltraGroupBox(), this.tabPageAuslegungsergebnisse, "Energieverbrauch_Box", resources);
            this.label18 = Add(new Label(), this.Energieverbrauch_Box, "label18", resources);
            this.Label_EnergieverbrauchZusatzheizer = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchZusatzheizer", resources);
            this.label19 = Add(new Label(), this.Energieverbrauch_Box, "label19", resources);
            this.label20 = Add(new Label(), this.Energieverbrauch_Box, "label20", resources);
            this.Label_EnergieverbrauchSolarkreispumpe = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchSolarkreispumpe", resources);
            this.label21 = Add(new Label(), this.Energieverbrauch_Box, "label21", resources);
            this.Label_EnergieverbrauchQuellenseitigePumpen = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchQuellenseitigePumpen", resources);
            this.Label_EnergieverbrauchWp = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchWp", resources);
            this.label22 = Add(new Label(), this.Energieverbrauch_Box, "label22", resources);
            this.label23 = Add(new Label(), this.Energieverbrauch_Box, "label23", resources);
            this.label24 = Add(new Label(), this.Energieverbrauch_Box, "label24", resources);
            this.label25 = Add(new Label(), this.Energieverbrauch_Box, "label25", resources);
            this.Label_EnergieverbrauchWp_ANTEIL = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchWp_ANTEIL", resources);
            this.Label_EnergieverbrauchQuellenseitigePumpen_ANTEIL = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchQuellenseitigePumpen_ANTEIL", resources);
            this.Label_EnergieverbrauchZusatzheizer_ANTEIL = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchZusatzheizer_ANTEIL", resources);
            this.Label_EnergieverbrauchSolarkreispumpe_ANTEIL = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchSolarkreispumpe_ANTEIL", resources);
            this.label69 = Add(new Label(), this.Energieverbrauch_Box, "label69", resources);
            this.Label_EnergieverbrauchKessel = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchKessel", resources);
            this.label70 = Add(new Label(), this.Energieverbrauch_Box, "label70", resources);
            this.Label_EnergieverbrauchKesselAnteil = Add(new Label(), this.Energieverbrauch_Box, "Label_EnergieverbrauchKesselAnteil", resources);
            this.EnergieGeliefert_Box = Add(new UltraGroupBox(), this.tabPageAuslegungsergebnisse, "EnergieGeliefert_Box", resources);
            this.Label_EnergieGeliefertVomKessel = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertVomKessel", resources);
            this.label26 = Add(new Label(), this.EnergieGeliefert_Box, "label26", resources);
            this.label27 = Add(new Label(), this.EnergieGeliefert_Box, "label27", resources);
            this.Label_EnergieGeliefertVonZusatzheizer = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertVonZusatzheizer", resources);
            this.Label_EnergieGeliefertVonWP = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertVonWP", resources);
            this.Label_EnergieGeliefertVonSolarsystem = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertVonSolarsystem", resources);
            this.label28 = Add(new Label(), this.EnergieGeliefert_Box, "label28", resources);
            this.label29 = Add(new Label(), this.EnergieGeliefert_Box, "label29", resources);
            this.label30 = Add(new Label(), this.EnergieGeliefert_Box, "label30", resources);
            this.label31 = Add(new Label(), this.EnergieGeliefert_Box, "label31", resources);
            this.label32 = Add(new Label(), this.EnergieGeliefert_Box, "label32", resources);
            this.label33 = Add(new Label(), this.EnergieGeliefert_Box, "label33", resources);
            this.Label_EnergieGeliefertVonWP_ANTEIL = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertVonWP_ANTEIL", resources);
            this.Label_EnergieGeliefertVomKessel_ANTEIL = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertVomKessel_ANTEIL", resources);
            this.Label_EnergieGeliefertHeizstab_ANTEIL = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertHeizstab_ANTEIL", resources);
            this.Label_EnergieGeliefertKollektorkreis_ANTEIL = Add(new Label(), this.EnergieGeliefert_Box, "Label_EnergieGeliefertKollektorkreis_ANTEIL", resources);
            this.Energiebedarf_Box = Add(new UltraGroupBox(), this.tabPageAuslegungsergebnisse, "Energiebedarf_Box", resources);
            this.Label_EnergieHeizung = Add(new Label(), this.Energiebedarf_Box, "Label_EnergieHeizung", resources);
            this.Label_EnergieTWW = Add(new Label(), this.Energiebedarf_Box, "Label_EnergieTWW", resources);
            this.label34 = Add(new Label(), this.Energiebedarf_Box, "label34", resources);
            this.label35 = Add(new Label(), this.Energiebedarf_Box, "label35", resources);
            this.label36 = Add(new Label(), this.Energiebedarf_Box, "label36", resources);
            this.label37 = Add(new Label(), this.Energiebedarf_Box, "label37", resources);
            this.Label_EnergieHeizung_ANTEIL = Add(new Label(), this.Energiebedarf_Box, "Label_EnergieHeizung_ANTEIL", resources);
            this.Label_EnergieTWW_ANTEIL = Add(new Label(), this.Energiebedarf_Box, "Label_EnergieTWW_ANTEIL", resources);
            this.WaermeverlusteMonovalent = Add(new UltraGroupBox(), this.tabPageAuslegungsergebnisse, "WaermeverlusteMonovalent", resources);
            this.label38 = Add(new Label(), this.WaermeverlusteMonovalent, "label38", resources);
            this.Label_Verluste_Zirkulation = Add(new Label(), this.WaermeverlusteMonovalent, "Label_Verluste_Zirkulation", resources);
            this.label39 = Add(new Label(), this.WaermeverlusteMonovalent, "label39", resources);
            this.label40 = Add(new Label(), this.WaermeverlusteMonovalent, "label40", resources);
            this.Label_Verluste_Rohre_Aussen = Add(new Label(), this.WaermeverlusteMonovalent, "Label_Verluste_Rohre_Aussen", resources);
            this.label41 = Add(new Label(), this.WaermeverlusteMonovalent, "label41", resources);
            this.Label_Verluste_Speicher_Solar = Add(new Label(), this.WaermeverlusteMonovalent, "Label_Verluste_Speicher_Solar", resources);
            this.Label_Verluste_Speicher = Add(new Label(), this.WaermeverlusteMonovalent, "Label_Verluste_Speicher", resources);
            this.Label_Verluste_Rohre_Innen = Add(new Label(), this.WaermeverlusteMonovalent, "Label_Verluste_Rohre_Innen", resources);
            this.label42 = Add(new Label(), this.WaermeverlusteMonovalent, "label42", resources);
            this.label43 = Add(new Label(), this.WaermeverlusteMonovalent, "label43", resources);
            this.label44 = Add(new Label(), this.WaermeverlusteMonovalent, "label44", resources);
            this.label45 = Add(new Label(), this.WaermeverlusteMonovalent, "label45", resources);
            this.label46 = Add(new Label(), this.WaermeverlusteMonovalent, "label46", resources);
            this.label47 = Add(new Label(), this.WaermeverlusteMonovalent, "label47", resources);
            this.pictureBox1 = Add(new PictureBox(), this.WaermeverlusteMonovalent, "pictureBox1", resources);
            this.label48 = Add(new Label(), this.WaermeverlusteMonovalent, "label48", resources);
            this.label49 = Add(new Label(), this.WaermeverlusteMonovalent, "label49", resources);
            this.Label_TempScInMin = Add(new Label(), this.WaermeverlusteMonovalent, "Label_TempScInMin", resources);
            this.Label_TempScInMin_Einheit = Add(new Label(), this.WaermeverlusteMonovalent, "Label_TempScInMin_Einheit", resources);
            this.label50 = Add(new Label(), this.WaermeverlusteMonovalent, "label50", resources);
            this.UST_Mittel_Box = Add(new UltraGroupBox(), this.tabPageMonovalent, "UST_Mittel_Box", resources);
            this.Label_Energieerfuellungsgrad_WP = Add(new Label(), this.UST_Mittel_Box, "Label_Energieerfuellungsgrad_WP", resources);
            this.Label_COP_Ueberschrift = Add(new Label(), this.UST_Mittel_Box, "Label_COP_Ueberschrift", resources);
            this.label51 = Add(new Label(), this.UST_Mittel_Box, "label51", resources);
            this.label52 = Add(new Label(), this.UST_Mittel_Box, "label52", resources);
            this.label53 = Add(new Label(), this.UST_Mittel_Box, "label53", resources);
            this.Label_COP_2 = Add(new Label(), this.UST_Mittel_Box, "Label_COP_2", resources);
            this.Label_COP_3 = Add(new Label(), this.UST_Mittel_Box, "Label_COP_3", resources);
            this.Label_COP_1 = Add(new Label(), this.UST_Mittel_Box, "Label_COP_1", resources);
            this.Label_COP_3_UST_MITTEL = Add(new Label(), this.UST_Mittel_Box, "Label_COP_3_UST_MITTEL", resources);
            this.Label_COP_2_UST_MITTEL = Add(new Label(), this.UST_Mittel_Box, "Label_COP_2_UST_MITTEL", resources);
            this.Label_COP_1_UST_MITTEL = Add(new Label(), this.UST_Mittel_Box, "Label_COP_1_UST_MITTEL", resources);
            this.label54 = Add(new Label(), this.UST_Mittel_Box, "label54", resources);
            this.Label_AbschalttemperaturWp = Add(new Label(), this.UST_Mittel_Box, "Label_AbschalttemperaturWp", resources);
            this.Label_Waermequelle = Add(new Label(), this.UST_Mittel_Box, "Label_Waermequelle", resources);
            this.label55 = Add(new Label(), this.UST_Mittel_Box, "label55", resources);
            this.Label_WpErfuellungsgradKommentar = Add(new Label(), this.UST_Mittel_Box, "Label_WpErfuellungsgradKommentar", resources);
            this.labelUeberschrift4 = Add(new Label(), this.UST_Mittel_Box, "labelUeberschrift4", resources);
            this.Label_Energieerfuellungsgrad_Gesamt = Add(new Label(), this.UST_Mittel_Box, "Label_Energieerfuellungsgrad_Gesamt", resources);
            this.Label_Energieerfuellungsgrad_Solar = Add(new Label(), this.UST_Mittel_Box, "Label_Energieerfuellungsgrad_Solar", resources);
            this.labelUeberschrift1 = Add(new Label(), this.UST_Mittel_Box, "labelUeberschrift1", resources);
            this.labelUeberschrift2 = Add(new Label(), this.UST_Mittel_Box, "labelUeberschrift2", resources);
            this.tabPageWaermegesetze = Add(new TabPage(), this.tabControl1, "tabPageWaermegesetze", resources);
            this.tabPageWaermegesetze.AutoScroll = true;
            this.BestandsanlagenErfuellungsgrad = Add(new UltraGroupBox(), this.tabPageWaermegesetze, "BestandsanlagenErfuellungsgrad", resources);
            this.label56 = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "label56", resources);
            this.Label_AnrechenbareWaermemengeWP = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "Label_AnrechenbareWaermemengeWP", resources);
            this.label57 = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "label57", resources);
            this.label58 = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "label58", resources);
            this.Label_GeliefertWP = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "Label_GeliefertWP", resources);
            this.label59 = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "label59", resources);
            this.label60 = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "label60", resources);
            this.Label_BaWu_Gesamtwaermebedarf = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "Label_BaWu_Gesamtwaermebedarf", resources);
            this.label61 = Add(new Label(), this.BestandsanlagenErfuellungsgrad, "label61", resources);
            this.Monovalent = Add(new UltraGroupBox(), this.tabPageWaermegesetze, "Monovalent", resources);
            this.label62 = Add(new Label(), this.Monovalent, "label62", resources);
            this.Label_WP_ausreichend_Ja_Nein = Add(new Label(), this.Monovalent, "Label_WP_ausreichend_Ja_Nein", resources);
            this.BaWu = Add(new UltraGroupBox(), this.tabPageWaermegesetze, "BaWu", resources);
            this.Label_Waermequelle_MON = Add(new Label(), this.BaWu, "Label_Waermequelle_MON", resources);
            this.label63 = Add(new Label(), this.BaWu, "label63", resources);
            this.Label_COP_2_MON_Wert = Add(new Label(), this.BaWu, "Label_COP_2_MON_Wert", resources);
            this.Label_COP_3_MON_Wert = Add(new Label(), this.BaWu, "Label_COP_3_MON_Wert", resources);
            this.Label_COP_1_MON_Wert = Add(new Label(), this.BaWu, "Label_COP_1_MON_Wert", resources);
            this.Label_COP_3_MON = Add(new Label(), this.BaWu, "Label_COP_3_MON", resources);
            this.Label_COP_2_MON = Add(new Label(), this.BaWu, "Label_COP_2_MON", resources);
            this.Label_COP_1_MON = Add(new Label(), this.BaWu, "Label_COP_1_MON", resources);
            this.label64 = Add(new Label(), this.BaWu, "label64", resources);
            this.label65 = Add(new Label(), this.BaWu, "label65", resources);
            this.label66 = Add(new Label(), this.BaWu, "label66", resources);
            this.Label_COP_Ueberschrift_MON = Add(new Label(), this.BaWu, "Label_COP_Ueberschrift_MON", resources);
            this.Label_TempHeizung_MON = Add(new Label(), this.BaWu, "Label_TempHeizung_MON", resources);
            this.Label_Gebauedenutzflaeche_MON = Add(new Label(), this.BaWu, "Label_Gebauedenutzflaeche_MON", resources);
            this.label68 = Add(new Label(), this.BaWu, "label68", resources);
            this.Box_BaWu_Energieerfuellungsgrad = Add(new UltraGroupBox(), this.tabPageWaermegesetze, "Box_BaWu_Energieerfuellungsgrad", resources);
            this.labelUeberschrift6 = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "labelUeberschrift6", resources);
            this.Label_BaWu_Energieerfuellungsgrad_Gesamt = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "Label_BaWu_Energieerfuellungsgrad_Gesamt", resources);
            this.Label_BaWu_Energieerfuellungsgrad_Solar = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "Label_BaWu_Energieerfuellungsgrad_Solar", resources);
            this.Label_BaWu_Energieerfuellungsgrad_WP = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "Label_BaWu_Energieerfuellungsgrad_WP", resources);
            this.labelUeberschrift5 = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "labelUeberschrift5", resources);
            this.Label_Energieerfuellungsgrad_LabelSolar = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "Label_Energieerfuellungsgrad_LabelSolar", resources);
            this.Label_WP_ausreichend_VDI4650 = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "Label_WP_ausreichend_VDI4650", resources);
            this.checkBoxMehrAlsZweiWohnungen = Add(new CheckBox(), this.Box_BaWu_Energieerfuellungsgrad, "checkBoxMehrAlsZweiWohnungen", resources);
            this.labelKollektorErfuellungsgradBemerkung = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "labelKollektorErfuellungsgradBemerkung", resources);
            this.labelKollektorErfuellt = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "labelKollektorErfuellt", resources);
            this.labelKesselErfuellt = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "labelKesselErfuellt", resources);
            this.labelSolaranlage = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "labelSolaranlage", resources);
            this.label71 = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "label71", resources);
            this.Label_Deckungsanteil = Add(new Label(), this.Box_BaWu_Energieerfuellungsgrad, "Label_Deckungsanteil", resources);
            this.HeizgrenztemperaturBaWu_Box = Add(new UltraGroupBox(), this.tabPageWaermegesetze, "HeizgrenztemperaturBaWu_Box", resources);
            this.label72 = Add(new Label(), this.HeizgrenztemperaturBaWu_Box, "label72", resources);
            this.label73 = Add(new Label(), this.HeizgrenztemperaturBaWu_Box, "label73", resources);
            this.Label_Heizgrenztemperatur_BAWU = Add(new Label(), this.HeizgrenztemperaturBaWu_Box, "Label_Heizgrenztemperatur_BAWU", resources);
            this.Heizgrenztemperatur_Box = Add(new UltraGroupBox(), this.tabPageWaermegesetze, "Heizgrenztemperatur_Box", resources);
            this.label74 = Add(new Label(), this.Heizgrenztemperatur_Box, "label74", resources);
            this.label75 = Add(new Label(), this.Heizgrenztemperatur_Box, "label75", resources);
            this.Label_Heizgrenztemperatur = Add(new Label(), this.Heizgrenztemperatur_Box, "Label_Heizgrenztemperatur", resources);
            this.label76 = Add(new Label(), this.Heizgrenztemperatur_Box, "label76", resources);
            this.textBox1 = Add(new TextBox(), this.Heizgrenztemperatur_Box, "textBox1", resources);
            this.label77 = Add(new Label(), this.Heizgrenztemperatur_Box, "label77", resources);
            this.Label_Energieerfuellungsgrad_Kessel = Add(new Label(), this.Heizgrenztemperatur_Box, "Label_Energieerfuellungsgrad_Kessel", resources);
            this.labelUeberschrift3 = Add(new Label(), this.Heizgrenztemperatur_Box, "labelUeberschrift3", resources);
            this.checkBoxZweiI = Add(new CheckBox(), this.Heizgrenztemperatur_Box, "checkBoxZweiI", resources);
            this.labelKesselErfuellungsgradBemerkung = Add(new Label(), this.Heizgrenztemperatur_Box, "labelKesselErfuellungsgradBemerkung", resources);
            this.tabPagePhotovoltaik = Add(new TabPage(), this.tabControl1, "tabPagePhotovoltaik", resources);
            this.tabPagePhotovoltaik.AutoScroll = true;
            Control box = Add(new UltraGroupBox(), this.tabPagePhotovoltaik, "Photovoltaik_Box", resources);
            this.Label_PhotovoltaikGelieferteEnergie = Add(new Label(), box, "Label_PhotovoltaikGelieferteEnergie", resources);
            this.Label_PhotovoltaikEigenverbrauch = Add(new Label(), box, "Label_PhotovoltaikEigenverbrauch", resources);
            this.Label_PhotovoltaikEigenverbrauchAnteil = Add(new Label(), box, "Label_PhotovoltaikEigenverbrauchAnteil", resources);
            this.Label_PhotovoltaikNetzeinspeisung = Add(new Label(), box, "Label_PhotovoltaikNetzeinspeisung", resources);
            this.Label_PhotovoltaikNetzeinspeisungAnteil = Add(new Label(), box, "Label_PhotovoltaikNetzeinspeisungAnteil", resources);
            this.Label_PhotovoltaikAutarkiegrad = Add(new Label(), box, "Label_PhotovoltaikAutarkiegrad", resources);
            AddRows(box, resources, "PhotovoltaikGelieferteEnergie", "PhotovoltaikEigenverbrauch", "PhotovoltaikNetzeinspeisung", "PhotovoltaikAutarkiegrad");
            box = Add(new UltraGroupBox(), this.tabPagePhotovoltaik, "ElektrischeEnergie_Box", resources);
            this.Label_ElektrischeEnergieVerbrauchGesamt = Add(new Label(), box, "Label_ElektrischeEnergieVerbrauchGesamt", resources);
            this.Label_ElektrischeEnergieGedecktDurchPV = Add(new Label(), box, "Label_ElektrischeEnergieGedecktDurchPV", resources);
            this.Label_ElektrischeEnergieGedecktDurchPVAnteil = Add(new Label(), box, "Label_ElektrischeEnergieGedecktDurchPVAnteil", resources);
            this.Label_ElektrischeEnergieFremdbezug = Add(new Label(), box, "Label_ElektrischeEnergieFremdbezug", resources);
            this.Label_ElektrischeEnergieFremdbezugAnteil = Add(new Label(), box, "Label_ElektrischeEnergieFremdbezugAnteil", resources);
            AddRows(box, resources, "ElektrischeEnergieVerbrauchGesamt", "ElektrischeEnergieGedecktDurchPV", "ElektrischeEnergieFremdbezug");
            box = Add(new UltraGroupBox(), this.tabPagePhotovoltaik, "Waermepumpe_Box", resources);
            this.Label_MitPvFuerWaermepumpe = Add(new Label(), box, "Label_MitPvFuerWaermepumpe", resources);
            this.Label_PvAnWaermepumpe = Add(new Label(), box, "Label_PvAnWaermepumpe", resources);
            this.Label_PvAnWaermepumpeAnteil = Add(new Label(), box, "Label_PvAnWaermepumpeAnteil", resources);
            this.Label_NetzAnWaermepumpe = Add(new Label(), box, "Label_NetzAnWaermepumpe", resources);
            this.Label_NetzAnWaermepumpeAnteil = Add(new Label(), box, "Label_NetzAnWaermepumpeAnteil", resources);
            AddRows(box, resources, "PvAnWaermepumpe", "NetzAnWaermepumpe");
            box = Add(new UltraGroupBox(), this.tabPagePhotovoltaik, "Heizstab_Box", resources);
            this.Label_MitPvFuerHeizstab = Add(new Label(), box, "Label_MitPvFuerHeizstab", resources);
            this.Label_PvAnHeizstab = Add(new Label(), box, "Label_PvAnHeizstab", resources);
            this.Label_PvAnHeizstabAnteil = Add(new Label(), box, "Label_PvAnHeizstabAnteil", resources);
            this.Label_NetzAnHeizstab = Add(new Label(), box, "Label_NetzAnHeizstab", resources);
            this.Label_NetzAnHeizstabAnteil = Add(new Label(), box, "Label_NetzAnHeizstabAnteil", resources);
            AddRows(box, resources, "PvAnHeizstab", "NetzAnHeizstab");
            box = Add(new UltraGroupBox(), this.tabPagePhotovoltaik, "Quellenpumpen_Box", resources);
            this.Label_MitPvFuerQuellenpumpe = Add(new Label(), box, "Label_MitPvFuerQuellenpumpe", resources);
            this.Label_PvAnQuellenpumpen = Add(new Label(), box, "Label_PvAnQuellenpumpen", resources);
            this.Label_PvAnQuellenpumpenAnteil = Add(new Label(), box, "Label_PvAnQuellenpumpenAnteil", resources);
            this.Label_NetzAnQuellenpumpen = Add(new Label(), box, "Label_NetzAnQuellenpumpen", resources);
            this.Label_NetzAnQuellenpumpenAnteil = Add(new Label(), box, "Label_NetzAnQuellenpumpenAnteil", resources);
            AddRows(box, resources, "PvAnQuellenpumpen", "NetzAnQuellenpumpen");
            box = Add(new UltraGroupBox(), this.tabPagePhotovoltaik, "Solarkreispumpe_Box", resources);
            this.Label_MitPvFuerSolarkreispumpe = Add(new Label(), box, "Label_MitPvFuerSolarkreispumpe", resources);
            this.Label_PvAnSolarkreispumpe = Add(new Label(), box, "Label_PvAnSolarkreispumpe", resources);
            this.Label_PvAnSolarkreispumpeAnteil = Add(new Label(), box, "Label_PvAnSolarkreispumpeAnteil", resources);
            this.Label_NetzAnSolarkreispumpe = Add(new Label(), box, "Label_NetzAnSolarkreispumpe", resources);
            this.Label_NetzAnSolarkreispumpeAnteil = Add(new Label(), box, "Label_NetzAnSolarkreispumpeAnteil", resources);
            AddRows(box, resources, "PvAnSolarkreispumpe", "NetzAnSolarkreispumpe");
            this.tabPageDetails = Add(new TabPage(), this.tabControl1, "tabPageDetails", resources);
            this.tabPageDetails.AutoScroll = true;
            this.Details1_Box = Add(new UltraGroupBox(), this.tabPageDetails, "Details1_Box", resources);
            this.label78 = Add(new Label(), this.Details1_Box, "label78", resources);
            this.label79 = Add(new Label(), this.Details1_Box, "label79", resources);
            this.label80 = Add(new Label(), this.Details1_Box, "label80", resources);
            this.label81 = Add(new Label(), this.Details1_Box, "label81", resources);
            this.label82 = Add(new Label(), this.Details1_Box, "label82", resources);
            this.label83 = Add(new Label(), this.Details1_Box, "label83", resources);
            this.label84 = Add(new Label(), this.Details1_Box, "label84", resources);
            this.label85 = Add(new Label(), this.Details1_Box, "label85", resources);
            this.label86 = Add(new Label(), this.Details1_Box, "label86", resources);
            this.Details2_Box = Add(new UltraGroupBox(), this.tabPageDetails, "Details2_Box", resources);
            this.label87 = Add(new Label(), this.Details2_Box, "label87", resources);
            this.label88 = Add(new Label(), this.Details2_Box, "label88", resources);
            this.label89 = Add(new Label(), this.Details2_Box, "label89", resources);
            this.label90 = Add(new Label(), this.Details2_Box, "label90", resources);
            this.label91 = Add(new Label(), this.Details2_Box, "label91", resources);
            this.label92 = Add(new Label(), this.Details2_Box, "label92", resources);
            this.label93 = Add(new Label(), this.Details2_Box, "label93", resources);
            this.label94 = Add(new Label(), this.Details2_Box, "label94", resources);
            this.label95 = Add(new Label(), this.Details2_Box, "label95", resources);
            this.label96 = Add(new Label(), this.Details2_Box, "label96", resources);
            this.label97 = Add(new Label(), this.Details2_Box, "label97", resources);
            this.label98 = Add(new Label(), this.Details2_Box, "label98", resources);
            this.checkBoxKesselErfuelltGesetz = Add(new CheckBox(), this.Details2_Box, "checkBoxKesselErfuelltGesetz", resources);
            this.label99 = Add(new Label(), this.Details2_Box, "label99", resources);
            this.label100 = Add(new Label(), this.Details2_Box, "label100", resources);
            this.label101 = Add(new Label(), this.Details2_Box, "label101", resources);
            this.label102 = Add(new Label(), this.Details2_Box, "label102", resources);
            this.Details3_Box = Add(new UltraGroupBox(), this.tabPageDetails, "Details3_Box", resources);
            this.label103 = Add(new Label(), this.Details3_Box, "label103", resources);
            this.label104 = Add(new Label(), this.Details3_Box, "label104", resources);
            this.label105 = Add(new Label(), this.Details3_Box, "label105", resources);
            this.label106 = Add(new Label(), this.Details3_Box, "label106", resources);
            this.label107 = Add(new Label(), this.Details3_Box, "label107", resources);
            this.label108 = Add(new Label(), this.Details3_Box, "label108", resources);
            this.label109 = Add(new Label(), this.Details3_Box, "label109", resources);
            this.label110 = Add(new Label(), this.Details3_Box, "label110", resources);
            this.Details4_Box = Add(new UltraGroupBox(), this.tabPageDetails, "Details4_Box", resources);
            this.label111 = Add(new Label(), this.Details4_Box, "label111", resources);
            this.label112 = Add(new Label(), this.Details4_Box, "label112", resources);
            this.label113 = Add(new Label(), this.Details4_Box, "label113", resources);
            this.label114 = Add(new Label(), this.Details4_Box, "label114", resources);
            this.label115 = Add(new Label(), this.Details4_Box, "label115", resources);
            this.label116 = Add(new Label(), this.Details4_Box, "label116", resources);
            this.label117 = Add(new Label(), this.Details4_Box, "label117", resources);
            this.label118 = Add(new Label(), this.Details4_Box, "label118", resources);
            this.Details5_Box = Add(new UltraGroupBox(), this.tabPageDetails, "Details5_Box", resources);
            this.label119 = Add(new Label(), this.Details5_Box, "label119", resources);
            this.label120 = Add(new Label(), this.Details5_Box, "label120", resources);
            this.label121 = Add(new Label(), this.Details5_Box, "label121", resources);
            this.label122 = Add(new Label(), this.Details5_Box, "label122", resources);
            this.label123 = Add(new Label(), this.Details5_Box, "label123", resources);
            this.label124 = Add(new Label(), this.Details5_Box, "label124", resources);
            this.label125 = Add(new Label(), this.Details5_Box, "label125", resources);
            this.label126 = Add(new Label(), this.Details5_Box, "label126", resources);
            this.Details6_Box = Add(new UltraGroupBox(), this.tabPageDetails, "Details6_Box", resources);
            this.label127 = Add(new Label(), this.Details6_Box, "label127", resources);
            this.label128 = Add(new Label(), this.Details6_Box, "label128", resources);
            this.label129 = Add(new Label(), this.Details6_Box, "label129", resources);
            this.label130 = Add(new Label(), this.Details6_Box, "label130", resources);
            this.label131 = Add(new Label(), this.Details6_Box, "label131", resources);
            this.label132 = Add(new Label(), this.Details6_Box, "label132", resources);
            this.label133 = Add(new Label(), this.Details6_Box, "label133", resources);
            this.label134 = Add(new Label(), this.Details6_Box, "label134", resources);
            this.AnforderungsdifferenzBeschriftung = Add(new FlowLayoutPanel(), this.Details6_Box, "AnforderungsdifferenzBeschriftung", resources);

            this.ultraButtonShowBilanz.Click += new EventHandler(this.ultraButtonShowBilanz_Click);
            this.pictureBox1.Click += new EventHandler(this.pictureBox1_Click);
            this.pictureBox3.Click += new EventHandler(this.pictureBox3_Click);
            this.pictureBox4.Click += new EventHandler(this.pictureBox4_Click);
            this.textBox1.KeyUp += new KeyEventHandler(this.PatternEditEditNumeric_KeyUp);
            this.textBox1.Leave += new EventHandler(this.OnPatternEdit_ValueChanged);
            this.checkBoxMehrAlsZweiWohnungen.CheckedChanged += new EventHandler(this.CheckBoxMehrAlsZweiWohungen_CheckedChanged);
            this.checkBoxZweiI.CheckedChanged += new EventHandler(this.OnYesNo_ValueChanged);
            this.Load += new EventHandler(this.Simulationsergebnisse_Initialized);
            this.Name = "SimulationsergebnissePageView";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Names the control, stacks it below the controls already in the parent (group boxes
        /// grow with their content), adds it and applies its resources.
        /// </summary>
        private static T Add<T>(T control, Control parent, string name, ComponentResourceManager resources) where T : Control
        {
            control.Name = name;
            // Group boxes start lower to clear their caption; other parents start near their top
            // edge.
            int top = parent is GroupBox ? 18 : 4;
            foreach (Control c in parent.Controls)
            {
                // Siblings with bottoms at 30 and 52 give top 54; an empty group box keeps 18.
                top = Math.Max(top, c.Bottom + 2);
            }
            control.Location = new Point(8, top);
            // Auto-sized so resource texts of any length fit without clipping.
            if (control is Label || control is CheckBox || control is GroupBox)
            {
                control.AutoSize = true;
            }
            // Added before ApplyResources, so a Location or Size from the resources replaces the
            // stacked position.
            parent.Controls.Add(control);
            resources.ApplyResources(control, name);
            return control;
        }

        /// <summary>
        /// Adds the caption and the unit beside each value label Label_&lt;name&gt; of a group.
        /// </summary>
        private static void AddRows(Control parent, ComponentResourceManager resources, params string[] names)
        {
            foreach (string name in names)
            {
                // Caption and unit are stacked after the group's value labels unless resources
                // place them; the built names must match the resx keys exactly.
                Add(new Label(), parent, "Label_" + name + "_Beschriftung", resources);
                Add(new Label(), parent, "Label_" + name + "_Einheit", resources);
            }
        }
    }
}
