using Infragistics.Win;
using System;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
  partial class ProjektdatenPageView
  {
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Vom Windows Form-Designer generierter Code

    /// <summary>
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjektdatenPageView));
      Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance10 = new Infragistics.Win.Appearance();
      Infragistics.Win.Appearance appearance16 = new Infragistics.Win.Appearance();
      Infragistics.Win.ValueListItem valueListItem1 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem2 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem3 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem4 = new Infragistics.Win.ValueListItem();
      Infragistics.Win.ValueListItem valueListItem5 = new Infragistics.Win.ValueListItem();
      this.HWCmainLayoutPanel = new DoubleBufferedTableLayoutPanel();
      this.lblProjekttitel = new System.Windows.Forms.Label();
      this.lblAngebotsnummer = new System.Windows.Forms.Label();
      this.txtProjekttitel = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.txtAngebotsnummer = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblKunde = new System.Windows.Forms.Label();
      this.txtKunde = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblKlimadatenname = new System.Windows.Forms.Label();
      this.lblKlimadatenWert = new System.Windows.Forms.Label();
      this.wcpButtonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.btnPictureRemove = new Infragistics.Win.Misc.UltraButton();
      this.btnLoadPicture = new Infragistics.Win.Misc.UltraButton();
      this.txtAnlagenstandort = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.txtProjektbeschreibung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.picProjektabbildung = new Infragistics.Win.UltraWinEditors.UltraPictureBox();
      this.txtKundenAdresse = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.lblKundenadresse = new System.Windows.Forms.Label();
      this.lblProjektabbildung = new System.Windows.Forms.Label();
      this.picMobileCopy = new System.Windows.Forms.PictureBox();
      this.lblProjektbeschreibung = new System.Windows.Forms.Label();
      this.lblAnlagenstandort = new System.Windows.Forms.Label();
      this.btnMeteoselectie = new Infragistics.Win.Misc.UltraButton();
      this.grbDebugBox = new Infragistics.Win.Misc.UltraGroupBox();
      this.DebugoptionsTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
      this.neeRecordingInterval = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
      this.btnSimulationExport = new Infragistics.Win.Misc.UltraButton();
      this.neeSimulationIntervall = new Infragistics.Win.UltraWinEditors.UltraOptionSet();
      this.lblSimulationInterval = new System.Windows.Forms.Label();
      this.lblRecordingInterval = new System.Windows.Forms.Label();

      this.HeaderPanel.SuspendLayout();
      this.HWCmainLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtProjekttitel)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtAngebotsnummer)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtKunde)).BeginInit();
      this.wcpButtonLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtAnlagenstandort)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtProjektbeschreibung)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.txtKundenAdresse)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.picMobileCopy)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.grbDebugBox)).BeginInit();
      this.grbDebugBox.SuspendLayout();
      this.DebugoptionsTableLayoutPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.neeRecordingInterval)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.neeSimulationIntervall)).BeginInit();
      this.SuspendLayout();
      // 
      // HeaderPanel
      // 
      this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
      resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
      // 
      // HeaderLabel
      // 
      resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
      this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
      // 
      // HWCmainLayoutPanel
      // 
      resources.ApplyResources(this.HWCmainLayoutPanel, "HWCmainLayoutPanel");
        this.HWCmainLayoutPanel.Controls.Add(this.lblProjekttitel, 0, 0);
        this.HWCmainLayoutPanel.Controls.Add(this.lblAngebotsnummer, 0, 1);
        this.HWCmainLayoutPanel.Controls.Add(this.txtProjekttitel, 1, 0);
        this.HWCmainLayoutPanel.Controls.Add(this.txtAngebotsnummer, 1, 1);
        this.HWCmainLayoutPanel.Controls.Add(this.lblKunde, 3, 1);
        this.HWCmainLayoutPanel.Controls.Add(this.txtKunde, 4, 1);
        this.HWCmainLayoutPanel.Controls.Add(this.lblKlimadatenname, 0, 8);
        this.HWCmainLayoutPanel.Controls.Add(this.lblKlimadatenWert, 1, 8);
        this.HWCmainLayoutPanel.Controls.Add(this.wcpButtonLayoutPanel, 4, 6);
        this.HWCmainLayoutPanel.Controls.Add(this.txtAnlagenstandort, 1, 2);
        this.HWCmainLayoutPanel.Controls.Add(this.txtProjektbeschreibung, 1, 5);
        this.HWCmainLayoutPanel.Controls.Add(this.picProjektabbildung, 4, 5);
        this.HWCmainLayoutPanel.Controls.Add(this.txtKundenAdresse, 4, 2);
        this.HWCmainLayoutPanel.Controls.Add(this.lblKundenadresse, 3, 2);
        this.HWCmainLayoutPanel.Controls.Add(this.lblProjektabbildung, 3, 5);
        this.HWCmainLayoutPanel.Controls.Add(this.picMobileCopy, 2, 2);
        this.HWCmainLayoutPanel.Controls.Add(this.lblProjektbeschreibung, 0, 5);
        this.HWCmainLayoutPanel.Controls.Add(this.lblAnlagenstandort, 0, 2);
        this.HWCmainLayoutPanel.Controls.Add(this.btnMeteoselectie, 1, 9);
        this.HWCmainLayoutPanel.Name = "HWCmainLayoutPanel";
        // 
        // lblProjekttitel
        // 
        resources.ApplyResources(this.lblProjekttitel, "lblProjekttitel");
        this.lblProjekttitel.Name = "lblProjekttitel";
        // 
        // lblAngebotsnummer
        // 
        resources.ApplyResources(this.lblAngebotsnummer, "lblAngebotsnummer");
        this.lblAngebotsnummer.Name = "lblAngebotsnummer";
        // 
        // txtProjekttitel
        // 
        resources.ApplyResources(this.txtProjekttitel, "txtProjekttitel");
        resources.ApplyResources(appearance2, "appearance2");
        resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
        appearance2.ForceApplyResources = "";
        this.txtProjekttitel.Appearance = appearance2;
        this.txtProjekttitel.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.HWCmainLayoutPanel.SetColumnSpan(this.txtProjekttitel, 4);
        this.txtProjekttitel.Name = "txtProjekttitel";
        this.txtProjekttitel.Nullable = false;
        this.txtProjekttitel.AfterExitEditMode += new System.EventHandler(this.Editor_AfterExitEditMode);
        // 
        // txtAngebotsnummer
        // 
        resources.ApplyResources(this.txtAngebotsnummer, "txtAngebotsnummer");
        resources.ApplyResources(appearance3, "appearance3");
        resources.ApplyResources(appearance3.FontData, "appearance3.FontData");
        appearance3.ForceApplyResources = "";
        this.txtAngebotsnummer.Appearance = appearance3;
        this.txtAngebotsnummer.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.txtAngebotsnummer.Name = "txtAngebotsnummer";
        this.txtAngebotsnummer.Nullable = false;
        this.txtAngebotsnummer.AfterExitEditMode += new System.EventHandler(this.Editor_AfterExitEditMode);
        // 
        // lblKunde
        // 
        resources.ApplyResources(this.lblKunde, "lblKunde");
        this.lblKunde.Name = "lblKunde";
        // 
        // txtKunde
        // 
        resources.ApplyResources(this.txtKunde, "txtKunde");
        resources.ApplyResources(appearance1, "appearance1");
        resources.ApplyResources(appearance1.FontData, "appearance1.FontData");
        appearance1.ForceApplyResources = "";
        this.txtKunde.Appearance = appearance1;
        this.txtKunde.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.txtKunde.Name = "txtKunde";
        this.txtKunde.Nullable = false;
        this.txtKunde.AfterExitEditMode += new System.EventHandler(this.Editor_AfterExitEditMode);
        // 
        // lblKlimadatenname
        // 
        resources.ApplyResources(this.lblKlimadatenname, "lblKlimadatenname");
        this.lblKlimadatenname.Name = "lblKlimadatenname";
        // 
        // lblKlimadatenWert
        // 
        resources.ApplyResources(this.lblKlimadatenWert, "lblKlimadatenWert");
        this.lblKlimadatenWert.Name = "lblKlimadatenWert";
        // 
        // wcpButtonLayoutPanel
        // 
        resources.ApplyResources(this.wcpButtonLayoutPanel, "wcpButtonLayoutPanel");
        this.wcpButtonLayoutPanel.Controls.Add(this.btnPictureRemove, 2, 0);
        this.wcpButtonLayoutPanel.Controls.Add(this.btnLoadPicture, 0, 0);
        this.wcpButtonLayoutPanel.Name = "wcpButtonLayoutPanel";
        // 
        // btnPictureRemove
        // 
        resources.ApplyResources(this.btnPictureRemove, "btnPictureRemove");
        appearance4.Image = resources.GetObject("appearance4.Image");
        resources.ApplyResources(appearance4.FontData, "appearance4.FontData");
        resources.ApplyResources(appearance4, "appearance4");
        appearance4.ForceApplyResources = "";
        this.btnPictureRemove.Appearance = appearance4;
        this.btnPictureRemove.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
        this.btnPictureRemove.Name = "btnPictureRemove";
        this.btnPictureRemove.Click += new System.EventHandler(this.btnPictureRemove_Click);
        // 
        // btnLoadPicture
        // 
        resources.ApplyResources(this.btnLoadPicture, "btnLoadPicture");
        appearance5.Image = resources.GetObject("appearance5.Image");
        resources.ApplyResources(appearance5.FontData, "appearance5.FontData");
        resources.ApplyResources(appearance5, "appearance5");
        appearance5.ForceApplyResources = "";
        this.btnLoadPicture.Appearance = appearance5;
        this.btnLoadPicture.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
        this.btnLoadPicture.Name = "btnLoadPicture";
        this.btnLoadPicture.Click += new System.EventHandler(this.btnLoadPicture_Click);
        // 
        // txtAnlagenstandort
        // 
        resources.ApplyResources(this.txtAnlagenstandort, "txtAnlagenstandort");
        resources.ApplyResources(appearance6, "appearance6");
        resources.ApplyResources(appearance6.FontData, "appearance6.FontData");
        appearance6.ForceApplyResources = "";
        this.txtAnlagenstandort.Appearance = appearance6;
        this.txtAnlagenstandort.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.txtAnlagenstandort.Name = "txtAnlagenstandort";
        this.txtAnlagenstandort.Nullable = false;
        this.txtAnlagenstandort.AfterExitEditMode += new System.EventHandler(this.Editor_AfterExitEditMode);
        // 
        // txtProjektbeschreibung
        // 
        resources.ApplyResources(this.txtProjektbeschreibung, "txtProjektbeschreibung");
        resources.ApplyResources(appearance7, "appearance7");
        resources.ApplyResources(appearance7.FontData, "appearance7.FontData");
        appearance7.ForceApplyResources = "";
        this.txtProjektbeschreibung.Appearance = appearance7;
        this.txtProjektbeschreibung.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.txtProjektbeschreibung.Name = "txtProjektbeschreibung";
        this.txtProjektbeschreibung.Nullable = false;
        this.txtProjektbeschreibung.AfterExitEditMode += new System.EventHandler(this.Editor_AfterExitEditMode);

        //
        // picProjektabbildung
        //

        resources.ApplyResources(this.picProjektabbildung, "picProjektabbildung");

        appearance8.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
        resources.ApplyResources(appearance8.FontData, "appearance8.FontData");
        resources.ApplyResources(appearance8, "picProjektabbildung.Appearance");
        appearance8.ForceApplyResources = "";
        this.picProjektabbildung.Appearance = appearance8;
        this.picProjektabbildung.BorderShadowColor = System.Drawing.Color.Empty;
        this.picProjektabbildung.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.picProjektabbildung.CausesValidation = false;
        this.picProjektabbildung.Name = "picProjektabbildung";
        this.picProjektabbildung.UseOsThemes = Infragistics.Win.DefaultableBoolean.False;
        // 
        // txtKundenAdresse
        // 
        resources.ApplyResources(this.txtKundenAdresse, "txtKundenAdresse");
        resources.ApplyResources(appearance10, "appearance10");
        resources.ApplyResources(appearance10.FontData, "appearance10.FontData");
        appearance10.ForceApplyResources = "";
        this.txtKundenAdresse.Appearance = appearance10;
        this.txtKundenAdresse.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
        this.txtKundenAdresse.Name = "txtKundenAdresse";
        this.txtKundenAdresse.Nullable = false;
        // 
        // lblKundenadresse
        // 
        resources.ApplyResources(this.lblKundenadresse, "lblKundenadresse");
        this.lblKundenadresse.Name = "lblKundenadresse";
        // 
        // lblProjektabbildung
        // 
        resources.ApplyResources(this.lblProjektabbildung, "lblProjektabbildung");
        this.lblProjektabbildung.Name = "lblProjektabbildung";
        // 
        // picMobileCopy
        // 
        resources.ApplyResources(this.picMobileCopy, "picMobileCopy");
        this.picMobileCopy.Cursor = System.Windows.Forms.Cursors.Hand;
        this.picMobileCopy.Name = "picMobileCopy";
        this.picMobileCopy.TabStop = false;
        this.picMobileCopy.Click += new System.EventHandler(this.picMobileCopy_Click);
        // 
        // lblProjektbeschreibung
        // 
        resources.ApplyResources(this.lblProjektbeschreibung, "lblProjektbeschreibung");
        this.lblProjektbeschreibung.Name = "lblProjektbeschreibung";
        // 
        // lblAnlagenstandort
        // 
        resources.ApplyResources(this.lblAnlagenstandort, "lblAnlagenstandort");
        this.lblAnlagenstandort.Name = "lblAnlagenstandort";
        // 
        // btnMeteoselectie
        // 
        appearance16.Image = resources.GetObject("appearance16.Image");
        resources.ApplyResources(appearance16.FontData, "appearance16.FontData");
        resources.ApplyResources(appearance16, "appearance16");
        appearance16.ForceApplyResources = "";
        this.btnMeteoselectie.Appearance = appearance16;
        this.btnMeteoselectie.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
        resources.ApplyResources(this.btnMeteoselectie, "btnMeteoselectie");
        this.btnMeteoselectie.Name = "btnMeteoselectie";
        this.btnMeteoselectie.Click += new System.EventHandler(this.btnMeteoselectie_Click);
        // 
        // grbDebugBox
        // 
        this.grbDebugBox.Controls.Add(this.DebugoptionsTableLayoutPanel);
        resources.ApplyResources(this.grbDebugBox, "grbDebugBox");
        this.grbDebugBox.Name = "grbDebugBox";
        // 
        // DebugoptionsTableLayoutPanel
        // 
        resources.ApplyResources(this.DebugoptionsTableLayoutPanel, "DebugoptionsTableLayoutPanel");

        this.DebugoptionsTableLayoutPanel.Controls.Add(this.neeRecordingInterval, 1, 1);
        this.DebugoptionsTableLayoutPanel.Controls.Add(this.btnSimulationExport, 0, 2);
        this.DebugoptionsTableLayoutPanel.Controls.Add(this.neeSimulationIntervall, 1, 0);
        this.DebugoptionsTableLayoutPanel.Controls.Add(this.lblSimulationInterval, 0, 0);
        this.DebugoptionsTableLayoutPanel.Controls.Add(this.lblRecordingInterval, 0, 1);
        this.DebugoptionsTableLayoutPanel.Name = "DebugoptionsTableLayoutPanel";
        // 
        // neeRecordingInterval
        // 
        resources.ApplyResources(this.neeRecordingInterval, "neeRecordingInterval");
        this.neeRecordingInterval.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        this.neeRecordingInterval.ItemOrigin = new System.Drawing.Point(5, 4);
        valueListItem1.DataValue = 60;
        resources.ApplyResources(valueListItem1, "valueListItem1");
        valueListItem1.ForceApplyResources = "";
        valueListItem2.DataValue = 360;
        resources.ApplyResources(valueListItem2, "valueListItem2");
        valueListItem2.ForceApplyResources = "";
        valueListItem3.DataValue = 3600;
        resources.ApplyResources(valueListItem3, "valueListItem3");
        valueListItem3.ForceApplyResources = "";
        this.neeRecordingInterval.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem1,
            valueListItem2,
            valueListItem3});
        this.neeRecordingInterval.Name = "neeRecordingInterval";
        this.neeRecordingInterval.ValueChanged += new System.EventHandler(this.neeRecordingInterval_ValueChanged);
        // 
        // btnSimulationExport
        // 
        resources.ApplyResources(this.btnSimulationExport, "btnSimulationExport");
        this.btnSimulationExport.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
        this.btnSimulationExport.Name = "btnSimulationExport";
        this.btnSimulationExport.Click += new System.EventHandler(this.btnSimulationExport_Click);
        // 
        // neeSimulationIntervall
        // 
        resources.ApplyResources(this.neeSimulationIntervall, "neeSimulationIntervall");
        this.neeSimulationIntervall.BorderStyle = Infragistics.Win.UIElementBorderStyle.None;
        this.neeSimulationIntervall.ItemOrigin = new System.Drawing.Point(5, 4);
        valueListItem4.DataValue = 60;
        resources.ApplyResources(valueListItem4, "valueListItem4");
        valueListItem4.ForceApplyResources = "";
        valueListItem5.DataValue = 360;
        resources.ApplyResources(valueListItem5, "valueListItem5");
        valueListItem5.ForceApplyResources = "";
        this.neeSimulationIntervall.Items.AddRange(new Infragistics.Win.ValueListItem[] {
            valueListItem4,
            valueListItem5});
        this.neeSimulationIntervall.Name = "neeSimulationIntervall";
        this.neeSimulationIntervall.ValueChanged += new System.EventHandler(this.neeSimulationIntervall_ValueChanged);
        // 
        // lblSimulationInterval
        // 
        resources.ApplyResources(this.lblSimulationInterval, "lblSimulationInterval");
        this.lblSimulationInterval.Name = "lblSimulationInterval";
        // 
        // lblRecordingInterval
        // 
        resources.ApplyResources(this.lblRecordingInterval, "lblRecordingInterval");
        this.lblRecordingInterval.Name = "lblRecordingInterval";
        // 
        // ProjektdatenPageView
        //
        this.Controls.Add(this.grbDebugBox);
        this.Controls.Add(this.HWCmainLayoutPanel);
        this.Name = "ProjektdatenPageView";
        resources.ApplyResources(this, "$this");
        this.Load += new System.EventHandler(this.ProjektdatenPageView_Load);
        this.Controls.SetChildIndex(this.HWCmainLayoutPanel, 0);
        this.Controls.SetChildIndex(this.grbDebugBox, 0);
        this.Controls.SetChildIndex(this.HeaderPanel, 0);
        this.HeaderPanel.ResumeLayout(false);
        this.HeaderPanel.PerformLayout();
        this.HWCmainLayoutPanel.ResumeLayout(false);
        this.HWCmainLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtProjekttitel)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtAngebotsnummer)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKunde)).EndInit();
        this.wcpButtonLayoutPanel.ResumeLayout(false);
        this.wcpButtonLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.txtAnlagenstandort)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtProjektbeschreibung)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.txtKundenAdresse)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.picMobileCopy)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.grbDebugBox)).EndInit();
        this.grbDebugBox.ResumeLayout(false);
        this.DebugoptionsTableLayoutPanel.ResumeLayout(false);
        this.DebugoptionsTableLayoutPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.neeRecordingInterval)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.neeSimulationIntervall)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();

        }
    

    #endregion

    // Required designer variable.
    private System.ComponentModel.IContainer components = null;
    private DoubleBufferedTableLayoutPanel HWCmainLayoutPanel;
    private System.Windows.Forms.Label lblProjekttitel;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtProjekttitel;
    private System.Windows.Forms.Label lblAngebotsnummer;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAngebotsnummer;
    private System.Windows.Forms.Label lblKunde;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtKunde;
    private System.Windows.Forms.Label lblKlimadatenname;
    private System.Windows.Forms.Label lblKlimadatenWert;
    private System.Windows.Forms.Label lblAnlagenstandort;
    private System.Windows.Forms.TableLayoutPanel wcpButtonLayoutPanel;
    private Infragistics.Win.Misc.UltraButton btnPictureRemove;
    private Infragistics.Win.Misc.UltraButton btnLoadPicture;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtAnlagenstandort;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtProjektbeschreibung;
    private Infragistics.Win.UltraWinEditors.UltraPictureBox picProjektabbildung;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor txtKundenAdresse;
    private System.Windows.Forms.Label lblProjektabbildung;
    private System.Windows.Forms.PictureBox picMobileCopy;
    private System.Windows.Forms.Label lblProjektbeschreibung;
    private System.Windows.Forms.Label lblKundenadresse;
    private Infragistics.Win.Misc.UltraButton btnMeteoselectie;
    private Infragistics.Win.Misc.UltraGroupBox grbDebugBox;
    private System.Windows.Forms.TableLayoutPanel DebugoptionsTableLayoutPanel;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet neeSimulationIntervall;
    private Infragistics.Win.UltraWinEditors.UltraOptionSet neeRecordingInterval;
    private Infragistics.Win.Misc.UltraButton btnSimulationExport;
    private System.Windows.Forms.Label lblSimulationInterval;
    private System.Windows.Forms.Label lblRecordingInterval;
  }
}
