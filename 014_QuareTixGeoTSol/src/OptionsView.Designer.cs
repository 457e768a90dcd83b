using System.Drawing;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen.Properties;
using Infragistics.Win.Misc;

namespace QuareTix.GeoTSol
{
  partial class OptionsView
  {
    private System.ComponentModel.IContainer components = null;

    #region Vom Windows Form-Designer generierter Code

    //--------------------------------------------------------------------------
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

    //--------------------------------------------------------------------------
    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung -
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OptionsView));
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance34 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance13 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance39 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance45 = new Infragistics.Win.Appearance();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
      Infragistics.Win.UltraWinTabControl.UltraTab ultraTab8 = new Infragistics.Win.UltraWinTabControl.UltraTab();

      this.m_pageBenutzereinstellungen = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.m_txtEmail = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_txtTelefax = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_txtTelefon = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_txtAdresse = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_lblLabel2 = new System.Windows.Forms.Label();
      this.m_lblLabel1 = new System.Windows.Forms.Label();
      this.m_lblLabel6 = new System.Windows.Forms.Label();
      this.m_lblLabel5 = new System.Windows.Forms.Label();
      this.m_lblLabel4 = new System.Windows.Forms.Label();
      this.m_lblLabel3 = new System.Windows.Forms.Label();
      this.m_txtBearbeiter = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_txtUnternehmen = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.m_lblLabel7 = new System.Windows.Forms.Label();
      this.m_tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
      this.m_btnEntferne = new Infragistics.Win.Misc.UltraButton();
      this.m_btnLaden = new Infragistics.Win.Misc.UltraButton();
      this.m_picFirmenlogo = new System.Windows.Forms.PictureBox();
      this.m_pageInternetUpdate = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_chkUpdateTool = new Infragistics.Win.UltraWinEditors.UltraCheckEditor();
      this.m_btnSuchen = new Infragistics.Win.Misc.UltraButton();
      this.m_pageVerzeichnisse = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
      this.m_btnBerichtverzeichnisAendern = new Infragistics.Win.Misc.UltraButton();
      this.m_btnProjektverzeichnisAendern = new Infragistics.Win.Misc.UltraButton();
      this.m_lblVerzeichnisBerichte = new Infragistics.Win.Misc.UltraLabel();
      this.m_lblLabel8 = new System.Windows.Forms.Label();
      this.m_lblLabel9 = new System.Windows.Forms.Label();
      this.m_lblVerzeichnisProjekte = new Infragistics.Win.Misc.UltraLabel();
      this.m_pageTracking = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
      this.m_tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
      this.m_cbEnableTracking = new System.Windows.Forms.CheckBox();
      this.m_Tracking_Erklaerung = new System.Windows.Forms.LinkLabel();
      this.m_cb_DisableMsgBox = new System.Windows.Forms.CheckBox();
      this.m_TrackingErklaerung = new Infragistics.Win.Misc.UltraLabel();
      this.m_TrackingCaption = new System.Windows.Forms.Label();
      this.m_tabControl = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
      this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
      this.m_tableLayoutPanel8 = new System.Windows.Forms.TableLayoutPanel();
      this.m_btnHilfe = new Infragistics.Win.Misc.UltraButton();
      this.m_btnZusatz = new Infragistics.Win.Misc.UltraButton();
      this.m_tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
      this.m_btnZurueck = new Infragistics.Win.Misc.UltraButton();
      this.m_btnAbbrechen = new Infragistics.Win.Misc.UltraButton();
      this.m_btnOk = new Infragistics.Win.Misc.UltraButton();

      this.m_pageBenutzereinstellungen.SuspendLayout();
      this.m_tableLayoutPanel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtEmail)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtTelefax)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtTelefon)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtAdresse)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtBearbeiter)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtUnternehmen)).BeginInit();
      this.m_tableLayoutPanel2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_picFirmenlogo)).BeginInit();
      this.m_pageInternetUpdate.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_chkUpdateTool)).BeginInit();
      this.m_pageVerzeichnisse.SuspendLayout();
      this.m_tableLayoutPanel3.SuspendLayout();
      this.m_pageTracking.SuspendLayout();
      this.m_tableLayoutPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).BeginInit();
      this.m_tabControl.SuspendLayout();
      this.m_tableLayoutPanel8.SuspendLayout();
      this.m_tableLayoutPanel7.SuspendLayout();
      this.SuspendLayout();

      resources.ApplyResources(this.m_pageBenutzereinstellungen, "m_pageBenutzereinstellungen");
      this.m_pageBenutzereinstellungen.Controls.Add(this.m_tableLayoutPanel1);
      this.m_pageBenutzereinstellungen.Name = "m_pageBenutzereinstellungen";
      resources.ApplyResources(this.m_tableLayoutPanel1, "m_tableLayoutPanel1");
      this.m_tableLayoutPanel1.Controls.Add(this.m_txtEmail, 1, 5);
      this.m_tableLayoutPanel1.Controls.Add(this.m_txtTelefax, 1, 4);
      this.m_tableLayoutPanel1.Controls.Add(this.m_txtTelefon, 1, 3);
      this.m_tableLayoutPanel1.Controls.Add(this.m_txtAdresse, 1, 2);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel2, 0, 0);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel1, 0, 1);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel6, 0, 2);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel5, 0, 3);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel4, 0, 4);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel3, 0, 5);
      this.m_tableLayoutPanel1.Controls.Add(this.m_txtBearbeiter, 1, 0);
      this.m_tableLayoutPanel1.Controls.Add(this.m_txtUnternehmen, 1, 1);
      this.m_tableLayoutPanel1.Controls.Add(this.m_lblLabel7, 0, 6);
      this.m_tableLayoutPanel1.Controls.Add(this.m_tableLayoutPanel2, 1, 7);
      this.m_tableLayoutPanel1.Controls.Add(this.m_picFirmenlogo, 1, 6);
      this.m_tableLayoutPanel1.Name = "m_tableLayoutPanel1";
      resources.ApplyResources(this.m_txtEmail, "m_txtEmail");
      this.m_txtEmail.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.m_txtEmail.Name = "m_txtEmail";
      resources.ApplyResources(this.m_txtTelefax, "m_txtTelefax");
      this.m_txtTelefax.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.m_txtTelefax.Name = "m_txtTelefax";
      resources.ApplyResources(this.m_txtTelefon, "m_txtTelefon");
      this.m_txtTelefon.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.m_txtTelefon.Name = "m_txtTelefon";
      resources.ApplyResources(this.m_txtAdresse, "m_txtAdresse");
      this.m_txtAdresse.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.m_txtAdresse.Name = "m_txtAdresse";
      resources.ApplyResources(this.m_lblLabel2, "m_lblLabel2");
      this.m_lblLabel2.Name = "m_lblLabel2";
      resources.ApplyResources(this.m_lblLabel1, "m_lblLabel1");
      this.m_lblLabel1.Name = "m_lblLabel1";
      resources.ApplyResources(this.m_lblLabel6, "m_lblLabel6");
      this.m_lblLabel6.Name = "m_lblLabel6";
      resources.ApplyResources(this.m_lblLabel5, "m_lblLabel5");
      this.m_lblLabel5.Name = "m_lblLabel5";
      resources.ApplyResources(this.m_lblLabel4, "m_lblLabel4");
      this.m_lblLabel4.Name = "m_lblLabel4";
      resources.ApplyResources(this.m_lblLabel3, "m_lblLabel3");
      this.m_lblLabel3.Name = "m_lblLabel3";
      resources.ApplyResources(this.m_txtBearbeiter, "m_txtBearbeiter");
      this.m_txtBearbeiter.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.m_txtBearbeiter.Name = "m_txtBearbeiter";
      resources.ApplyResources(this.m_txtUnternehmen, "m_txtUnternehmen");
      this.m_txtUnternehmen.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
      this.m_txtUnternehmen.Name = "m_txtUnternehmen";
      resources.ApplyResources(this.m_lblLabel7, "m_lblLabel7");
      this.m_lblLabel7.Name = "m_lblLabel7";
      resources.ApplyResources(this.m_tableLayoutPanel2, "m_tableLayoutPanel2");
      this.m_tableLayoutPanel2.Controls.Add(this.m_btnEntferne, 3, 0);
      this.m_tableLayoutPanel2.Controls.Add(this.m_btnLaden, 1, 0);
      this.m_tableLayoutPanel2.Name = "m_tableLayoutPanel2";
      appearance16.Image = ((object)(resources.GetObject("resource.Image")));
      resources.ApplyResources(appearance16, "appearance1");
      resources.ApplyResources(appearance16.FontData, "appearance1.FontData");
      appearance16.ForceApplyResources = ("FontData");
      this.m_btnEntferne.Appearance = appearance16;
      this.m_btnEntferne.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnEntferne, "m_btnEntferne");
      this.m_btnEntferne.Name = "m_btnEntferne";
      this.m_btnEntferne.Click += new System.EventHandler(this.OnFirmenlogoEntfernen);
      appearance34.Image = ((object)(resources.GetObject("resource.Image1")));
      resources.ApplyResources(appearance34, "appearance2");
      resources.ApplyResources(appearance34.FontData, "appearance2.FontData");
      appearance34.ForceApplyResources = ("FontData");
      this.m_btnLaden.Appearance = appearance34;
      this.m_btnLaden.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnLaden, "m_btnLaden");
      this.m_btnLaden.Name = "m_btnLaden";
      this.m_btnLaden.Click += new System.EventHandler(this.OnFirmenlogoLaden);
      resources.ApplyResources(this.m_picFirmenlogo, "m_picFirmenlogo");
      this.m_picFirmenlogo.Name = "m_picFirmenlogo";
      this.m_picFirmenlogo.TabStop = false;

      resources.ApplyResources(this.m_pageInternetUpdate, "m_pageInternetUpdate");
      this.m_pageInternetUpdate.Controls.Add(this.m_chkUpdateTool);
      this.m_pageInternetUpdate.Controls.Add(this.m_btnSuchen);
      this.m_pageInternetUpdate.Name = "m_pageInternetUpdate";
      resources.ApplyResources(this.m_chkUpdateTool, "m_chkUpdateTool");
      this.m_chkUpdateTool.Name = "m_chkUpdateTool";
      this.m_btnSuchen.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnSuchen, "m_btnSuchen");
      this.m_btnSuchen.Name = "m_btnSuchen";
      this.m_btnSuchen.Click += new System.EventHandler(this.OnSuchen);

      resources.ApplyResources(this.m_pageVerzeichnisse, "m_pageVerzeichnisse");
      this.m_pageVerzeichnisse.Controls.Add(this.m_tableLayoutPanel3);
      this.m_pageVerzeichnisse.Name = "m_pageVerzeichnisse";
      resources.ApplyResources(this.m_tableLayoutPanel3, "m_tableLayoutPanel3");
      this.m_tableLayoutPanel3.BackColor = Color.FromArgb(255, 255, 192);
      this.m_tableLayoutPanel3.Controls.Add(this.m_btnBerichtverzeichnisAendern, 2, 1);
      this.m_tableLayoutPanel3.Controls.Add(this.m_btnProjektverzeichnisAendern, 2, 0);
      this.m_tableLayoutPanel3.Controls.Add(this.m_lblVerzeichnisBerichte, 1, 1);
      this.m_tableLayoutPanel3.Controls.Add(this.m_lblLabel8, 0, 0);
      this.m_tableLayoutPanel3.Controls.Add(this.m_lblLabel9, 0, 1);
      this.m_tableLayoutPanel3.Controls.Add(this.m_lblVerzeichnisProjekte, 1, 0);
      this.m_tableLayoutPanel3.Name = "m_tableLayoutPanel3";

      appearance13.Image = ((object)(resources.GetObject("resource.Image2")));
      resources.ApplyResources(appearance13, "appearance3");
      appearance13.ForceApplyResources = ("");
      this.m_btnBerichtverzeichnisAendern.Appearance = appearance13;
      this.m_btnBerichtverzeichnisAendern.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnBerichtverzeichnisAendern, "m_btnBerichtverzeichnisAendern");
      this.m_btnBerichtverzeichnisAendern.Name = "m_btnBerichtverzeichnisAendern";
      this.m_btnBerichtverzeichnisAendern.Click += new System.EventHandler(this.OnBerichtverzeichnis);
      appearance39.Image = ((object)(resources.GetObject("resource.Image3")));
      resources.ApplyResources(appearance39, "appearance4");
      appearance39.ForceApplyResources = ("");
      this.m_btnProjektverzeichnisAendern.Appearance = appearance39;
      this.m_btnProjektverzeichnisAendern.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnProjektverzeichnisAendern, "m_btnProjektverzeichnisAendern");
      this.m_btnProjektverzeichnisAendern.Name = "m_btnProjektverzeichnisAendern";
      this.m_btnProjektverzeichnisAendern.Click += new System.EventHandler(this.OnProjektverzeichnis);
      resources.ApplyResources(this.m_lblVerzeichnisBerichte, "m_lblVerzeichnisBerichte");
      this.m_lblVerzeichnisBerichte.Name = "m_lblVerzeichnisBerichte";
      this.m_lblVerzeichnisBerichte.WrapText = false;
      resources.ApplyResources(this.m_lblLabel8, "m_lblLabel8");
      this.m_lblLabel8.Name = "m_lblLabel8";
      resources.ApplyResources(this.m_lblLabel9, "m_lblLabel9");
      this.m_lblLabel9.Name = "m_lblLabel9";
      resources.ApplyResources(this.m_lblVerzeichnisProjekte, "m_lblVerzeichnisProjekte");
      this.m_lblVerzeichnisProjekte.Name = "m_lblVerzeichnisProjekte";
      this.m_lblVerzeichnisProjekte.WrapText = false;

      this.m_pageTracking.Controls.Add(this.m_tableLayoutPanel4);
      this.m_pageTracking.Controls.Add(this.m_TrackingCaption);
      resources.ApplyResources(this.m_pageTracking, "m_pageTracking");
      this.m_pageTracking.Name = "m_pageTracking";
      resources.ApplyResources(this.m_tableLayoutPanel4, "m_tableLayoutPanel4");
      this.m_tableLayoutPanel4.Controls.Add(this.m_cbEnableTracking, 0, 0);
      this.m_tableLayoutPanel4.Controls.Add(this.m_Tracking_Erklaerung, 0, 2);
      this.m_tableLayoutPanel4.Controls.Add(this.m_cb_DisableMsgBox, 0, 1);
      this.m_tableLayoutPanel4.Controls.Add(this.m_TrackingErklaerung, 0, 3);
      this.m_tableLayoutPanel4.Name = "m_tableLayoutPanel4";
      resources.ApplyResources(this.m_cbEnableTracking, "m_cbEnableTracking");
      this.m_cbEnableTracking.Name = "m_cbEnableTracking";
      this.m_cbEnableTracking.UseVisualStyleBackColor = true;
      resources.ApplyResources(this.m_Tracking_Erklaerung, "m_Tracking_Erklaerung");
      this.m_Tracking_Erklaerung.Name = "m_Tracking_Erklaerung";
      this.m_Tracking_Erklaerung.TabStop = true;
      this.m_Tracking_Erklaerung.Tag = "";
      this.m_Tracking_Erklaerung.UseCompatibleTextRendering = true;
      this.m_Tracking_Erklaerung.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OnOpenDatenschutz);
      resources.ApplyResources(this.m_cb_DisableMsgBox, "m_cb_DisableMsgBox");
      this.m_cb_DisableMsgBox.Name = "m_cb_DisableMsgBox";
      this.m_cb_DisableMsgBox.UseVisualStyleBackColor = true;
      resources.ApplyResources(this.m_TrackingErklaerung, "m_TrackingErklaerung");
      appearance45.BackColor = Color.White;
      appearance45.ForeColor = Color.Black;
      resources.ApplyResources(appearance45.FontData, "appearance5.FontData");
      resources.ApplyResources(appearance45, "appearance5");
      appearance45.ForceApplyResources = ("FontData");
      this.m_TrackingErklaerung.Appearance = appearance45;
      this.m_TrackingErklaerung.Name = "m_TrackingErklaerung";


      resources.ApplyResources(this.m_TrackingCaption, "m_TrackingCaption");
      this.m_TrackingCaption.Name = "m_TrackingCaption";
      resources.ApplyResources(this.m_tabControl, "m_tabControl");
      this.m_tabControl.Controls.Add(this.ultraTabSharedControlsPage3);
      this.m_tabControl.Controls.Add(this.m_pageBenutzereinstellungen);
      this.m_tabControl.Controls.Add(this.m_pageInternetUpdate);
      this.m_tabControl.Controls.Add(this.m_pageVerzeichnisse);
      this.m_tabControl.Controls.Add(this.m_pageTracking);
      this.m_tabControl.MinTabWidth = 120;
      this.m_tabControl.Name = "m_tabControl";
      this.m_tabControl.SharedControlsPage = this.ultraTabSharedControlsPage3;
      this.m_tabControl.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.VisualStudio2005Button;
      ultraTab5.TabPage = this.m_pageBenutzereinstellungen;
      resources.ApplyResources(ultraTab5, "ultraTab1");
      ultraTab5.ForceApplyResources = ("");
      ultraTab6.TabPage = this.m_pageInternetUpdate;
      resources.ApplyResources(ultraTab6, "ultraTab2");
      ultraTab6.ForceApplyResources = ("");
      ultraTab7.TabPage = this.m_pageVerzeichnisse;
      resources.ApplyResources(ultraTab7, "ultraTab3");
      ultraTab7.ForceApplyResources = ("");
      ultraTab8.TabPage = this.m_pageTracking;
      resources.ApplyResources(ultraTab8, "Tröacking");
      ultraTab8.ForceApplyResources = ("");
      this.m_tabControl.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5,
            ultraTab6,
            ultraTab7,
            ultraTab8});
      this.m_tabControl.ViewStyle = Infragistics.Win.UltraWinTabControl.ViewStyle.VisualStudio2005;
      this.m_tabControl.SizeChanged += new System.EventHandler(this.OnSizeChanged);
      resources.ApplyResources(this.ultraTabSharedControlsPage3, "ultraTabSharedControlsPage3");
      this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";

      resources.ApplyResources(this.m_tableLayoutPanel8, "m_tableLayoutPanel8");
      this.m_tableLayoutPanel8.Controls.Add(this.m_btnHilfe, 0, 0);
      this.m_tableLayoutPanel8.Name = "m_tableLayoutPanel8";
      resources.ApplyResources(this.m_btnHilfe, "m_btnHilfe");
      this.m_btnHilfe.Name = "m_btnHilfe";
      resources.ApplyResources(this.m_btnZusatz, "m_btnZusatz");
      this.m_btnZusatz.Name = "m_btnZusatz";

      resources.ApplyResources(this.m_tableLayoutPanel7, "m_tableLayoutPanel7");
      this.m_tableLayoutPanel7.Controls.Add(this.m_btnZurueck, 0, 0);
      this.m_tableLayoutPanel7.Controls.Add(this.m_btnAbbrechen, 4, 0);
      this.m_tableLayoutPanel7.Controls.Add(this.m_btnOk, 3, 0);
      this.m_tableLayoutPanel7.Name = "m_tableLayoutPanel7";
      this.m_btnZurueck.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnZurueck, "m_btnZurueck");
      this.m_btnZurueck.Name = "m_btnZurueck";
      this.m_btnZurueck.Click += new System.EventHandler(this.OnTasteZurueck);
      this.m_btnAbbrechen.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnAbbrechen, "m_btnAbbrechen");
      this.m_btnAbbrechen.Name = "m_btnAbbrechen";
      this.m_btnAbbrechen.Click += new System.EventHandler(this.OnAbbrechen);
      this.m_btnOk.ButtonStyle = Infragistics.Win.UIElementButtonStyle.FlatBorderless;
      resources.ApplyResources(this.m_btnOk, "m_btnOk");
      this.m_btnOk.Name = "m_btnOk";
      this.m_btnOk.Click += new System.EventHandler(this.OnOk);

      this.AutoScaleMode = AutoScaleMode.None;
      this.BackColor = Color.FromArgb(245, 240, 227);
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.m_tableLayoutPanel7);
      this.Controls.Add(this.m_tabControl);
      this.Name = "AllgeOptionsView";
      this.FormClosed += OnClosed;
      this.Load += new System.EventHandler(this.OnLoad);
      this.HelpRequested += new HelpEventHandler(this.OnHilfeRequested);
      this.m_pageBenutzereinstellungen.ResumeLayout(false);
      this.m_tableLayoutPanel1.ResumeLayout(false);
      this.m_tableLayoutPanel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtEmail)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtTelefax)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtTelefon)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtAdresse)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtBearbeiter)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.m_txtUnternehmen)).EndInit();
      this.m_tableLayoutPanel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.m_picFirmenlogo)).EndInit();
      this.m_pageInternetUpdate.ResumeLayout(false);
      this.m_pageInternetUpdate.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_chkUpdateTool)).EndInit();
      this.m_pageVerzeichnisse.ResumeLayout(false);
      this.m_pageVerzeichnisse.PerformLayout();

      this.m_tableLayoutPanel3.ResumeLayout(false);
      this.m_tableLayoutPanel3.PerformLayout();
      this.m_pageTracking.ResumeLayout(false);
      this.m_tableLayoutPanel4.ResumeLayout(false);
      this.m_tableLayoutPanel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.m_tabControl)).EndInit();
      this.m_tabControl.ResumeLayout(false);
      this.m_tableLayoutPanel8.ResumeLayout(false);
      this.m_tableLayoutPanel7.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }
    #endregion

    #region Instanzvariablen

    private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_pageBenutzereinstellungen;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel1;
    private System.Windows.Forms.Label m_lblLabel2;
    private System.Windows.Forms.Label m_lblLabel1;
    private System.Windows.Forms.Label m_lblLabel6;
    private System.Windows.Forms.Label m_lblLabel5;
    private System.Windows.Forms.Label m_lblLabel4;
    private System.Windows.Forms.Label m_lblLabel3;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_pageInternetUpdate;
    private Infragistics.Win.UltraWinEditors.UltraCheckEditor m_chkUpdateTool;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel3;
    private System.Windows.Forms.Label m_lblLabel8;
    private System.Windows.Forms.Label m_lblLabel9;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_txtEmail;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_txtTelefax;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_txtTelefon;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_txtAdresse;
    private System.Windows.Forms.Label m_lblLabel7;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel2;
    private Infragistics.Win.Misc.UltraButton m_btnEntferne;
    private Infragistics.Win.Misc.UltraButton m_btnLaden;
    private System.Windows.Forms.PictureBox m_picFirmenlogo;
    private Infragistics.Win.Misc.UltraButton m_btnHilfe;
    private Infragistics.Win.Misc.UltraButton m_btnZusatz;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel8;
    private Infragistics.Win.Misc.UltraButton m_btnZurueck;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel7;
    private Infragistics.Win.Misc.UltraButton m_btnAbbrechen;
    private Infragistics.Win.Misc.UltraButton m_btnOk;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_txtBearbeiter;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor m_txtUnternehmen;
    private Infragistics.Win.Misc.UltraButton m_btnSuchen;
    private Infragistics.Win.Misc.UltraButton m_btnBerichtverzeichnisAendern;
    private Infragistics.Win.Misc.UltraButton m_btnProjektverzeichnisAendern;
    private Infragistics.Win.Misc.UltraLabel m_lblVerzeichnisBerichte;
    private Infragistics.Win.Misc.UltraLabel m_lblVerzeichnisProjekte;

    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_pageVerzeichnisse;
    private Infragistics.Win.UltraWinTabControl.UltraTabPageControl m_pageTracking;
    private System.Windows.Forms.CheckBox m_cb_DisableMsgBox;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel4;
    private System.Windows.Forms.CheckBox m_cbEnableTracking;
    private System.Windows.Forms.LinkLabel m_Tracking_Erklaerung;
    private UltraLabel m_TrackingErklaerung;
    private System.Windows.Forms.Label m_TrackingCaption;
    private Infragistics.Win.UltraWinTabControl.UltraTabControl m_tabControl;
    #endregion
  }
}
