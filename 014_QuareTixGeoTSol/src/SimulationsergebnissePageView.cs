/*
 * Shows simulation results as a passive Windows Forms view. The presenter pushes already formatted
 * strings and flags through write-only properties, and each setter copies its value into one or
 * two labels, so nothing is computed here. The presenter must be attached with SetPresenter before
 * user events fire, because the button, checkbox and value-changed handlers call its ShowBilanz or
 * UpdateGesamtergebnis. Boolean Enable flags switch group boxes, checkboxes and notes on or off,
 * and EnableMonovalent also restacks the lower group boxes. Two checkbox-backed properties can be
 * read back by the presenter, and three picture boxes open help pages.
 */
namespace QuareTix.GeoTSol
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using QuareTix.GeoTSol.Properties;
	using Infragistics.Win.Misc;

	public partial class SimulationsergebnissePageView : AbstractPageView, ISimulationsergebnissePageView, IAbstractPageView
	{

		#region private attributes
		/// <summary>
		/// Assigned only through SetPresenter and null until then. Any handler below that
		/// dereferences it before that call throws a NullReferenceException, so the presenter must
		/// be attached before the view receives user input.
		/// </summary>
		private SimulationsergebnissePagePresenter presenter;
		/// <summary>
		/// After the constructor this field refers to the same TabPage instance as
		/// tabPageWaermegesetze rather than to a page of its own, so any change made through either
		/// field affects the same page.
		/// </summary>
		private System.Windows.Forms.TabPage tabPageUmgebung;
		/// <summary>
		/// The constructor likewise points this field at tabPageMonovalent, so both names reach one
		/// shared page object.
		/// </summary>
		private System.Windows.Forms.TabPage tabPageBaWu;
		private System.ComponentModel.IContainer components;
		private Infragistics.Win.Misc.UltraButton ultraButtonShowBilanz;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageAuslegungsergebnisse;
		private System.Windows.Forms.TabPage tabPageEigeneSimulation;
		private System.ComponentModel.BackgroundWorker SimulationsergebnisseBWorker;
		private UltraGroupBox Energieaufnahme;
		private Label label67;
		private PictureBox pictureBox4;
		private PictureBox pictureBox3;
		private Label Label_Erzeugersystem;
		private Label Label_WP_Anlage;
		private Label Label_WP;
		private Label label1;
		private Label label2;
		private TabPage tabPageMonovalent;
		private UltraGroupBox EnergieDeckung;
		private Label label3;
		private Label Label_TempHeizung;
		private Label Label_Gesamtwaermebedarf;
		private Label Label_Gebauedenutzflaeche_UST_MITTEL;
		private Label label4;
		private Label label5;
		private UltraGroupBox Vdi4650_Box;
		private Label Label_VDI4650_Solar;
		private Label Label_VDI4650;
		private Label label6;
		private Label label7;
		private UltraGroupBox Solar_Box;
		private Label label8;
		private Label Label_AbgegebeneEnergieKollektoren;
		private Label label9;
		private Label label10;
		private Label label11;
		private Label Label_Einstrahlung;
		private Label Label_Systemnutzungsgrad;
		private Label label12;
		private Label label13;
		private Label Label_SolareDeckungTWW;
		private Label Label_SolareDeckung;
		private Label label14;
		private Label label15;
		private Label label16;
		private Label label17;
		private UltraGroupBox Energieverbrauch_Box;
		private Label label18;
		private Label Label_EnergieverbrauchZusatzheizer;
		private Label label19;
		private Label label20;
		private Label Label_EnergieverbrauchSolarkreispumpe;
		private Label label21;
		private Label Label_EnergieverbrauchQuellenseitigePumpen;
		private Label Label_EnergieverbrauchWp;
		private Label label22;
		private Label label23;
		private Label label24;
		private Label label25;
		private UltraGroupBox EnergieGeliefert_Box;
		private Label Label_EnergieGeliefertVomKessel;
		private Label label26;
		private Label label27;
		private Label Label_EnergieGeliefertVonZusatzheizer;
		private Label Label_EnergieGeliefertVonWP;
		private Label Label_EnergieGeliefertVonSolarsystem;
		private Label label28;
		private Label label29;
		private Label label30;
		private Label label31;
		private Label label32;
		private Label label33;
		private UltraGroupBox Energiebedarf_Box;
		private Label Label_EnergieHeizung;
		private Label Label_EnergieTWW;
		private Label label34;
		private Label label35;
		private Label label36;
		private Label label37;
		private UltraGroupBox WaermeverlusteMonovalent;
		private Label label38;
		private Label Label_Verluste_Zirkulation;
		private Label label39;
		private Label label40;
		private Label Label_Verluste_Rohre_Aussen;
		private Label label41;
		private Label Label_Verluste_Speicher_Solar;
		private Label Label_Verluste_Speicher;
		private Label Label_Verluste_Rohre_Innen;
		private Label label42;
		private Label label43;
		private Label label44;
		private Label label45;
		private Label label46;
		private Label label47;
		private PictureBox pictureBox1;
		private Label label48;
		private Label label49;
		private Label Label_TempScInMin_Einheit;
		private Label label50;
		private UltraGroupBox UST_Mittel_Box;
		private Label Label_Energieerfuellungsgrad_WP;
		private Label Label_COP_Ueberschrift;
		private Label label51;
		private Label label52;
		private Label label53;
		private Label Label_COP_2;
		private Label Label_COP_3;
		private Label Label_COP_1;
		private Label Label_COP_3_UST_MITTEL;
		private Label Label_COP_2_UST_MITTEL;
		private Label Label_COP_1_UST_MITTEL;
		private Label label54;
		private Label Label_AbschalttemperaturWp;
		private Label Label_Waermequelle;
		private Label label55;
		private Label Label_WpErfuellungsgradKommentar;
		private Label labelUeberschrift4;
		private Label Label_Energieerfuellungsgrad_Gesamt;
		private Label Label_Energieerfuellungsgrad_Solar;
		private Label labelUeberschrift1;
		private Label labelUeberschrift2;
		private TabPage tabPageWaermegesetze;
		private UltraGroupBox BestandsanlagenErfuellungsgrad;
		private Label label56;
		private Label Label_AnrechenbareWaermemengeWP;
		private Label label57;
		private Label label58;
		private Label Label_GeliefertWP;
		private Label label59;
		private Label label60;
		private Label Label_BaWu_Gesamtwaermebedarf;
		private Label label61;
		private UltraGroupBox Monovalent;
		private Label label62;
		private Label Label_WP_ausreichend_Ja_Nein;
		private UltraGroupBox BaWu;
		private Label Label_Waermequelle_MON;
		private Label label63;
		private Label Label_COP_2_MON_Wert;
		private Label Label_COP_3_MON_Wert;
		private Label Label_COP_1_MON_Wert;
		private Label Label_COP_3_MON;
		private Label Label_COP_2_MON;
		private Label Label_COP_1_MON;
		private Label label64;
		private Label label65;
		private Label label66;
		private Label Label_COP_Ueberschrift_MON;
		private Label Label_TempHeizung_MON;
		private Label Label_Gebauedenutzflaeche_MON;
		private Label label68;
		private UltraGroupBox Box_BaWu_Energieerfuellungsgrad;
		private Label labelUeberschrift6;
		private Label Label_BaWu_Energieerfuellungsgrad_Gesamt;
		private Label Label_BaWu_Energieerfuellungsgrad_Solar;
		private Label Label_BaWu_Energieerfuellungsgrad_WP;
		private Label labelUeberschrift5;
		private Label Label_Energieerfuellungsgrad_LabelSolar;
		private Label Label_WP_ausreichend_VDI4650;
		private Label Label_EnergieGeliefertVonWP_ANTEIL;
		private Label Label_EnergieGeliefertVomKessel_ANTEIL;
		private Label Label_EnergieGeliefertKollektorkreis_ANTEIL;
		private Label Label_EnergieGeliefertHeizstab_ANTEIL;
		private Label Label_EnergieHeizung_ANTEIL;
		private Label Label_EnergieTWW_ANTEIL;
		private Label Label_EnergieverbrauchWp_ANTEIL;
		private Label Label_EnergieverbrauchSolarkreispumpe_ANTEIL;
		private Label Label_EnergieverbrauchZusatzheizer_ANTEIL;
		private Label Label_EnergieverbrauchQuellenseitigePumpen_ANTEIL;
		/// <summary>
		/// Backs MehrAlsZweiWohnungen. CheckBoxMehrAlsZweiWohungen_CheckedChanged copies its state
		/// into checkBoxKesselErfuelltGesetz and then asks the presenter to recompute the overall
		/// result.
		/// </summary>
		private CheckBox checkBoxMehrAlsZweiWohnungen;
		private Label labelKollektorErfuellungsgradBemerkung;
		private Label labelKollektorErfuellt;
		private Label labelKesselErfuellt;
		private Label labelSolaranlage;
		private Label Label_EnergieverbrauchKesselAnteil;
		private Label label69;
		private Label Label_EnergieverbrauchKessel;
		private Label label70;
		private Label Label_TempScInMin;
		private Label label71;
		private Label Label_Deckungsanteil;
		private UltraGroupBox HeizgrenztemperaturBaWu_Box;
		private Label label72;
		private Label label73;
		private Label Label_Heizgrenztemperatur_BAWU;
		private UltraGroupBox Heizgrenztemperatur_Box;
		private Label label74;
		private Label label75;
		private Label Label_Heizgrenztemperatur;
		private Label label76;
		private TextBox textBox1;
		private Label label77;
		private Label Label_Energieerfuellungsgrad_Kessel;
		private Label labelUeberschrift3;
		/// <summary>
		/// Backs KesselErfuelltGesetz. EnableMonovalent(true) hides it, but hiding leaves its
		/// Checked value untouched.
		/// </summary>
		private CheckBox checkBoxZweiI;
		private Label labelKesselErfuellungsgradBemerkung;
		private TabPage tabPageDetails;
		private UltraGroupBox Details1_Box;
		private Label label78;
		private Label label79;
		private Label label80;
		private Label label81;
		private Label label82;
		private Label label83;
		private Label label84;
		private Label label85;
		private Label label86;
		private UltraGroupBox Details2_Box;
		private Label label87;
		private Label label88;
		private Label label89;
		private Label label90;
		private Label label91;
		private Label label92;
		private Label label93;
		private Label label94;
		private Label label95;
		private Label label96;
		private Label label97;
		private Label label98;
		/// <summary>
		/// No property exposes this box. It receives a copy of checkBoxMehrAlsZweiWohnungen's state
		/// in CheckBoxMehrAlsZweiWohungen_CheckedChanged, and KesselErfuelltGesetz reads
		/// checkBoxZweiI instead of this box.
		/// </summary>
		private CheckBox checkBoxKesselErfuelltGesetz;
		private Label label99;
		private Label label100;
		private Label label101;
		private Label label102;
		private UltraGroupBox Details3_Box;
		private Label label103;
		private Label label104;
		private Label label105;
		private Label label106;
		private Label label107;
		private Label label108;
		private Label label109;
		private Label label110;
		private UltraGroupBox Details4_Box;
		private Label label111;
		private Label label112;
		private Label label113;
		private Label label114;
		private Label label115;
		private Label label116;
		private Label label117;
		private Label label118;
		private UltraGroupBox Details5_Box;
		private Label label119;
		private Label label120;
		private Label label121;
		private Label label122;
		private Label label123;
		private Label label124;
		private Label label125;
		private Label label126;
		private UltraGroupBox Details6_Box;
		private Label label127;
		private Label label128;
		private Label label129;
		private Label label130;
		private Label label131;
		private Label label132;
		private Label label133;
		private Label label134;
		private FlowLayoutPanel AnforderungsdifferenzBeschriftung;
		#endregion

		#region "public attributes"
		#region TabPageABanalyse

		/// <summary>
		/// Every string property of this view is write-only and sets label text verbatim, so units,
		/// rounding and number formatting must already be applied by the caller. A label keeps its
		/// previous text until its property is set again.
		/// </summary>
		public string Jaz_Waermepumpe
		{
			set
			{
				Label_WP.Text = value;
			}
		}

		/// <summary>
		/// The properties in this region each fill exactly one label. The setters further down that
		/// mirror a value into a second group box are the ones that write two.
		/// </summary>
		public string Jaz_Waermepumpenanlage
		{
			set
			{
				Label_WP_Anlage.Text = value;
			}
		}

		public string Jaz_Erzeugersystem
		{
			set
			{
				Label_Erzeugersystem.Text = value;
			}
		}

		public string SolareDeckung
		{
			set
			{
				Label_SolareDeckung.Text = value;
			}
		}

		public string SolareDeckungTWW
		{
			set
			{
				Label_SolareDeckungTWW.Text = value;
			}
		}

		public string Systemnutzungsgrad
		{
			set
			{
				Label_Systemnutzungsgrad.Text = value;
			}
		}

		public string EinstrahlungKollektorflaeche
		{
			set
			{
				Label_Einstrahlung.Text = value;
			}
		}

		public string AbgegebeneEnergieKollektoren
		{
			set
			{
				Label_AbgegebeneEnergieKollektoren.Text = value;
			}
		}

		public string EnergieverbrauchWp
		{
			set
			{
				Label_EnergieverbrauchWp.Text = value;
			}
		}

		public string EnergieverbrauchQuellenseitigePumpen
		{
			set
			{
				Label_EnergieverbrauchQuellenseitigePumpen.Text = value;
			}
		}

		public string EnergieverbrauchZusatzheizer
		{
			set
			{
				Label_EnergieverbrauchZusatzheizer.Text = value;
			}
		}

		public string EnergieverbrauchSolarkreispumpe
		{
			set
			{
				Label_EnergieverbrauchSolarkreispumpe.Text = value;
			}
		}

		public string EnergieGeliefertVonWP
		{
			set
			{
				Label_EnergieGeliefertVonWP.Text = value;
			}
		}

		public string EnergieGeliefertVonSolarsystem
		{
			set
			{
				Label_EnergieGeliefertVonSolarsystem.Text = value;
			}
		}

		public string EnergieGeliefertVonZusatzheizer
		{
			set
			{
				Label_EnergieGeliefertVonZusatzheizer.Text = value;
			}
		}

		public string EnergieTWW
		{
			set
			{
				Label_EnergieTWW.Text = value;
			}
		}

		public string EnergieHeizung
		{
			set
			{
				Label_EnergieHeizung.Text = value;
			}
		}

		public string VerlusteSpeicher
		{
			set
			{
				Label_Verluste_Speicher.Text = value;
			}
		}

		public string VerlusteSpeicherSolar
		{
			set
			{
				Label_Verluste_Speicher_Solar.Text = value;
			}
		}

		public string VerlusteRohreInnen
		{
			set
			{
				Label_Verluste_Rohre_Innen.Text = value;
			}
		}

		public string VerlusteRohreAussen
		{
			set
			{
				Label_Verluste_Rohre_Aussen.Text = value;
			}
		}

		public string VerlusteZirkulation
		{
			set
			{
				Label_Verluste_Zirkulation.Text = value;
			}
		}

		public string EnergieGeliefertVomKessel
		{
			set
			{
				Label_EnergieGeliefertVomKessel.Text = value;
			}
		}

		/// <summary>
		/// The plain and the solar VDI 4650 figures go to two different labels. A caller that
		/// updates only one of them leaves the other showing its old text.
		/// </summary>
		public string Jaz_VDI4650
		{
			set
			{
				Label_VDI4650.Text = value;
			}
		}

		public string Jaz_VDI4650_Solar
		{
			set
			{
				Label_VDI4650_Solar.Text = value;
			}
		}
		#endregion

		#region TabPageUmgebungsdaten

		#endregion

		#region attribute per Settings.Settings berechnen

		/// <summary>
		/// Setzt den Presenter dieser View.
		/// </summary>
		/// <param name="presenter">Der zu setzende Presenter</param>
		public void SetPresenter(SimulationsergebnissePagePresenter presenter) => this.presenter = presenter;

		#endregion

		#endregion

		#region "constructor"
		/// <summary>
		/// Constructor
		/// </summary>
		public SimulationsergebnissePageView()
		{
			// Must run first, because it creates every control that the following lines and all
			// property setters dereference.
			this.InitializeComponent();

			// The balance button is visible only in debug mode, so outside it the user cannot
			// reach ultraButtonShowBilanz_Click.
			this.ultraButtonShowBilanz.Visible = DebugMode.IsActive;

			// Both fields are reassigned after InitializeComponent, so from here on
			// tabPageUmgebung and tabPageBaWu act on tabPageWaermegesetze and tabPageMonovalent.
			this.tabPageUmgebung = this.tabPageWaermegesetze;
			this.tabPageBaWu = this.tabPageMonovalent;

		}

		#endregion

		#region Benutzeraktionen
		private void ultraButtonShowBilanz_Click(System.Object sender, System.EventArgs e)
		{
			// Delegates straight to the presenter and, unlike the guarded handlers below, does not
			// check EventsAllowed.
			this.presenter.ShowBilanz();
		}

		private void pictureBox4_Click(System.Object sender, System.EventArgs e)
		{
			// Each help picture box passes its own HelpIDs constant through HelpIDs.GetUrl and
			// hands the resulting address to HelpStarter.ShowHelp. The two handlers below follow
			// the same pattern with different ids.
			HelpStarter.ShowHelp(HelpIDs.GetUrl(HelpIDs.SimErgebnisse_ErfuellungsgradeJaz));
		}

		private void pictureBox3_Click(System.Object sender, System.EventArgs e)
		{
			HelpStarter.ShowHelp(HelpIDs.GetUrl(HelpIDs.SimErgebnisse_Anlagenvergleich));
		}

		private void pictureBox1_Click(System.Object sender, System.EventArgs e)
		{
			HelpStarter.ShowHelp(HelpIDs.GetUrl(HelpIDs.SimErgebnisse_AuslegungsMerkmale));
		}

		/// <summary>
		/// The minimum temperature value and its unit live in separate labels, so the caller sets
		/// both TempScInMin and TempScInMin_Unit. Changing only one leaves the other stale.
		/// </summary>
		public string TempScInMin
		{
			set
			{
				this.Label_TempScInMin.Text = value;
			}
		}

		public string TempScInMin_Unit
		{
			set
			{
				this.Label_TempScInMin_Einheit.Text = value;
			}
		}

		/// <summary>
		/// Writes the same text into the _UST_MITTEL label and the _MON label, so both group boxes
		/// always show an identical floor area. The other two-label setters below follow the same
		/// rule.
		/// </summary>
		public string Gebauedenutzflaeche
		{
			set
			{
				this.Label_Gebauedenutzflaeche_UST_MITTEL.Text = value;
				this.Label_Gebauedenutzflaeche_MON.Text = value;
			}
		}

		public string Gesamtwaermebedarf
		{
			set
			{
				this.Label_Gesamtwaermebedarf.Text = value;
			}
		}

		public string BaWu_Gesamtwaermebedarf
		{
			set
			{
				this.Label_BaWu_Gesamtwaermebedarf.Text = value;
			}
		}

		public string AuslegungstemperaturHeizung
		{
			set
			{
				this.Label_TempHeizung.Text = value;
				this.Label_TempHeizung_MON.Text = value;
			}
		}

		public string COPUeberschrift
		{
			set
			{
				this.Label_COP_Ueberschrift.Text = value;
				this.Label_COP_Ueberschrift_MON.Text = value;
			}
		}

		/// <summary>
		/// The COP captions go to Label_COP_n_UST_MITTEL and Label_COP_n_MON, while the matching
		/// COP1 to COP3 values go to Label_COP_n and Label_COP_n_MON_Wert. Each caption and value
		/// row is therefore filled by two separate properties.
		/// </summary>
		public string LabelCOP1
		{
			set
			{
				this.Label_COP_1_UST_MITTEL.Text = value;
				this.Label_COP_1_MON.Text = value;
			}
		}

		public string LabelCOP2
		{
			set
			{
				this.Label_COP_2_UST_MITTEL.Text = value;
				this.Label_COP_2_MON.Text = value;
			}
		}

		public string LabelCOP3
		{
			set
			{
				this.Label_COP_3_UST_MITTEL.Text = value;
				this.Label_COP_3_MON.Text = value;
			}
		}

		public string COP1
		{
			set
			{
				this.Label_COP_1.Text = value;
				this.Label_COP_1_MON_Wert.Text = value;
			}
		}

		public string COP2
		{
			set
			{
				this.Label_COP_2.Text = value;
				this.Label_COP_2_MON_Wert.Text = value;
			}
		}

		public string COP3
		{
			set
			{
				this.Label_COP_3.Text = value;
				this.Label_COP_3_MON_Wert.Text = value;
			}
		}

		public string Deckungsanteil
		{
			set
			{
				this.Label_Deckungsanteil.Text = value;
			}
		}

		public string AbschalttemperaturWp
		{
			set
			{
				this.Label_AbschalttemperaturWp.Text = value;
			}
		}

		public string Waermequelle
		{
			set
			{
				this.Label_Waermequelle.Text = value;
				this.Label_Waermequelle_MON.Text = value;
			}
		}

		public string WpErfuellungsgradKommentar
		{
			set
			{
				this.Label_WpErfuellungsgradKommentar.Text = value;
			}
		}

		public string ErfuellungsgradWP
		{
			set
			{
				this.Label_Energieerfuellungsgrad_WP.Text = value;
			}
		}

		public string ErfuellungsgradSolar
		{
			set
			{
				this.Label_Energieerfuellungsgrad_Solar.Text = value;
			}
		}

		public string ErfuellungsgradKessel
		{
			set
			{
				this.Label_Energieerfuellungsgrad_Kessel.Text = value;
			}
		}

		public string ErfuellungsgradGesamt
		{
			set
			{
				this.Label_Energieerfuellungsgrad_Gesamt.Text = value;
			}
		}

		/// <summary>
		/// Shown as free text, so the presenter decides the wording of the answer and the view does
		/// not interpret it.
		/// </summary>
		public string BaWu_JAZWPausreichend_ja_nein
		{
			set
			{
				this.Label_WP_ausreichend_Ja_Nein.Text = value;
			}
		}

		public string BaWu_JAZWPausreichend_VDI4650
		{
			set
			{
				this.Label_WP_ausreichend_VDI4650.Text = value;
			}
		}

		public string BaWu_ErfuellungsgradWP
		{
			set
			{
				this.Label_BaWu_Energieerfuellungsgrad_WP.Text = value;
			}
		}

		public string BaWu_ErfuellungsgradSolar
		{
			set
			{
				this.Label_BaWu_Energieerfuellungsgrad_Solar.Text = value;
			}
		}

		public string BaWu_ErfuellungsgradGesamt
		{
			set
			{
				this.Label_BaWu_Energieerfuellungsgrad_Gesamt.Text = value;
			}
		}

		/// <summary>
		/// Chooses which of two group boxes sits below BaWu and then re-lays out the boxes beneath
		/// it. Because the positions are computed from the current Height values, the property has
		/// to be set again if any of these boxes is resized.
		/// </summary>
		public bool EnableMonovalent
		{
			set
			{
				// Stacking starts 6 pixels below the BaWu group box. For example, BaWu.Top 100 and
				// Height 200 give yPosition 306.
				int yPosition = this.BaWu.Top + this.BaWu.Height + 6;

				int yPositionNext;
				// Afterwards exactly one of Monovalent and BestandsanlagenErfuellungsgrad is
				// visible, and that one is moved to yPosition so the hidden box leaves no gap.
				if (value == true)
				{
					this.Monovalent.Visible = true;
					this.BestandsanlagenErfuellungsgrad.Visible = false;
					// checkBoxZweiI disappears together with the existing-plant box, yet its
					// Checked state stays as it was and KesselErfuelltGesetz still returns it.
					this.checkBoxZweiI.Visible = false;

					this.Monovalent.Top = yPosition;
					// Continuing the example, a Monovalent height of 150 gives yPositionNext 306 +
					// 150 + 6 = 462.
					yPositionNext = this.Monovalent.Top + this.Monovalent.Height + 6;

				}
				else
				{
					this.Monovalent.Visible = false;
					this.BestandsanlagenErfuellungsgrad.Visible = true;
					this.checkBoxZweiI.Visible = true;

					this.BestandsanlagenErfuellungsgrad.Top = yPosition;
					yPositionNext = this.BestandsanlagenErfuellungsgrad.Top + this.BestandsanlagenErfuellungsgrad.Height + 6;
				}

				// The fulfilment box follows the visible box, and the heating-limit box follows
				// the fulfilment box with a 10-pixel gap instead of 6. With a fulfilment box
				// height of 80, the heating-limit box lands at 462 + 80 + 10 = 552.
				this.Box_BaWu_Energieerfuellungsgrad.Top = yPositionNext;
				this.HeizgrenztemperaturBaWu_Box.Top = yPositionNext + this.Box_BaWu_Energieerfuellungsgrad.Height + 10;
			}
		}

		public string BaWu_AnrechenbareWaermemengeWp
		{
			set
			{
				this.Label_AnrechenbareWaermemengeWP.Text = value;
			}
		}

		public string BaWu_GeliefertWp
		{
			set
			{
				this.Label_GeliefertWP.Text = value;
			}
		}

		/// <summary>
		/// Each Anteil setter fills a label separate from the one written by the property of the
		/// same stem, so updating one leaves the other unchanged.
		/// </summary>
		public string EnergieGeliefertVonWPAnteil
		{
			set
			{
				this.Label_EnergieGeliefertVonWP_ANTEIL.Text = value;
			}
		}

		public string EnergieGeliefertVomKesselAnteil
		{
			set
			{
				this.Label_EnergieGeliefertVomKessel_ANTEIL.Text = value;
			}
		}

		public string EnergieGeliefertKollektorkreisAnteil
		{
			set
			{
				this.Label_EnergieGeliefertKollektorkreis_ANTEIL.Text = value;
			}
		}

		public string EnergieGeliefertHeizstabAnteil
		{
			set
			{
				this.Label_EnergieGeliefertHeizstab_ANTEIL.Text = value;
			}
		}

		public string EnergieTWWAnteil
		{
			set
			{
				this.Label_EnergieTWW_ANTEIL.Text = value;
			}
		}

		public string EnergieHeizungAnteil
		{
			set
			{
				this.Label_EnergieHeizung_ANTEIL.Text = value;
			}
		}

		public string EnergieverbrauchWpAnteil
		{
			set
			{
				this.Label_EnergieverbrauchWp_ANTEIL.Text = value;
			}
		}

		public string EnergieverbrauchQuellenseitigePumpenAnteil
		{
			set
			{
				this.Label_EnergieverbrauchQuellenseitigePumpen_ANTEIL.Text = value;
			}
		}

		public string EnergieverbrauchZusatzheizerAnteil
		{
			set
			{
				this.Label_EnergieverbrauchZusatzheizer_ANTEIL.Text = value;
			}
		}

		public string EnergieverbrauchSolarkreispumpeAnteil
		{
			set
			{
				this.Label_EnergieverbrauchSolarkreispumpe_ANTEIL.Text = value;
			}
		}

		/// <summary>
		/// The presenter reads this back as the user's choice. Assigning a different value changes
		/// Checked and so raises the checkbox's CheckedChanged event, just as a user click does.
		/// </summary>
		public bool MehrAlsZweiWohnungen
		{
			get { return this.checkBoxMehrAlsZweiWohnungen.Checked; }
			set { this.checkBoxMehrAlsZweiWohnungen.Checked = value; }
		}

		/// <summary>
		/// Reads and writes checkBoxZweiI, not checkBoxKesselErfuelltGesetz. The value stays
		/// readable while EnableMonovalent has hidden that box.
		/// </summary>
		public bool KesselErfuelltGesetz
		{
			get { return this.checkBoxZweiI.Checked; }
			set { this.checkBoxZweiI.Checked = value; }
		}

		/// <summary>
		/// The boiler and collector comment texts go to their own labels. The separate 'fulfilled'
		/// labels are switched by EnableWaermeGesetze instead.
		/// </summary>
		public string KesselErfuellungsgradKommentar
		{
			set
			{
				this.labelKesselErfuellungsgradBemerkung.Text = value;
			}
		}

		public string KollektorErfuellungsgradKommentar
		{
			set
			{
				this.labelKollektorErfuellungsgradBemerkung.Text = value;
			}
		}

		public string BaWu_LabelErfuellungsgradSolar
		{
			set
			{
				this.Label_Energieerfuellungsgrad_LabelSolar.Text = value;
			}
		}

		/// <summary>
		/// Changes only visibility, so a hidden checkbox keeps its Checked value and
		/// MehrAlsZweiWohnungen can still return true.
		/// </summary>
		public bool EnableSolaranlage
		{
			set
			{
				this.checkBoxMehrAlsZweiWohnungen.Visible = value;
			}
		}

		/// <summary>
		/// The flag is inverted: true hides both 'fulfilled' labels and false shows them.
		/// </summary>
		public bool EnableWaermeGesetze
		{
			set
			{
				this.labelKollektorErfuellt.Visible = !value;
				this.labelKesselErfuellt.Visible = !value;

				// Equivalent to !value. BringToFront puts each label on top of its parent's
				// z-order so it draws over any overlapping control; because the boiler label is
				// raised first, the collector label ends up topmost.
				if (!value == true)
				{
					this.labelKesselErfuellt.BringToFront();
					this.labelKollektorErfuellt.BringToFront();
				}
			}
		}

		public string BaWu_ErfuellungsgradeSolarKommentar
		{
			set
			{
				this.labelSolaranlage.Text = value;
			}
		}

		public string EnergieverbrauchKessel
		{
			set
			{
				this.Label_EnergieverbrauchKessel.Text = value;
			}
		}

		public string EnergieverbrauchKesselAnteil
		{
			set
			{
				this.Label_EnergieverbrauchKesselAnteil.Text = value;
			}
		}

		/// <summary>
		/// The same temperature fills the general and the BaWu heating-limit box. Whether either
		/// box is shown is decided separately by the two Enable properties below.
		/// </summary>
		public string Heizgrenztemperatur
		{
			set
			{
				this.Label_Heizgrenztemperatur.Text = value;
				this.Label_Heizgrenztemperatur_BAWU.Text = value;
			}
		}

		/// <summary>
		/// The two heating-limit boxes are toggled independently. EnableMonovalent moves
		/// HeizgrenztemperaturBaWu_Box but never changes its visibility.
		/// </summary>
		public bool EnableHinweisHeizgrenztemperatur
		{
			set
			{
				this.Heizgrenztemperatur_Box.Visible = value;
			}
		}

		public bool BaWu_EnableHinweisHeizgrenztemperatur
		{
			set
			{
				this.HeizgrenztemperaturBaWu_Box.Visible = value;
			}
		}
		#endregion

		#region "private methodes"

		private void PatternEditEditNumeric_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{

			// Returns early while EventsAllowed is false, so the Enter-to-Tab conversion below is
			// skipped in that state.
			if (!this.EventsAllowed)
			{
				return;
			}

			if (e.KeyCode == System.Windows.Forms.Keys.Return)
			{
				// Sends a Tab keystroke to the active application so that pressing Enter moves
				// focus to the next control in tab order, as if the user had pressed Tab.
				System.Windows.Forms.SendKeys.Send("\t");
			}
		}

		private void OnPatternEdit_ValueChanged(object sender, System.EventArgs e)
		{
			// The overall result is recomputed on each value change, but not while EventsAllowed
			// is false.
			if (!this.EventsAllowed)
			{
				return;
			}

			this.presenter.UpdateGesamtergebnis();
		}

		private void OnYesNo_ValueChanged(object sender, System.EventArgs e)
		{
			// Unlike OnPatternEdit_ValueChanged, this handler does not consult EventsAllowed, so
			// it calls UpdateGesamtergebnis in every case, including when EventsAllowed is false.
			this.presenter.UpdateGesamtergebnis();
		}

		private void Simulationsergebnisse_Initialized(object sender, System.EventArgs e)
		{
			// Applies the shared bold font and caption colour to the six heading labels and to
			// Label_Energieerfuellungsgrad_LabelSolar. The values are copied once, so later
			// changes to GuiConfigurator.BoldFont or Settings.Default.ColorGrpCaption reach these
			// labels only when this handler runs again.
			this.labelUeberschrift1.Font = GuiConfigurator.BoldFont;
			this.labelUeberschrift2.Font = GuiConfigurator.BoldFont;
			this.labelUeberschrift3.Font = GuiConfigurator.BoldFont;
			this.labelUeberschrift4.Font = GuiConfigurator.BoldFont;

			this.labelUeberschrift1.ForeColor = Settings.Default.ColorGrpCaption;
			this.labelUeberschrift2.ForeColor = Settings.Default.ColorGrpCaption;
			this.labelUeberschrift3.ForeColor = Settings.Default.ColorGrpCaption;
			this.labelUeberschrift4.ForeColor = Settings.Default.ColorGrpCaption;

			this.labelUeberschrift5.Font = GuiConfigurator.BoldFont;
			this.Label_Energieerfuellungsgrad_LabelSolar.Font = GuiConfigurator.BoldFont;
			this.labelUeberschrift6.Font = GuiConfigurator.BoldFont;

			this.labelUeberschrift5.ForeColor = Settings.Default.ColorGrpCaption;
			this.Label_Energieerfuellungsgrad_LabelSolar.ForeColor = Settings.Default.ColorGrpCaption;
			this.labelUeberschrift6.ForeColor = Settings.Default.ColorGrpCaption;
		}

		private void CheckBoxMehrAlsZweiWohungen_CheckedChanged(object sender, EventArgs e)
		{
			// The copy happens before UpdateGesamtergebnis, so when the presenter recomputes,
			// checkBoxKesselErfuelltGesetz already agrees with checkBoxMehrAlsZweiWohnungen.
			checkBoxKesselErfuelltGesetz.Checked = checkBoxMehrAlsZweiWohnungen.Checked;
			this.presenter.UpdateGesamtergebnis();
		}
		#endregion "private methodes"
	} // end of class
} // end of namespace
