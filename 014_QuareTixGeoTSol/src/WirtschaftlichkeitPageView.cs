/*
 * Lays out an economic comparison page between a heat-pump system and a comparison system, and
 * acts as a passive view for WirtschaftlichkeitPagePresenter. The presenter writes formatted
 * result strings, unit texts and validation flags through the interface properties, and reads the
 * raw input strings back. Leaving an input editor, pressing Return in it, changing the lifetime
 * spinner or resizing the diagram calls back into the presenter, which recalculates or redraws.
 * SetPresenter must run before any of those events fire, because every handler uses the presenter
 * field without a null check.
 */
using QuareTix.Drawing;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// User control with two tabs: a table of inputs and results, and a picture box that shows a
    /// diagram bitmap rendered elsewhere.
    /// </summary>
    public class WirtschaftlichkeitPageView : AbstractPageView, IWirtschaftlichkeitPageView, IAbstractPageView
    {
        /// <summary>
        /// Receives every recalculation, navigation and redraw request; set only through
        /// SetPresenter.
        /// </summary>
        private WirtschaftlichkeitPagePresenter presenter;

        public WirtschaftlichkeitPageView()
        {
            InitializeComponent();
        }

        #region IView implementation

        /// <summary>
        /// Writes one symbol into 17 unit labels. Six of these labels, such as
        /// Strompreis_Unit_Label and WaermepreisWPSystem_Unit_Label, also have their own unit
        /// setters, so whichever setter runs last decides their text.
        /// </summary>
        public string CurrencySymbol
        {
            set
            {
                Label[] labels = new Label[] { Strompreis_Unit_Label, WP_BetriebskostenProJahr_Unit_Label, Vergleich_BetriebskostenProJahr_Unit_Label,
                        Vergleich_Brennstoffpreis_Unit_Label, WaermepreisVergleichsSystem_Unit_Label, WaermepreisWPSystem_Unit_Label, AnnuitaetBetriebskostenWPSystem_Unit_Label,
                        AnnuitaetInvestitionWPSystem_Unit_Label, AnnuitaetVerbrauchskostenWPSystem_Unit_Label, AnnuitaetVerguetungenWPSystem_Unit_Label, AnnuitaetBetriebskostenVergleichsSystem_Unit_Label,
                        AnnuitaetInvestitionVergleichsSystem_Unit_Label, AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label, AnnuitaetVerguetungenVergleichsSystem_Unit_Label,
                        Gewinn_Unit_Label, Kapitalwert_Unit_Label, Restinvestition_Unit_Label};

                // Suspending the table makes it lay out once after all 17 texts change, not once
                // per label.
                Main_TableLayoutPanel.SuspendLayout();
                foreach (Label lbl in labels)
                    lbl.Text = value;
                Main_TableLayoutPanel.ResumeLayout();
            }
        }

        public void SetPresenter(WirtschaftlichkeitPagePresenter presenter)
        {
            this.presenter = presenter;
        }

        /// <summary>
        /// Shows the given bitmap as the diagram tab's image; the presenter can size it from
        /// DiagrammWidth and DiagrammHeight.
        /// </summary>
        public void SetDiagramm(Bitmap bmp)
        {
            pictureBox1.Image = bmp;
        }

        /// <summary>
        /// Client width of the picture box, so a bitmap of this size fills the drawable area
        /// without the border.
        /// </summary>
        public int DiagrammWidth
        {
            get { return pictureBox1.ClientSize.Width; }
        }

        public int DiagrammHeight
        {
            get { return pictureBox1.ClientSize.Height; }
        }

        /// <summary>
        /// Reads the spinner's value as an int; the designer limits the spinner to 1 through 100 in
        /// steps of 1. Setting it raises ValueChanged, which recalculates only while EventsAllowed
        /// is true.
        /// </summary>
        public int Lebensdauer
        {
            get { return (int)Lebensdauer_NumericUpDown.Value; }
            set { Lebensdauer_NumericUpDown.Value = value; }
        }

        public string SummeErzeugerenergien
        {
            set { SumEnergyLabel.Text = value; }
        }

        public string Restinvestition
        {
            set { RestInvestitionLabel.Text = value; }
        }

        public string Kapitalwert
        {
            set { KapitalwertLabel.Text = value; }
        }

        /// <summary>
        /// The presenter reports whether the comparison system's expenditure figure passed its
        /// checks, and GuiConfigurator shows or clears the error look on that editor.
        /// </summary>
        public bool Vergleich_Anlagenaufwandszahl_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Vergleich_Anlagenaufwandszahl_TextBox, value); }
        }

        /// <summary>
        /// The heat-pump value is output only and shown in a label, while its comparison
        /// counterpart is an editable text box in column 4 of row 7.
        /// </summary>
        public string WP_Anlagenaufwandszahl
        {
            set { WP_Anlagenaufwandszahl_Label.Text = value; }
        }

        public string AnnuitaetInvestitionWPSystem
        {
            set { AnnuitaetInvestitionWPSystem_Label.Text = value; }
        }

        public string AnnuitaetInvestitionVergleichsSystem
        {
            set { AnnuitaetInvestitionVergleichsSystem_Label.Text = value; }
        }

        public string AnnuitaetVerbrauchskostenWPSystem
        {
            set { AnnuitaetVerbrauchskostenWPSystem_Label.Text = value; }
        }

        public string AnnuitaetVerbrauchskostenVergleichsSystem
        {
            set { AnnuitaetVerbrauchskostenVergleichsSystem_Label.Text = value; }
        }

        public string AnnuitaetBetriebskostenWPSystem
        {
            set { AnnuitaetBetriebskostenWPSystem_Label.Text = value; }
        }

        public string AnnuitaetBetriebskostenVergleichsSystem
        {
            set { AnnuitaetBetriebskostenVergleichsSystem_Label.Text = value; }
        }

        public string AnnuitaetVerguetungenWPSystem
        {
            set { AnnuitaetVerguetungenWPSystem_Label.Text = value; }
        }

        public string AnnuitaetVerguetungenVergleichsSystem
        {
            set { AnnuitaetVerguetungenVergleichsSystem_Label.Text = value; }
        }

        public string WaermepreisWPSystem
        {
            set { WaermepreisWPSystem_Label.Text = value; }
        }

        public string WaermepreisWPSystem_Unit
        {
            set { WaermepreisWPSystem_Unit_Label.Text = value; }
        }

        public string WaermepreisVergleichsSystem
        {
            set { WaermepreisVergleichsSystem_Label.Text = value; }
        }

        public string WaermepreisVergleichsSystem_Unit
        {
            set { WaermepreisVergleichsSystem_Unit_Label.Text = value; }
        }

        public string MIRR
        {
            set { MIRRLabel.Text = value; }
        }

        public string Gewinn
        {
            set { GewinnLabel.Text = value; }
        }

        /// <summary>
        /// The input properties hand over the raw editor text unparsed, so number parsing and range
        /// checks happen in the presenter, which reports the outcome through the matching _Valid
        /// setter.
        /// </summary>
        public string Zinsfuss
        {
            get { return Zinsfuss_TextBox.Text; }
            set { Zinsfuss_TextBox.Text = value; }
        }

        public bool Zinsfuss_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Zinsfuss_TextBox, value); }
        }

        public string Wiederanlagezins
        {
            get { return Wiederanlagezins_TextBox.Text; }
            set { Wiederanlagezins_TextBox.Text = value; }
        }

        public bool Wiederanlagezins_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Wiederanlagezins_TextBox, value); }
        }

        public string Strompreis
        {
            get { return Strompreis_TextBox.Text; }
            set { Strompreis_TextBox.Text = value; }
        }

        public string Strompreis_Unit
        {
            set { Strompreis_Unit_Label.Text = value; }
        }

        public bool Strompreis_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Strompreis_TextBox, value); }
        }

        public string Vergleich_Brennstoffpreis
        {
            get { return Vergleich_Brennstoffpreis_TextBox.Text; }
            set { Vergleich_Brennstoffpreis_TextBox.Text = value; }
        }

        /// <summary>
        /// Targets Vergleich_Brennstoffpreis_Unit_Label, which CurrencySymbol also overwrites.
        /// </summary>
        public string Vergleich_Brennstofpreis_Unit
        {
            set { Vergleich_Brennstoffpreis_Unit_Label.Text = value; }
        }

        public bool Vergleich_Brennstoffpreis_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Vergleich_Brennstoffpreis_TextBox, value); }
        }

        public string Vergleich_PreissteigerungBrennstoff
        {
            get { return Vergleich_PreissteigerungBrennstoff_TextBox.Text; }
            set { Vergleich_PreissteigerungBrennstoff_TextBox.Text = value; }
        }

        public string Preissteigerungsrate
        {
            get { return PreissteigerungsrateTextBox.Text; }
            set { PreissteigerungsrateTextBox.Text = value; }
        }

        public bool Preissteigerungsrate_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(PreissteigerungsrateTextBox, value); }
        }

        public bool Vergleich_PreissteigerungBrennstoff_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Vergleich_PreissteigerungBrennstoff_TextBox, value); }
        }

        public string WP_PreissteigerungStrom
        {
            get { return WP_PreissteigerungStrom_TextBox.Text; }
            set { WP_PreissteigerungStrom_TextBox.Text = value; }
        }

        public bool WP_PreissteigerungStrom_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(WP_PreissteigerungStrom_TextBox, value); }
        }

        public string WP_BetriebskostenProJahr
        {
            get { return WP_BetriebskostenProJahr_TextBox.Text; }
            set { WP_BetriebskostenProJahr_TextBox.Text = value; }
        }

        public string WP_BetriebskostenProJahr_Unit
        {
            set { WP_BetriebskostenProJahr_Unit_Label.Text = value; }
        }

        public bool WP_BetriebskostenProJahr_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(WP_BetriebskostenProJahr_TextBox, value); }
        }

        public string Vergleich_BetriebskostenProJahr
        {
            get { return Vergleich_BetriebskostenProJahr_TextBox.Text; }
            set { Vergleich_BetriebskostenProJahr_TextBox.Text = value; }
        }

        public string Vergleich_BetriebskostenProJahr_Unit
        {
            set { Vergleich_BetriebskostenProJahr_Unit_Label.Text = value; }
        }

        public bool Vergleich_BetriebskostenProJahr_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(Vergleich_BetriebskostenProJahr_TextBox, value); }
        }

        public string Vergleich_Anlagenaufwandszahl
        {
            get { return Vergleich_Anlagenaufwandszahl_TextBox.Text; }
            set { Vergleich_Anlagenaufwandszahl_TextBox.Text = value; }
        }

        /// <summary>
        /// The explicit interface members let the presenter suspend layout on the whole page while
        /// it pushes many values, and then resume it; each suspend should be paired with a resume.
        /// </summary>
        void IWirtschaftlichkeitPageView.SuspendLayout()
        {
            this.SuspendLayout();
        }

        void IWirtschaftlichkeitPageView.ResumeLayout()
        {
            this.ResumeLayout();
        }

        #endregion IView implementation

        #region Events

        /// <summary>
        /// Bound to the lifetime spinner's ValueChanged. The EventsAllowed guard stops a
        /// recalculation while values are set from code, for example when Lebensdauer is assigned.
        /// </summary>
        private void DruckVollastDefaultValueChanged(object sender, System.EventArgs e)
        {
            if (EventsAllowed)
                presenter.NeuBerechnen();
        }

        /// <summary>
        /// Bound to Leave on all ten text editors. Unlike the key and value-changed handlers, it
        /// does not consult EventsAllowed, so any focus change out of an editor recalculates.
        /// </summary>
        private void LeaveNeuBerechnen(object sender, EventArgs e)
        {
            presenter.NeuBerechnen();
        }

        /// <summary>
        /// Bound to KeyUp, not KeyDown, on the same ten editors; only the Return key starts a
        /// recalculation, so typing alone never does.
        /// </summary>
        private void KeyDownPressNeuBerechnen(object sender, KeyEventArgs e)
        {
            if (!EventsAllowed)
                return;

            if (e.KeyCode == Keys.Return)
                presenter.NeuBerechnen();
        }

        /// <summary>
        /// When the spinner holds an invalid entry, such as 0 or 150 outside 1 to 100, this puts
        /// back the last valid value and lets focus move on instead of trapping the user.
        /// </summary>
        private void Lebensdauer_NumericUpDown_ValidationError(object sender,
                                                               ValidationErrorEventArgs e)
        {
            ((UltraNumericEditor)sender).Value = e.LastValidValue;
            e.RetainFocus = false;
        }

        /// <summary>
        /// Runs once when the control loads. It replaces the designer's fixed colours and fonts
        /// with GuiConfigurator.BoldFont and the application settings colours, for example the
        /// Silver separator backgrounds.
        /// </summary>
        private void WirtschaftlichkeitPageView_Load(object sender, EventArgs e)
        {
            Main_TableLayoutPanel.SuspendLayout();

            // Group captions get the bold font and the caption colour from the settings,
            // overriding the fixed colour that InitializeComponent gave three of them.
            GrpLbl_Allgemein.Font = GuiConfigurator.BoldFont;
            GrpLbl_Allgemein.ForeColor = Properties.Settings.Default.ColorGrpCaption;
            GrpLbl_Wirtschaftlich.Font = GuiConfigurator.BoldFont;
            GrpLbl_Wirtschaftlich.ForeColor = Properties.Settings.Default.ColorGrpCaption;
            GrpLbl_Vergleich.Font = GuiConfigurator.BoldFont;
            GrpLbl_Vergleich.ForeColor = Properties.Settings.Default.ColorGrpCaption;

            Separator1_Panel.BackColor = Properties.Settings.Default.ColorTxtBorder;
            Separator2_Panel.BackColor = Properties.Settings.Default.ColorTxtBorder;
            Separator3_Panel.BackColor = Properties.Settings.Default.ColorTxtBorder;

            GrpLbl_Vergleichssystem.Font = GuiConfigurator.BoldFont;
            GrpLbl_Vergleichssystem.ForeColor = Properties.Settings.Default.ColorGrpCaption;

            // Both heat-price values and their units are bold so the two headline results stand
            // out from the annuity rows above them.
            WaermepreisVergleichsSystem_Label.Font = GuiConfigurator.BoldFont;
            WaermepreisWPSystem_Label.Font = GuiConfigurator.BoldFont;
            WaermepreisVergleichsSystem_Unit_Label.Font = GuiConfigurator.BoldFont;
            WaermepreisWPSystem_Unit_Label.Font = GuiConfigurator.BoldFont;

            DiagammLbl.Font = GuiConfigurator.BoldFont;
            DiagammLbl.ForeColor = Properties.Settings.Default.ColorGrpCaption;

            Main_TableLayoutPanel.ResumeLayout();
        }

        /// <summary>
        /// Despite the LinkLabel in its name, this handler is wired to
        /// GeheZu_TarifDefinition_Button.Click.
        /// </summary>
        private void GeheZu_TarifDefinition_LinkLabel_Click(object sender, System.EventArgs e)
        {
            presenter.GeheZuTarifdefinition();
        }

        /// <summary>
        /// Wired to INeedAHeatPumpBtn, which sits in the investment row in column 1 of row 9; the
        /// presenter handles the dialog request.
        /// </summary>
        private void INeedAHeatPumpBtn_Click(object sender, System.EventArgs e)
        {
            presenter.StartInvestmentDialogRequest();
        }

        /// <summary>
        /// A resize of the diagram tab's picture box asks the presenter for a new diagram, whose
        /// size DiagrammWidth and DiagrammHeight then report; the guard skips this while events are
        /// off.
        /// </summary>
        private void PictureBox1_SizeChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
                presenter.RefreshDiagram();
        }
        #endregion Events

        #region Component Designer generated code

        /// <summary>
        /// Container for non-control components; Dispose releases it when it is set.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the component container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates every control, loads localized texts, sizes and positions from the resource file
        /// through ApplyResources, places each control in the table by column and row, and wires
        /// the handlers. The input table goes on the first tab and the picture box on the second.
        /// BeginInit and EndInit bracket the editor setup, and layout stays suspended until the
        /// end, so each control is laid out once after all its properties are set. Heat-pump values
        /// use columns 1 and 2, comparison values use columns 4 and 5, and the three separator
        /// panels span all 11 columns at rows 4, 8 and 10.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WirtschaftlichkeitPageView));
            this.Lebensdauer_Unit_Label = new System.Windows.Forms.Label();
            this.Lebensdauer_Label = new System.Windows.Forms.Label();
            this.Lebensdauer_NumericUpDown = new Infragistics.Win.UltraWinEditors.UltraNumericEditor();
            this.Vergleich_BetriebskostenProJahr_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.WP_BetriebskostenProJahr_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.BetriebskostenProJahr_Label = new System.Windows.Forms.Label();
            this.GrpLbl_Allgemein = new System.Windows.Forms.Label();
            this.GrpLbl_Wirtschaftlich = new System.Windows.Forms.Label();
            this.Investition_Label = new System.Windows.Forms.Label();
            this.Main_TableLayoutPanel = new DoubleBufferedTableLayoutPanel();
            this.WP_BetriebskostenProJahr_Unit_Label = new System.Windows.Forms.Label();
            this.Separator3_Panel = new System.Windows.Forms.Panel();
            this.Separator1_Panel = new System.Windows.Forms.Panel();
            this.Energiepreis_Label = new System.Windows.Forms.Label();
            this.Preissteigerung_Label = new System.Windows.Forms.Label();
            this.Separator2_Panel = new System.Windows.Forms.Panel();
            this.WP_PreissteigerungStrom_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.WP_PreissteigerungStrom_Unit_Label = new System.Windows.Forms.Label();
            this.GeheZu_TarifDefinition_Button = new Infragistics.Win.Misc.UltraButton();
            this.Strompreis_Unit_Label = new System.Windows.Forms.Label();
            this.Preissteigerungsrate_Unit_Label = new System.Windows.Forms.Label();
            this.Zinsfuss_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.Zinsfuss_Unit_Label = new System.Windows.Forms.Label();
            this.Zinsfuss_Label = new System.Windows.Forms.Label();
            this.Vergleich_Brennstoffpreis_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.Vergleich_PreissteigerungBrennstoff_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.Strompreis_Label = new System.Windows.Forms.Label();
            this.Vergleich_Brennstoffpreis_Unit_Label = new System.Windows.Forms.Label();
            this.Vergleich_PreissteigerungBrennstoff_Unit_Label = new System.Windows.Forms.Label();
            this.Vergleich_BetriebskostenProJahr_Unit_Label = new System.Windows.Forms.Label();
            this.GrpLbl_Vergleich = new System.Windows.Forms.Label();
            this.AnnuitaetInvestition_Label = new System.Windows.Forms.Label();
            this.Preissteigerungsrate_Label = new System.Windows.Forms.Label();
            this.Vergleich_Anlagenaufwandszahl_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.Anlagenaufwandszahl_Label = new System.Windows.Forms.Label();
            this.WP_Anlagenaufwandszahl_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerbrauchskosten_Label = new System.Windows.Forms.Label();
            this.AnnuitaetBetriebskosten_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerbrauchskostenWPSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetBetriebskostenWPSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerbrauchskostenVergleichsSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetBetriebskostenVergleichsSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetInvestitionWPSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetInvestitionVergleichsSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetInvestitionWPSystem_Unit_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerbrauchskostenWPSystem_Unit_Label = new System.Windows.Forms.Label();
            this.AnnuitaetBetriebskostenWPSystem_Unit_Label = new System.Windows.Forms.Label();
            this.AnnuitaetInvestitionVergleichsSystem_Unit_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label = new System.Windows.Forms.Label();
            this.AnnuitaetBetriebskostenVergleichsSystem_Unit_Label = new System.Windows.Forms.Label();
            this.GrpLbl_Vergleichssystem = new System.Windows.Forms.Label();
            this.DiagammLbl = new System.Windows.Forms.Label();
            this.MIRRLabel = new System.Windows.Forms.Label();
            this.GewinnLabel = new System.Windows.Forms.Label();
            this.MIRR_Unit_Label = new System.Windows.Forms.Label();
            this.Gewinn_Unit_Label = new System.Windows.Forms.Label();
            this.MIRR_Caption_Label = new System.Windows.Forms.Label();
            this.Gewinn_Caption_Label = new System.Windows.Forms.Label();
            this.WaermepreisWPSystem_Label = new System.Windows.Forms.Label();
            this.WaermepreisWPSystem_Unit_Label = new System.Windows.Forms.Label();
            this.WaermepreisVergleichsSystem_Label = new System.Windows.Forms.Label();
            this.WaermepreisVergleichsSystem_Unit_Label = new System.Windows.Forms.Label();
            this.Wiederanlagezins_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.Wiederanlagezins_Unit_Label = new System.Windows.Forms.Label();
            this.Wiederanlagezins_Label = new System.Windows.Forms.Label();
            this.SummeErzeugerenergien_Label = new System.Windows.Forms.Label();
            this.SummeErzeugerenergien_Unit_Label = new System.Windows.Forms.Label();
            this.Restinvestition_Caption_Label = new System.Windows.Forms.Label();
            this.Strompreis_TextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.PreissteigerungsrateTextBox = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.RestInvestitionLabel = new System.Windows.Forms.Label();
            this.Kapitalwert_Caption_Label = new System.Windows.Forms.Label();
            this.KapitalwertLabel = new System.Windows.Forms.Label();
            this.INeedAHeatPumpBtn = new Infragistics.Win.Misc.UltraButton();
            this.AnnuitaetVerguetungen_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerguetungenWPSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerguetungenWPSystem_Unit_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerguetungenVergleichsSystem_Label = new System.Windows.Forms.Label();
            this.AnnuitaetVerguetungenVergleichsSystem_Unit_Label = new System.Windows.Forms.Label();
            this.Restinvestition_Unit_Label = new System.Windows.Forms.Label();
            this.Kapitalwert_Unit_Label = new System.Windows.Forms.Label();
            this.SumEnergyLabel = new System.Windows.Forms.Label();
            this.Main_TabControl = new System.Windows.Forms.TabControl();
            this.Eingabe_TabPage = new System.Windows.Forms.TabPage();
            this.Diagramm_TabPage = new System.Windows.Forms.TabPage();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lebensdauer_NumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_BetriebskostenProJahr_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.WP_BetriebskostenProJahr_TextBox)).BeginInit();
            this.Main_TableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WP_PreissteigerungStrom_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zinsfuss_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_Brennstoffpreis_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_PreissteigerungBrennstoff_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_Anlagenaufwandszahl_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Wiederanlagezins_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Strompreis_TextBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreissteigerungsrateTextBox)).BeginInit();
            this.Main_TabControl.SuspendLayout();
            this.Eingabe_TabPage.SuspendLayout();
            this.Diagramm_TabPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(245, 240, 227);
            resources.ApplyResources(this.HeaderPanel, "HeaderPanel");
            // 
            // HeaderLabel
            // 
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(198, 132, 63);
            // 
            // Lebensdauer_Unit_Label
            // 
            resources.ApplyResources(this.Lebensdauer_Unit_Label, "Lebensdauer_Unit_Label");
            this.Lebensdauer_Unit_Label.Name = "Lebensdauer_Unit_Label";
            // 
            // Lebensdauer_Label
            // 
            resources.ApplyResources(this.Lebensdauer_Label, "Lebensdauer_Label");
            this.Lebensdauer_Label.Name = "Lebensdauer_Label";
            // 
            // Lebensdauer_NumericUpDown
            // 
            resources.ApplyResources(this.Lebensdauer_NumericUpDown, "Lebensdauer_NumericUpDown");
            this.Lebensdauer_NumericUpDown.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.Lebensdauer_NumericUpDown.ButtonStyle = Infragistics.Win.UIElementButtonStyle.PopupSoftBorderless;
            this.Lebensdauer_NumericUpDown.MaxValue = 100;
            this.Lebensdauer_NumericUpDown.MinValue = 1;
            this.Lebensdauer_NumericUpDown.Name = "Lebensdauer_NumericUpDown";
            this.Lebensdauer_NumericUpDown.PromptChar = ' ';
            this.Lebensdauer_NumericUpDown.SpinButtonDisplayStyle = Infragistics.Win.ButtonDisplayStyle.Always;
            this.Lebensdauer_NumericUpDown.SpinIncrement = 1;
            this.Lebensdauer_NumericUpDown.ValueChanged += new System.EventHandler(this.DruckVollastDefaultValueChanged);
            this.Lebensdauer_NumericUpDown.ValidationError += new Infragistics.Win.UltraWinEditors.UltraNumericEditorBase.ValidationErrorEventHandler(this.Lebensdauer_NumericUpDown_ValidationError);
            // 
            // Vergleich_BetriebskostenProJahr_TextBox
            // 
            resources.ApplyResources(this.Vergleich_BetriebskostenProJahr_TextBox, "Vergleich_BetriebskostenProJahr_TextBox");
            this.Vergleich_BetriebskostenProJahr_TextBox.Name = "Vergleich_BetriebskostenProJahr_TextBox";
            this.Vergleich_BetriebskostenProJahr_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Vergleich_BetriebskostenProJahr_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // WP_BetriebskostenProJahr_TextBox
            // 
            resources.ApplyResources(this.WP_BetriebskostenProJahr_TextBox, "WP_BetriebskostenProJahr_TextBox");
            this.WP_BetriebskostenProJahr_TextBox.Name = "WP_BetriebskostenProJahr_TextBox";
            this.WP_BetriebskostenProJahr_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.WP_BetriebskostenProJahr_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // BetriebskostenProJahr_Label
            // 
            resources.ApplyResources(this.BetriebskostenProJahr_Label, "BetriebskostenProJahr_Label");
            this.BetriebskostenProJahr_Label.Name = "BetriebskostenProJahr_Label";
            // 
            // GrpLbl_Allgemein
            // 
            resources.ApplyResources(this.GrpLbl_Allgemein, "GrpLbl_Allgemein");
            this.GrpLbl_Allgemein.Name = "GrpLbl_Allgemein";
            // 
            // GrpLbl_Wirtschaftlich
            // 
            resources.ApplyResources(this.GrpLbl_Wirtschaftlich, "GrpLbl_Wirtschaftlich");
            this.GrpLbl_Wirtschaftlich.Name = "GrpLbl_Wirtschaftlich";
            // 
            // Investition_Label
            // 
            resources.ApplyResources(this.Investition_Label, "Investition_Label");
            this.Investition_Label.Name = "Investition_Label";
            // 
            // Main_TableLayoutPanel
            // 
            resources.ApplyResources(this.Main_TableLayoutPanel, "Main_TableLayoutPanel");
            this.Main_TableLayoutPanel.Controls.Add(this.BetriebskostenProJahr_Label, 0, 11);
            this.Main_TableLayoutPanel.Controls.Add(this.WP_BetriebskostenProJahr_TextBox, 1, 11);
            this.Main_TableLayoutPanel.Controls.Add(this.WP_BetriebskostenProJahr_Unit_Label, 2, 11);
            this.Main_TableLayoutPanel.Controls.Add(this.Separator3_Panel, 0, 10);
            this.Main_TableLayoutPanel.Controls.Add(this.Separator1_Panel, 0, 4);
            this.Main_TableLayoutPanel.Controls.Add(this.Energiepreis_Label, 0, 5);
            this.Main_TableLayoutPanel.Controls.Add(this.Preissteigerung_Label, 0, 6);
            this.Main_TableLayoutPanel.Controls.Add(this.Separator2_Panel, 0, 8);
            this.Main_TableLayoutPanel.Controls.Add(this.WP_PreissteigerungStrom_TextBox, 1, 6);
            this.Main_TableLayoutPanel.Controls.Add(this.WP_PreissteigerungStrom_Unit_Label, 2, 6);
            this.Main_TableLayoutPanel.Controls.Add(this.GeheZu_TarifDefinition_Button, 1, 5);
            this.Main_TableLayoutPanel.Controls.Add(this.GrpLbl_Wirtschaftlich, 1, 3);
            this.Main_TableLayoutPanel.Controls.Add(this.Lebensdauer_NumericUpDown, 1, 0);
            this.Main_TableLayoutPanel.Controls.Add(this.Lebensdauer_Unit_Label, 2, 0);
            this.Main_TableLayoutPanel.Controls.Add(this.Strompreis_Unit_Label, 9, 0);
            this.Main_TableLayoutPanel.Controls.Add(this.Preissteigerungsrate_Unit_Label, 9, 1);
            this.Main_TableLayoutPanel.Controls.Add(this.Zinsfuss_TextBox, 1, 1);
            this.Main_TableLayoutPanel.Controls.Add(this.Zinsfuss_Unit_Label, 2, 1);
            this.Main_TableLayoutPanel.Controls.Add(this.Zinsfuss_Label, 0, 1);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_Brennstoffpreis_TextBox, 4, 5);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_PreissteigerungBrennstoff_TextBox, 4, 6);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_BetriebskostenProJahr_TextBox, 4, 11);
            this.Main_TableLayoutPanel.Controls.Add(this.Strompreis_Label, 4, 0);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_Brennstoffpreis_Unit_Label, 5, 5);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_PreissteigerungBrennstoff_Unit_Label, 5, 6);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_BetriebskostenProJahr_Unit_Label, 5, 11);
            this.Main_TableLayoutPanel.Controls.Add(this.GrpLbl_Allgemein, 4, 3);
            this.Main_TableLayoutPanel.Controls.Add(this.GrpLbl_Vergleich, 0, 12);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetInvestition_Label, 0, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.Lebensdauer_Label, 0, 0);
            this.Main_TableLayoutPanel.Controls.Add(this.Preissteigerungsrate_Label, 4, 1);
            this.Main_TableLayoutPanel.Controls.Add(this.Vergleich_Anlagenaufwandszahl_TextBox, 4, 7);
            this.Main_TableLayoutPanel.Controls.Add(this.Anlagenaufwandszahl_Label, 0, 7);
            this.Main_TableLayoutPanel.Controls.Add(this.WP_Anlagenaufwandszahl_Label, 1, 7);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerbrauchskosten_Label, 0, 14);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetBetriebskosten_Label, 0, 16);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerbrauchskostenWPSystem_Label, 1, 14);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetBetriebskostenWPSystem_Label, 1, 16);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerbrauchskostenVergleichsSystem_Label, 4, 14);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetBetriebskostenVergleichsSystem_Label, 4, 16);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetInvestitionWPSystem_Label, 1, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetInvestitionVergleichsSystem_Label, 4, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetInvestitionWPSystem_Unit_Label, 2, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerbrauchskostenWPSystem_Unit_Label, 2, 14);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetBetriebskostenWPSystem_Unit_Label, 2, 16);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetInvestitionVergleichsSystem_Unit_Label, 5, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label, 5, 14);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetBetriebskostenVergleichsSystem_Unit_Label, 5, 16);
            this.Main_TableLayoutPanel.Controls.Add(this.GrpLbl_Vergleichssystem, 0, 17);
            this.Main_TableLayoutPanel.Controls.Add(this.DiagammLbl, 0, 18);
            this.Main_TableLayoutPanel.Controls.Add(this.MIRRLabel, 1, 19);
            this.Main_TableLayoutPanel.Controls.Add(this.GewinnLabel, 1, 20);
            this.Main_TableLayoutPanel.Controls.Add(this.MIRR_Unit_Label, 2, 19);
            this.Main_TableLayoutPanel.Controls.Add(this.Gewinn_Unit_Label, 2, 20);
            this.Main_TableLayoutPanel.Controls.Add(this.MIRR_Caption_Label, 0, 19);
            this.Main_TableLayoutPanel.Controls.Add(this.Gewinn_Caption_Label, 0, 20);
            this.Main_TableLayoutPanel.Controls.Add(this.WaermepreisWPSystem_Label, 1, 17);
            this.Main_TableLayoutPanel.Controls.Add(this.WaermepreisWPSystem_Unit_Label, 2, 17);
            this.Main_TableLayoutPanel.Controls.Add(this.WaermepreisVergleichsSystem_Label, 4, 17);
            this.Main_TableLayoutPanel.Controls.Add(this.WaermepreisVergleichsSystem_Unit_Label, 5, 17);
            this.Main_TableLayoutPanel.Controls.Add(this.Wiederanlagezins_TextBox, 1, 2);
            this.Main_TableLayoutPanel.Controls.Add(this.Wiederanlagezins_Unit_Label, 2, 2);
            this.Main_TableLayoutPanel.Controls.Add(this.Wiederanlagezins_Label, 0, 2);
            this.Main_TableLayoutPanel.Controls.Add(this.SummeErzeugerenergien_Label, 4, 2);
            this.Main_TableLayoutPanel.Controls.Add(this.SummeErzeugerenergien_Unit_Label, 9, 2);
            this.Main_TableLayoutPanel.Controls.Add(this.Restinvestition_Caption_Label, 6, 9);
            this.Main_TableLayoutPanel.Controls.Add(this.Strompreis_TextBox, 7, 0);
            this.Main_TableLayoutPanel.Controls.Add(this.PreissteigerungsrateTextBox, 7, 1);
            this.Main_TableLayoutPanel.Controls.Add(this.RestInvestitionLabel, 8, 9);
            this.Main_TableLayoutPanel.Controls.Add(this.Kapitalwert_Caption_Label, 6, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.KapitalwertLabel, 8, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.INeedAHeatPumpBtn, 1, 9);
            this.Main_TableLayoutPanel.Controls.Add(this.Investition_Label, 0, 9);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerguetungen_Label, 0, 15);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerguetungenWPSystem_Label, 1, 15);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerguetungenWPSystem_Unit_Label, 2, 15);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerguetungenVergleichsSystem_Label, 4, 15);
            this.Main_TableLayoutPanel.Controls.Add(this.AnnuitaetVerguetungenVergleichsSystem_Unit_Label, 5, 15);
            this.Main_TableLayoutPanel.Controls.Add(this.Restinvestition_Unit_Label, 10, 9);
            this.Main_TableLayoutPanel.Controls.Add(this.Kapitalwert_Unit_Label, 10, 13);
            this.Main_TableLayoutPanel.Controls.Add(this.SumEnergyLabel, 7, 2);
            this.Main_TableLayoutPanel.Name = "Main_TableLayoutPanel";
            // 
            // WP_BetriebskostenProJahr_Unit_Label
            // 
            resources.ApplyResources(this.WP_BetriebskostenProJahr_Unit_Label, "WP_BetriebskostenProJahr_Unit_Label");
            this.WP_BetriebskostenProJahr_Unit_Label.Name = "WP_BetriebskostenProJahr_Unit_Label";
            // 
            // Separator3_Panel
            // 
            resources.ApplyResources(this.Separator3_Panel, "Separator3_Panel");
            this.Separator3_Panel.BackColor = System.Drawing.Color.Silver;
            this.Main_TableLayoutPanel.SetColumnSpan(this.Separator3_Panel, 11);
            this.Separator3_Panel.Name = "Separator3_Panel";
            // 
            // Separator1_Panel
            // 
            resources.ApplyResources(this.Separator1_Panel, "Separator1_Panel");
            this.Separator1_Panel.BackColor = System.Drawing.Color.Silver;
            this.Main_TableLayoutPanel.SetColumnSpan(this.Separator1_Panel, 11);
            this.Separator1_Panel.Name = "Separator1_Panel";
            // 
            // Energiepreis_Label
            // 
            resources.ApplyResources(this.Energiepreis_Label, "Energiepreis_Label");
            this.Energiepreis_Label.Name = "Energiepreis_Label";
            // 
            // Preissteigerung_Label
            // 
            resources.ApplyResources(this.Preissteigerung_Label, "Preissteigerung_Label");
            this.Preissteigerung_Label.Name = "Preissteigerung_Label";
            // 
            // Separator2_Panel
            // 
            resources.ApplyResources(this.Separator2_Panel, "Separator2_Panel");
            this.Separator2_Panel.BackColor = System.Drawing.Color.Silver;
            this.Main_TableLayoutPanel.SetColumnSpan(this.Separator2_Panel, 11);
            this.Separator2_Panel.Name = "Separator2_Panel";
            // 
            // WP_PreissteigerungStrom_TextBox
            // 
            resources.ApplyResources(this.WP_PreissteigerungStrom_TextBox, "WP_PreissteigerungStrom_TextBox");
            this.WP_PreissteigerungStrom_TextBox.Name = "WP_PreissteigerungStrom_TextBox";
            this.WP_PreissteigerungStrom_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.WP_PreissteigerungStrom_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // WP_PreissteigerungStrom_Unit_Label
            // 
            resources.ApplyResources(this.WP_PreissteigerungStrom_Unit_Label, "WP_PreissteigerungStrom_Unit_Label");
            this.WP_PreissteigerungStrom_Unit_Label.Name = "WP_PreissteigerungStrom_Unit_Label";
            // 
            // GeheZu_TarifDefinition_Button
            // 
            resources.ApplyResources(this.GeheZu_TarifDefinition_Button, "GeheZu_TarifDefinition_Button");
            this.GeheZu_TarifDefinition_Button.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.GeheZu_TarifDefinition_Button.Name = "GeheZu_TarifDefinition_Button";
            this.GeheZu_TarifDefinition_Button.Click += new System.EventHandler(this.GeheZu_TarifDefinition_LinkLabel_Click);
            // 
            // Strompreis_Unit_Label
            // 
            resources.ApplyResources(this.Strompreis_Unit_Label, "Strompreis_Unit_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.Strompreis_Unit_Label, 2);
            this.Strompreis_Unit_Label.Name = "Strompreis_Unit_Label";
            // 
            // Preissteigerungsrate_Unit_Label
            // 
            resources.ApplyResources(this.Preissteigerungsrate_Unit_Label, "Preissteigerungsrate_Unit_Label");
            this.Preissteigerungsrate_Unit_Label.Name = "Preissteigerungsrate_Unit_Label";
            // 
            // Zinsfuss_TextBox
            // 
            resources.ApplyResources(this.Zinsfuss_TextBox, "Zinsfuss_TextBox");
            this.Zinsfuss_TextBox.Name = "Zinsfuss_TextBox";
            this.Zinsfuss_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Zinsfuss_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // Zinsfuss_Unit_Label
            // 
            resources.ApplyResources(this.Zinsfuss_Unit_Label, "Zinsfuss_Unit_Label");
            this.Zinsfuss_Unit_Label.Name = "Zinsfuss_Unit_Label";
            // 
            // Zinsfuss_Label
            // 
            resources.ApplyResources(this.Zinsfuss_Label, "Zinsfuss_Label");
            this.Zinsfuss_Label.Name = "Zinsfuss_Label";
            // 
            // Vergleich_Brennstoffpreis_TextBox
            // 
            resources.ApplyResources(this.Vergleich_Brennstoffpreis_TextBox, "Vergleich_Brennstoffpreis_TextBox");
            this.Vergleich_Brennstoffpreis_TextBox.Name = "Vergleich_Brennstoffpreis_TextBox";
            this.Vergleich_Brennstoffpreis_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Vergleich_Brennstoffpreis_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // Vergleich_PreissteigerungBrennstoff_TextBox
            // 
            resources.ApplyResources(this.Vergleich_PreissteigerungBrennstoff_TextBox, "Vergleich_PreissteigerungBrennstoff_TextBox");
            this.Vergleich_PreissteigerungBrennstoff_TextBox.Name = "Vergleich_PreissteigerungBrennstoff_TextBox";
            this.Vergleich_PreissteigerungBrennstoff_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Vergleich_PreissteigerungBrennstoff_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // Strompreis_Label
            // 
            resources.ApplyResources(this.Strompreis_Label, "Strompreis_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.Strompreis_Label, 3);
            this.Strompreis_Label.Name = "Strompreis_Label";
            // 
            // Vergleich_Brennstoffpreis_Unit_Label
            // 
            resources.ApplyResources(this.Vergleich_Brennstoffpreis_Unit_Label, "Vergleich_Brennstoffpreis_Unit_Label");
            this.Vergleich_Brennstoffpreis_Unit_Label.Name = "Vergleich_Brennstoffpreis_Unit_Label";
            // 
            // Vergleich_PreissteigerungBrennstoff_Unit_Label
            // 
            resources.ApplyResources(this.Vergleich_PreissteigerungBrennstoff_Unit_Label, "Vergleich_PreissteigerungBrennstoff_Unit_Label");
            this.Vergleich_PreissteigerungBrennstoff_Unit_Label.Name = "Vergleich_PreissteigerungBrennstoff_Unit_Label";
            // 
            // Vergleich_BetriebskostenProJahr_Unit_Label
            // 
            resources.ApplyResources(this.Vergleich_BetriebskostenProJahr_Unit_Label, "Vergleich_BetriebskostenProJahr_Unit_Label");
            this.Vergleich_BetriebskostenProJahr_Unit_Label.Name = "Vergleich_BetriebskostenProJahr_Unit_Label";
            // 
            // GrpLbl_Vergleich
            // 
            resources.ApplyResources(this.GrpLbl_Vergleich, "GrpLbl_Vergleich");
            this.Main_TableLayoutPanel.SetColumnSpan(this.GrpLbl_Vergleich, 2);
            this.GrpLbl_Vergleich.ForeColor = System.Drawing.Color.FromArgb(61, 91, 134);
            this.GrpLbl_Vergleich.Name = "GrpLbl_Vergleich";
            // 
            // AnnuitaetInvestition_Label
            // 
            resources.ApplyResources(this.AnnuitaetInvestition_Label, "AnnuitaetInvestition_Label");
            this.AnnuitaetInvestition_Label.Name = "AnnuitaetInvestition_Label";
            // 
            // Preissteigerungsrate_Label
            // 
            resources.ApplyResources(this.Preissteigerungsrate_Label, "Preissteigerungsrate_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.Preissteigerungsrate_Label, 3);
            this.Preissteigerungsrate_Label.Name = "Preissteigerungsrate_Label";
            // 
            // Vergleich_Anlagenaufwandszahl_TextBox
            // 
            resources.ApplyResources(this.Vergleich_Anlagenaufwandszahl_TextBox, "Vergleich_Anlagenaufwandszahl_TextBox");
            this.Vergleich_Anlagenaufwandszahl_TextBox.Name = "Vergleich_Anlagenaufwandszahl_TextBox";
            this.Vergleich_Anlagenaufwandszahl_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Vergleich_Anlagenaufwandszahl_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // Anlagenaufwandszahl_Label
            // 
            resources.ApplyResources(this.Anlagenaufwandszahl_Label, "Anlagenaufwandszahl_Label");
            this.Anlagenaufwandszahl_Label.Name = "Anlagenaufwandszahl_Label";
            // 
            // WP_Anlagenaufwandszahl_Label
            // 
            resources.ApplyResources(this.WP_Anlagenaufwandszahl_Label, "WP_Anlagenaufwandszahl_Label");
            this.WP_Anlagenaufwandszahl_Label.Name = "WP_Anlagenaufwandszahl_Label";
            // 
            // AnnuitaetVerbrauchskosten_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerbrauchskosten_Label, "AnnuitaetVerbrauchskosten_Label");
            this.AnnuitaetVerbrauchskosten_Label.Name = "AnnuitaetVerbrauchskosten_Label";
            // 
            // AnnuitaetBetriebskosten_Label
            // 
            resources.ApplyResources(this.AnnuitaetBetriebskosten_Label, "AnnuitaetBetriebskosten_Label");
            this.AnnuitaetBetriebskosten_Label.Name = "AnnuitaetBetriebskosten_Label";
            // 
            // AnnuitaetVerbrauchskostenWPSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerbrauchskostenWPSystem_Label, "AnnuitaetVerbrauchskostenWPSystem_Label");
            this.AnnuitaetVerbrauchskostenWPSystem_Label.Name = "AnnuitaetVerbrauchskostenWPSystem_Label";
            // 
            // AnnuitaetBetriebskostenWPSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetBetriebskostenWPSystem_Label, "AnnuitaetBetriebskostenWPSystem_Label");
            this.AnnuitaetBetriebskostenWPSystem_Label.Name = "AnnuitaetBetriebskostenWPSystem_Label";
            // 
            // AnnuitaetVerbrauchskostenVergleichsSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerbrauchskostenVergleichsSystem_Label, "AnnuitaetVerbrauchskostenVergleichsSystem_Label");
            this.AnnuitaetVerbrauchskostenVergleichsSystem_Label.Name = "AnnuitaetVerbrauchskostenVergleichsSystem_Label";
            // 
            // AnnuitaetBetriebskostenVergleichsSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetBetriebskostenVergleichsSystem_Label, "AnnuitaetBetriebskostenVergleichsSystem_Label");
            this.AnnuitaetBetriebskostenVergleichsSystem_Label.Name = "AnnuitaetBetriebskostenVergleichsSystem_Label";
            // 
            // AnnuitaetInvestitionWPSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetInvestitionWPSystem_Label, "AnnuitaetInvestitionWPSystem_Label");
            this.AnnuitaetInvestitionWPSystem_Label.Name = "AnnuitaetInvestitionWPSystem_Label";
            // 
            // AnnuitaetInvestitionVergleichsSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetInvestitionVergleichsSystem_Label, "AnnuitaetInvestitionVergleichsSystem_Label");
            this.AnnuitaetInvestitionVergleichsSystem_Label.Name = "AnnuitaetInvestitionVergleichsSystem_Label";
            // 
            // AnnuitaetInvestitionWPSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetInvestitionWPSystem_Unit_Label, "AnnuitaetInvestitionWPSystem_Unit_Label");
            this.AnnuitaetInvestitionWPSystem_Unit_Label.Name = "AnnuitaetInvestitionWPSystem_Unit_Label";
            // 
            // AnnuitaetVerbrauchskostenWPSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerbrauchskostenWPSystem_Unit_Label, "AnnuitaetVerbrauchskostenWPSystem_Unit_Label");
            this.AnnuitaetVerbrauchskostenWPSystem_Unit_Label.Name = "AnnuitaetVerbrauchskostenWPSystem_Unit_Label";
            // 
            // AnnuitaetBetriebskostenWPSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetBetriebskostenWPSystem_Unit_Label, "AnnuitaetBetriebskostenWPSystem_Unit_Label");
            this.AnnuitaetBetriebskostenWPSystem_Unit_Label.Name = "AnnuitaetBetriebskostenWPSystem_Unit_Label";
            // 
            // AnnuitaetInvestitionVergleichsSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetInvestitionVergleichsSystem_Unit_Label, "AnnuitaetInvestitionVergleichsSystem_Unit_Label");
            this.AnnuitaetInvestitionVergleichsSystem_Unit_Label.Name = "AnnuitaetInvestitionVergleichsSystem_Unit_Label";
            // 
            // AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label, "AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label");
            this.AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label.Name = "AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label";
            // 
            // AnnuitaetBetriebskostenVergleichsSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetBetriebskostenVergleichsSystem_Unit_Label, "AnnuitaetBetriebskostenVergleichsSystem_Unit_Label");
            this.AnnuitaetBetriebskostenVergleichsSystem_Unit_Label.Name = "AnnuitaetBetriebskostenVergleichsSystem_Unit_Label";
            // 
            // GrpLbl_Vergleichssystem
            // 
            resources.ApplyResources(this.GrpLbl_Vergleichssystem, "GrpLbl_Vergleichssystem");
            this.GrpLbl_Vergleichssystem.ForeColor = System.Drawing.Color.FromArgb(61, 91, 134);
            this.GrpLbl_Vergleichssystem.Name = "GrpLbl_Vergleichssystem";
            // 
            // DiagammLbl
            // 
            resources.ApplyResources(this.DiagammLbl, "DiagammLbl");
            this.DiagammLbl.ForeColor = System.Drawing.Color.FromArgb(61, 91, 134);
            this.DiagammLbl.Name = "DiagammLbl";
            // 
            // MIRRLabel
            // 
            resources.ApplyResources(this.MIRRLabel, "MIRRLabel");
            this.MIRRLabel.Name = "MIRRLabel";
            // 
            // GewinnLabel
            // 
            resources.ApplyResources(this.GewinnLabel, "GewinnLabel");
            this.GewinnLabel.Name = "GewinnLabel";
            // 
            // MIRR_Unit_Label
            // 
            resources.ApplyResources(this.MIRR_Unit_Label, "MIRR_Unit_Label");
            this.MIRR_Unit_Label.Name = "MIRR_Unit_Label";
            // 
            // Gewinn_Unit_Label
            // 
            resources.ApplyResources(this.Gewinn_Unit_Label, "Gewinn_Unit_Label");
            this.Gewinn_Unit_Label.Name = "Gewinn_Unit_Label";
            // 
            // MIRR_Caption_Label
            // 
            resources.ApplyResources(this.MIRR_Caption_Label, "MIRR_Caption_Label");
            this.MIRR_Caption_Label.Name = "MIRR_Caption_Label";
            // 
            // Gewinn_Caption_Label
            // 
            resources.ApplyResources(this.Gewinn_Caption_Label, "Gewinn_Caption_Label");
            this.Gewinn_Caption_Label.Name = "Gewinn_Caption_Label";
            // 
            // WaermepreisWPSystem_Label
            // 
            resources.ApplyResources(this.WaermepreisWPSystem_Label, "WaermepreisWPSystem_Label");
            this.WaermepreisWPSystem_Label.Name = "WaermepreisWPSystem_Label";
            // 
            // WaermepreisWPSystem_Unit_Label
            // 
            resources.ApplyResources(this.WaermepreisWPSystem_Unit_Label, "WaermepreisWPSystem_Unit_Label");
            this.WaermepreisWPSystem_Unit_Label.Name = "WaermepreisWPSystem_Unit_Label";
            // 
            // WaermepreisVergleichsSystem_Label
            // 
            resources.ApplyResources(this.WaermepreisVergleichsSystem_Label, "WaermepreisVergleichsSystem_Label");
            this.WaermepreisVergleichsSystem_Label.Name = "WaermepreisVergleichsSystem_Label";
            // 
            // WaermepreisVergleichsSystem_Unit_Label
            // 
            resources.ApplyResources(this.WaermepreisVergleichsSystem_Unit_Label, "WaermepreisVergleichsSystem_Unit_Label");
            this.WaermepreisVergleichsSystem_Unit_Label.Name = "WaermepreisVergleichsSystem_Unit_Label";
            // 
            // Wiederanlagezins_TextBox
            // 
            resources.ApplyResources(this.Wiederanlagezins_TextBox, "Wiederanlagezins_TextBox");
            this.Wiederanlagezins_TextBox.Name = "Wiederanlagezins_TextBox";
            this.Wiederanlagezins_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Wiederanlagezins_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // Wiederanlagezins_Unit_Label
            // 
            resources.ApplyResources(this.Wiederanlagezins_Unit_Label, "Wiederanlagezins_Unit_Label");
            this.Wiederanlagezins_Unit_Label.Name = "Wiederanlagezins_Unit_Label";
            // 
            // Wiederanlagezins_Label
            // 
            resources.ApplyResources(this.Wiederanlagezins_Label, "Wiederanlagezins_Label");
            this.Wiederanlagezins_Label.Name = "Wiederanlagezins_Label";
            // 
            // SummeErzeugerenergien_Label
            // 
            resources.ApplyResources(this.SummeErzeugerenergien_Label, "SummeErzeugerenergien_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.SummeErzeugerenergien_Label, 3);
            this.SummeErzeugerenergien_Label.Name = "SummeErzeugerenergien_Label";
            // 
            // SummeErzeugerenergien_Unit_Label
            // 
            resources.ApplyResources(this.SummeErzeugerenergien_Unit_Label, "SummeErzeugerenergien_Unit_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.SummeErzeugerenergien_Unit_Label, 2);
            this.SummeErzeugerenergien_Unit_Label.Name = "SummeErzeugerenergien_Unit_Label";
            // 
            // Restinvestition_Caption_Label
            // 
            resources.ApplyResources(this.Restinvestition_Caption_Label, "Restinvestition_Caption_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.Restinvestition_Caption_Label, 2);
            this.Restinvestition_Caption_Label.Name = "Restinvestition_Caption_Label";
            // 
            // Strompreis_TextBox
            // 
            resources.ApplyResources(this.Strompreis_TextBox, "Strompreis_TextBox");
            this.Main_TableLayoutPanel.SetColumnSpan(this.Strompreis_TextBox, 2);
            this.Strompreis_TextBox.Name = "Strompreis_TextBox";
            this.Strompreis_TextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.Strompreis_TextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // PreissteigerungsrateTextBox
            // 
            resources.ApplyResources(this.PreissteigerungsrateTextBox, "PreissteigerungsrateTextBox");
            this.Main_TableLayoutPanel.SetColumnSpan(this.PreissteigerungsrateTextBox, 2);
            this.PreissteigerungsrateTextBox.Name = "PreissteigerungsrateTextBox";
            this.PreissteigerungsrateTextBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyDownPressNeuBerechnen);
            this.PreissteigerungsrateTextBox.Leave += new System.EventHandler(this.LeaveNeuBerechnen);
            // 
            // RestInvestitionLabel
            // 
            resources.ApplyResources(this.RestInvestitionLabel, "RestInvestitionLabel");
            this.Main_TableLayoutPanel.SetColumnSpan(this.RestInvestitionLabel, 2);
            this.RestInvestitionLabel.Name = "RestInvestitionLabel";
            // 
            // Kapitalwert_Caption_Label
            // 
            resources.ApplyResources(this.Kapitalwert_Caption_Label, "Kapitalwert_Caption_Label");
            this.Main_TableLayoutPanel.SetColumnSpan(this.Kapitalwert_Caption_Label, 2);
            this.Kapitalwert_Caption_Label.Name = "Kapitalwert_Caption_Label";
            // 
            // KapitalwertLabel
            // 
            resources.ApplyResources(this.KapitalwertLabel, "KapitalwertLabel");
            this.Main_TableLayoutPanel.SetColumnSpan(this.KapitalwertLabel, 2);
            this.KapitalwertLabel.Name = "KapitalwertLabel";
            // 
            // INeedAHeatPumpBtn
            // 
            resources.ApplyResources(this.INeedAHeatPumpBtn, "INeedAHeatPumpBtn");
            this.INeedAHeatPumpBtn.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Button3D;
            this.INeedAHeatPumpBtn.Name = "INeedAHeatPumpBtn";
            this.INeedAHeatPumpBtn.Click += new System.EventHandler(this.INeedAHeatPumpBtn_Click);
            // 
            // AnnuitaetVerguetungen_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerguetungen_Label, "AnnuitaetVerguetungen_Label");
            this.AnnuitaetVerguetungen_Label.Name = "AnnuitaetVerguetungen_Label";
            // 
            // AnnuitaetVerguetungenWPSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerguetungenWPSystem_Label, "AnnuitaetVerguetungenWPSystem_Label");
            this.AnnuitaetVerguetungenWPSystem_Label.Name = "AnnuitaetVerguetungenWPSystem_Label";
            // 
            // AnnuitaetVerguetungenWPSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerguetungenWPSystem_Unit_Label, "AnnuitaetVerguetungenWPSystem_Unit_Label");
            this.AnnuitaetVerguetungenWPSystem_Unit_Label.Name = "AnnuitaetVerguetungenWPSystem_Unit_Label";
            // 
            // AnnuitaetVerguetungenVergleichsSystem_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerguetungenVergleichsSystem_Label, "AnnuitaetVerguetungenVergleichsSystem_Label");
            this.AnnuitaetVerguetungenVergleichsSystem_Label.Name = "AnnuitaetVerguetungenVergleichsSystem_Label";
            // 
            // AnnuitaetVerguetungenVergleichsSystem_Unit_Label
            // 
            resources.ApplyResources(this.AnnuitaetVerguetungenVergleichsSystem_Unit_Label, "AnnuitaetVerguetungenVergleichsSystem_Unit_Label");
            this.AnnuitaetVerguetungenVergleichsSystem_Unit_Label.Name = "AnnuitaetVerguetungenVergleichsSystem_Unit_Label";
            // 
            // Restinvestition_Unit_Label
            // 
            resources.ApplyResources(this.Restinvestition_Unit_Label, "Restinvestition_Unit_Label");
            this.Restinvestition_Unit_Label.Name = "Restinvestition_Unit_Label";
            // 
            // Kapitalwert_Unit_Label
            // 
            resources.ApplyResources(this.Kapitalwert_Unit_Label, "Kapitalwert_Unit_Label");
            this.Kapitalwert_Unit_Label.Name = "Kapitalwert_Unit_Label";
            // 
            // SumEnergyLabel
            // 
            resources.ApplyResources(this.SumEnergyLabel, "SumEnergyLabel");
            this.Main_TableLayoutPanel.SetColumnSpan(this.SumEnergyLabel, 2);
            this.SumEnergyLabel.Name = "SumEnergyLabel";
            // 
            // Main_TabControl
            // 
            resources.ApplyResources(this.Main_TabControl, "Main_TabControl");
            this.Main_TabControl.Controls.Add(this.Eingabe_TabPage);
            this.Main_TabControl.Controls.Add(this.Diagramm_TabPage);
            this.Main_TabControl.Name = "Main_TabControl";
            this.Main_TabControl.SelectedIndex = 0;
            // 
            // Eingabe_TabPage
            // 
            resources.ApplyResources(this.Eingabe_TabPage, "Eingabe_TabPage");
            this.Eingabe_TabPage.BackColor = System.Drawing.Color.White;
            this.Eingabe_TabPage.Controls.Add(this.Main_TableLayoutPanel);
            this.Eingabe_TabPage.Name = "Eingabe_TabPage";
            // 
            // Diagramm_TabPage
            // 
            resources.ApplyResources(this.Diagramm_TabPage, "Diagramm_TabPage");
            this.Diagramm_TabPage.BackColor = System.Drawing.Color.Transparent;
            this.Diagramm_TabPage.Controls.Add(this.pictureBox1);
            this.Diagramm_TabPage.Name = "Diagramm_TabPage";
            // 
            // pictureBox1
            // 
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            this.pictureBox1.SizeChanged += new System.EventHandler(this.PictureBox1_SizeChanged);
            // 
            // WirtschaftlichkeitPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(245, 240, 227);
            this.Controls.Add(this.Main_TabControl);
            this.Name = "WirtschaftlichkeitPageView";
            resources.ApplyResources(this, "$this");
            this.Tag = "Wirtschaftlichkeit";
            this.Load += new System.EventHandler(this.WirtschaftlichkeitPageView_Load);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.Controls.SetChildIndex(this.Main_TabControl, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Lebensdauer_NumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_BetriebskostenProJahr_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.WP_BetriebskostenProJahr_TextBox)).EndInit();
            this.Main_TableLayoutPanel.ResumeLayout(false);
            this.Main_TableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.WP_PreissteigerungStrom_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Zinsfuss_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_Brennstoffpreis_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_PreissteigerungBrennstoff_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Vergleich_Anlagenaufwandszahl_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Wiederanlagezins_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Strompreis_TextBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PreissteigerungsrateTextBox)).EndInit();
            this.Main_TabControl.ResumeLayout(false);
            this.Eingabe_TabPage.ResumeLayout(false);
            this.Diagramm_TabPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Caption and unit label beside the lifetime spinner in row 0.
        /// </summary>
        private System.Windows.Forms.Label Lebensdauer_Unit_Label;
        private System.Windows.Forms.Label Lebensdauer_Label;
        /// <summary>
        /// Lifetime spinner: 1 to 100, step 1, with spin buttons always shown; a value change
        /// recalculates, and an invalid entry is rolled back.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraNumericEditor Lebensdauer_NumericUpDown;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Vergleich_BetriebskostenProJahr_TextBox;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor WP_BetriebskostenProJahr_TextBox;
        /// <summary>
        /// Row caption for yearly operating costs, with heat-pump and comparison editors in the
        /// same row 11.
        /// </summary>
        private System.Windows.Forms.Label BetriebskostenProJahr_Label;
        private System.Windows.Forms.Label GrpLbl_Allgemein;
        private System.Windows.Forms.Label GrpLbl_Wirtschaftlich;
        private System.Windows.Forms.Label Investition_Label;
        /// <summary>
        /// Grid that holds every input and result on the first tab; a ResumeLayout(false) then
        /// PerformLayout at the end of InitializeComponent applies its layout once.
        /// </summary>
        private DoubleBufferedTableLayoutPanel Main_TableLayoutPanel;
        private System.Windows.Forms.Label WP_BetriebskostenProJahr_Unit_Label;
        private System.Windows.Forms.Label Vergleich_BetriebskostenProJahr_Unit_Label;
        /// <summary>
        /// Thin panels used as horizontal rules; the Load handler recolours them from the settings
        /// border colour.
        /// </summary>
        private System.Windows.Forms.Panel Separator1_Panel;
        private System.Windows.Forms.Panel Separator3_Panel;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Vergleich_PreissteigerungBrennstoff_TextBox;
        private System.Windows.Forms.Label Vergleich_PreissteigerungBrennstoff_Unit_Label;
        private System.Windows.Forms.Panel Separator2_Panel;
        private System.Windows.Forms.Label Energiepreis_Label;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Vergleich_Brennstoffpreis_TextBox;
        private System.Windows.Forms.Label Vergleich_Brennstoffpreis_Unit_Label;
        private System.Windows.Forms.Label Preissteigerung_Label;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor WP_PreissteigerungStrom_TextBox;
        private System.Windows.Forms.Label WP_PreissteigerungStrom_Unit_Label;
        /// <summary>
        /// Button in row 5 next to the energy price caption; a click asks the presenter to go to
        /// the tariff definition.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton GeheZu_TarifDefinition_Button;
        /// <summary>
        /// Electricity price input at column 7 of row 0, spanning two columns, with its unit label
        /// at column 9.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Strompreis_TextBox;
        private System.Windows.Forms.Label Strompreis_Unit_Label;
        private System.Windows.Forms.Label Strompreis_Label;
        private System.Windows.Forms.Label GrpLbl_Vergleich;
        /// <summary>
        /// Heat-price result labels in row 17, made bold in the Load handler together with their
        /// unit labels.
        /// </summary>
        private System.Windows.Forms.Label WaermepreisWPSystem_Label;
        private System.Windows.Forms.Label WaermepreisVergleichsSystem_Label;
        private System.Windows.Forms.Label WaermepreisWPSystem_Unit_Label;
        private System.Windows.Forms.Label WaermepreisVergleichsSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetInvestition_Label;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Vergleich_Anlagenaufwandszahl_TextBox;
        private System.Windows.Forms.Label Anlagenaufwandszahl_Label;
        private System.Windows.Forms.Label WP_Anlagenaufwandszahl_Label;
        private System.Windows.Forms.Label GrpLbl_Vergleichssystem;
        private System.Windows.Forms.Label AnnuitaetVerbrauchskosten_Label;
        private System.Windows.Forms.Label AnnuitaetBetriebskosten_Label;
        private System.Windows.Forms.Label AnnuitaetVerbrauchskostenWPSystem_Label;
        private System.Windows.Forms.Label AnnuitaetBetriebskostenWPSystem_Label;
        private System.Windows.Forms.Label AnnuitaetVerbrauchskostenVergleichsSystem_Label;
        private System.Windows.Forms.Label AnnuitaetBetriebskostenVergleichsSystem_Label;
        private System.Windows.Forms.Label AnnuitaetInvestitionVergleichsSystem_Label;
        private System.Windows.Forms.Label AnnuitaetInvestitionWPSystem_Label;
        private System.Windows.Forms.Label AnnuitaetInvestitionWPSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetVerbrauchskostenWPSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetBetriebskostenWPSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetInvestitionVergleichsSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetVerbrauchskostenVergleichsSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetBetriebskostenVergleichsSystem_Unit_Label;
        private System.Windows.Forms.Label DiagammLbl;
        /// <summary>
        /// MIRR and profit results sit in rows 19 and 20, each with a caption in column 0 and a
        /// unit in column 2.
        /// </summary>
        private System.Windows.Forms.Label MIRRLabel;
        private System.Windows.Forms.Label GewinnLabel;
        private System.Windows.Forms.Label MIRR_Unit_Label;
        private System.Windows.Forms.Label Gewinn_Unit_Label;
        private System.Windows.Forms.Label MIRR_Caption_Label;
        private System.Windows.Forms.Label Gewinn_Caption_Label;
        /// <summary>
        /// Reinvestment rate input in row 2, next to the interest rate in row 1; both are read as
        /// raw text.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Wiederanlagezins_TextBox;
        private System.Windows.Forms.Label Wiederanlagezins_Unit_Label;
        private System.Windows.Forms.Label Wiederanlagezins_Label;
        private System.Windows.Forms.Label SummeErzeugerenergien_Label;
        /// <summary>
        /// Shows the summed generator energy at column 7 of row 2, written through
        /// SummeErzeugerenergien.
        /// </summary>
        private System.Windows.Forms.Label SumEnergyLabel;
        private System.Windows.Forms.Label SummeErzeugerenergien_Unit_Label;
        private System.Windows.Forms.Label Restinvestition_Caption_Label;
        /// <summary>
        /// Residual investment result at column 8 of row 9, with its unit label at column 10.
        /// </summary>
        private System.Windows.Forms.Label RestInvestitionLabel;
        private System.Windows.Forms.Label Restinvestition_Unit_Label;
        private System.Windows.Forms.Label Kapitalwert_Caption_Label;
        /// <summary>
        /// Capital value result at column 8 of row 13, with its unit label at column 10.
        /// </summary>
        private System.Windows.Forms.Label KapitalwertLabel;
        private System.Windows.Forms.Label Kapitalwert_Unit_Label;
        /// <summary>
        /// Sits in the investment row; a click raises StartInvestmentDialogRequest on the
        /// presenter.
        /// </summary>
        private Infragistics.Win.Misc.UltraButton INeedAHeatPumpBtn;
        /// <summary>
        /// Annuity row for remunerations, row 15, between the consumption costs in row 14 and the
        /// operating costs in row 16.
        /// </summary>
        private System.Windows.Forms.Label AnnuitaetVerguetungen_Label;
        private System.Windows.Forms.Label AnnuitaetVerguetungenWPSystem_Label;
        private System.Windows.Forms.Label AnnuitaetVerguetungenWPSystem_Unit_Label;
        private System.Windows.Forms.Label AnnuitaetVerguetungenVergleichsSystem_Label;
        private System.Windows.Forms.Label AnnuitaetVerguetungenVergleichsSystem_Unit_Label;
        /// <summary>
        /// Holds two tabs: the input table first, selected at start, and the diagram second.
        /// </summary>
        private System.Windows.Forms.TabControl Main_TabControl;
        private System.Windows.Forms.TabPage Eingabe_TabPage;
        private System.Windows.Forms.TabPage Diagramm_TabPage;
        /// <summary>
        /// Diagram display; its SizeChanged event triggers a diagram refresh, and its client size
        /// gives the bitmap dimensions.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label Preissteigerungsrate_Unit_Label;
        /// <summary>
        /// Interest rate input at column 1 of row 1; leaving it or pressing Return recalculates.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor Zinsfuss_TextBox;
        private System.Windows.Forms.Label Zinsfuss_Unit_Label;
        private System.Windows.Forms.Label Zinsfuss_Label;
        private System.Windows.Forms.Label Preissteigerungsrate_Label;
        /// <summary>
        /// Price increase rate input at column 7 of row 1, spanning two columns; its validity is
        /// shown through Preissteigerungsrate_Valid.
        /// </summary>
        private Infragistics.Win.UltraWinEditors.UltraTextEditor PreissteigerungsrateTextBox;

        #endregion
    }
}
