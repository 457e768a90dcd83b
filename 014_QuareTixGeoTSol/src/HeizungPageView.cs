/*
 * Exposes a heating-demand input page as a passive view: every input, unit label and computed
 * result is a plain string property over a WinForms or Infragistics control, and validity flags
 * are handed to GuiConfigurator for display. User actions flow the other way: Leave,
 * CheckedChanged and Click handlers forward to the HeizungPagePresenter given by SetPresenter, and
 * each does so only while EventsAllowed is true. The Enter key is turned into a Tab so that
 * leaving a field, and the presenter update tied to Leave, also happen on Enter. The heating-limit
 * combo box is owner-drawn and holds ComboboxItemWithValue entries, which its setter keeps sorted
 * by integer value.
 */
using Infragistics.Win;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Page control holding the inputs for heat load, annual energy output, floor area and flow and
    /// return temperatures, plus two read-only result labels.
    /// </summary>
    public class HeizungPageView : AbstractPageView, IHeizungPageView
    {
        #region Constructor

        /// <summary>
        /// Creates all controls and wires their handlers; the presenter field stays null until
        /// SetPresenter is called.
        /// </summary>
        public HeizungPageView()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        #endregion

        /// <summary>
        /// Sets the presenter of this view.
        /// </summary>
        public void SetPresenter(HeizungPagePresenter presenter)
        {
            // Every handler that forwards to the presenter dereferences this field without a null
            // check, so it must be set before EventsAllowed lets events through.
            this.presenter = presenter;
        }

        #region Edit Fields


        /// <summary>
        /// Provides access to Anteil NT.
        /// </summary>
        public string AnteilNT
        {
            // Returns and stores the raw editor text; no parsing or validation happens in the
            // view.
            get { return textBoxAnteilNT.Text; }
            set { textBoxAnteilNT.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for Anteil NT.
        /// </summary>
        public string AnteilNT_Unit
        {
            get { return labelAnteilNT_Unit.Text; }
            set { labelAnteilNT_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Anteil NT.
        /// </summary>
        public bool AnteilNT_Valid
        {
            // Write-only: the view keeps no copy of the flag and only forwards it to
            // GuiConfigurator for this text box, so nothing here can read the current error state
            // back.
            set { GuiConfigurator.SetVisibleErrorState(textBoxAnteilNT, value); }
        }

        /// <summary>
        /// Provides access to T Vorlauf NT.
        /// </summary>
        public string TVorlaufNT
        {
            get { return textBoxTVorlaufNT.Text; }
            set { textBoxTVorlaufNT.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for T Vorlauf NT.
        /// </summary>
        public string TVorlaufNT_Unit
        {
            get { return labelTVorlaufNT_Unit.Text; }
            set { labelTVorlaufNT_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for T Vorlauf NT.
        /// </summary>
        public bool TVorlaufNT_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxTVorlaufNT, value); }
        }

        /// <summary>
        /// Provides access to T Rücklauf NT.
        /// </summary>
        public string TRuecklaufNT
        {
            get { return textBoxTRuecklaufNT.Text; }
            set { textBoxTRuecklaufNT.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for T Rücklauf NT.
        /// </summary>
        public string TRuecklaufNT_Unit
        {
            get { return labelTRuecklaufNT_Unit.Text; }
            set { labelTRuecklaufNT_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for T Rücklauf NT.
        /// </summary>
        public bool TRuecklaufNT_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxTRuecklaufNT, value); }
        }

        /// <summary>
        /// Provides access to T Vorlauf HT.
        /// </summary>
        public string TVorlaufHT
        {
            get { return textBoxTVorlaufHT.Text; }
            set { textBoxTVorlaufHT.Text = value; }
        }

        /// <summary>
        /// Provides access to the Unit for T Vorlauf HT.
        /// </summary>
        public string TVorlaufHT_Unit
        {
            get { return labelTVorlaufHT_Unit.Text; }
            set { labelTVorlaufHT_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for T Vorlauf HT.
        /// </summary>
        public bool TVorlaufHT_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxTVorlaufHT, value); }
        }

        /// <summary>
        /// Provides access to T Rücklauf HT.
        /// </summary>
        public string TRuecklaufHT
        {
            get { return textBoxTRuecklaufHT.Text; }
            set { textBoxTRuecklaufHT.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for T Rücklauf HT.
        /// </summary>
        public string TRuecklaufHT_Unit
        {
            get { return labelTRuecklaufHT_Unit.Text; }
            set { labelTRuecklaufHT_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for T Rücklauf HT.
        /// </summary>
        public bool TRuecklaufHT_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxTRuecklaufHT, value); }
        }

        /// <summary>
        /// Controls whether HT input fields are enabled.
        /// </summary>
        public bool EnableHTInput
        {
            set
            {
                // Both HT temperature boxes are toggled together; the Anteil NT box is affected by
                // neither this property nor EnableNTInput.
                textBoxTVorlaufHT.Enabled = value;
                textBoxTRuecklaufHT.Enabled = value;
            }
        }

        /// <summary>
        /// Controls whether NT input fields are enabled.
        /// </summary>
        public bool EnableNTInput
        {
            set
            {
                textBoxTVorlaufNT.Enabled = value;
                textBoxTRuecklaufNT.Enabled = value;
            }
        }

        /// <summary>
        /// Provides access to Bedarfseingabe.
        /// </summary>
        public QuareTix.GeoTSol.Models.HeizungBedarfseingabe Bedarfseingabe
        {
            get
            {
                // The checks run in a fixed order: Heizlast first, then Jahresenergieabgabe, and
                // Kesseldaten otherwise. Kesseldaten is therefore also returned when no radio
                // button is checked at all.
                if (radioButtonVorgabeHeizlast.Checked)
                {
                    return Models.HeizungBedarfseingabe.Heizlast;
                }
                else if (radioButtonVorgabeJahresenergieabgabe.Checked)
                {
                    return Models.HeizungBedarfseingabe.Jahresenergieabgabe;
                }
                else
                {
                    return Models.HeizungBedarfseingabe.Kesseldaten;
                }
            }
            set
            {
                // Checking one of the three radio buttons unchecks the others, since all sit in
                // the same group box. Setting Checked raises CheckedChanged, so while
                // EventsAllowed is true this setter also reaches presenter.EingabeArtChanged. An
                // enum value outside the three cases leaves the current selection as it is.
                switch (value)
                {
                    case Models.HeizungBedarfseingabe.Heizlast:
                        radioButtonVorgabeHeizlast.Checked = true;
                        break;
                    case Models.HeizungBedarfseingabe.Kesseldaten:
                        radioButtonBerechnungAusKesseldaten.Checked = true;
                        break;
                    case Models.HeizungBedarfseingabe.Jahresenergieabgabe:
                        radioButtonVorgabeJahresenergieabgabe.Checked = true;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Provides access to Heizlast.
        /// </summary>
        public string Heizlast
        {
            get { return textBoxHeizlast.Text; }
            set { textBoxHeizlast.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for Heizlast.
        /// </summary>
        public string Heizlast_Unit
        {
            get { return labelHeizlast_Unit.Text; }
            set { labelHeizlast_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Heizlast.
        /// </summary>
        public bool Heizlast_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxHeizlast, value); }
        }

        /// <summary>
        /// Provides access to Erzeugerabgabe Jahressumme.
        /// </summary>
        public string ErzeugerabgabeJahressumme
        {
            get { return textBoxErzeugerabgabeJahressumme.Text; }
            set { textBoxErzeugerabgabeJahressumme.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for Erzeugerabgabe Jahressumme.
        /// </summary>
        public string ErzeugerabgabeJahressumme_Unit
        {
            get { return labelErzeugerabgabeJahressumme_Unit.Text; }
            set { labelErzeugerabgabeJahressumme_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Erzeugerabgabe Jahressumme.
        /// </summary>
        public bool ErzeugerabgabeJahressumme_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxErzeugerabgabeJahressumme, value); }
        }

        /// <summary>
        /// Provides access to Beheizte Nutzfläche.
        /// </summary>
        public string BeheizteNutzflaeche
        {
            get { return textBoxBeheizteNutzfläche.Text; }
            set { textBoxBeheizteNutzfläche.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for Beheizte Nutzfläche.
        /// </summary>
        public string BeheizteNutzflaeche_Unit
        {
            get { return labelBeheizteNutzflaeche_Unit.Text; }
            set { labelBeheizteNutzflaeche_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Beheizte Nutzfläche.
        /// </summary>
        public bool BeheizteNutzflaeche_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxBeheizteNutzfläche, value); }
        }

        /// <summary>
        /// Provides access to Rauminnentemperatur.
        /// </summary>
        public string Rauminnentemperatur
        {
            get { return textBoxRauminnentemperatur.Text; }
            set { textBoxRauminnentemperatur.Text = value; }
        }

        /// <summary>
        /// Provides access to the Unit for Rauminnentemperatur.
        /// </summary>
        public string Rauminnentemperatur_Unit
        {
            get { return labelRauminnentemperatur_Unit.Text; }
            set { labelRauminnentemperatur_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Rauminnentemperatur.
        /// </summary>
        public bool Rauminnentemperatur_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxRauminnentemperatur, value); }
        }

        public IEnumerable<ComboboxItemWithValue> HeizgrenztemperaturenListe
        {
            set
            {
                // Replaces the whole list, which also drops any current selection; the setter must
                // be given a non-null sequence because ToArray is called on it directly.
                this.comboBoxHeizgrenztemperatur.Items.Clear();
                this.comboBoxHeizgrenztemperatur.Items.AddRange(value.ToArray());
            }
        }

        /// <summary>
        /// Provides access to Heizgrenztemperatur.
        /// </summary>
        public string Heizgrenztemperatur
        {
            get
            {
                // If an item is selected, its Value is returned rather than its display text. With
                // no selection, the free text typed into the combo box is returned, e.g. a typed
                // "15" that was never picked from the list comes back as "15".
                return this.comboBoxHeizgrenztemperatur.SelectedItem != null ? (string)(this.comboBoxHeizgrenztemperatur.SelectedItem as ComboboxItemWithValue).Value : this.comboBoxHeizgrenztemperatur.Text;
            }
            set
            {
                // Strips the [value] and [/value] markers before comparing, e.g.
                // "[value]12[/value]" becomes "12"; a null value stays null.
                var plainValue = value != null ? value.Replace("[value]", "").Replace("[/value]", "") : null;
                // A value not yet in the list is added as a new item. Its Value is stripped of the
                // markers, while SelectedText and Description keep the string exactly as passed
                // in.
                if (this.comboBoxHeizgrenztemperatur.Items.Cast<ComboboxItemWithValue>().FirstOrDefault(x => (string)x.Value == plainValue) == null)
                {
                    this.comboBoxHeizgrenztemperatur.Items.Add(new ComboboxItemWithValue() {SelectedText = value, Description = value, Value = value.Replace("[value]", "").Replace("[/value]", "")});
                    // Re-sorts every item by Convert.ToInt32 of its Value, so each Value in the
                    // list must be integer text or a FormatException is thrown. For example, items
                    // 10, 15, 20 plus a new 12 become 10, 12, 15, 20.
                    var sortedItems = this.comboBoxHeizgrenztemperatur.Items.Cast<ComboboxItemWithValue>().OrderBy(x => Convert.ToInt32(x.Value)).ToList();
                    // Clear and AddRange rebuild the list in the new order, because ComboBox.Items
                    // cannot be sorted in place by a custom key.
                    this.comboBoxHeizgrenztemperatur.Items.Clear();
                    this.comboBoxHeizgrenztemperatur.Items.AddRange(sortedItems.ToArray());
                }
                // The lookup is repeated after the rebuild and the selection is made by item
                // reference, so it does not depend on where the rebuild placed the item.
                var item = this.comboBoxHeizgrenztemperatur.Items.Cast<ComboboxItemWithValue>().FirstOrDefault(x => (string)x.Value == plainValue);
                this.comboBoxHeizgrenztemperatur.SelectedItem = item;
            }
        }


        /// <summary>
        /// Provides access to the Unit for Heizgrenztemperatur.
        /// </summary>
        public string Heizgrenztemperatur_Unit
        {
            get { return labelHeizgrenztemperatur_Unit.Text; }
            set { labelHeizgrenztemperatur_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Heizgrenztemperatur.
        /// </summary>
        public bool Heizgrenztemperatur_Valid
        {
            // Marks the combo box, not a text editor, because the heating-limit temperature is
            // chosen from a list.
            set { GuiConfigurator.SetVisibleErrorState(comboBoxHeizgrenztemperatur, value); }
        }

        /// <summary>
        /// Provides write-only access to Spez Heizlast.
        /// </summary>
        public string SpezHeizlast
        {
            // Write-only result display: the value is shown in a label, not an editor, so the user
            // cannot change it and the view offers no getter for it.
            set { labelSpezHeizlastValue.Text = value; }
        }

        /// <summary>
        /// Provides write-only access to the Unit for Spez Heizlast.
        /// </summary>
        public string SpezHeizlast_Unit
        {
            set { labelSpezHeizlast_Unit.Text = value; }
        }

        /// <summary>
        /// Provides write-only access to Spez Jahresheizwaermebedarf.
        /// </summary>
        public string SpezJahresheizwaermebedarf
        {
            set { labelSpezJahresheizwaermebedarfValue.Text = value; }
        }

        /// <summary>
        /// Provides write-only access to the Unit for Spez Jahresheizwaermebedarf.
        /// </summary>
        public string SpezJahresheizwaermebedarf_Unit
        {
            set { labelSpezJahresheizwaermebedarf_Unit.Text = value; }
        }

        /// <summary>
        /// Provides access to Normaussentemperatur.
        /// </summary>
        public string Normaussentemperatur
        {
            get { return textBoxNormaussentemperatur.Text; }
            set { textBoxNormaussentemperatur.Text = value; }
        }


        /// <summary>
        /// Provides access to the Unit for Normaussentemperatur.
        /// </summary>
        public string Normaussentemperatur_Unit
        {
            get { return labelNormaussentemperatur_Unit.Text; }
            set { labelNormaussentemperatur_Unit.Text = value; }
        }
        /// <summary>
        /// Provides access to the Valid state for Normaussentemperatur.
        /// </summary>
        public bool Normaussentemperatur_Valid
        {
            set { GuiConfigurator.SetVisibleErrorState(textBoxNormaussentemperatur, value); }
        }

        #endregion

        #region Dependency Methods

        /// <summary>
        /// Activates the Heizlast or JEA field depending which radio button is active.
        /// </summary>
        public void EnableBedarfseingabe()
        {
            // Uses the same precedence as the Bedarfseingabe getter. Heizlast mode enables only
            // the heat-load box, Jahresenergieabgabe mode enables only the annual-output box, and
            // in any other state, including Kesseldaten, both are disabled.
            if (radioButtonVorgabeHeizlast.Checked)
            {
                textBoxHeizlast.Enabled = true;
                textBoxErzeugerabgabeJahressumme.Enabled = false;
            }
            else if (radioButtonVorgabeJahresenergieabgabe.Checked)
            {
                textBoxHeizlast.Enabled = false;
                textBoxErzeugerabgabeJahressumme.Enabled = true;
            }
            else
            {
                textBoxHeizlast.Enabled = false;
                textBoxErzeugerabgabeJahressumme.Enabled = false;
            }
        }
        #endregion

        #region Editing-Events

        /// <summary>
        /// Despite its name, this handler is wired to the Click event of buttonNutzfläche and not
        /// to any TextChanged event, so the presenter request fires only on a button press.
        /// </summary>
        private void textBoxBeheizteNutzfläche_TextChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                this.presenter.MonatswerteEingebenRequest();
            }
        }

        /// <summary>
        /// CheckedChanged fires both for the button being unchecked and for the one being checked.
        /// The Checked guard means only the newly checked button calls the presenter, giving one
        /// EingabeArtChanged call per switch.
        /// </summary>
        private void radioButtonVorgabeHeizlast_CheckedChanged(object sender, EventArgs e)
        {
            if (EventsAllowed && radioButtonVorgabeHeizlast.Checked)
            {
                presenter.EingabeArtChanged();
            }
        }

        private void radioButtonVorgabeJahresenergieabgabe_CheckedChanged(object sender, EventArgs e)
        {
            if (EventsAllowed && radioButtonVorgabeJahresenergieabgabe.Checked)
            {
                presenter.EingabeArtChanged();
            }
        }

        private void radioButtonBerechnungAusKesseldaten_CheckedChanged(object sender, EventArgs e)
        {
            if (EventsAllowed && radioButtonBerechnungAusKesseldaten.Checked)
            {
                presenter.EingabeArtChanged();
            }
        }

        /// <summary>
        /// Wired to the Leave event of the Rauminnentemperatur, Nutzfläche, Normaußentemperatur,
        /// Heizlast and annual-output editors and of the heating-limit combo box. BedarfChanged
        /// therefore runs on every focus loss from these controls, whether or not the text changed.
        /// </summary>
        private void textBoxBedarfChanged(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                presenter.BedarfChanged();
            }
        }

        /// <summary>
        /// Wired to the Leave event of the five editors in the HT design group: the NT share and
        /// the NT and HT flow and return temperatures.
        /// </summary>
        private void textBoxAllgemeinDaten_Leave(object sender, EventArgs e)
        {
            if (EventsAllowed)
            {
                presenter.MiscDataChanged();
            }
        }

        /// <summary>
        /// Attached to KeyUp of every editor and of the combo box. Enter sends a Tab keystroke,
        /// which moves focus to the next control and so raises the Leave handlers that push the
        /// value to the presenter. While events are blocked, Enter does nothing here.
        /// </summary>
        private void textBoxKeyUpListener(object sender, KeyEventArgs e)
        {
            if (!EventsAllowed)
            {
                return;
            }
            if (e.KeyCode == Keys.Return)
            {
                SendKeys.Send("\t");
            }

        }
        #endregion

        /// <summary>
        /// Runs on this view's Load, after InitializeComponent, so the bold font and the caption
        /// colour from the settings override the colour the designer set on the two header labels.
        /// </summary>
        private void PageViewBivalent_Load(object sender, EventArgs e)
        {
            labelSpezHeizlastHeader.Font = GuiConfigurator.BoldFont;
            labelSpezHeizlastHeader.ForeColor = Properties.Settings.Default.ColorGrpCaption;
            labelSpezJahresheizwaermebedarfHeader.Font = GuiConfigurator.BoldFont;
            labelSpezJahresheizwaermebedarfHeader.ForeColor = Properties.Settings.Default.ColorGrpCaption;
        }

        private void comboBoxHeizgrenztemperatur_DrawItem(object sender, DrawItemEventArgs e)
        {
            // The combo box uses OwnerDrawFixed, so nothing is shown for its entries unless this
            // handler paints them.
            var returnComboBox = sender as ComboBox;
            if (returnComboBox == null)
            {
                return;
            }
            e.DrawBackground();
            // Index is negative when there is no item to draw, for example when nothing is
            // selected. The background was already drawn above, so the area is still cleared
            // before returning.
            if (e.Index < 0) return;
            var sf = new StringFormat();
            sf.LineAlignment = StringAlignment.Center;
            sf.Alignment = StringAlignment.Near;
            Brush brush = new SolidBrush(returnComboBox.ForeColor);
            // Selected entries are drawn with the system highlight-text brush, and all others in
            // the combo box's own ForeColor.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                brush = SystemBrushes.HighlightText;
            // The item is cast with "as" and its Description is drawn. An entry added by the
            // Heizgrenztemperatur setter therefore shows the exact string that setter received,
            // including any markers.
            var i = returnComboBox.Items[e.Index] as ComboboxItemWithValue;
            e.Graphics.DrawString(i.Description, returnComboBox.Font, brush, e.Bounds, sf);
        }


        #region Hilfe-HelpInfoEvents

        private void helpPicture_Click(object sender, EventArgs e)
        {
            // Triggered by clicking heatingGridPictureBox; it opens the help entry found under the
            // key "HeizgrenztempDetail".
            HelpStarter.ShowHelp(HelpIDs.GetUrl("HeizgrenztempDetail"));
        }
        #endregion

        #region Dispose-Methode
        /// <summary> 
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose call and not from a
            // finalizer; the base class is then disposed in either case.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Vom Windows Form-Designer generierter Code
        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit einem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeizungPageView));
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            this.uiTabPageBedarf = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelSpezHeizlast_Unit = new System.Windows.Forms.Label();
            this.labelSpezHeizlast = new System.Windows.Forms.Label();
            this.labelHeizgrenztemperatur = new System.Windows.Forms.Label();
            this.labelHeizgrenztemperatur_Unit = new System.Windows.Forms.Label();
            this.uiTabPageObergrenzen = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.labelSpezJahresheizwaermebedarf_Unit = new System.Windows.Forms.Label();
            this.labelSpezJahresheizwaermebedarf = new System.Windows.Forms.Label();
            this.labelRauminnentemperatur = new System.Windows.Forms.Label();
            this.textBoxRauminnentemperatur = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.textBoxBeheizteNutzfläche = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.labelBeheizteNutzflaeche_Unit = new System.Windows.Forms.Label();
            this.labelBeheizteNutzflaeche = new System.Windows.Forms.Label();
            this.labelRauminnentemperatur_Unit = new System.Windows.Forms.Label();
            this.uiGroupAuslegungHT = new Infragistics.Win.Misc.UltraGroupBox();
            this.labelSpezHeizlastHeader = new System.Windows.Forms.Label();
            this.labelSpezJahresheizwaermebedarfHeader = new System.Windows.Forms.Label();
            this.labelTRuecklaufHT_Unit = new System.Windows.Forms.Label();
            this.labelTVorlaufHT_Unit = new System.Windows.Forms.Label();
            this.textBoxTVorlaufHT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.textBoxTRuecklaufHT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.labelTVorlaufHT = new System.Windows.Forms.Label();
            this.labelTRuecklaufHT = new System.Windows.Forms.Label();
            this.labelTRuecklaufNT_Unit = new System.Windows.Forms.Label();
            this.labelTVorlaufNT_Unit = new System.Windows.Forms.Label();
            this.textBoxTVorlaufNT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.textBoxTRuecklaufNT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.labelTRuecklaufNT = new System.Windows.Forms.Label();
            this.labelTVorlaufNT = new System.Windows.Forms.Label();
            this.labelAnteilNT = new System.Windows.Forms.Label();
            this.labelAnteilNT_Unit = new System.Windows.Forms.Label();
            this.textBoxAnteilNT = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.uiGroupEingabe = new Infragistics.Win.Misc.UltraGroupBox();
            this.heatingGridPictureBox = new System.Windows.Forms.PictureBox();
            this.comboBoxHeizgrenztemperatur = new System.Windows.Forms.ComboBox();
            this.labelNormaussentemperatur_Unit = new System.Windows.Forms.Label();
            this.textBoxNormaussentemperatur = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.labelNormaussentemperatur = new System.Windows.Forms.Label();
            this.buttonNutzfläche = new Infragistics.Win.Misc.UltraButton();
            this.labelSpezJahresheizwaermebedarfValue = new System.Windows.Forms.Label();
            this.labelSpezHeizlastValue = new System.Windows.Forms.Label();
            this.labelErzeugerabgabeJahressumme_Unit = new System.Windows.Forms.Label();
            this.textBoxErzeugerabgabeJahressumme = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.labelHeizlast_Unit = new System.Windows.Forms.Label();
            this.textBoxHeizlast = new Infragistics.Win.UltraWinEditors.UltraTextEditor();
            this.radioButtonBerechnungAusKesseldaten = new System.Windows.Forms.RadioButton();
            this.radioButtonVorgabeJahresenergieabgabe = new System.Windows.Forms.RadioButton();
            this.radioButtonVorgabeHeizlast = new System.Windows.Forms.RadioButton();
            this.HeaderPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRauminnentemperatur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxBeheizteNutzfläche)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupAuslegungHT)).BeginInit();
            this.uiGroupAuslegungHT.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTVorlaufHT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTRuecklaufHT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTVorlaufNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTRuecklaufNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAnteilNT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupEingabe)).BeginInit();
            this.uiGroupEingabe.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heatingGridPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNormaussentemperatur)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxErzeugerabgabeJahressumme)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHeizlast)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderPanel
            // 
            this.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(240)))), ((int)(((byte)(227)))));
            resources.ApplyResources(this.HeaderLabel, "HeaderLabel");
            this.HeaderLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(198)))), ((int)(((byte)(132)))), ((int)(((byte)(63)))));
            // 
            // uiTabPageBedarf
            // 
            resources.ApplyResources(this.uiTabPageBedarf, "uiTabPageBedarf");
            this.uiTabPageBedarf.Name = "uiTabPageBedarf";
            // 
            // labelSpezHeizlast_Unit
            // 
            resources.ApplyResources(this.labelSpezHeizlast_Unit, "labelSpezHeizlast_Unit");
            this.labelSpezHeizlast_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelSpezHeizlast_Unit.Name = "labelSpezHeizlast_Unit";
            // 
            // labelSpezHeizlast
            // 
            resources.ApplyResources(this.labelSpezHeizlast, "labelSpezHeizlast");
            this.labelSpezHeizlast.ForeColor = System.Drawing.Color.Black;
            this.labelSpezHeizlast.Name = "labelSpezHeizlast";
            // 
            // labelHeizgrenztemperatur
            // 
            resources.ApplyResources(this.labelHeizgrenztemperatur, "labelHeizgrenztemperatur");
            this.labelHeizgrenztemperatur.ForeColor = System.Drawing.Color.Black;
            this.labelHeizgrenztemperatur.Name = "labelHeizgrenztemperatur";
            // 
            // labelHeizgrenztemperatur_Unit
            // 
            resources.ApplyResources(this.labelHeizgrenztemperatur_Unit, "labelHeizgrenztemperatur_Unit");
            this.labelHeizgrenztemperatur_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelHeizgrenztemperatur_Unit.Name = "labelHeizgrenztemperatur_Unit";
            // 
            // uiTabPageObergrenzen
            // 
            resources.ApplyResources(this.uiTabPageObergrenzen, "uiTabPageObergrenzen");
            this.uiTabPageObergrenzen.Name = "uiTabPageObergrenzen";
            // 
            // labelSpezJahresheizwaermebedarf_Unit
            // 
            resources.ApplyResources(this.labelSpezJahresheizwaermebedarf_Unit, "labelSpezJahresheizwaermebedarf_Unit");
            this.labelSpezJahresheizwaermebedarf_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelSpezJahresheizwaermebedarf_Unit.Name = "labelSpezJahresheizwaermebedarf_Unit";
            // 
            // labelSpezJahresheizwaermebedarf
            // 
            resources.ApplyResources(this.labelSpezJahresheizwaermebedarf, "labelSpezJahresheizwaermebedarf");
            this.labelSpezJahresheizwaermebedarf.ForeColor = System.Drawing.Color.Black;
            this.labelSpezJahresheizwaermebedarf.Name = "labelSpezJahresheizwaermebedarf";
            // 
            // labelRauminnentemperatur
            // 
            resources.ApplyResources(this.labelRauminnentemperatur, "labelRauminnentemperatur");
            this.labelRauminnentemperatur.ForeColor = System.Drawing.Color.Black;
            this.labelRauminnentemperatur.Name = "labelRauminnentemperatur";
            // 
            // textBoxRauminnentemperatur
            // 
            resources.ApplyResources(this.textBoxRauminnentemperatur, "textBoxRauminnentemperatur");
            this.textBoxRauminnentemperatur.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxRauminnentemperatur.Name = "textBoxRauminnentemperatur";
            this.textBoxRauminnentemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxRauminnentemperatur.Leave += new System.EventHandler(this.textBoxBedarfChanged);
            // 
            // textBoxBeheizteNutzfläche
            // 
            resources.ApplyResources(this.textBoxBeheizteNutzfläche, "textBoxBeheizteNutzfläche");
            this.textBoxBeheizteNutzfläche.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxBeheizteNutzfläche.Name = "textBoxBeheizteNutzfläche";
            this.textBoxBeheizteNutzfläche.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxBeheizteNutzfläche.Leave += new System.EventHandler(this.textBoxBedarfChanged);
            // 
            // labelBeheizteNutzflaeche_Unit
            // 
            resources.ApplyResources(this.labelBeheizteNutzflaeche_Unit, "labelBeheizteNutzflaeche_Unit");
            this.labelBeheizteNutzflaeche_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelBeheizteNutzflaeche_Unit.Name = "labelBeheizteNutzflaeche_Unit";
            // 
            // labelBeheizteNutzflaeche
            // 
            resources.ApplyResources(this.labelBeheizteNutzflaeche, "labelBeheizteNutzflaeche");
            this.labelBeheizteNutzflaeche.ForeColor = System.Drawing.Color.Black;
            this.labelBeheizteNutzflaeche.Name = "labelBeheizteNutzflaeche";
            // 
            // labelRauminnentemperatur_Unit
            // 
            resources.ApplyResources(this.labelRauminnentemperatur_Unit, "labelRauminnentemperatur_Unit");
            this.labelRauminnentemperatur_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelRauminnentemperatur_Unit.Name = "labelRauminnentemperatur_Unit";
            // 
            // uiGroupAuslegungHT
            // 
            resources.ApplyResources(this.uiGroupAuslegungHT, "uiGroupAuslegungHT");
            this.uiGroupAuslegungHT.BackColorInternal = System.Drawing.Color.White;
            this.uiGroupAuslegungHT.Controls.Add(this.labelSpezHeizlastHeader);
            this.uiGroupAuslegungHT.Controls.Add(this.labelSpezJahresheizwaermebedarfHeader);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTRuecklaufHT_Unit);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTVorlaufHT_Unit);
            this.uiGroupAuslegungHT.Controls.Add(this.textBoxTVorlaufHT);
            this.uiGroupAuslegungHT.Controls.Add(this.textBoxTRuecklaufHT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTVorlaufHT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTRuecklaufHT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTRuecklaufNT_Unit);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTVorlaufNT_Unit);
            this.uiGroupAuslegungHT.Controls.Add(this.textBoxTVorlaufNT);
            this.uiGroupAuslegungHT.Controls.Add(this.textBoxTRuecklaufNT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTRuecklaufNT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelTVorlaufNT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelAnteilNT);
            this.uiGroupAuslegungHT.Controls.Add(this.labelAnteilNT_Unit);
            this.uiGroupAuslegungHT.Controls.Add(this.textBoxAnteilNT);
            this.uiGroupAuslegungHT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.uiGroupAuslegungHT.Name = "uiGroupAuslegungHT";
            // 
            // labelSpezHeizlastHeader
            // 
            resources.ApplyResources(this.labelSpezHeizlastHeader, "labelSpezHeizlastHeader");
            this.labelSpezHeizlastHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.labelSpezHeizlastHeader.Name = "labelSpezHeizlastHeader";
            // 
            // labelSpezJahresheizwaermebedarfHeader
            // 
            resources.ApplyResources(this.labelSpezJahresheizwaermebedarfHeader, "labelSpezJahresheizwaermebedarfHeader");
            this.labelSpezJahresheizwaermebedarfHeader.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.labelSpezJahresheizwaermebedarfHeader.Name = "labelSpezJahresheizwaermebedarfHeader";
            // 
            // labelTRuecklaufHT_Unit
            // 
            resources.ApplyResources(this.labelTRuecklaufHT_Unit, "labelTRuecklaufHT_Unit");
            this.labelTRuecklaufHT_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelTRuecklaufHT_Unit.Name = "labelTRuecklaufHT_Unit";
            // 
            // labelTVorlaufHT_Unit
            // 
            resources.ApplyResources(this.labelTVorlaufHT_Unit, "labelTVorlaufHT_Unit");
            this.labelTVorlaufHT_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelTVorlaufHT_Unit.Name = "labelTVorlaufHT_Unit";
            // 
            // textBoxTVorlaufHT
            // 
            resources.ApplyResources(this.textBoxTVorlaufHT, "textBoxTVorlaufHT");
            this.textBoxTVorlaufHT.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxTVorlaufHT.Name = "textBoxTVorlaufHT";
            this.textBoxTVorlaufHT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxTVorlaufHT.Leave += new System.EventHandler(this.textBoxAllgemeinDaten_Leave);
            // 
            // textBoxTRuecklaufHT
            // 
            resources.ApplyResources(this.textBoxTRuecklaufHT, "textBoxTRuecklaufHT");
            this.textBoxTRuecklaufHT.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxTRuecklaufHT.Name = "textBoxTRuecklaufHT";
            this.textBoxTRuecklaufHT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxTRuecklaufHT.Leave += new System.EventHandler(this.textBoxAllgemeinDaten_Leave);
            // 
            // labelTVorlaufHT
            // 
            resources.ApplyResources(this.labelTVorlaufHT, "labelTVorlaufHT");
            this.labelTVorlaufHT.ForeColor = System.Drawing.Color.Black;
            this.labelTVorlaufHT.Name = "labelTVorlaufHT";
            // 
            // labelTRuecklaufHT
            // 
            resources.ApplyResources(this.labelTRuecklaufHT, "labelTRuecklaufHT");
            this.labelTRuecklaufHT.ForeColor = System.Drawing.Color.Black;
            this.labelTRuecklaufHT.Name = "labelTRuecklaufHT";
            // 
            // labelTRuecklaufNT_Unit
            // 
            resources.ApplyResources(this.labelTRuecklaufNT_Unit, "labelTRuecklaufNT_Unit");
            this.labelTRuecklaufNT_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelTRuecklaufNT_Unit.Name = "labelTRuecklaufNT_Unit";
            // 
            // labelTVorlaufNT_Unit
            // 
            resources.ApplyResources(this.labelTVorlaufNT_Unit, "labelTVorlaufNT_Unit");
            this.labelTVorlaufNT_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelTVorlaufNT_Unit.Name = "labelTVorlaufNT_Unit";
            // 
            // textBoxTVorlaufNT
            // 
            resources.ApplyResources(this.textBoxTVorlaufNT, "textBoxTVorlaufNT");
            this.textBoxTVorlaufNT.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxTVorlaufNT.Name = "textBoxTVorlaufNT";
            this.textBoxTVorlaufNT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxTVorlaufNT.Leave += new System.EventHandler(this.textBoxAllgemeinDaten_Leave);
            // 
            // textBoxTRuecklaufNT
            // 
            resources.ApplyResources(this.textBoxTRuecklaufNT, "textBoxTRuecklaufNT");
            this.textBoxTRuecklaufNT.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxTRuecklaufNT.Name = "textBoxTRuecklaufNT";
            this.textBoxTRuecklaufNT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxTRuecklaufNT.Leave += new System.EventHandler(this.textBoxAllgemeinDaten_Leave);
            // 
            // labelTRuecklaufNT
            // 
            resources.ApplyResources(this.labelTRuecklaufNT, "labelTRuecklaufNT");
            this.labelTRuecklaufNT.ForeColor = System.Drawing.Color.Black;
            this.labelTRuecklaufNT.Name = "labelTRuecklaufNT";
            // 
            // labelTVorlaufNT
            // 
            resources.ApplyResources(this.labelTVorlaufNT, "labelTVorlaufNT");
            this.labelTVorlaufNT.ForeColor = System.Drawing.Color.Black;
            this.labelTVorlaufNT.Name = "labelTVorlaufNT";
            // 
            // labelAnteilNT
            // 
            resources.ApplyResources(this.labelAnteilNT, "labelAnteilNT");
            this.labelAnteilNT.ForeColor = System.Drawing.Color.Black;
            this.labelAnteilNT.Name = "labelAnteilNT";
            // 
            // labelAnteilNT_Unit
            // 
            resources.ApplyResources(this.labelAnteilNT_Unit, "labelAnteilNT_Unit");
            this.labelAnteilNT_Unit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelAnteilNT_Unit.Name = "labelAnteilNT_Unit";
            // 
            // textBoxAnteilNT
            // 
            resources.ApplyResources(this.textBoxAnteilNT, "textBoxAnteilNT");
            this.textBoxAnteilNT.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxAnteilNT.Name = "textBoxAnteilNT";
            this.textBoxAnteilNT.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxAnteilNT.Leave += new System.EventHandler(this.textBoxAllgemeinDaten_Leave);
            // 
            // uiGroupEingabe
            // 
            resources.ApplyResources(this.uiGroupEingabe, "uiGroupEingabe");
            this.uiGroupEingabe.BackColorInternal = System.Drawing.Color.White;
            this.uiGroupEingabe.Controls.Add(this.heatingGridPictureBox);
            this.uiGroupEingabe.Controls.Add(this.comboBoxHeizgrenztemperatur);
            this.uiGroupEingabe.Controls.Add(this.labelNormaussentemperatur_Unit);
            this.uiGroupEingabe.Controls.Add(this.textBoxNormaussentemperatur);
            this.uiGroupEingabe.Controls.Add(this.labelNormaussentemperatur);
            this.uiGroupEingabe.Controls.Add(this.buttonNutzfläche);
            this.uiGroupEingabe.Controls.Add(this.labelSpezJahresheizwaermebedarfValue);
            this.uiGroupEingabe.Controls.Add(this.labelSpezHeizlastValue);
            this.uiGroupEingabe.Controls.Add(this.labelSpezHeizlast_Unit);
            this.uiGroupEingabe.Controls.Add(this.labelSpezJahresheizwaermebedarf_Unit);
            this.uiGroupEingabe.Controls.Add(this.labelSpezHeizlast);
            this.uiGroupEingabe.Controls.Add(this.labelHeizgrenztemperatur_Unit);
            this.uiGroupEingabe.Controls.Add(this.labelHeizgrenztemperatur);
            this.uiGroupEingabe.Controls.Add(this.labelRauminnentemperatur_Unit);
            this.uiGroupEingabe.Controls.Add(this.labelRauminnentemperatur);
            this.uiGroupEingabe.Controls.Add(this.labelSpezJahresheizwaermebedarf);
            this.uiGroupEingabe.Controls.Add(this.labelBeheizteNutzflaeche);
            this.uiGroupEingabe.Controls.Add(this.labelErzeugerabgabeJahressumme_Unit);
            this.uiGroupEingabe.Controls.Add(this.textBoxRauminnentemperatur);
            this.uiGroupEingabe.Controls.Add(this.labelBeheizteNutzflaeche_Unit);
            this.uiGroupEingabe.Controls.Add(this.textBoxErzeugerabgabeJahressumme);
            this.uiGroupEingabe.Controls.Add(this.labelHeizlast_Unit);
            this.uiGroupEingabe.Controls.Add(this.textBoxHeizlast);
            this.uiGroupEingabe.Controls.Add(this.textBoxBeheizteNutzfläche);
            this.uiGroupEingabe.Controls.Add(this.radioButtonBerechnungAusKesseldaten);
            this.uiGroupEingabe.Controls.Add(this.radioButtonVorgabeJahresenergieabgabe);
            this.uiGroupEingabe.Controls.Add(this.radioButtonVorgabeHeizlast);
            this.uiGroupEingabe.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(91)))), ((int)(((byte)(134)))));
            this.uiGroupEingabe.Name = "uiGroupEingabe";
            // 
            // heatingGridPictureBox
            // 
            this.heatingGridPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            resources.ApplyResources(this.heatingGridPictureBox, "heatingGridPictureBox");
            this.heatingGridPictureBox.Name = "heatingGridPictureBox";
            this.heatingGridPictureBox.TabStop = false;
            this.heatingGridPictureBox.Click += new System.EventHandler(this.helpPicture_Click);
            // 
            // comboBoxHeizgrenztemperatur
            // 
            this.comboBoxHeizgrenztemperatur.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.comboBoxHeizgrenztemperatur.DropDownWidth = 200;
            this.comboBoxHeizgrenztemperatur.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxHeizgrenztemperatur, "comboBoxHeizgrenztemperatur");
            this.comboBoxHeizgrenztemperatur.Name = "comboBoxHeizgrenztemperatur";
            this.comboBoxHeizgrenztemperatur.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.comboBoxHeizgrenztemperatur_DrawItem);
            this.comboBoxHeizgrenztemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.comboBoxHeizgrenztemperatur.Leave += new System.EventHandler(this.textBoxBedarfChanged);
            // 
            // labelNormaussentemperatur_Unit
            // 
            resources.ApplyResources(this.labelNormaussentemperatur_Unit, "labelNormaussentemperatur_Unit");
            this.labelNormaussentemperatur_Unit.ForeColor = System.Drawing.Color.Black;
            this.labelNormaussentemperatur_Unit.Name = "labelNormaussentemperatur_Unit";
            // 
            // textBoxNormaussentemperatur
            // 
            resources.ApplyResources(appearance2, "appearance2");
            resources.ApplyResources(appearance2.FontData, "appearance2.FontData");
            appearance2.ForceApplyResources = "FontData";
            this.textBoxNormaussentemperatur.Appearance = appearance2;
            resources.ApplyResources(this.textBoxNormaussentemperatur, "textBoxNormaussentemperatur");
            this.textBoxNormaussentemperatur.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxNormaussentemperatur.Name = "textBoxNormaussentemperatur";
            this.textBoxNormaussentemperatur.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxNormaussentemperatur.Leave += new System.EventHandler(this.textBoxBedarfChanged);
            // 
            // labelNormaussentemperatur
            // 
            resources.ApplyResources(this.labelNormaussentemperatur, "labelNormaussentemperatur");
            this.labelNormaussentemperatur.ForeColor = System.Drawing.Color.Black;
            this.labelNormaussentemperatur.Name = "labelNormaussentemperatur";
            // 
            // buttonNutzfläche
            // 
            this.buttonNutzfläche.ButtonStyle = Infragistics.Win.UIElementButtonStyle.WindowsXPCommandButton;
            resources.ApplyResources(this.buttonNutzfläche, "buttonNutzfläche");
            this.buttonNutzfläche.Name = "buttonNutzfläche";
            this.buttonNutzfläche.Click += new System.EventHandler(this.textBoxBeheizteNutzfläche_TextChanged);
            // 
            // labelSpezJahresheizwaermebedarfValue
            // 
            resources.ApplyResources(this.labelSpezJahresheizwaermebedarfValue, "labelSpezJahresheizwaermebedarfValue");
            this.labelSpezJahresheizwaermebedarfValue.ForeColor = System.Drawing.Color.Black;
            this.labelSpezJahresheizwaermebedarfValue.Name = "labelSpezJahresheizwaermebedarfValue";
            // 
            // labelSpezHeizlastValue
            // 
            resources.ApplyResources(this.labelSpezHeizlastValue, "labelSpezHeizlastValue");
            this.labelSpezHeizlastValue.ForeColor = System.Drawing.Color.Black;
            this.labelSpezHeizlastValue.Name = "labelSpezHeizlastValue";
            // 
            // labelErzeugerabgabeJahressumme_Unit
            // 
            resources.ApplyResources(this.labelErzeugerabgabeJahressumme_Unit, "labelErzeugerabgabeJahressumme_Unit");
            this.labelErzeugerabgabeJahressumme_Unit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelErzeugerabgabeJahressumme_Unit.Name = "labelErzeugerabgabeJahressumme_Unit";
            // 
            // textBoxErzeugerabgabeJahressumme
            // 
            resources.ApplyResources(this.textBoxErzeugerabgabeJahressumme, "textBoxErzeugerabgabeJahressumme");
            this.textBoxErzeugerabgabeJahressumme.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxErzeugerabgabeJahressumme.Name = "textBoxErzeugerabgabeJahressumme";
            this.textBoxErzeugerabgabeJahressumme.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxErzeugerabgabeJahressumme.Leave += new System.EventHandler(this.textBoxBedarfChanged);
            // 
            // labelHeizlast_Unit
            // 
            resources.ApplyResources(this.labelHeizlast_Unit, "labelHeizlast_Unit");
            this.labelHeizlast_Unit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelHeizlast_Unit.Name = "labelHeizlast_Unit";
            // 
            // textBoxHeizlast
            // 
            resources.ApplyResources(this.textBoxHeizlast, "textBoxHeizlast");
            this.textBoxHeizlast.BorderStyle = Infragistics.Win.UIElementBorderStyle.Rounded4;
            this.textBoxHeizlast.Name = "textBoxHeizlast";
            this.textBoxHeizlast.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxKeyUpListener);
            this.textBoxHeizlast.Leave += new System.EventHandler(this.textBoxBedarfChanged);
            // 
            // radioButtonBerechnungAusKesseldaten
            // 
            resources.ApplyResources(this.radioButtonBerechnungAusKesseldaten, "radioButtonBerechnungAusKesseldaten");
            this.radioButtonBerechnungAusKesseldaten.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonBerechnungAusKesseldaten.ForeColor = System.Drawing.Color.Black;
            this.radioButtonBerechnungAusKesseldaten.Name = "radioButtonBerechnungAusKesseldaten";
            this.radioButtonBerechnungAusKesseldaten.TabStop = true;
            this.radioButtonBerechnungAusKesseldaten.UseVisualStyleBackColor = true;
            this.radioButtonBerechnungAusKesseldaten.CheckedChanged += new System.EventHandler(this.radioButtonBerechnungAusKesseldaten_CheckedChanged);
            // 
            // radioButtonVorgabeJahresenergieabgabe
            // 
            resources.ApplyResources(this.radioButtonVorgabeJahresenergieabgabe, "radioButtonVorgabeJahresenergieabgabe");
            this.radioButtonVorgabeJahresenergieabgabe.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonVorgabeJahresenergieabgabe.ForeColor = System.Drawing.Color.Black;
            this.radioButtonVorgabeJahresenergieabgabe.Name = "radioButtonVorgabeJahresenergieabgabe";
            this.radioButtonVorgabeJahresenergieabgabe.TabStop = true;
            this.radioButtonVorgabeJahresenergieabgabe.UseVisualStyleBackColor = true;
            this.radioButtonVorgabeJahresenergieabgabe.CheckedChanged += new System.EventHandler(this.radioButtonVorgabeJahresenergieabgabe_CheckedChanged);
            // 
            // radioButtonVorgabeHeizlast
            // 
            resources.ApplyResources(this.radioButtonVorgabeHeizlast, "radioButtonVorgabeHeizlast");
            this.radioButtonVorgabeHeizlast.Cursor = System.Windows.Forms.Cursors.Hand;
            this.radioButtonVorgabeHeizlast.ForeColor = System.Drawing.Color.Black;
            this.radioButtonVorgabeHeizlast.Name = "radioButtonVorgabeHeizlast";
            this.radioButtonVorgabeHeizlast.TabStop = true;
            this.radioButtonVorgabeHeizlast.UseVisualStyleBackColor = true;
            this.radioButtonVorgabeHeizlast.CheckedChanged += new System.EventHandler(this.radioButtonVorgabeHeizlast_CheckedChanged);
            // 
            // HeizungPageView
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.uiGroupEingabe);
            this.Controls.Add(this.uiGroupAuslegungHT);
            this.Name = "HeizungPageView";
            resources.ApplyResources(this, "$this");
            this.Tag = "defaultfocus";
            this.Load += new System.EventHandler(this.PageViewBivalent_Load);
            this.Controls.SetChildIndex(this.uiGroupAuslegungHT, 0);
            this.Controls.SetChildIndex(this.uiGroupEingabe, 0);
            this.Controls.SetChildIndex(this.HeaderPanel, 0);
            this.HeaderPanel.ResumeLayout(false);
            this.HeaderPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxRauminnentemperatur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxBeheizteNutzfläche)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupAuslegungHT)).EndInit();
            this.uiGroupAuslegungHT.ResumeLayout(false);
            this.uiGroupAuslegungHT.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTVorlaufHT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTRuecklaufHT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTVorlaufNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxTRuecklaufNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxAnteilNT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uiGroupEingabe)).EndInit();
            this.uiGroupEingabe.ResumeLayout(false);
            this.uiGroupEingabe.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heatingGridPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxNormaussentemperatur)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxErzeugerabgabeJahressumme)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textBoxHeizlast)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region Variablen-Deklaration
        /// <summary>
        /// Null until SetPresenter is called; used by every forwarding event handler.
        /// </summary>
        private HeizungPagePresenter presenter;
        private IContainer components;
        private Label labelSpezHeizlast_Unit;
        private Label labelSpezHeizlast;
        private Label labelHeizgrenztemperatur_Unit;
        private Label labelHeizgrenztemperatur;
        private Infragistics.Win.Misc.UltraGroupBox uiGroupAuslegungHT;
        private Label labelSpezJahresheizwaermebedarf_Unit;
        private Label labelRauminnentemperatur;
        private Label labelBeheizteNutzflaeche_Unit;
        private Label labelRauminnentemperatur_Unit;
        private Label labelSpezJahresheizwaermebedarf;
        private Label labelBeheizteNutzflaeche;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxBeheizteNutzfläche;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxRauminnentemperatur;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl uiTabPageBedarf;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl uiTabPageObergrenzen;
        private Infragistics.Win.Misc.UltraGroupBox uiGroupEingabe;
        private RadioButton radioButtonBerechnungAusKesseldaten;
        private RadioButton radioButtonVorgabeJahresenergieabgabe;
        private RadioButton radioButtonVorgabeHeizlast;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxHeizlast;
        private Label labelErzeugerabgabeJahressumme_Unit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxErzeugerabgabeJahressumme;
        private Label labelHeizlast_Unit;
        private Label labelSpezJahresheizwaermebedarfValue;
        private Label labelSpezHeizlastValue;
        private Infragistics.Win.Misc.UltraButton buttonNutzfläche;
        private Label labelAnteilNT_Unit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxAnteilNT;
        private Label labelAnteilNT;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTVorlaufNT;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTRuecklaufNT;
        private Label labelTRuecklaufNT;
        private Label labelTVorlaufNT;
        private Label labelTRuecklaufHT_Unit;
        private Label labelTVorlaufHT_Unit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTVorlaufHT;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxTRuecklaufHT;
        private Label labelTVorlaufHT;
        private Label labelTRuecklaufHT;
        private Label labelTRuecklaufNT_Unit;
        private Label labelTVorlaufNT_Unit;
        private Label labelSpezHeizlastHeader;
        private Label labelSpezJahresheizwaermebedarfHeader;
        private Label labelNormaussentemperatur_Unit;
        private Infragistics.Win.UltraWinEditors.UltraTextEditor textBoxNormaussentemperatur;
        private Label labelNormaussentemperatur;
        /// <summary>
        /// Owner-drawn list whose items are all expected to be ComboboxItemWithValue, as both the
        /// drawing code and the Heizgrenztemperatur accessors cast to that type.
        /// </summary>
        private ComboBox comboBoxHeizgrenztemperatur;
        private PictureBox heatingGridPictureBox;
        #endregion
    }
}
