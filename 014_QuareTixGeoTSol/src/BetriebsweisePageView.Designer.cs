using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
	partial class BetriebsweisePageView
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Vom Komponenten-Designer generierter Code
        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BetriebsweisePageView));
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			this.ugb_Waermequelle = new Infragistics.Win.Misc.UltraGroupBox();
			this.lb_UeberschriftWaermequelle_Britanniav4 = new System.Windows.Forms.Label();
			this.lb_Kesselrng = new System.Windows.Forms.Label();
			this.lbTempWp = new System.Windows.Forms.Label();
			this.lbTempWp_Unit = new System.Windows.Forms.Label();
			this.txtTempKesselEin = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtTempWpAus = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.pbHeizkurve = new System.Windows.Forms.PictureBox();
			this.rbZweitwaermequelle_Direktanschluss = new System.Windows.Forms.RadioButton();
			this.rbZweitwaermequelle_Bivalentanschluss = new System.Windows.Forms.RadioButton();
			this.rbZweitwaermequelle_nicht_vorhanden = new System.Windows.Forms.RadioButton();
			this.lb_Transparent3 = new System.Windows.Forms.Label();
			this.ugb_ZusatzHeizer = new Infragistics.Win.Misc.UltraGroupBox();
			this.lb_UeberschriftZusatzHeizer_Britanniav4 = new System.Windows.Forms.Label();
			this.lbLeistungZusatzHeizer = new System.Windows.Forms.Label();
			this.lbLeistungZusatzHeizer_Unit = new System.Windows.Forms.Label();
			this.txtLeistungZusatzheizer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.lbTempZusatzheizungEin = new System.Windows.Forms.Label();
			this.lbTempZusatzheizungEin_unit = new System.Windows.Forms.Label();
			this.lbTempWpMitAzh = new System.Windows.Forms.Label();
			this.txtTempZusatzheizungEin = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.txtTempWpAusMitHeizstab = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
			this.pbZusatzheizung = new System.Windows.Forms.PictureBox();
			this.rbZusatzheizung_nicht_vorhanden = new System.Windows.Forms.RadioButton();
			this.rbBivalentstufe_ohne_Waermequelle_ausschalten = new System.Windows.Forms.RadioButton();
			this.rbBivalentstufe_mit_Waermequelle_ausschalten = new System.Windows.Forms.RadioButton();
			this.rbFunktionsbeschreibung = new System.Windows.Forms.RadioButton();
			this.lb_Transparent2 = new System.Windows.Forms.Label();
			this.btnCalc = new Infragistics.Win.Misc.UltraButton();
			this.ugbMaxTemp = new Infragistics.Win.Misc.UltraGroupBox();
			this.pbHelp = new System.Windows.Forms.PictureBox();
			this.lbBivalenzpunkt_Wert = new System.Windows.Forms.Label();
			this.lbHeizlast_Wert = new System.Windows.Forms.Label();
			this.lbHeizlast_Unit_WertUnit = new System.Windows.Forms.Label();
			this.lbHeizlast_Unit_Wert = new System.Windows.Forms.Label();
			this.lb_Vorlauftemp_Wert = new System.Windows.Forms.Label();
			this.lbBivalenzpunkt = new System.Windows.Forms.Label();
			this.lbHeizlast = new System.Windows.Forms.Label();
			this.lbBivalenzpunkt_Wert_Unit = new System.Windows.Forms.Label();
			this.lbVorschlagBivalenzpunkt = new System.Windows.Forms.Label();
			this.lbNormaussentemp_Wert = new System.Windows.Forms.Label();
			this.lb_Vorlauftemp = new System.Windows.Forms.Label();
			this.lb_Normaussentemp = new System.Windows.Forms.Label();
			this.HeaderPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugb_Waermequelle)).BeginInit();
			this.ugb_Waermequelle.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTempKesselEin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempWpAus)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeizkurve)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugb_ZusatzHeizer)).BeginInit();
			this.ugb_ZusatzHeizer.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLeistungZusatzheizer)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempZusatzheizungEin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempWpAusMitHeizstab)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbZusatzheizung)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbMaxTemp)).BeginInit();
			this.ugbMaxTemp.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbHelp)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderPanel
			// 
			this.HeaderPanel.BackColor = System.Drawing.Color.White;
			resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
			this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
			// 
			// ugb_Waermequelle
			// 
			resources.ApplyResources(this.ugb_Waermequelle, "ugb_Waermequelle");
			this.ugb_Waermequelle.Controls.Add(this.lb_UeberschriftWaermequelle_Britanniav4);
			this.ugb_Waermequelle.Controls.Add(this.lb_Kesselrng);
			this.ugb_Waermequelle.Controls.Add(this.lbTempWp);
			this.ugb_Waermequelle.Controls.Add(this.lbTempWp_Unit);
			this.ugb_Waermequelle.Controls.Add(this.txtTempKesselEin);
			this.ugb_Waermequelle.Controls.Add(this.txtTempWpAus);
			this.ugb_Waermequelle.Controls.Add(this.pbHeizkurve);
			this.ugb_Waermequelle.Controls.Add(this.rbZweitwaermequelle_Direktanschluss);
			this.ugb_Waermequelle.Controls.Add(this.rbZweitwaermequelle_Bivalentanschluss);
			this.ugb_Waermequelle.Controls.Add(this.rbZweitwaermequelle_nicht_vorhanden);
			this.ugb_Waermequelle.Controls.Add(this.lb_Transparent3);
			this.ugb_Waermequelle.Name = "ugb_Waermequelle";
			// 
			// lb_UeberschriftWaermequelle_Britanniav4
			// 
			resources.ApplyResources(this.lb_UeberschriftWaermequelle_Britanniav4, "lb_UeberschriftWaermequelle_Britanniav4");
			this.lb_UeberschriftWaermequelle_Britanniav4.ForeColor = System.Drawing.Color.Black;
			this.lb_UeberschriftWaermequelle_Britanniav4.Name = "lb_UeberschriftWaermequelle_Britanniav4";
			// 
			// lb_Kesselrng
			// 
			resources.ApplyResources(this.lb_Kesselrng, "lb_Kesselrng");
			this.lb_Kesselrng.ForeColor = System.Drawing.Color.Black;
			this.lb_Kesselrng.Name = "lb_Kesselrng";
			// 
			// lbTempWp
			// 
			resources.ApplyResources(this.lbTempWp, "lbTempWp");
			this.lbTempWp.Name = "lbTempWp";
			// 
			// lbTempWp_Unit
			// 
			resources.ApplyResources(this.lbTempWp_Unit, "lbTempWp_Unit");
			this.lbTempWp_Unit.Name = "lbTempWp_Unit";
			// 
			// txtTempKesselEin
			// 
			resources.ApplyResources(appearance2, "appearance2");
			resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
			appearance2.ForceApplyResources = "";
			this.txtTempKesselEin.Appearance = appearance2;
			resources.ApplyResources(this.txtTempKesselEin, "txtTempKesselEin");
			this.txtTempKesselEin.Name = "txtTempKesselEin";
			this.txtTempKesselEin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Handle_KeyUp);
			this.txtTempKesselEin.Leave += new System.EventHandler(this.txt_Leave);
			// 
			// txtTempWpAus
			// 
			resources.ApplyResources(this.txtTempWpAus, "txtTempWpAus");
			this.txtTempWpAus.Name = "txtTempWpAus";
			this.txtTempWpAus.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Handle_KeyUp);
			this.txtTempWpAus.Leave += new System.EventHandler(this.txt_Leave);
			// 
			// pbHeizkurve
			// 
			this.pbHeizkurve.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbHeizkurve, "pbHeizkurve");
			this.pbHeizkurve.Name = "pbHeizkurve";
			this.pbHeizkurve.TabStop = false;
			this.pbHeizkurve.Click += new System.EventHandler(this.pbHelp_Click);
			// 
			// rbZweitwaermequelle_Direktanschluss
			// 
			resources.ApplyResources(this.rbZweitwaermequelle_Direktanschluss, "rbZweitwaermequelle_Direktanschluss");
			this.rbZweitwaermequelle_Direktanschluss.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbZweitwaermequelle_Direktanschluss.Name = "rbZweitwaermequelle_Direktanschluss";
			this.rbZweitwaermequelle_Direktanschluss.TabStop = true;
			this.rbZweitwaermequelle_Direktanschluss.UseVisualStyleBackColor = true;
			this.rbZweitwaermequelle_Direktanschluss.Click += new System.EventHandler(this.Handle_Click);
			// 
			// rbZweitwaermequelle_Bivalentanschluss
			// 
			resources.ApplyResources(this.rbZweitwaermequelle_Bivalentanschluss, "rbZweitwaermequelle_Bivalentanschluss");
			this.rbZweitwaermequelle_Bivalentanschluss.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbZweitwaermequelle_Bivalentanschluss.Name = "rbZweitwaermequelle_Bivalentanschluss";
			this.rbZweitwaermequelle_Bivalentanschluss.TabStop = true;
			this.rbZweitwaermequelle_Bivalentanschluss.UseVisualStyleBackColor = true;
			this.rbZweitwaermequelle_Bivalentanschluss.Click += new System.EventHandler(this.Handle_Click);
			// 
			// rbZweitwaermequelle_nicht_vorhanden
			// 
			resources.ApplyResources(this.rbZweitwaermequelle_nicht_vorhanden, "rbZweitwaermequelle_nicht_vorhanden");
			this.rbZweitwaermequelle_nicht_vorhanden.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbZweitwaermequelle_nicht_vorhanden.Name = "rbZweitwaermequelle_nicht_vorhanden";
			this.rbZweitwaermequelle_nicht_vorhanden.TabStop = true;
			this.rbZweitwaermequelle_nicht_vorhanden.UseVisualStyleBackColor = true;
			this.rbZweitwaermequelle_nicht_vorhanden.Click += new System.EventHandler(this.Handle_Click);
			// 
			// lb_Transparent3
			// 
			resources.ApplyResources(this.lb_Transparent3, "lb_Transparent3");
			this.lb_Transparent3.BackColor = System.Drawing.Color.Transparent;
			this.lb_Transparent3.Name = "lb_Transparent3";
			// 
			// ugb_ZusatzHeizer
			// 
			resources.ApplyResources(this.ugb_ZusatzHeizer, "ugb_ZusatzHeizer");
			this.ugb_ZusatzHeizer.Controls.Add(this.lb_UeberschriftZusatzHeizer_Britanniav4);
			this.ugb_ZusatzHeizer.Controls.Add(this.lbLeistungZusatzHeizer);
			this.ugb_ZusatzHeizer.Controls.Add(this.lbLeistungZusatzHeizer_Unit);
			this.ugb_ZusatzHeizer.Controls.Add(this.txtLeistungZusatzheizer);
			this.ugb_ZusatzHeizer.Controls.Add(this.lbTempZusatzheizungEin);
			this.ugb_ZusatzHeizer.Controls.Add(this.lbTempZusatzheizungEin_unit);
			this.ugb_ZusatzHeizer.Controls.Add(this.lbTempWpMitAzh);
			this.ugb_ZusatzHeizer.Controls.Add(this.txtTempZusatzheizungEin);
			this.ugb_ZusatzHeizer.Controls.Add(this.txtTempWpAusMitHeizstab);
			this.ugb_ZusatzHeizer.Controls.Add(this.pbZusatzheizung);
			this.ugb_ZusatzHeizer.Controls.Add(this.rbZusatzheizung_nicht_vorhanden);
			this.ugb_ZusatzHeizer.Controls.Add(this.rbBivalentstufe_ohne_Waermequelle_ausschalten);
			this.ugb_ZusatzHeizer.Controls.Add(this.rbBivalentstufe_mit_Waermequelle_ausschalten);
			this.ugb_ZusatzHeizer.Controls.Add(this.rbFunktionsbeschreibung);
			this.ugb_ZusatzHeizer.Controls.Add(this.lb_Transparent2);
			this.ugb_ZusatzHeizer.Name = "ugb_ZusatzHeizer";
			// 
			// lb_UeberschriftZusatzHeizer_Britanniav4
			// 
			resources.ApplyResources(this.lb_UeberschriftZusatzHeizer_Britanniav4, "lb_UeberschriftZusatzHeizer_Britanniav4");
			this.lb_UeberschriftZusatzHeizer_Britanniav4.ForeColor = System.Drawing.Color.Black;
			this.lb_UeberschriftZusatzHeizer_Britanniav4.Name = "lb_UeberschriftZusatzHeizer_Britanniav4";
			// 
			// lbLeistungZusatzHeizer
			// 
			resources.ApplyResources(this.lbLeistungZusatzHeizer, "lbLeistungZusatzHeizer");
			this.lbLeistungZusatzHeizer.ForeColor = System.Drawing.Color.Black;
			this.lbLeistungZusatzHeizer.Name = "lbLeistungZusatzHeizer";
			// 
			// lbLeistungZusatzHeizer_Unit
			// 
			resources.ApplyResources(this.lbLeistungZusatzHeizer_Unit, "lbLeistungZusatzHeizer_Unit");
			this.lbLeistungZusatzHeizer_Unit.Name = "lbLeistungZusatzHeizer_Unit";
			// 
			// txtLeistungZusatzheizer
			// 
			resources.ApplyResources(this.txtLeistungZusatzheizer, "txtLeistungZusatzheizer");
			this.txtLeistungZusatzheizer.Name = "txtLeistungZusatzheizer";
			this.txtLeistungZusatzheizer.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Handle_KeyUp);
			this.txtLeistungZusatzheizer.Leave += new System.EventHandler(this.txt_Leave);
			// 
			// lbTempZusatzheizungEin
			// 
			resources.ApplyResources(this.lbTempZusatzheizungEin, "lbTempZusatzheizungEin");
			this.lbTempZusatzheizungEin.ForeColor = System.Drawing.Color.Black;
			this.lbTempZusatzheizungEin.Name = "lbTempZusatzheizungEin";
			// 
			// lbTempZusatzheizungEin_unit
			// 
			resources.ApplyResources(this.lbTempZusatzheizungEin_unit, "lbTempZusatzheizungEin_unit");
			this.lbTempZusatzheizungEin_unit.Name = "lbTempZusatzheizungEin_unit";
			// 
			// lbTempWpMitAzh
			// 
			resources.ApplyResources(this.lbTempWpMitAzh, "lbTempWpMitAzh");
			this.lbTempWpMitAzh.Name = "lbTempWpMitAzh";
			// 
			// txtTempZusatzheizungEin
			// 
			resources.ApplyResources(this.txtTempZusatzheizungEin, "txtTempZusatzheizungEin");
			this.txtTempZusatzheizungEin.Name = "txtTempZusatzheizungEin";
			this.txtTempZusatzheizungEin.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Handle_KeyUp);
			this.txtTempZusatzheizungEin.Leave += new System.EventHandler(this.txt_Leave);
			// 
			// txtTempWpAusMitHeizstab
			// 
			resources.ApplyResources(this.txtTempWpAusMitHeizstab, "txtTempWpAusMitHeizstab");
			this.txtTempWpAusMitHeizstab.Name = "txtTempWpAusMitHeizstab";
			this.txtTempWpAusMitHeizstab.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Handle_KeyUp);
			this.txtTempWpAusMitHeizstab.Leave += new System.EventHandler(this.txt_Leave);
			// 
			// pbZusatzheizung
			// 
			this.pbZusatzheizung.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbZusatzheizung, "pbZusatzheizung");
			this.pbZusatzheizung.Name = "pbZusatzheizung";
			this.pbZusatzheizung.TabStop = false;
			this.pbZusatzheizung.Click += new System.EventHandler(this.pbHelp_Click);
			// 
			// rbZusatzheizung_nicht_vorhanden
			// 
			resources.ApplyResources(this.rbZusatzheizung_nicht_vorhanden, "rbZusatzheizung_nicht_vorhanden");
			this.rbZusatzheizung_nicht_vorhanden.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbZusatzheizung_nicht_vorhanden.Name = "rbZusatzheizung_nicht_vorhanden";
			this.rbZusatzheizung_nicht_vorhanden.TabStop = true;
			this.rbZusatzheizung_nicht_vorhanden.UseVisualStyleBackColor = true;
			this.rbZusatzheizung_nicht_vorhanden.Click += new System.EventHandler(this.Handle_Click);
			// 
			// rbBivalentstufe_ohne_Waermequelle_ausschalten
			// 
			resources.ApplyResources(this.rbBivalentstufe_ohne_Waermequelle_ausschalten, "rbBivalentstufe_ohne_Waermequelle_ausschalten");
			this.rbBivalentstufe_ohne_Waermequelle_ausschalten.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbBivalentstufe_ohne_Waermequelle_ausschalten.Name = "rbBivalentstufe_ohne_Waermequelle_ausschalten";
			this.rbBivalentstufe_ohne_Waermequelle_ausschalten.TabStop = true;
			this.rbBivalentstufe_ohne_Waermequelle_ausschalten.UseVisualStyleBackColor = true;
			this.rbBivalentstufe_ohne_Waermequelle_ausschalten.Click += new System.EventHandler(this.Handle_Click);
			// 
			// rbBivalentstufe_mit_Waermequelle_ausschalten
			// 
			resources.ApplyResources(this.rbBivalentstufe_mit_Waermequelle_ausschalten, "rbBivalentstufe_mit_Waermequelle_ausschalten");
			this.rbBivalentstufe_mit_Waermequelle_ausschalten.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbBivalentstufe_mit_Waermequelle_ausschalten.Name = "rbBivalentstufe_mit_Waermequelle_ausschalten";
			this.rbBivalentstufe_mit_Waermequelle_ausschalten.TabStop = true;
			this.rbBivalentstufe_mit_Waermequelle_ausschalten.UseVisualStyleBackColor = true;
			this.rbBivalentstufe_mit_Waermequelle_ausschalten.Click += new System.EventHandler(this.Handle_Click);
			// 
			// rbFunktionsbeschreibung
			// 
			resources.ApplyResources(this.rbFunktionsbeschreibung, "rbFunktionsbeschreibung");
			this.rbFunktionsbeschreibung.Cursor = System.Windows.Forms.Cursors.Hand;
			this.rbFunktionsbeschreibung.Name = "rbFunktionsbeschreibung";
			this.rbFunktionsbeschreibung.TabStop = true;
			this.rbFunktionsbeschreibung.UseVisualStyleBackColor = true;
			this.rbFunktionsbeschreibung.Click += new System.EventHandler(this.Handle_Click);
			// 
			// lb_Transparent2
			// 
			resources.ApplyResources(this.lb_Transparent2, "lb_Transparent2");
			this.lb_Transparent2.BackColor = System.Drawing.Color.Transparent;
			this.lb_Transparent2.Name = "lb_Transparent2";
			// 
			// btnCalc
			// 
			resources.ApplyResources(this.btnCalc, "btnCalc");
			this.btnCalc.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
			this.btnCalc.Name = "btnCalc";
			this.btnCalc.Click += new System.EventHandler(this.btnCalc_Click);
			// 
			// ugbMaxTemp
			// 
			resources.ApplyResources(this.ugbMaxTemp, "ugbMaxTemp");
			this.ugbMaxTemp.Controls.Add(this.pbHelp);
			this.ugbMaxTemp.Controls.Add(this.lbBivalenzpunkt_Wert);
			this.ugbMaxTemp.Controls.Add(this.lbHeizlast_Wert);
			this.ugbMaxTemp.Controls.Add(this.lbHeizlast_Unit_WertUnit);
			this.ugbMaxTemp.Controls.Add(this.lbHeizlast_Unit_Wert);
			this.ugbMaxTemp.Controls.Add(this.lb_Vorlauftemp_Wert);
			this.ugbMaxTemp.Controls.Add(this.lbBivalenzpunkt);
			this.ugbMaxTemp.Controls.Add(this.lbHeizlast);
			this.ugbMaxTemp.Controls.Add(this.lbBivalenzpunkt_Wert_Unit);
			this.ugbMaxTemp.Controls.Add(this.lbVorschlagBivalenzpunkt);
			this.ugbMaxTemp.Controls.Add(this.lbNormaussentemp_Wert);
			this.ugbMaxTemp.Controls.Add(this.lb_Vorlauftemp);
			this.ugbMaxTemp.Controls.Add(this.lb_Normaussentemp);
			this.ugbMaxTemp.Name = "ugbMaxTemp";
			// 
			// pbHelp
			// 
			this.pbHelp.Cursor = System.Windows.Forms.Cursors.Hand;
			resources.ApplyResources(this.pbHelp, "pbHelp");
			this.pbHelp.Name = "pbHelp";
			this.pbHelp.TabStop = false;
			this.pbHelp.Click += new System.EventHandler(this.pbHelp_Bivalenzband_Click);
			// 
			// lbBivalenzpunkt_Wert
			// 
			resources.ApplyResources(this.lbBivalenzpunkt_Wert, "lbBivalenzpunkt_Wert");
			this.lbBivalenzpunkt_Wert.Name = "lbBivalenzpunkt_Wert";
			// 
			// lbHeizlast_Wert
			// 
			resources.ApplyResources(this.lbHeizlast_Wert, "lbHeizlast_Wert");
			this.lbHeizlast_Wert.Name = "lbHeizlast_Wert";
			// 
			// lbHeizlast_Unit_WertUnit
			// 
			resources.ApplyResources(this.lbHeizlast_Unit_WertUnit, "lbHeizlast_Unit_WertUnit");
			this.lbHeizlast_Unit_WertUnit.Name = "lbHeizlast_Unit_WertUnit";
			// 
			// lbHeizlast_Unit_Wert
			// 
			resources.ApplyResources(this.lbHeizlast_Unit_Wert, "lbHeizlast_Unit_Wert");
			this.lbHeizlast_Unit_Wert.ForeColor = System.Drawing.Color.Black;
			this.lbHeizlast_Unit_Wert.Name = "lbHeizlast_Unit_Wert";
			// 
			// lb_Vorlauftemp_Wert
			// 
			resources.ApplyResources(this.lb_Vorlauftemp_Wert, "lb_Vorlauftemp_Wert");
			this.lb_Vorlauftemp_Wert.Name = "lb_Vorlauftemp_Wert";
			// 
			// lbBivalenzpunkt
			// 
			resources.ApplyResources(this.lbBivalenzpunkt, "lbBivalenzpunkt");
			this.lbBivalenzpunkt.Name = "lbBivalenzpunkt";
			// 
			// lbHeizlast
			// 
			resources.ApplyResources(this.lbHeizlast, "lbHeizlast");
			this.lbHeizlast.Name = "lbHeizlast";
			// 
			// lbBivalenzpunkt_Wert_Unit
			// 
			resources.ApplyResources(this.lbBivalenzpunkt_Wert_Unit, "lbBivalenzpunkt_Wert_Unit");
			this.lbBivalenzpunkt_Wert_Unit.Name = "lbBivalenzpunkt_Wert_Unit";
			// 
			// lbVorschlagBivalenzpunkt
			// 
			resources.ApplyResources(this.lbVorschlagBivalenzpunkt, "lbVorschlagBivalenzpunkt");
			this.lbVorschlagBivalenzpunkt.ForeColor = System.Drawing.Color.Black;
			this.lbVorschlagBivalenzpunkt.Name = "lbVorschlagBivalenzpunkt";
			// 
			// lbNormaussentemp_Wert
			// 
			resources.ApplyResources(this.lbNormaussentemp_Wert, "lbNormaussentemp_Wert");
			this.lbNormaussentemp_Wert.ForeColor = System.Drawing.Color.Black;
			this.lbNormaussentemp_Wert.Name = "lbNormaussentemp_Wert";
			// 
			// lb_Vorlauftemp
			// 
			resources.ApplyResources(this.lb_Vorlauftemp, "lb_Vorlauftemp");
			this.lb_Vorlauftemp.Name = "lb_Vorlauftemp";
			// 
			// lb_Normaussentemp
			// 
			resources.ApplyResources(this.lb_Normaussentemp, "lb_Normaussentemp");
			this.lb_Normaussentemp.ForeColor = System.Drawing.Color.Black;
			this.lb_Normaussentemp.Name = "lb_Normaussentemp";
			// 
			// BetriebsweisePageView
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.ugbMaxTemp);
			this.Controls.Add(this.btnCalc);
			this.Controls.Add(this.ugb_Waermequelle);
			this.Controls.Add(this.ugb_ZusatzHeizer);
			this.Name = "BetriebsweisePageView";
			this.Tag = "OnlyWP";
			this.Controls.SetChildIndex(this.HeaderPanel, 0);
			this.Controls.SetChildIndex(this.ugb_ZusatzHeizer, 0);
			this.Controls.SetChildIndex(this.ugb_Waermequelle, 0);
			this.Controls.SetChildIndex(this.btnCalc, 0);
			this.Controls.SetChildIndex(this.ugbMaxTemp, 0);
			this.HeaderPanel.ResumeLayout(false);
			this.HeaderPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ugb_Waermequelle)).EndInit();
			this.ugb_Waermequelle.ResumeLayout(false);
			this.ugb_Waermequelle.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtTempKesselEin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempWpAus)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbHeizkurve)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugb_ZusatzHeizer)).EndInit();
			this.ugb_ZusatzHeizer.ResumeLayout(false);
			this.ugb_ZusatzHeizer.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtLeistungZusatzheizer)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempZusatzheizungEin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.txtTempWpAusMitHeizstab)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbZusatzheizung)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ugbMaxTemp)).EndInit();
			this.ugbMaxTemp.ResumeLayout(false);
			this.ugbMaxTemp.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pbHelp)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

        private Infragistics.Win.Misc.UltraGroupBox ugb_Waermequelle;
		private Label lb_Kesselrng;
		private Label lbTempWp;
		private Label lbTempWp_Unit;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTempKesselEin;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTempWpAus;
		private PictureBox pbHeizkurve;
		private RadioButton rbZweitwaermequelle_Direktanschluss;
		private RadioButton rbZweitwaermequelle_Bivalentanschluss;
		private RadioButton rbZweitwaermequelle_nicht_vorhanden;
		private Infragistics.Win.Misc.UltraGroupBox ugb_ZusatzHeizer;
		private Label lbLeistungZusatzHeizer;
		private Label lbLeistungZusatzHeizer_Unit;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtLeistungZusatzheizer;
		private Label lbTempZusatzheizungEin;
		private Label lbTempZusatzheizungEin_unit;
		private Label lbTempWpMitAzh;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTempZusatzheizungEin;
		private Infragistics.Win.UltraWinEditors.UltraTextEditor txtTempWpAusMitHeizstab;
		private PictureBox pbZusatzheizung;
		private RadioButton rbZusatzheizung_nicht_vorhanden;
		private RadioButton rbBivalentstufe_ohne_Waermequelle_ausschalten;
		private RadioButton rbBivalentstufe_mit_Waermequelle_ausschalten;
		private RadioButton rbFunktionsbeschreibung;
		private Label lb_Transparent2;
		private Infragistics.Win.Misc.UltraButton btnCalc;
		private Infragistics.Win.Misc.UltraGroupBox ugbMaxTemp;
		private Label lb_Vorlauftemp_Wert;
		private Label lbBivalenzpunkt;
		private Label lbHeizlast;
		private Label lbBivalenzpunkt_Wert_Unit;
		private Label lbVorschlagBivalenzpunkt;
		private Label lbNormaussentemp_Wert;
		private Label lb_Vorlauftemp;
		private Label lb_Normaussentemp;
		private Label lb_Transparent3;
		private Label lbHeizlast_Wert;
		private Label lbHeizlast_Unit_WertUnit;
		private Label lbHeizlast_Unit_Wert;
        private Label lbBivalenzpunkt_Wert;
        private PictureBox pbHelp;
        private Label lb_UeberschriftWaermequelle_Britanniav4;
        private Label lb_UeberschriftZusatzHeizer_Britanniav4;
    }
}
