namespace QuareTix.GeoTSol
{
	partial class ErdwaermekollektorPageView
	{
		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private Infragistics.Win.Misc.UltraGroupBox mGroupKollektor;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextVerlegetiefe;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextFlaeche;
		private System.Windows.Forms.Label mLabelVerlegetiefeUnit;
		private System.Windows.Forms.Label mLabelFlaecheUnit;
		private System.Windows.Forms.Label mLabelVerlegetiefe;
		private System.Windows.Forms.Label mLabelFlaeche;
		private Infragistics.Win.Misc.UltraGroupBox mGroupErdreich;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextSpezKapazitaet;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextGrundwassertiefe;
		private System.Windows.Forms.Label mLabelSpezKapazitaetUnit;
		private System.Windows.Forms.Label mLabelGrundwassertiefeUnit;
		private System.Windows.Forms.Label mLabelSpezKapazitaet;
		private System.Windows.Forms.Label mLabelGrundwassertiefe;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextWasseranteil;
		private System.Windows.Forms.Label mLabelWasseranteilUnit;
		private System.Windows.Forms.Label mLabelWasseranteil;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextLeitfaehigkeit;
		private System.Windows.Forms.Label mLabelLeitfaehigkeitUnit;
		private System.Windows.Forms.Label mLabelLeitfaehigkeit;
		private System.Windows.Forms.ComboBox mCbBoden;
		private System.Windows.Forms.Label mLabelBoden;
		private Infragistics.Win.Misc.UltraGroupBox mGroupErgebnis;
		private System.Windows.Forms.Label mLabelKaelteleistungValue;
		private System.Windows.Forms.Label mLabelKaelteleistung;
		private System.Windows.Forms.Label mLabelKaelteleistungUnit;
		private System.Windows.Forms.Label mLabelSpezEntzugsleistungValue;
		private System.Windows.Forms.Label mLabelSpezEntzugsleistung;
		private System.Windows.Forms.Label mLabelSpezEntzugsleistungUnit;
		private Infragistics.Win.Misc.UltraGroupBox mGroupSolepumpe;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextGlykolanteil;
		private System.Windows.Forms.Label mLabelGlykolanteilUnit;
		private System.Windows.Forms.Label mLabelGlykolanteil;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextVolumenstrom;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextNennleistung;
		private System.Windows.Forms.Label mLabelVolumenstromUnit;
		private System.Windows.Forms.Label mLabelNennleistungUnit;
		private System.Windows.Forms.Label mLabelVolumenstrom;
		private System.Windows.Forms.Label mLabelNennleistung;
		private System.Windows.Forms.Label mLabelGrundwassertemperaturUnit;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor mTextGrundwassertemperatur;
		private System.Windows.Forms.Label mLabelGrundwassertemperatur;

		/// <summary>
		/// Verwendete Ressourcen bereinigen.
		/// </summary>
		/// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErdwaermekollektorPageView));
			this.mGroupKollektor = new Infragistics.Win.Misc.UltraGroupBox();
			this.mLabelGrundwassertemperaturUnit = new System.Windows.Forms.Label();
			this.mTextGrundwassertemperatur = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelGrundwassertemperatur = new System.Windows.Forms.Label();
			this.mLabelSpezEntzugsleistungValue = new System.Windows.Forms.Label();
			this.mLabelSpezEntzugsleistungUnit = new System.Windows.Forms.Label();
			this.mLabelSpezEntzugsleistung = new System.Windows.Forms.Label();
			this.mTextVerlegetiefe = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mTextFlaeche = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelVerlegetiefeUnit = new System.Windows.Forms.Label();
			this.mLabelFlaecheUnit = new System.Windows.Forms.Label();
			this.mTextGrundwassertiefe = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelVerlegetiefe = new System.Windows.Forms.Label();
			this.mLabelFlaeche = new System.Windows.Forms.Label();
			this.mLabelGrundwassertiefeUnit = new System.Windows.Forms.Label();
			this.mLabelGrundwassertiefe = new System.Windows.Forms.Label();
			this.mGroupErdreich = new Infragistics.Win.Misc.UltraGroupBox();
			this.mCbBoden = new System.Windows.Forms.ComboBox();
			this.mLabelBoden = new System.Windows.Forms.Label();
			this.mTextWasseranteil = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelWasseranteilUnit = new System.Windows.Forms.Label();
			this.mLabelWasseranteil = new System.Windows.Forms.Label();
			this.mTextLeitfaehigkeit = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelLeitfaehigkeitUnit = new System.Windows.Forms.Label();
			this.mLabelLeitfaehigkeit = new System.Windows.Forms.Label();
			this.mTextSpezKapazitaet = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelSpezKapazitaetUnit = new System.Windows.Forms.Label();
			this.mLabelSpezKapazitaet = new System.Windows.Forms.Label();
			this.mGroupErgebnis = new Infragistics.Win.Misc.UltraGroupBox();
			this.mLabelKaelteleistungValue = new System.Windows.Forms.Label();
			this.mLabelKaelteleistung = new System.Windows.Forms.Label();
			this.mLabelKaelteleistungUnit = new System.Windows.Forms.Label();
			this.mGroupSolepumpe = new Infragistics.Win.Misc.UltraGroupBox();
			this.mTextGlykolanteil = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelGlykolanteilUnit = new System.Windows.Forms.Label();
			this.mLabelGlykolanteil = new System.Windows.Forms.Label();
			this.mTextVolumenstrom = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mTextNennleistung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.mLabelVolumenstromUnit = new System.Windows.Forms.Label();
			this.mLabelNennleistungUnit = new System.Windows.Forms.Label();
			this.mLabelVolumenstrom = new System.Windows.Forms.Label();
			this.mLabelNennleistung = new System.Windows.Forms.Label();
#pragma warning disable BG608
			this.HeaderPanel.SuspendLayout();
#pragma warning restore BG608
			((System.ComponentModel.ISupportInitialize)(this.mGroupKollektor)).BeginInit();
			this.mGroupKollektor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTextGrundwassertemperatur)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextVerlegetiefe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextFlaeche)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextGrundwassertiefe)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGroupErdreich)).BeginInit();
			this.mGroupErdreich.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTextWasseranteil)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextLeitfaehigkeit)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextSpezKapazitaet)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mGroupErgebnis)).BeginInit();
			this.mGroupErgebnis.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGroupSolepumpe)).BeginInit();
			this.mGroupSolepumpe.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTextGlykolanteil)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextVolumenstrom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextNennleistung)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
			resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
			this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
			// 
			// mGroupKollektor
			// 
			resources.ApplyResources(this.mGroupKollektor, "mGroupKollektor");
			this.mGroupKollektor.Controls.Add(this.mLabelGrundwassertemperaturUnit);
			this.mGroupKollektor.Controls.Add(this.mTextGrundwassertemperatur);
			this.mGroupKollektor.Controls.Add(this.mLabelGrundwassertemperatur);
			this.mGroupKollektor.Controls.Add(this.mLabelSpezEntzugsleistungValue);
			this.mGroupKollektor.Controls.Add(this.mLabelSpezEntzugsleistungUnit);
			this.mGroupKollektor.Controls.Add(this.mLabelSpezEntzugsleistung);
			this.mGroupKollektor.Controls.Add(this.mTextVerlegetiefe);
			this.mGroupKollektor.Controls.Add(this.mTextFlaeche);
			this.mGroupKollektor.Controls.Add(this.mLabelVerlegetiefeUnit);
			this.mGroupKollektor.Controls.Add(this.mLabelFlaecheUnit);
			this.mGroupKollektor.Controls.Add(this.mTextGrundwassertiefe);
			this.mGroupKollektor.Controls.Add(this.mLabelVerlegetiefe);
			this.mGroupKollektor.Controls.Add(this.mLabelFlaeche);
			this.mGroupKollektor.Controls.Add(this.mLabelGrundwassertiefeUnit);
			this.mGroupKollektor.Controls.Add(this.mLabelGrundwassertiefe);
			this.mGroupKollektor.Name = "mGroupKollektor";
			// 
			// mLabelGrundwassertemperaturUnit
			// 
			resources.ApplyResources(this.mLabelGrundwassertemperaturUnit, "mLabelGrundwassertemperaturUnit");
			this.mLabelGrundwassertemperaturUnit.Name = "mLabelGrundwassertemperaturUnit";
			// 
			// mTextGrundwassertemperatur
			// 
			resources.ApplyResources(this.mTextGrundwassertemperatur, "mTextGrundwassertemperatur");
			this.mTextGrundwassertemperatur.Name = "mTextGrundwassertemperatur";
			this.mTextGrundwassertemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextGrundwassertemperatur.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelGrundwassertemperatur
			// 
			resources.ApplyResources(this.mLabelGrundwassertemperatur, "mLabelGrundwassertemperatur");
			this.mLabelGrundwassertemperatur.Name = "mLabelGrundwassertemperatur";
			// 
			// mLabelSpezEntzugsleistungValue
			// 
			resources.ApplyResources(this.mLabelSpezEntzugsleistungValue, "mLabelSpezEntzugsleistungValue");
			this.mLabelSpezEntzugsleistungValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabelSpezEntzugsleistungValue.Name = "mLabelSpezEntzugsleistungValue";
			// 
			// mLabelSpezEntzugsleistungUnit
			// 
			resources.ApplyResources(this.mLabelSpezEntzugsleistungUnit, "mLabelSpezEntzugsleistungUnit");
			this.mLabelSpezEntzugsleistungUnit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabelSpezEntzugsleistungUnit.Name = "mLabelSpezEntzugsleistungUnit";
			// 
			// mLabelSpezEntzugsleistung
			// 
			resources.ApplyResources(this.mLabelSpezEntzugsleistung, "mLabelSpezEntzugsleistung");
			this.mLabelSpezEntzugsleistung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabelSpezEntzugsleistung.Name = "mLabelSpezEntzugsleistung";
			// 
			// mTextVerlegetiefe
			// 
			resources.ApplyResources(this.mTextVerlegetiefe, "mTextVerlegetiefe");
			this.mTextVerlegetiefe.Name = "mTextVerlegetiefe";
			this.mTextVerlegetiefe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextVerlegetiefe.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mTextFlaeche
			// 
			resources.ApplyResources(this.mTextFlaeche, "mTextFlaeche");
			this.mTextFlaeche.Name = "mTextFlaeche";
			this.mTextFlaeche.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextFlaeche.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelVerlegetiefeUnit
			// 
			resources.ApplyResources(this.mLabelVerlegetiefeUnit, "mLabelVerlegetiefeUnit");
			this.mLabelVerlegetiefeUnit.Name = "mLabelVerlegetiefeUnit";
			// 
			// mLabelFlaecheUnit
			// 
			resources.ApplyResources(this.mLabelFlaecheUnit, "mLabelFlaecheUnit");
			this.mLabelFlaecheUnit.Name = "mLabelFlaecheUnit";
			// 
			// mTextGrundwassertiefe
			// 
			resources.ApplyResources(this.mTextGrundwassertiefe, "mTextGrundwassertiefe");
			this.mTextGrundwassertiefe.Name = "mTextGrundwassertiefe";
			this.mTextGrundwassertiefe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextGrundwassertiefe.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelVerlegetiefe
			// 
			resources.ApplyResources(this.mLabelVerlegetiefe, "mLabelVerlegetiefe");
			this.mLabelVerlegetiefe.Name = "mLabelVerlegetiefe";
			// 
			// mLabelFlaeche
			// 
			resources.ApplyResources(this.mLabelFlaeche, "mLabelFlaeche");
			this.mLabelFlaeche.Name = "mLabelFlaeche";
			// 
			// mLabelGrundwassertiefeUnit
			// 
			resources.ApplyResources(this.mLabelGrundwassertiefeUnit, "mLabelGrundwassertiefeUnit");
			this.mLabelGrundwassertiefeUnit.Name = "mLabelGrundwassertiefeUnit";
			// 
			// mLabelGrundwassertiefe
			// 
			resources.ApplyResources(this.mLabelGrundwassertiefe, "mLabelGrundwassertiefe");
			this.mLabelGrundwassertiefe.Name = "mLabelGrundwassertiefe";
			// 
			// mGroupErdreich
			// 
			resources.ApplyResources(this.mGroupErdreich, "mGroupErdreich");
			this.mGroupErdreich.Controls.Add(this.mCbBoden);
			this.mGroupErdreich.Controls.Add(this.mLabelBoden);
			this.mGroupErdreich.Controls.Add(this.mTextWasseranteil);
			this.mGroupErdreich.Controls.Add(this.mLabelWasseranteilUnit);
			this.mGroupErdreich.Controls.Add(this.mLabelWasseranteil);
			this.mGroupErdreich.Controls.Add(this.mTextLeitfaehigkeit);
			this.mGroupErdreich.Controls.Add(this.mLabelLeitfaehigkeitUnit);
			this.mGroupErdreich.Controls.Add(this.mLabelLeitfaehigkeit);
			this.mGroupErdreich.Controls.Add(this.mTextSpezKapazitaet);
			this.mGroupErdreich.Controls.Add(this.mLabelSpezKapazitaetUnit);
			this.mGroupErdreich.Controls.Add(this.mLabelSpezKapazitaet);
			this.mGroupErdreich.Name = "mGroupErdreich";
			// 
			// mCbBoden
			// 
			this.mCbBoden.FormattingEnabled = true;
			resources.ApplyResources(this.mCbBoden, "mCbBoden");
			this.mCbBoden.Name = "mCbBoden";
			this.mCbBoden.SelectionChangeCommitted += new System.EventHandler(this.mCbBoden_SelectionChanged);
			// 
			// mLabelBoden
			// 
			resources.ApplyResources(this.mLabelBoden, "mLabelBoden");
			this.mLabelBoden.Name = "mLabelBoden";
			// 
			// mTextWasseranteil
			// 
			resources.ApplyResources(this.mTextWasseranteil, "mTextWasseranteil");
			this.mTextWasseranteil.Name = "mTextWasseranteil";
			this.mTextWasseranteil.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextWasseranteil.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelWasseranteilUnit
			// 
			resources.ApplyResources(this.mLabelWasseranteilUnit, "mLabelWasseranteilUnit");
			this.mLabelWasseranteilUnit.Name = "mLabelWasseranteilUnit";
			// 
			// mLabelWasseranteil
			// 
			resources.ApplyResources(this.mLabelWasseranteil, "mLabelWasseranteil");
			this.mLabelWasseranteil.Name = "mLabelWasseranteil";
			// 
			// mTextLeitfaehigkeit
			// 
			resources.ApplyResources(this.mTextLeitfaehigkeit, "mTextLeitfaehigkeit");
			this.mTextLeitfaehigkeit.Name = "mTextLeitfaehigkeit";
			this.mTextLeitfaehigkeit.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextLeitfaehigkeit.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelLeitfaehigkeitUnit
			// 
			resources.ApplyResources(this.mLabelLeitfaehigkeitUnit, "mLabelLeitfaehigkeitUnit");
			this.mLabelLeitfaehigkeitUnit.Name = "mLabelLeitfaehigkeitUnit";
			// 
			// mLabelLeitfaehigkeit
			// 
			resources.ApplyResources(this.mLabelLeitfaehigkeit, "mLabelLeitfaehigkeit");
			this.mLabelLeitfaehigkeit.Name = "mLabelLeitfaehigkeit";
			// 
			// mTextSpezKapazitaet
			// 
			resources.ApplyResources(this.mTextSpezKapazitaet, "mTextSpezKapazitaet");
			this.mTextSpezKapazitaet.Name = "mTextSpezKapazitaet";
			this.mTextSpezKapazitaet.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextSpezKapazitaet.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelSpezKapazitaetUnit
			// 
			resources.ApplyResources(this.mLabelSpezKapazitaetUnit, "mLabelSpezKapazitaetUnit");
			this.mLabelSpezKapazitaetUnit.Name = "mLabelSpezKapazitaetUnit";
			// 
			// mLabelSpezKapazitaet
			// 
			resources.ApplyResources(this.mLabelSpezKapazitaet, "mLabelSpezKapazitaet");
			this.mLabelSpezKapazitaet.Name = "mLabelSpezKapazitaet";
			// 
			// mGroupErgebnis
			// 
			resources.ApplyResources(this.mGroupErgebnis, "mGroupErgebnis");
			this.mGroupErgebnis.Controls.Add(this.mLabelKaelteleistungValue);
			this.mGroupErgebnis.Controls.Add(this.mLabelKaelteleistung);
			this.mGroupErgebnis.Controls.Add(this.mLabelKaelteleistungUnit);
			this.mGroupErgebnis.Name = "mGroupErgebnis";
			// 
			// mLabelKaelteleistungValue
			// 
			resources.ApplyResources(this.mLabelKaelteleistungValue, "mLabelKaelteleistungValue");
			this.mLabelKaelteleistungValue.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabelKaelteleistungValue.Name = "mLabelKaelteleistungValue";
			// 
			// mLabelKaelteleistung
			// 
			resources.ApplyResources(this.mLabelKaelteleistung, "mLabelKaelteleistung");
			this.mLabelKaelteleistung.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabelKaelteleistung.Name = "mLabelKaelteleistung";
			// 
			// mLabelKaelteleistungUnit
			// 
			resources.ApplyResources(this.mLabelKaelteleistungUnit, "mLabelKaelteleistungUnit");
			this.mLabelKaelteleistungUnit.ForeColor = System.Drawing.SystemColors.ControlText;
			this.mLabelKaelteleistungUnit.Name = "mLabelKaelteleistungUnit";
			// 
			// mGroupSolepumpe
			// 
			resources.ApplyResources(this.mGroupSolepumpe, "mGroupSolepumpe");
			this.mGroupSolepumpe.Controls.Add(this.mTextGlykolanteil);
			this.mGroupSolepumpe.Controls.Add(this.mLabelGlykolanteilUnit);
			this.mGroupSolepumpe.Controls.Add(this.mLabelGlykolanteil);
			this.mGroupSolepumpe.Controls.Add(this.mTextVolumenstrom);
			this.mGroupSolepumpe.Controls.Add(this.mTextNennleistung);
			this.mGroupSolepumpe.Controls.Add(this.mLabelVolumenstromUnit);
			this.mGroupSolepumpe.Controls.Add(this.mLabelNennleistungUnit);
			this.mGroupSolepumpe.Controls.Add(this.mLabelVolumenstrom);
			this.mGroupSolepumpe.Controls.Add(this.mLabelNennleistung);
			this.mGroupSolepumpe.Name = "mGroupSolepumpe";
			// 
			// mTextGlykolanteil
			// 
			resources.ApplyResources(this.mTextGlykolanteil, "mTextGlykolanteil");
			this.mTextGlykolanteil.Name = "mTextGlykolanteil";
			this.mTextGlykolanteil.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextGlykolanteil.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelGlykolanteilUnit
			// 
			resources.ApplyResources(this.mLabelGlykolanteilUnit, "mLabelGlykolanteilUnit");
			this.mLabelGlykolanteilUnit.Name = "mLabelGlykolanteilUnit";
			// 
			// mLabelGlykolanteil
			// 
			resources.ApplyResources(this.mLabelGlykolanteil, "mLabelGlykolanteil");
			this.mLabelGlykolanteil.Name = "mLabelGlykolanteil";
			// 
			// mTextVolumenstrom
			// 
			resources.ApplyResources(this.mTextVolumenstrom, "mTextVolumenstrom");
			this.mTextVolumenstrom.Name = "mTextVolumenstrom";
			this.mTextVolumenstrom.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextVolumenstrom.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mTextNennleistung
			// 
			resources.ApplyResources(this.mTextNennleistung, "mTextNennleistung");
			this.mTextNennleistung.Name = "mTextNennleistung";
			this.mTextNennleistung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.mTextMenge_KeyUp);
			this.mTextNennleistung.Leave += new System.EventHandler(this.mTextMenge_Leave);
			// 
			// mLabelVolumenstromUnit
			// 
			resources.ApplyResources(this.mLabelVolumenstromUnit, "mLabelVolumenstromUnit");
			this.mLabelVolumenstromUnit.Name = "mLabelVolumenstromUnit";
			// 
			// mLabelNennleistungUnit
			// 
			resources.ApplyResources(this.mLabelNennleistungUnit, "mLabelNennleistungUnit");
			this.mLabelNennleistungUnit.Name = "mLabelNennleistungUnit";
			// 
			// mLabelVolumenstrom
			// 
			resources.ApplyResources(this.mLabelVolumenstrom, "mLabelVolumenstrom");
			this.mLabelVolumenstrom.Name = "mLabelVolumenstrom";
			// 
			// mLabelNennleistung
			// 
			resources.ApplyResources(this.mLabelNennleistung, "mLabelNennleistung");
			this.mLabelNennleistung.Name = "mLabelNennleistung";
			// 
			// ErdwaermekollektorPageView
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
			this.Controls.Add(this.mGroupSolepumpe);
			this.Controls.Add(this.mGroupErgebnis);
			this.Controls.Add(this.mGroupErdreich);
			this.Controls.Add(this.mGroupKollektor);
			this.Name = "ErdwaermekollektorPageView";
			this.Tag = "Application/3.24";
#pragma warning disable BG608
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.mGroupKollektor, 0);
			this.Controls.SetChildIndex(this.mGroupErdreich, 0);
			this.Controls.SetChildIndex(this.mGroupErgebnis, 0);
			this.Controls.SetChildIndex(this.mGroupSolepumpe, 0);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
#pragma warning restore BG608
			((System.ComponentModel.ISupportInitialize)(this.mGroupKollektor)).EndInit();
			this.mGroupKollektor.ResumeLayout(false);
			this.mGroupKollektor.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTextGrundwassertemperatur)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextVerlegetiefe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextFlaeche)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextGrundwassertiefe)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGroupErdreich)).EndInit();
			this.mGroupErdreich.ResumeLayout(false);
			this.mGroupErdreich.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTextWasseranteil)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextLeitfaehigkeit)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextSpezKapazitaet)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mGroupErgebnis)).EndInit();
			this.mGroupErgebnis.ResumeLayout(false);
			this.mGroupErgebnis.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mGroupSolepumpe)).EndInit();
			this.mGroupSolepumpe.ResumeLayout(false);
			this.mGroupSolepumpe.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.mTextGlykolanteil)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextVolumenstrom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mTextNennleistung)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
