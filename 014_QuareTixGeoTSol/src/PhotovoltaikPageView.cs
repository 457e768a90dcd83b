/*
 * Shows photovoltaic figures on a WinForms page and collects the user's inputs: mounting angle,
 * orientation, module count, module type and two storage-temperature options. A presenter is
 * attached after construction through SetPresenter. It pushes computed values, unit texts, images
 * and validity flags in through the properties and reads the inputs back through their getters.
 * Leaving a text field, pressing Return in it, changing the count or picking a module type each
 * call the presenter's DataChanged, but only while the inherited EventsAllowed flag is true. That
 * lets control values be set while the flag is off without calling back into the presenter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;

namespace QuareTix.GeoTSol
{
  /// <summary>
  /// Photovoltaik page view.
  /// </summary>
  public class PhotovoltaikPageView : AbstractPageView, IPhotovoltaikPageView
  {
    /// <summary>
    /// Stays null until SetPresenter runs, and every handler below dereferences it once
    /// EventsAllowed is true. SetPresenter therefore has to be called before events are allowed.
    /// </summary>
    private PhotovoltaikPagePresenter _presenter;

    public PhotovoltaikPageView()
    {
      InitializeComponent();
    }

    public void SetPresenter(PhotovoltaikPagePresenter presenter)
    {
      _presenter = presenter;
    }

    public string Gesamtbruttoflaeche
    {
      set { Gesamtbruttoflaeche_Wert.Text = value; }
    }

    public string Gesamtbruttoflaeche_Unit
    {
      get { return Gesamtbruttoflaeche_Einheit.Text; }
      set { Gesamtbruttoflaeche_Einheit.Text = value; }
    }

    public string GesamtLeistung
    {
      set { GesamtPvLeistung.Text = value; }
    }

    public string GesamtLeistung_Unit
    {
      get { return GesamtPvLeistungEinheit.Text; }
      set { GesamtPvLeistungEinheit.Text = value; }
    }

    public string PvModulWirkungsgrad
    {
      set { PvModulWirkungsgrad_Wert.Text = value; }
    }

    public string PvModulWirkungsgrad_Unit
    {
      get { return PvModulWirkungsgrad_Einheit.Text; }
      set { PvModulWirkungsgrad_Einheit.Text = value; }
    }

    public string PvModulLeistung
    {
      set { PvModulLeistung_Wert.Text = value; }
    }

    public string PvModulLeistung_Unit
    {
      get { return PvModulLeistung_Einheit.Text; }
      set { PvModulLeistung_Einheit.Text = value; }
    }

    public string Aufstellwinkel
    {
      get { return AufstellwinkelText.Text; }
      set { AufstellwinkelText.Text = value; }
    }

    public string Aufstellwinkel_Unit
    {
      get { return Aufstellwinkel_Einheit.Text; }
      set { Aufstellwinkel_Einheit.Text = value; }
    }

    public bool Aufstellwinkel_Valid
    {
      set { GuiConfigurator.SetVisibleErrorState(AufstellwinkelText, value); }
    }

    public string Ausrichtung
    {
      get { return AusrichtungText.Text; }
      set { AusrichtungText.Text = value; }
    }

    public string Ausrichtung_Unit
    {
      get { return Ausrichtung_Einheit.Text; }
      set { Ausrichtung_Einheit.Text = value; }
    }

    public bool Ausrichtung_Valid
    {
      set { GuiConfigurator.SetVisibleErrorState(AusrichtungText, value); }
    }

    public string Azimut
    {
      set { Azimut_Wert.Text = value; }
    }

    public string Azimut_Unit
    {
      set { Azimut_Einheit.Text = value; }
    }

    public string Hemisphaere
    {
      set { Hemisphaere_Wert.Text = value; }
    }

    /// <summary>
    /// Reports only the height of AufstellungPic. After KollektorAufstellung has been set, this is
    /// the height of that bitmap, because the setter resizes the box.
    /// </summary>
    public Int32 PicDimension
    {
      get { return AufstellungPic.Height; }
    }

    /// <summary>
    /// The picture box takes exactly the bitmap's size before the image is assigned. For example, a
    /// 120x80 bitmap makes AusrichtungPic 120 wide and 80 high.
    /// </summary>
    public Bitmap KollektorAusrichtung
    {
      set
      {
        this.AusrichtungPic.Width = value.Width;
        this.AusrichtungPic.Height = value.Height;
        AusrichtungPic.Image = value;
      }
    }

    public Bitmap KollektorAufstellung
    {
      set
      {
        this.AufstellungPic.Width = value.Width;
        this.AufstellungPic.Height = value.Height;
        AufstellungPic.Image = value;
      }
    }

    /// <summary>
    /// The editor's Value is cast to int on read. InitializeComponent limits the editor to 1
    /// through 100 in steps of 1.
    /// </summary>
    public int Anzahl
    {
      get { return (int)AnzahlNumeric.Value; }
      set { AnzahlNumeric.Value = value; }
    }

    private void OnGuiElementChanged_Leave(object sender, EventArgs e)
    {
      if (EventsAllowed)
      {
        _presenter.DataChanged();
      }
    }

    /// <summary>
    /// Only the Return key triggers a recalculation, so typing individual characters does not call
    /// DataChanged. The Leave handler covers the case where the user tabs or clicks away instead.
    /// </summary>
    private void OnGuiElementChanged_KeyUp(object sender, KeyEventArgs e)
    {
      if (!EventsAllowed) return;
      if (e.KeyCode == Keys.Return)
      {
        _presenter.DataChanged();
      }
    }

    private void OnGuiElementChanged_ValueChanged(object sender, EventArgs e)
    {
      if (EventsAllowed)
      {
        _presenter.DataChanged();
      }
    }

    /// <summary>
    /// When the editor rejects an entry, its value reverts to the last valid one. Setting
    /// RetainFocus to false lets focus move on rather than keeping the user in the field.
    /// </summary>
    private void AnzahlNumeric_ValidationError(object sender, ValidationErrorEventArgs e)
    {
      AnzahlNumeric.Value = e.LastValidValue;
      e.RetainFocus = false;
    }

    /// <summary>
    /// Replaces the whole item list. The sequence is enumerated once through ToArray before
    /// AddRange runs.
    /// </summary>
    public IEnumerable<ComboboxItemWithValue> PvModulListe
    {
      set
      {
        PvModulType.Items.Clear();
        PvModulType.Items.AddRange(value.ToArray());
      }
    }

    /// <summary>
    /// The getter requires a selected item, because a null SelectedItem leads to a
    /// NullReferenceException when Value is read. In the setter, FirstOrDefault returns null when
    /// no item carries the given module, which clears the selection. A changed selection raises
    /// SelectedIndexChanged, which reaches DataChanged if events are allowed.
    /// </summary>
    public StandardPvModul Modultyp
    {
      get { return (StandardPvModul)((ComboboxItemWithValue)PvModulType.SelectedItem).Value; }
      set { this.PvModulType.SelectedItem = this.PvModulType.Items.Cast<ComboboxItemWithValue>().FirstOrDefault(x => (StandardPvModul)x.Value == value); }
    }

    /// <summary>
    /// Only the enabled state of both checkboxes changes here; their Checked values are left as
    /// they are.
    /// </summary>
    public void EnablePvOptimierung(bool enabled)
    {
      checkboxSpeichertemperaturAnhebung.Enabled = enabled;
      checkboxSpeichertemperaturAbsenkung.Enabled = enabled;
    }

    /// <summary>
    /// InitializeComponent wires no CheckedChanged handler for either checkbox, so their values
    /// reach the presenter only when it reads these getters.
    /// </summary>
    public bool MitSpeichertemperaturAnhebung { get { return this.checkboxSpeichertemperaturAnhebung.Checked; } set { this.checkboxSpeichertemperaturAnhebung.Checked = value; } }
    public bool MitSpeichertemperaturAbsenkung { get { return this.checkboxSpeichertemperaturAbsenkung.Checked; } set { this.checkboxSpeichertemperaturAbsenkung.Checked = value; } }

    /// <summary>
    /// With the DropDownList style set in InitializeComponent, the selection can only be one of the
    /// items supplied through PvModulListe.
    /// </summary>
    private void PvModulType_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (EventsAllowed)
      {
        _presenter.DataChanged();
      }
    }

    /// <summary>
    /// Wired to the click on the OptimierungsHilfe picture. The help URL is looked up by key
    /// through HelpIDs.GetUrl and then opened by HelpStarter.
    /// </summary>
    private void PvOptimierungHelp_Click(object sender, EventArgs e)
    {
      HelpStarter.ShowHelp(HelpIDs.GetUrl("PV_OPTIMIERUNG"));
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      // components stays null unless the designer added container-owned components. Managed
      // children are released only when disposing is true.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      base.Dispose(disposing);
    }

    #region Designer Code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;
    private Infragistics.Win.UltraWinTree.UltraTree UltraTree;
    private System.Windows.Forms.Label hereinLabel;
    private Infragistics.Win.Misc.UltraGroupBox Dimensionen;
    private System.Windows.Forms.Label Dimensionen_Ausrichtung;
    private System.Windows.Forms.Label Dimensionen_Aufstellungwinkel;
    private System.Windows.Forms.Label Aufstellwinkel_Einheit;
    private System.Windows.Forms.Label Ausrichtung_Einheit;
    private System.Windows.Forms.Label AnzahlLabel;
    private Infragistics.Win.Misc.UltraGroupBox Wirkungsgrad;
    /// <summary>
    /// Its ValueChanged event goes to the shared handler, and ValidationError goes to
    /// AnzahlNumeric_ValidationError.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraNumericEditor AnzahlNumeric;
    /// <summary>
    /// Changes in this editor and in AusrichtungText reach the presenter only through the KeyUp and
    /// Leave handlers, never on every text change.
    /// </summary>
    private Infragistics.Win.UltraWinEditors.UltraTextEditor AufstellwinkelText;
    private Infragistics.Win.UltraWinEditors.UltraTextEditor AusrichtungText;
    private System.Windows.Forms.Label Gesamtbruttoflaeche_Wert;
    private System.Windows.Forms.Label Label5;
    private System.Windows.Forms.PictureBox AusrichtungPic;
    private System.Windows.Forms.PictureBox AufstellungPic;
    private System.Windows.Forms.Label Azimut_Wert;
    private System.Windows.Forms.Label Hemisphaere_Wert;
    private System.Windows.Forms.Label Label21;
    private System.Windows.Forms.Label Azimut_Einheit;
    private System.Windows.Forms.ComboBox PvModulType;
    private Infragistics.Win.Misc.UltraGroupBox PvOptimierung;
    private System.Windows.Forms.CheckBox checkboxSpeichertemperaturAnhebung;
    private System.Windows.Forms.CheckBox checkboxSpeichertemperaturAbsenkung;
    private System.Windows.Forms.Label GesamtPvLeistung;
    private System.Windows.Forms.Label Label6;
    private System.Windows.Forms.Label PvModulWirkungsgrad_Wert;
    private System.Windows.Forms.Label PvModulLeistung_Wert;
    private System.Windows.Forms.Label Label7;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Label PvModulLeistung_Einheit;
    private System.Windows.Forms.Label PvModulWirkungsgrad_Einheit;
    private System.Windows.Forms.Label Gesamtbruttoflaeche_Einheit;
    private System.Windows.Forms.Label GesamtPvLeistungEinheit;
    private System.Windows.Forms.Label Label2;
    private System.Windows.Forms.PictureBox OptimierungsHilfe;

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PhotovoltaikPageView));
      this.AnzahlLabel = new System.Windows.Forms.Label();
      this.hereinLabel = new System.Windows.Forms.Label();
      this.AusrichtungPic = new System.Windows.Forms.PictureBox();
      this.AufstellungPic = new System.Windows.Forms.PictureBox();
      this.Dimensionen = new Infragistics.Win.Misc.UltraGroupBox();
      this.Label2 = new System.Windows.Forms.Label();
      this.Azimut_Einheit = new System.Windows.Forms.Label();
      this.Azimut_Wert = new System.Windows.Forms.Label();
      this.Hemisphaere_Wert = new System.Windows.Forms.Label();
      this.Label21 = new System.Windows.Forms.Label();
      this.AufstellwinkelText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.AusrichtungText = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
      this.Ausrichtung_Einheit = new System.Windows.Forms.Label();
      this.Dimensionen_Aufstellungwinkel = new System.Windows.Forms.Label();
      this.Aufstellwinkel_Einheit = new System.Windows.Forms.Label();
      this.Dimensionen_Ausrichtung = new System.Windows.Forms.Label();
      this.Wirkungsgrad = new Infragistics.Win.Misc.UltraGroupBox();
      this.GesamtPvLeistungEinheit = new System.Windows.Forms.Label();
      this.Gesamtbruttoflaeche_Einheit = new System.Windows.Forms.Label();
      this.PvModulLeistung_Einheit = new System.Windows.Forms.Label();
      this.PvModulWirkungsgrad_Einheit = new System.Windows.Forms.Label();
      this.GesamtPvLeistung = new System.Windows.Forms.Label();
      this.Label6 = new System.Windows.Forms.Label();
      this.PvModulWirkungsgrad_Wert = new System.Windows.Forms.Label();
      this.PvModulLeistung_Wert = new System.Windows.Forms.Label();
      this.Label7 = new System.Windows.Forms.Label();
      this.Label1 = new System.Windows.Forms.Label();
      this.PvModulType = new System.Windows.Forms.ComboBox();
      this.Gesamtbruttoflaeche_Wert = new System.Windows.Forms.Label();
      this.Label5 = new System.Windows.Forms.Label();
      this.AnzahlNumeric = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
      this.PvOptimierung = new Infragistics.Win.Misc.UltraGroupBox();
      this.OptimierungsHilfe = new System.Windows.Forms.PictureBox();
      this.checkboxSpeichertemperaturAbsenkung = new System.Windows.Forms.CheckBox();
      this.checkboxSpeichertemperaturAnhebung = new System.Windows.Forms.CheckBox();
      this.HeaderPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AusrichtungPic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AufstellungPic)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Dimensionen)).BeginInit();
      this.Dimensionen.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AufstellwinkelText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.AusrichtungText)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.Wirkungsgrad)).BeginInit();
      this.Wirkungsgrad.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AnzahlNumeric)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.PvOptimierung)).BeginInit();
      this.PvOptimierung.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.OptimierungsHilfe)).BeginInit();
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
      // AnzahlLabel
      // 
      resources.ApplyResources(this.AnzahlLabel, "AnzahlLabel");
      this.AnzahlLabel.Name = "AnzahlLabel";
      // 
      // hereinLabel
      // 
      resources.ApplyResources(this.hereinLabel, "hereinLabel");
      this.hereinLabel.Name = "hereinLabel";
      // 
      // AusrichtungPic
      // 
      resources.ApplyResources(this.AusrichtungPic, "AusrichtungPic");
      this.AusrichtungPic.Name = "AusrichtungPic";
      this.AusrichtungPic.TabStop = false;
      // 
      // AufstellungPic
      // 
      resources.ApplyResources(this.AufstellungPic, "AufstellungPic");
      this.AufstellungPic.Name = "AufstellungPic";
      this.AufstellungPic.TabStop = false;
      // 
      // Dimensionen
      // 
      resources.ApplyResources(this.Dimensionen, "Dimensionen");
      this.Dimensionen.Controls.Add(this.Label2);
      this.Dimensionen.Controls.Add(this.Azimut_Einheit);
      this.Dimensionen.Controls.Add(this.Azimut_Wert);
      this.Dimensionen.Controls.Add(this.Hemisphaere_Wert);
      this.Dimensionen.Controls.Add(this.Label21);
      this.Dimensionen.Controls.Add(this.AusrichtungPic);
      this.Dimensionen.Controls.Add(this.AufstellwinkelText);
      this.Dimensionen.Controls.Add(this.AufstellungPic);
      this.Dimensionen.Controls.Add(this.AusrichtungText);
      this.Dimensionen.Controls.Add(this.Ausrichtung_Einheit);
      this.Dimensionen.Controls.Add(this.Dimensionen_Aufstellungwinkel);
      this.Dimensionen.Controls.Add(this.Aufstellwinkel_Einheit);
      this.Dimensionen.Controls.Add(this.Dimensionen_Ausrichtung);
      this.Dimensionen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
      this.Dimensionen.Name = "Dimensionen";
      // 
      // Label2
      // 
      resources.ApplyResources(this.Label2, "Label2");
      this.Label2.ForeColor = System.Drawing.Color.Black;
      this.Label2.Name = "Label2";
      // 
      // Azimut_Einheit
      // 
      resources.ApplyResources(this.Azimut_Einheit, "Azimut_Einheit");
      this.Azimut_Einheit.ForeColor = System.Drawing.Color.Black;
      this.Azimut_Einheit.Name = "Azimut_Einheit";
      // 
      // Azimut_Wert
      // 
      resources.ApplyResources(this.Azimut_Wert, "Azimut_Wert");
      this.Azimut_Wert.ForeColor = System.Drawing.Color.Black;
      this.Azimut_Wert.Name = "Azimut_Wert";
      // 
      // Hemisphaere_Wert
      // 
      resources.ApplyResources(this.Hemisphaere_Wert, "Hemisphaere_Wert");
      this.Hemisphaere_Wert.ForeColor = System.Drawing.Color.Black;
      this.Hemisphaere_Wert.Name = "Hemisphaere_Wert";
      // 
      // Label21
      // 
      resources.ApplyResources(this.Label21, "Label21");
      this.Label21.ForeColor = System.Drawing.Color.Black;
      this.Label21.Name = "Label21";
      // 
      // AufstellwinkelText
      // 
      resources.ApplyResources(this.AufstellwinkelText, "AufstellwinkelText");
      this.AufstellwinkelText.Name = "AufstellwinkelText";
      this.AufstellwinkelText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGuiElementChanged_KeyUp);
      this.AufstellwinkelText.Leave += new System.EventHandler(this.OnGuiElementChanged_Leave);
      // 
      // AusrichtungText
      // 
      resources.ApplyResources(this.AusrichtungText, "AusrichtungText");
      this.AusrichtungText.Name = "AusrichtungText";
      this.AusrichtungText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGuiElementChanged_KeyUp);
      this.AusrichtungText.Leave += new System.EventHandler(this.OnGuiElementChanged_Leave);
      // 
      // Ausrichtung_Einheit
      // 
      resources.ApplyResources(this.Ausrichtung_Einheit, "Ausrichtung_Einheit");
      this.Ausrichtung_Einheit.ForeColor = System.Drawing.Color.Black;
      this.Ausrichtung_Einheit.Name = "Ausrichtung_Einheit";
      // 
      // Dimensionen_Aufstellungwinkel
      // 
      resources.ApplyResources(this.Dimensionen_Aufstellungwinkel, "Dimensionen_Aufstellungwinkel");
      this.Dimensionen_Aufstellungwinkel.ForeColor = System.Drawing.Color.Black;
      this.Dimensionen_Aufstellungwinkel.Name = "Dimensionen_Aufstellungwinkel";
      // 
      // Aufstellwinkel_Einheit
      // 
      resources.ApplyResources(this.Aufstellwinkel_Einheit, "Aufstellwinkel_Einheit");
      this.Aufstellwinkel_Einheit.ForeColor = System.Drawing.Color.Black;
      this.Aufstellwinkel_Einheit.Name = "Aufstellwinkel_Einheit";
      // 
      // Dimensionen_Ausrichtung
      // 
      resources.ApplyResources(this.Dimensionen_Ausrichtung, "Dimensionen_Ausrichtung");
      this.Dimensionen_Ausrichtung.ForeColor = System.Drawing.Color.Black;
      this.Dimensionen_Ausrichtung.Name = "Dimensionen_Ausrichtung";
      // 
      // Wirkungsgrad
      // 
      resources.ApplyResources(this.Wirkungsgrad, "Wirkungsgrad");
      this.Wirkungsgrad.Controls.Add(this.GesamtPvLeistungEinheit);
      this.Wirkungsgrad.Controls.Add(this.Gesamtbruttoflaeche_Einheit);
      this.Wirkungsgrad.Controls.Add(this.PvModulLeistung_Einheit);
      this.Wirkungsgrad.Controls.Add(this.PvModulWirkungsgrad_Einheit);
      this.Wirkungsgrad.Controls.Add(this.GesamtPvLeistung);
      this.Wirkungsgrad.Controls.Add(this.Label6);
      this.Wirkungsgrad.Controls.Add(this.PvModulWirkungsgrad_Wert);
      this.Wirkungsgrad.Controls.Add(this.PvModulLeistung_Wert);
      this.Wirkungsgrad.Controls.Add(this.Label7);
      this.Wirkungsgrad.Controls.Add(this.Label1);
      this.Wirkungsgrad.Controls.Add(this.PvModulType);
      this.Wirkungsgrad.Controls.Add(this.Gesamtbruttoflaeche_Wert);
      this.Wirkungsgrad.Controls.Add(this.Label5);
      this.Wirkungsgrad.Controls.Add(this.AnzahlNumeric);
      this.Wirkungsgrad.Controls.Add(this.hereinLabel);
      this.Wirkungsgrad.Controls.Add(this.AnzahlLabel);
      this.Wirkungsgrad.Name = "Wirkungsgrad";
      // 
      // GesamtPvLeistungEinheit
      // 
      resources.ApplyResources(this.GesamtPvLeistungEinheit, "GesamtPvLeistungEinheit");
      this.GesamtPvLeistungEinheit.Name = "GesamtPvLeistungEinheit";
      // 
      // Gesamtbruttoflaeche_Einheit
      // 
      resources.ApplyResources(this.Gesamtbruttoflaeche_Einheit, "Gesamtbruttoflaeche_Einheit");
      this.Gesamtbruttoflaeche_Einheit.Name = "Gesamtbruttoflaeche_Einheit";
      // 
      // PvModulLeistung_Einheit
      // 
      resources.ApplyResources(this.PvModulLeistung_Einheit, "PvModulLeistung_Einheit");
      this.PvModulLeistung_Einheit.Name = "PvModulLeistung_Einheit";
      // 
      // PvModulWirkungsgrad_Einheit
      // 
      resources.ApplyResources(this.PvModulWirkungsgrad_Einheit, "PvModulWirkungsgrad_Einheit");
      this.PvModulWirkungsgrad_Einheit.Name = "PvModulWirkungsgrad_Einheit";
      // 
      // GesamtPvLeistung
      // 
      resources.ApplyResources(this.GesamtPvLeistung, "GesamtPvLeistung");
      this.GesamtPvLeistung.Name = "GesamtPvLeistung";
      // 
      // Label6
      // 
      resources.ApplyResources(this.Label6, "Label6");
      this.Label6.Name = "Label6";
      // 
      // PvModulWirkungsgrad_Wert
      // 
      resources.ApplyResources(this.PvModulWirkungsgrad_Wert, "PvModulWirkungsgrad_Wert");
      this.PvModulWirkungsgrad_Wert.Name = "PvModulWirkungsgrad_Wert";
      // 
      // PvModulLeistung_Wert
      // 
      resources.ApplyResources(this.PvModulLeistung_Wert, "PvModulLeistung_Wert");
      this.PvModulLeistung_Wert.Name = "PvModulLeistung_Wert";
      // 
      // Label7
      // 
      resources.ApplyResources(this.Label7, "Label7");
      this.Label7.Name = "Label7";
      // 
      // Label1
      // 
      resources.ApplyResources(this.Label1, "Label1");
      this.Label1.Name = "Label1";
      // 
      // PvModulType
      // 
      this.PvModulType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.PvModulType.FormattingEnabled = true;
      resources.ApplyResources(this.PvModulType, "PvModulType");
      this.PvModulType.Name = "PvModulType";
      this.PvModulType.SelectedIndexChanged += new System.EventHandler(this.PvModulType_SelectedIndexChanged);
      // 
      // Gesamtbruttoflaeche_Wert
      // 
      resources.ApplyResources(this.Gesamtbruttoflaeche_Wert, "Gesamtbruttoflaeche_Wert");
      this.Gesamtbruttoflaeche_Wert.Name = "Gesamtbruttoflaeche_Wert";
      // 
      // Label5
      // 
      resources.ApplyResources(this.Label5, "Label5");
      this.Label5.Name = "Label5";
      // 
      // AnzahlNumeric
      // 
      this.AnzahlNumeric.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
      this.AnzahlNumeric.ButtonStyle = Infragistics.Win.UIElementButtonStyle.OfficeXPToolbarButton;
      resources.ApplyResources(this.AnzahlNumeric, "AnzahlNumeric");
      this.AnzahlNumeric.MaxValue = 100;
      this.AnzahlNumeric.MinValue = 1;
      this.AnzahlNumeric.Name = "AnzahlNumeric";
      this.AnzahlNumeric.PromptChar = ' ';
      this.AnzahlNumeric.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
      this.AnzahlNumeric.SpinIncrement = 1;
      this.AnzahlNumeric.ValueChanged += new System.EventHandler(this.OnGuiElementChanged_ValueChanged);
      this.AnzahlNumeric.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(this.AnzahlNumeric_ValidationError);
      // 
      // PvOptimierung
      // 
      resources.ApplyResources(this.PvOptimierung, "PvOptimierung");
      this.PvOptimierung.Controls.Add(this.OptimierungsHilfe);
      this.PvOptimierung.Controls.Add(this.checkboxSpeichertemperaturAbsenkung);
      this.PvOptimierung.Controls.Add(this.checkboxSpeichertemperaturAnhebung);
      this.PvOptimierung.Name = "PvOptimierung";
      // 
      // OptimierungsHilfe
      // 
      this.OptimierungsHilfe.Cursor = System.Windows.Forms.Cursors.Hand;
      resources.ApplyResources(this.OptimierungsHilfe, "OptimierungsHilfe");
      this.OptimierungsHilfe.Name = "OptimierungsHilfe";
      this.OptimierungsHilfe.TabStop = false;
      this.OptimierungsHilfe.Click += new System.EventHandler(this.PvOptimierungHelp_Click);
      // 
      // checkboxSpeichertemperaturAbsenkung
      // 
      resources.ApplyResources(this.checkboxSpeichertemperaturAbsenkung, "checkboxSpeichertemperaturAbsenkung");
      this.checkboxSpeichertemperaturAbsenkung.Name = "checkboxSpeichertemperaturAbsenkung";
      this.checkboxSpeichertemperaturAbsenkung.UseVisualStyleBackColor = true;
      // 
      // checkboxSpeichertemperaturAnhebung
      // 
      resources.ApplyResources(this.checkboxSpeichertemperaturAnhebung, "checkboxSpeichertemperaturAnhebung");
      this.checkboxSpeichertemperaturAnhebung.Name = "checkboxSpeichertemperaturAnhebung";
      this.checkboxSpeichertemperaturAnhebung.UseVisualStyleBackColor = true;
      // 
      // PhotovoltaikPageView
      // 
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
      this.Controls.Add(this.PvOptimierung);
      this.Controls.Add(this.Wirkungsgrad);
      this.Controls.Add(this.Dimensionen);
      this.Name = "PhotovoltaikPageView";
      resources.ApplyResources(this, "$this");
      this.Tag = "PhotovoltaikPageView";
      this.Controls.SetChildIndex(this.Dimensionen, 0);
      this.Controls.SetChildIndex(this.Wirkungsgrad, 0);
      this.Controls.SetChildIndex(this.HeaderPanel, 0);
      this.Controls.SetChildIndex(this.PvOptimierung, 0);
      this.HeaderPanel.ResumeLayout(false);
      this.HeaderPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AusrichtungPic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AufstellungPic)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Dimensionen)).EndInit();
      this.Dimensionen.ResumeLayout(false);
      this.Dimensionen.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AufstellwinkelText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.AusrichtungText)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.Wirkungsgrad)).EndInit();
      this.Wirkungsgrad.ResumeLayout(false);
      this.Wirkungsgrad.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.AnzahlNumeric)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.PvOptimierung)).EndInit();
      this.PvOptimierung.ResumeLayout(false);
      this.PvOptimierung.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.OptimierungsHilfe)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion
  }
}
