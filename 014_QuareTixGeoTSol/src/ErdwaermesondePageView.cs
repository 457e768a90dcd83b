/*
 * Presents the ground-probe page as WinForms and Infragistics controls. The presenter sees them
 * only as string, int and bool properties. InitializeComponent builds the controls and wires their
 * events, and SetPresenter has to supply the presenter before any of those events fire. The
 * presenter is called with DataChanged from three places: text editors when they lose focus or get
 * an Enter key-up, combo boxes after a user commits a choice, and the bore-count spinner whenever
 * its value changes. The presenter then reads inputs through the getters and writes results and
 * units back through the setters. It also marks bad inputs through the *_Valid setters and turns
 * the dimensioning button on or off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Infragistics.Win.UltraWinGrid;

namespace QuareTix.GeoTSol
{
    public class ErdwaermesondePageView : AbstractPageView, IErdwaermesondePageView
    {
        #region Private fields

        /// <summary>
        /// Stays null until SetPresenter runs, and every event handler below dereferences it.
        /// </summary>
        private ErdwaermesondePagePresenter _presenter;

        #endregion Private fields

        #region Lifecycle Management

        public ErdwaermesondePageView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Has to run before the user can edit or click, because otherwise the handlers throw a
        /// NullReferenceException on the null presenter.
        /// </summary>
        public void SetPresenter(ErdwaermesondePagePresenter presenter)
        {
            _presenter = presenter;
        }

        /// <summary>Freigabe aller verwendeten Ressourcen.</summary>
        /// <param name="disposing">True wenn verwaltete Ressourcen freigegeben werden sollen; andernfalls False.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Lifecycle Management

        #region Implementation of IErdwaermesondePageView

        /// <summary>
        /// Has a setter only, because the presenter writes this value and the view never reads it
        /// back. The same holds for the other write-only text properties.
        /// </summary>
        public string PKaelteleistung
        {
            set => lblKaelte.Text = value;
        }

        public string PKaelteleistung_Unit
        {
            set => lblKaelte_Unit.Text = value;
        } 

        public string SpezEntzugsleistung
        {
            get => txtSpezEntzugsleistung.Text;
            set => txtSpezEntzugsleistung.Text = value;
        }

        public string SpezEntzugsleistung_Unit
        {
            get => lblSpezEntzugsleistung_Unit.Text;
            set => lblSpezEntzugsleistung_Unit.Text = value;
        }

        /// <summary>
        /// Write-only flag that passes the validity result to GuiConfigurator so it can style the
        /// editor. The text stays in the box either way, so the user can correct it.
        /// </summary>
        public bool SpezEntzugsleistung_Valid { set => GuiConfigurator.SetVisibleErrorState(txtSpezEntzugsleistung, value); }

        public string MaxBohrtiefe
        {
            get => txtMaxBohrTiefe.Text;
            set => txtMaxBohrTiefe.Text = value;
        }

        public string MaxBohrtiefe_Unit
        {
            get => lblMaxBohrtiefe_Unit.Text;
            set => lblMaxBohrtiefe_Unit.Text = value;
        }

        public bool MaxBohrtiefe_Valid { set => GuiConfigurator.SetVisibleErrorState(txtMaxBohrTiefe, value); }

        public string ErforderlicheSondenlaenge
        {
            set => lblMindSondenlaenge.Text = value;
        }

        public string ErforderlicheSondenlaenge_Unit
        {
            set => lblMindSondenlaenge_Unit.Text = value;
        }

        /// <summary>
        /// Casts the spinner's Value to int. InitializeComponent limits the spinner to 1 through
        /// 100. Setting this property raises the spinner's ValueChanged, which reaches the
        /// presenter unless EventsAllowed is false.
        /// </summary>
        public int AnzahlBohrungen
        {
            get => (int)numAnzahlBohrungen.Value;
            set => numAnzahlBohrungen.Value = value;
        }

        public string Bohrtiefe
        {
            get => txtBohrtiefe.Text;
            set => txtBohrtiefe.Text = value;
        }

        public string Bohrtiefe_Unit
        {
            get => lblBohrtiefe_Unit.Text;
            set => lblBohrtiefe_Unit.Text = value;
        }

        public bool Bohrtiefe_Valid { set => GuiConfigurator.SetVisibleErrorState(txtBohrtiefe, value); }

        public string Bohrlochdurchmesser
        {
            get => txtBohrlochdurchmesser.Text;
            set => txtBohrlochdurchmesser.Text = value;
        }

        public string Bohrlochdurchmesser_Unit
        {
            get => lblBohrlochdurchmesser_Unit.Text;
            set => lblBohrlochdurchmesser_Unit.Text = value;
        }

        public bool Bohrlochdurchmesser_Valid { set => GuiConfigurator.SetVisibleErrorState(txtBohrlochdurchmesser, value); }   

        /// <summary>
        /// Assigning a new DataSource replaces the combo box items, so any index the presenter
        /// stores is valid only against this exact list.
        /// </summary>
        public IList<string> EWS_Bauarten
        {
            set => cbxEws_Bauart.DataSource = value;
        }

        /// <summary>
        /// Returns -1 when nothing is selected. A programmatic set does not raise
        /// SelectionChangeCommitted, so writing this from the presenter causes no extra DataChanged
        /// call.
        /// </summary>
        public int EWS_Bauart
        {
            get => cbxEws_Bauart.SelectedIndex;
            set => cbxEws_Bauart.SelectedIndex = value;
        }

        public IList<string> EWS_Fuellmaterialien
        {
            set => cbxEws_Fuellmaterial.DataSource = value;
        }

        public int EWS_Fuellmaterial
        {
            get => cbxEws_Fuellmaterial.SelectedIndex;
            set => cbxEws_Fuellmaterial.SelectedIndex = value;
        }

        public string NennleistungSolepumpe
        {
            get => txtNennleistungSolepumpe.Text;
            set => txtNennleistungSolepumpe.Text = value;
        }

        public string NennleistungSolepumpe_Unit
        {
            get => lblNennleistungSolepumpe_Unit.Text;
            set => lblNennleistungSolepumpe_Unit.Text = value;
        }

        public bool NennleistungSolepumpe_Valid { set => GuiConfigurator.SetVisibleErrorState(txtNennleistungSolepumpe, value); }

        public string VolumenstromSolepumpe
        {
            get => txtVolumenstromSolepumpe.Text;
            set => txtVolumenstromSolepumpe.Text = value;
        }

        public string VolumenstromSolepumpe_Unit
        {
            get => lblVolumenstromSolepumpe_Unit.Text;
            set => lblVolumenstromSolepumpe_Unit.Text = value;
        }

        public bool VolumenstromSolepumpe_Valid { set => GuiConfigurator.SetVisibleErrorState(txtVolumenstromSolepumpe, value); }

        public string SondeGlykolanteil
        {
            get => txtSondeGlykolanteil.Text;
            set => txtSondeGlykolanteil.Text = value;
        }

        public string SondeGlykolanteil_Unit
        {
            get => lblSondeGlykolanteil_unit.Text;
            set => lblSondeGlykolanteil_unit.Text = value;
        }

        public bool SondeGlykolanteil_Valid { set => GuiConfigurator.SetVisibleErrorState(txtSondeGlykolanteil, value); }

        /// <summary>
        /// Uses the editor's Text like the other text inputs, so the presenter gets the raw
        /// unparsed string.
        /// </summary>
        public string ErdreichTemperatur
        {
            get => nudErdreichTemperatur.Text;
            set => nudErdreichTemperatur.Text = value;
        }

        public string ErdreichTemperatur_Unit
        {
            get => lblErdreichTemperatur_Unit.Text;
            set => lblErdreichTemperatur_Unit.Text = value;
        }

        public bool ErdreichTemperatur_Valid { set => GuiConfigurator.SetVisibleErrorState(nudErdreichTemperatur, value); }

        /// <summary>
        /// Lets the presenter block a dimensioning request, for example while any input is flagged
        /// invalid.
        /// </summary>
        public bool EnableDimension
        {
            set => btnDimensionierung.Enabled = value;
        }

        #endregion Implementation of IErdwaermesondePageView

        /// <summary>
        /// Handles only the spinner's ValueChanged, which fires for programmatic sets as well. The
        /// EventsAllowed check stops presenter writes from feeding back into DataChanged.
        /// </summary>
        private void Value_Changed(object sender, EventArgs e)
        {
            if (!EventsAllowed)
                return;

            _presenter.DataChanged();
        }

        /// <summary>
        /// Forwards the click without checking EventsAllowed, so the request reaches the presenter
        /// whenever the button is enabled.
        /// </summary>
        private void btnDimensionierung_Click(object sender, EventArgs e)
        {
            _presenter.DimensionierungsRequest();
        }

        /// <summary>
        /// Shared by every text editor's Leave event and both combo boxes'
        /// SelectionChangeCommitted. It has no EventsAllowed check and fires on every Leave, even
        /// when the text has not changed.
        /// </summary>
        private void ValueChanged(object sender, EventArgs e)
        {
            _presenter.DataChanged();
        }

        /// <summary>
        /// Enter recalculates without leaving the field. A later Leave calls DataChanged again for
        /// the same value, so DataChanged has to cope with repeated calls.
        /// </summary>
        private void control_KeyUp(object sender, KeyEventArgs e)
        {
            if (!EventsAllowed)
                return;

            if (e.KeyCode == Keys.Enter)
                _presenter.DataChanged();
        }

        /// <summary>
        /// When the spinner rejects typed input, such as a count outside 1 to 100, this handler
        /// puts the last accepted value back. Clearing RetainFocus lets the user tab away instead
        /// of being held in the field.
        /// </summary>
        private void numAnzahlBohrungen_ValidationError(object sender, Infragistics.Win.UltraWinEditors.ValidationErrorEventArgs e)
        {
            numAnzahlBohrungen.Value = e.LastValidValue;
            e.RetainFocus = false;
        }

        #region Controls

        /// <summary>
        /// Designer component container that Dispose releases when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Infragistics.Win.Misc.UltraGroupBox grpSolepumpe;
        private System.Windows.Forms.Label lblVolumenstromSolepumpe_Unit;
        private System.Windows.Forms.Label lblNennleistungSolepumpe_Unit;
        private System.Windows.Forms.Label lblNennleistungSolepumpe;
        private System.Windows.Forms.Label lblVolumenstromSolepumpe;
        private System.Windows.Forms.Label lblErdreichTemperatur_Unit;
        private System.Windows.Forms.Label lblErdreichTemperatur;
        private Infragistics.Win.Misc.UltraGroupBox grpDimensionierung;
        private System.Windows.Forms.Label lblDimText3;
        private System.Windows.Forms.Label lblMaxBohrtiefe_Unit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBohrtiefe;
        private System.Windows.Forms.Label lblDimText2;
        private System.Windows.Forms.Label lblBohrtiefe_Unit;
        private System.Windows.Forms.Label lblDimText1;
        private System.Windows.Forms.Label lblDimText4;
        private System.Windows.Forms.Label lblMindSondenlaenge_Unit;
        private System.Windows.Forms.Label lblDimText5;
        private System.Windows.Forms.Label lblSpezEntzugsleistung_Unit;
        private Infragistics.Win.Misc.UltraGroupBox grpSondenaufbau;
        private System.Windows.Forms.ComboBox cbxEws_Bauart;
        private System.Windows.Forms.Label lblEws_Bauart;
        private System.Windows.Forms.ComboBox cbxEws_Fuellmaterial;
        private System.Windows.Forms.Label lblEws_Fuellmaterial;
        private System.Windows.Forms.Label lblBohrlochdurchmesser_Unit;
        private System.Windows.Forms.Label lblBohrlochdurchmesser;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtMaxBohrTiefe;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtVolumenstromSolepumpe;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtNennleistungSolepumpe;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor nudErdreichTemperatur;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtBohrlochdurchmesser;
        private Infragistics.Win.Misc.UltraGroupBox grpKaelteleistung;
        private System.Windows.Forms.Label lblKaelte;
        private System.Windows.Forms.Label lblKaelteleistung;
        private System.Windows.Forms.Label lblKaelte_Unit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSpezEntzugsleistung;
        private System.Windows.Forms.Label lblMindSondenlaenge;
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor numAnzahlBohrungen;
        private Infragistics.Win.Misc.UltraGroupBox grpErdreich;
        private Infragistics.Win.Misc.UltraButton btnDimensionierung;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor txtSondeGlykolanteil;
        private System.Windows.Forms.Label lblSondeGlykolanteil_unit;
        private System.Windows.Forms.Label lblSondeGlykolanteil;

        /// <summary>
        /// Each group box and editor gets its layout and text from the resource file through
        /// ApplyResources, and the code sets names, colors and event handlers directly. BeginInit
        /// and SuspendLayout are paired with EndInit and ResumeLayout at the end, so layout runs
        /// once after all properties are set. Each SetChildIndex(…, 0) call moves its control to
        /// the front, so after the sequence grpSolepumpe sits at index 0 and HeaderPanel at index
        /// 5. The spinner's MinValue and MaxValue of 1 and 100 set the range that AnzahlBohrungen
        /// and the ValidationError handler depend on.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErdwaermesondePageView));
            this.grpSolepumpe = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtSondeGlykolanteil = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblSondeGlykolanteil_unit = new System.Windows.Forms.Label();
            this.lblSondeGlykolanteil = new System.Windows.Forms.Label();
            this.txtVolumenstromSolepumpe = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtNennleistungSolepumpe = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblVolumenstromSolepumpe_Unit = new System.Windows.Forms.Label();
            this.lblNennleistungSolepumpe_Unit = new System.Windows.Forms.Label();
            this.lblNennleistungSolepumpe = new System.Windows.Forms.Label();
            this.lblVolumenstromSolepumpe = new System.Windows.Forms.Label();
            this.lblErdreichTemperatur_Unit = new System.Windows.Forms.Label();
            this.lblErdreichTemperatur = new System.Windows.Forms.Label();
            this.grpDimensionierung = new Infragistics.Win.Misc.UltraGroupBox();
            this.btnDimensionierung = new Infragistics.Win.Misc.UltraButton();
            this.numAnzahlBohrungen = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.lblMindSondenlaenge = new System.Windows.Forms.Label();
            this.txtSpezEntzugsleistung = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.txtBohrtiefe = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblDimText1 = new System.Windows.Forms.Label();
            this.txtMaxBohrTiefe = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBohrtiefe_Unit = new System.Windows.Forms.Label();
            this.lblDimText2 = new System.Windows.Forms.Label();
            this.lblDimText3 = new System.Windows.Forms.Label();
            this.lblMaxBohrtiefe_Unit = new System.Windows.Forms.Label();
            this.lblDimText4 = new System.Windows.Forms.Label();
            this.lblMindSondenlaenge_Unit = new System.Windows.Forms.Label();
            this.lblDimText5 = new System.Windows.Forms.Label();
            this.lblSpezEntzugsleistung_Unit = new System.Windows.Forms.Label();
            this.grpSondenaufbau = new Infragistics.Win.Misc.UltraGroupBox();
            this.txtBohrlochdurchmesser = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.lblBohrlochdurchmesser_Unit = new System.Windows.Forms.Label();
            this.lblBohrlochdurchmesser = new System.Windows.Forms.Label();
            this.cbxEws_Bauart = new System.Windows.Forms.ComboBox();
            this.lblEws_Bauart = new System.Windows.Forms.Label();
            this.cbxEws_Fuellmaterial = new System.Windows.Forms.ComboBox();
            this.lblEws_Fuellmaterial = new System.Windows.Forms.Label();
            this.nudErdreichTemperatur = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.grpErdreich = new Infragistics.Win.Misc.UltraGroupBox();
            this.grpKaelteleistung = new Infragistics.Win.Misc.UltraGroupBox();
            this.lblKaelte = new System.Windows.Forms.Label();
            this.lblKaelteleistung = new System.Windows.Forms.Label();
            this.lblKaelte_Unit = new System.Windows.Forms.Label();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSolepumpe)).BeginInit();
            this.grpSolepumpe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSondeGlykolanteil)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumenstromSolepumpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNennleistungSolepumpe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDimensionierung)).BeginInit();
            this.grpDimensionierung.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAnzahlBohrungen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpezEntzugsleistung)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBohrtiefe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxBohrTiefe)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSondenaufbau)).BeginInit();
            this.grpSondenaufbau.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBohrlochdurchmesser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudErdreichTemperatur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpErdreich)).BeginInit();
            this.grpErdreich.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpKaelteleistung)).BeginInit();
            this.grpKaelteleistung.SuspendLayout();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(245, 240, 227);
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, nameof(HeaderLabel));
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(198, 132, 63);
            // 
            // grpSolepumpe
            // 
            this.grpSolepumpe.Controls.Add(this.txtSondeGlykolanteil);
            this.grpSolepumpe.Controls.Add(this.lblSondeGlykolanteil_unit);
            this.grpSolepumpe.Controls.Add(this.lblSondeGlykolanteil);
            this.grpSolepumpe.Controls.Add(this.txtVolumenstromSolepumpe);
            this.grpSolepumpe.Controls.Add(this.txtNennleistungSolepumpe);
            this.grpSolepumpe.Controls.Add(this.lblVolumenstromSolepumpe_Unit);
            this.grpSolepumpe.Controls.Add(this.lblNennleistungSolepumpe_Unit);
            this.grpSolepumpe.Controls.Add(this.lblNennleistungSolepumpe);
            this.grpSolepumpe.Controls.Add(this.lblVolumenstromSolepumpe);
            resources.ApplyResources(this.grpSolepumpe, nameof(grpSolepumpe));
            this.grpSolepumpe.Name = nameof(grpSolepumpe);
            // 
            // txtSondeGlykolanteil
            // 
            resources.ApplyResources(this.txtSondeGlykolanteil, nameof(txtSondeGlykolanteil));
            this.txtSondeGlykolanteil.Name = nameof(txtSondeGlykolanteil);
            this.txtSondeGlykolanteil.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtSondeGlykolanteil.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // lblSondeGlykolanteil_unit
            // 
            resources.ApplyResources(this.lblSondeGlykolanteil_unit, nameof(lblSondeGlykolanteil_unit));
            this.lblSondeGlykolanteil_unit.Name = nameof(lblSondeGlykolanteil_unit);
            // 
            // lblSondeGlykolanteil
            // 
            resources.ApplyResources(this.lblSondeGlykolanteil, nameof(lblSondeGlykolanteil));
            this.lblSondeGlykolanteil.Name = nameof(lblSondeGlykolanteil);
            // 
            // txtVolumenstromSolepumpe
            // 
            resources.ApplyResources(this.txtVolumenstromSolepumpe, nameof(txtVolumenstromSolepumpe));
            this.txtVolumenstromSolepumpe.Name = nameof(txtVolumenstromSolepumpe);
            this.txtVolumenstromSolepumpe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtVolumenstromSolepumpe.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // txtNennleistungSolepumpe
            // 
            resources.ApplyResources(this.txtNennleistungSolepumpe, nameof(txtNennleistungSolepumpe));
            this.txtNennleistungSolepumpe.Name = nameof(txtNennleistungSolepumpe);
            this.txtNennleistungSolepumpe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtNennleistungSolepumpe.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // lblVolumenstromSolepumpe_Unit
            // 
            resources.ApplyResources(this.lblVolumenstromSolepumpe_Unit, nameof(lblVolumenstromSolepumpe_Unit));
            this.lblVolumenstromSolepumpe_Unit.Name = nameof(lblVolumenstromSolepumpe_Unit);
            // 
            // lblNennleistungSolepumpe_Unit
            // 
            resources.ApplyResources(this.lblNennleistungSolepumpe_Unit, nameof(lblNennleistungSolepumpe_Unit));
            this.lblNennleistungSolepumpe_Unit.Name = nameof(lblNennleistungSolepumpe_Unit);
            // 
            // lblNennleistungSolepumpe
            // 
            resources.ApplyResources(this.lblNennleistungSolepumpe, nameof(lblNennleistungSolepumpe));
            this.lblNennleistungSolepumpe.Name = nameof(lblNennleistungSolepumpe);
            // 
            // lblVolumenstromSolepumpe
            // 
            resources.ApplyResources(this.lblVolumenstromSolepumpe, nameof(lblVolumenstromSolepumpe));
            this.lblVolumenstromSolepumpe.Name = nameof(lblVolumenstromSolepumpe);
            // 
            // lblErdreichTemperatur_Unit
            // 
            resources.ApplyResources(this.lblErdreichTemperatur_Unit, nameof(lblErdreichTemperatur_Unit));
            this.lblErdreichTemperatur_Unit.ForeColor = System.Drawing.Color.Black;
            this.lblErdreichTemperatur_Unit.Name = nameof(lblErdreichTemperatur_Unit);
            // 
            // lblErdreichTemperatur
            // 
            resources.ApplyResources(this.lblErdreichTemperatur, nameof(lblErdreichTemperatur));
            this.lblErdreichTemperatur.ForeColor = System.Drawing.Color.Black;
            this.lblErdreichTemperatur.Name = nameof(lblErdreichTemperatur);
            // 
            // grpDimensionierung
            // 
            resources.ApplyResources(this.grpDimensionierung, nameof(grpDimensionierung));
            this.grpDimensionierung.Controls.Add(this.btnDimensionierung);
            this.grpDimensionierung.Controls.Add(this.numAnzahlBohrungen);
            this.grpDimensionierung.Controls.Add(this.lblMindSondenlaenge);
            this.grpDimensionierung.Controls.Add(this.txtSpezEntzugsleistung);
            this.grpDimensionierung.Controls.Add(this.txtBohrtiefe);
            this.grpDimensionierung.Controls.Add(this.lblDimText1);
            this.grpDimensionierung.Controls.Add(this.txtMaxBohrTiefe);
            this.grpDimensionierung.Controls.Add(this.lblBohrtiefe_Unit);
            this.grpDimensionierung.Controls.Add(this.lblDimText2);
            this.grpDimensionierung.Controls.Add(this.lblDimText3);
            this.grpDimensionierung.Controls.Add(this.lblMaxBohrtiefe_Unit);
            this.grpDimensionierung.Controls.Add(this.lblDimText4);
            this.grpDimensionierung.Controls.Add(this.lblMindSondenlaenge_Unit);
            this.grpDimensionierung.Controls.Add(this.lblDimText5);
            this.grpDimensionierung.Controls.Add(this.lblSpezEntzugsleistung_Unit);
            this.grpDimensionierung.Name = nameof(grpDimensionierung);
            // 
            // btnDimensionierung
            // 
            this.btnDimensionierung.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            resources.ApplyResources(this.btnDimensionierung, nameof(btnDimensionierung));
            this.btnDimensionierung.Name = nameof(btnDimensionierung);
            this.btnDimensionierung.Click += new System.EventHandler(this.btnDimensionierung_Click);
            // 
            // numAnzahlBohrungen
            // 
            this.numAnzahlBohrungen.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.numAnzahlBohrungen.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003ToolbarButton;
            resources.ApplyResources(this.numAnzahlBohrungen, nameof(numAnzahlBohrungen));
            this.numAnzahlBohrungen.MaxValue = 100;
            this.numAnzahlBohrungen.MinValue = 1;
            this.numAnzahlBohrungen.Name = nameof(numAnzahlBohrungen);
            this.numAnzahlBohrungen.PromptChar = ' ';
            this.numAnzahlBohrungen.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.OnMouseEnter;
            this.numAnzahlBohrungen.SpinIncrement = 1;
            this.numAnzahlBohrungen.ValueChanged += new System.EventHandler(this.Value_Changed);
            this.numAnzahlBohrungen.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(this.numAnzahlBohrungen_ValidationError);
            // 
            // lblMindSondenlaenge
            // 
            resources.ApplyResources(this.lblMindSondenlaenge, nameof(lblMindSondenlaenge));
            this.lblMindSondenlaenge.ForeColor = System.Drawing.Color.Black;
            this.lblMindSondenlaenge.Name = nameof(lblMindSondenlaenge);
            // 
            // txtSpezEntzugsleistung
            // 
            resources.ApplyResources(this.txtSpezEntzugsleistung, nameof(txtSpezEntzugsleistung));
            this.txtSpezEntzugsleistung.Name = nameof(txtSpezEntzugsleistung);
            this.txtSpezEntzugsleistung.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtSpezEntzugsleistung.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // txtBohrtiefe
            // 
            resources.ApplyResources(this.txtBohrtiefe, nameof(txtBohrtiefe));
            this.txtBohrtiefe.Name = nameof(txtBohrtiefe);
            this.txtBohrtiefe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtBohrtiefe.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // lblDimText1
            // 
            resources.ApplyResources(this.lblDimText1, nameof(lblDimText1));
            this.lblDimText1.ForeColor = System.Drawing.Color.Black;
            this.lblDimText1.Name = nameof(lblDimText1);
            // 
            // txtMaxBohrTiefe
            // 
            resources.ApplyResources(this.txtMaxBohrTiefe, nameof(txtMaxBohrTiefe));
            this.txtMaxBohrTiefe.Name = nameof(txtMaxBohrTiefe);
            this.txtMaxBohrTiefe.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtMaxBohrTiefe.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // lblBohrtiefe_Unit
            // 
            resources.ApplyResources(this.lblBohrtiefe_Unit, nameof(lblBohrtiefe_Unit));
            this.lblBohrtiefe_Unit.ForeColor = System.Drawing.Color.Black;
            this.lblBohrtiefe_Unit.Name = nameof(lblBohrtiefe_Unit);
            // 
            // lblDimText2
            // 
            resources.ApplyResources(this.lblDimText2, nameof(lblDimText2));
            this.lblDimText2.ForeColor = System.Drawing.Color.Black;
            this.lblDimText2.Name = nameof(lblDimText2);
            // 
            // lblDimText3
            // 
            resources.ApplyResources(this.lblDimText3, nameof(lblDimText3));
            this.lblDimText3.ForeColor = System.Drawing.Color.Black;
            this.lblDimText3.Name = nameof(lblDimText3);
            // 
            // lblMaxBohrtiefe_Unit
            // 
            resources.ApplyResources(this.lblMaxBohrtiefe_Unit, nameof(lblMaxBohrtiefe_Unit));
            this.lblMaxBohrtiefe_Unit.ForeColor = System.Drawing.Color.Black;
            this.lblMaxBohrtiefe_Unit.Name = nameof(lblMaxBohrtiefe_Unit);
            // 
            // lblDimText4
            // 
            resources.ApplyResources(this.lblDimText4, nameof(lblDimText4));
            this.lblDimText4.ForeColor = System.Drawing.Color.Black;
            this.lblDimText4.Name = nameof(lblDimText4);
            // 
            // lblMindSondenlaenge_Unit
            // 
            resources.ApplyResources(this.lblMindSondenlaenge_Unit, nameof(lblMindSondenlaenge_Unit));
            this.lblMindSondenlaenge_Unit.ForeColor = System.Drawing.Color.Black;
            this.lblMindSondenlaenge_Unit.Name = nameof(lblMindSondenlaenge_Unit);
            // 
            // lblDimText5
            // 
            resources.ApplyResources(this.lblDimText5, nameof(lblDimText5));
            this.lblDimText5.Name = nameof(lblDimText5);
            // 
            // lblSpezEntzugsleistung_Unit
            // 
            resources.ApplyResources(this.lblSpezEntzugsleistung_Unit, nameof(lblSpezEntzugsleistung_Unit));
            this.lblSpezEntzugsleistung_Unit.ForeColor = System.Drawing.Color.Black;
            this.lblSpezEntzugsleistung_Unit.Name = nameof(lblSpezEntzugsleistung_Unit);
            // 
            // grpSondenaufbau
            // 
            resources.ApplyResources(this.grpSondenaufbau, nameof(grpSondenaufbau));
            this.grpSondenaufbau.Controls.Add(this.txtBohrlochdurchmesser);
            this.grpSondenaufbau.Controls.Add(this.lblBohrlochdurchmesser_Unit);
            this.grpSondenaufbau.Controls.Add(this.lblBohrlochdurchmesser);
            this.grpSondenaufbau.Controls.Add(this.cbxEws_Bauart);
            this.grpSondenaufbau.Controls.Add(this.lblEws_Bauart);
            this.grpSondenaufbau.Controls.Add(this.cbxEws_Fuellmaterial);
            this.grpSondenaufbau.Controls.Add(this.lblEws_Fuellmaterial);
            this.grpSondenaufbau.Name = nameof(grpSondenaufbau);
            this.grpSondenaufbau.Tag = "";
            // 
            // txtBohrlochdurchmesser
            // 
            resources.ApplyResources(this.txtBohrlochdurchmesser, nameof(txtBohrlochdurchmesser));
            this.txtBohrlochdurchmesser.Name = nameof(txtBohrlochdurchmesser);
            this.txtBohrlochdurchmesser.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.txtBohrlochdurchmesser.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // lblBohrlochdurchmesser_Unit
            // 
            resources.ApplyResources(this.lblBohrlochdurchmesser_Unit, nameof(lblBohrlochdurchmesser_Unit));
            this.lblBohrlochdurchmesser_Unit.ForeColor = System.Drawing.Color.Black;
            this.lblBohrlochdurchmesser_Unit.Name = nameof(lblBohrlochdurchmesser_Unit);
            // 
            // lblBohrlochdurchmesser
            // 
            resources.ApplyResources(this.lblBohrlochdurchmesser, nameof(lblBohrlochdurchmesser));
            this.lblBohrlochdurchmesser.ForeColor = System.Drawing.Color.Black;
            this.lblBohrlochdurchmesser.Name = nameof(lblBohrlochdurchmesser);
            // 
            // cbxEws_Bauart
            // 
            this.cbxEws_Bauart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbxEws_Bauart, nameof(cbxEws_Bauart));
            this.cbxEws_Bauart.FormattingEnabled = true;
            this.cbxEws_Bauart.Name = nameof(cbxEws_Bauart);
            this.cbxEws_Bauart.SelectionChangeCommitted += new System.EventHandler(this.ValueChanged);
            // 
            // lblEws_Bauart
            // 
            resources.ApplyResources(this.lblEws_Bauart, nameof(lblEws_Bauart));
            this.lblEws_Bauart.ForeColor = System.Drawing.Color.Black;
            this.lblEws_Bauart.Name = nameof(lblEws_Bauart);
            // 
            // cbxEws_Fuellmaterial
            // 
            this.cbxEws_Fuellmaterial.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbxEws_Fuellmaterial, nameof(cbxEws_Fuellmaterial));
            this.cbxEws_Fuellmaterial.FormattingEnabled = true;
            this.cbxEws_Fuellmaterial.Name = nameof(cbxEws_Fuellmaterial);
            this.cbxEws_Fuellmaterial.SelectionChangeCommitted += new System.EventHandler(this.ValueChanged);
            // 
            // lblEws_Fuellmaterial
            // 
            resources.ApplyResources(this.lblEws_Fuellmaterial, nameof(lblEws_Fuellmaterial));
            this.lblEws_Fuellmaterial.ForeColor = System.Drawing.Color.Black;
            this.lblEws_Fuellmaterial.Name = nameof(lblEws_Fuellmaterial);
            // 
            // nudErdreichTemperatur
            // 
            resources.ApplyResources(this.nudErdreichTemperatur, nameof(nudErdreichTemperatur));
            this.nudErdreichTemperatur.Name = nameof(nudErdreichTemperatur);
            this.nudErdreichTemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.control_KeyUp);
            this.nudErdreichTemperatur.Leave += new System.EventHandler(this.ValueChanged);
            // 
            // grpErdreich
            // 
            this.grpErdreich.Controls.Add(this.nudErdreichTemperatur);
            this.grpErdreich.Controls.Add(this.lblErdreichTemperatur);
            this.grpErdreich.Controls.Add(this.lblErdreichTemperatur_Unit);
            resources.ApplyResources(this.grpErdreich, nameof(grpErdreich));
            this.grpErdreich.Name = nameof(grpErdreich);
            // 
            // grpKaelteleistung
            // 
            this.grpKaelteleistung.Controls.Add(this.lblKaelte);
            this.grpKaelteleistung.Controls.Add(this.lblKaelteleistung);
            this.grpKaelteleistung.Controls.Add(this.lblKaelte_Unit);
            resources.ApplyResources(this.grpKaelteleistung, nameof(grpKaelteleistung));
            this.grpKaelteleistung.Name = nameof(grpKaelteleistung);
            // 
            // lblKaelte
            // 
            resources.ApplyResources(this.lblKaelte, nameof(lblKaelte));
            this.lblKaelte.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKaelte.Name = nameof(lblKaelte);
            // 
            // lblKaelteleistung
            // 
            resources.ApplyResources(this.lblKaelteleistung, nameof(lblKaelteleistung));
            this.lblKaelteleistung.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKaelteleistung.Name = nameof(lblKaelteleistung);
            // 
            // lblKaelte_Unit
            // 
            resources.ApplyResources(this.lblKaelte_Unit, nameof(lblKaelte_Unit));
            this.lblKaelte_Unit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKaelte_Unit.Name = nameof(lblKaelte_Unit);
            // 
            // ErdwaermesondePageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(245, 240, 227);
            this.Controls.Add(this.grpSolepumpe);
            this.Controls.Add(this.grpDimensionierung);
            this.Controls.Add(this.grpSondenaufbau);
            this.Controls.Add(this.grpKaelteleistung);
            this.Controls.Add(this.grpErdreich);
            this.Name = nameof(ErdwaermesondePageView);
            resources.ApplyResources(this, "$this");
            this.Tag = "PAGE_TAG";
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.grpErdreich, 0);
            this.Controls.SetChildIndex(this.grpKaelteleistung, 0);
            this.Controls.SetChildIndex(this.grpSondenaufbau, 0);
            this.Controls.SetChildIndex(this.grpDimensionierung, 0);
            this.Controls.SetChildIndex(this.grpSolepumpe, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpSolepumpe)).EndInit();
            this.grpSolepumpe.ResumeLayout(false);
            this.grpSolepumpe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtSondeGlykolanteil)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtVolumenstromSolepumpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtNennleistungSolepumpe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpDimensionierung)).EndInit();
            this.grpDimensionierung.ResumeLayout(false);
            this.grpDimensionierung.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAnzahlBohrungen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSpezEntzugsleistung)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtBohrtiefe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtMaxBohrTiefe)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpSondenaufbau)).EndInit();
            this.grpSondenaufbau.ResumeLayout(false);
            this.grpSondenaufbau.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtBohrlochdurchmesser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudErdreichTemperatur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpErdreich)).EndInit();
            this.grpErdreich.ResumeLayout(false);
            this.grpErdreich.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpKaelteleistung)).EndInit();
            this.grpKaelteleistung.ResumeLayout(false);
            this.grpKaelteleistung.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Controls
    }
}
