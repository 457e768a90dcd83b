/*
 * Provides the Windows Forms dialog of a tariff assistant's page for prices, a high/low tariff
 * time window and up to three blocking periods. It is the passive half of a view/presenter pair:
 * the presenter pushes values in through the ITarifeUndSperrzeitenView properties and reads them
 * back out. Control events from the tariff fields call DataChanged, and events from the
 * blocking-time editors call SperrzeitenChanged. Times cross the interface as whole seconds since
 * midnight, held in time editors with a fixed date. A nesting counter, raised by SuspendEvents and
 * lowered by ResumeEvents, silences most of those callbacks while the presenter fills the
 * controls. SetPresenter must run before the form loads, because Load calls InitView and every
 * forwarding handler dereferences the presenter.
 */
namespace QuareTix.GeoTSol
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.Misc;
    using Infragistics.Win.UltraWinEditors;
    using Infragistics.Win.UltraWinMaskedEdit;
    using QuareTix.GeoTSol.Deklarationen;
    using System.Drawing;

    /// <summary>
    ///  View der Tarife- und Sperrzeitenseite des Tarif-Assistenten.
    /// </summary>
    public class TarifeUndSperrzeitenView 
        : 
            Form, 
            ITarifeUndSperrzeitenView
    {
        /// <summary>
        /// Der Presenter.
        /// </summary>
        private TarifeUndSperrzeitenPresenter presenter_;

        /// <summary>
        /// Schalter zum Unterdrücken von ValueChanged-Ereignissen
        /// während eines InitializeGUI-Aufrufes.
        /// </summary>
        private int eventLock_;

        /// <summary>
        /// Designer-Komponenten.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// The OK button; EnableOkButton toggles it, and its Click goes to the presenter's OnOk.
        /// </summary>
        private UltraButton EnableOkButton_;
        private UltraButton CancelButton_;
        private UltraGroupBox SperrzeitenGroupBox;
        private UltraDateTimeEditor Sperrzeit3EndeTimeEdit;
        private UltraDateTimeEditor Sperrzeit3BeginnTimeEdit;
        private Label Sperrzeit3Label;
        private UltraCheckEditor MitSperrzeit3CheckBox;
        private UltraCheckEditor MitSperrzeit2CheckBox;
        private UltraCheckEditor MitSperrzeit1CheckBox;
        private UltraDateTimeEditor Sperrzeit2EndeTimeEdit;
        private UltraDateTimeEditor Sperrzeit2BeginnTimeEdit;
        private Label Sperrzeit2Label;
        private UltraDateTimeEditor Sperrzeit1EndeTimeEdit;
        private UltraDateTimeEditor Sperrzeit1BeginnTimeEdit;
        private Label Sperrzeit1Label;
        private UltraGroupBox TarifeGroupBox;
        private Label GrundpreisProMonatUnit;
        private UltraTextEditor GrundpreisProMonatTextBox;
        private Label GrundpreisProMonatLabel;
        private Label HochtarifZeitLabel;
        /// <summary>
        /// DisplayHochtarifBeginn and DisplayHochtarifEnde are read-only labels that mirror the
        /// text of the two high-tariff editors; UpdateHochNiederGuiValues refreshes them.
        /// </summary>
        private Label DisplayHochtarifBeginn;
        private Label DisplayHochtarifEnde;
        private UltraDateTimeEditor HochtarifEndeTimeEdit;
        private UltraDateTimeEditor HochtarifBeginnTimeEdit;
        private Label LowTariffStrompreisUnit;
        private Label NiedertarifLabel;
        /// <summary>
        /// Gates the high/low tariff inputs; CheckHochtarifBeginn and CheckHochtarifEnde treat the
        /// window as valid whenever this box is unchecked.
        /// </summary>
        private UltraCheckEditor MitNachttarifCheckBox;
        private Label HighTariffStrompreisUnit;
        private UltraTextEditor LowTariffStrompreisTextBox;
        private UltraTextEditor HighTariffStrompreisTextBox;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public TarifeUndSperrzeitenView()
        {
            // Controls must exist before GuiConfigurator walks this form and its children, so this
            // call has to come first.
            this.InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);
            // Starting at zero means event forwarding is active as soon as construction ends.
            this.eventLock_ = 0;
        }

        /// <summary>
        ///  Setzt den Presenter.
        /// </summary>
        /// <param name="pres">Presenter.</param>
        public void SetPresenter(
            TarifeUndSperrzeitenPresenter pres)
        {
            this.presenter_ = pres;
        }

        /// <summary>
        ///  Setzt den Wert eines Zeit-Editors. Die Integerzahl wird mittels
        ///  DateTimeHelper in Stunden und Minuten zerlegt.
        /// </summary>
        /// <param name="te">Zeit-Editor.</param>
        /// <param name="v">Der zu setzende Wert.</param>
        private void SetDateTimeEditor(
            UltraDateTimeEditor te,
            Int32 v)
        {
            Int32 h;
            Int32 m;
            // The helper splits the incoming value into an hour and a minute; the DateTime
            // constructor then requires 0–23 and 0–59 and throws otherwise.
            DateTimeHelper.ToHourAndMinute(v, out h, out m);
            // Every editor set through this method gets the same date, so comparing two such
            // editors' DateTime values compares only their times.
            te.DateTime = new DateTime(2000, 1, 1, h, m, 0);
        }

        /// <summary>
        ///  Eventhandler für das Ereignis Verlassen der Preis-Textfelder.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>
        private void GrundpreisTextBoxValidated(
            object sender,
            EventArgs e)
        {
            // Wired to Leave on all three price text boxes, not only the base price; a locked view
            // reports nothing.
            if (!this.DataChangedEnabled)
            {
                return;
            }
            this.presenter_.DataChanged();
        }

        /// <summary>
        ///  Eventhandler für das Ereignis KeyUp für die Preiseditoren.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>
        private void PriceTextBoxKeyDown(
            object sender,
            KeyEventArgs e)
        {
            if (!this.DataChangedEnabled)
            {
                return;
            }
            // wurde die Taste Enter gedrückt,
            // Daten aktualisieren
            if (e.KeyCode == Keys.Enter)
            {
                this.presenter_.DataChanged();
            }
        }

        /// <summary>
        ///  Setzt die anzuzeigende Währungseinheit.
        /// </summary>
        public string CurrencySymbol
        {
            set
            {
                // Only the two electricity-price unit labels receive the symbol;
                // GrundpreisProMonatUnit keeps its own text and is set through
                // GrundpreisProMonat_Unit.
                foreach (
                    Label label
                    in
                    new Label[] { this.LowTariffStrompreisUnit, 
                    this.HighTariffStrompreisUnit })
                {
                    label.Text = value;
                }
            }
        }

        /// <summary>
        ///  Nachttarif aktivieren/deaktivieren.
        /// </summary>
        public bool MitNachttarif
        {
            get
            {
                return this.MitNachttarifCheckBox.Checked;
            }
            set
            {
                this.MitNachttarifCheckBox.Checked = value;
            }
        }

        /// <summary>
        ///  Nachttarif-Felder aktivieren/deaktivieren.
        /// </summary>
        /// <param name="enabled">
        /// Emaktivieren wenn <c>true</c>.
        /// </param>
        public void EnableHochNiedertarif(bool enabled)
        {
            // Enabling or disabling covers both window editors and the low-tariff price box; the
            // high-tariff price box stays enabled either way.
            this.HochtarifBeginnTimeEdit.Enabled = enabled;
            this.HochtarifEndeTimeEdit.Enabled = enabled;
            this.LowTariffStrompreisTextBox.Enabled = enabled;
            // When disabled, both times are reset to midnight, so a disabled window always reads
            // back as 0 seconds for begin and end.
            if (!enabled)
            {
                this.HochtarifBeginnTimeEdit.DateTime =
                    new DateTime(2000, 1, 1, 0, 0, 0);
                this.HochtarifEndeTimeEdit.DateTime =
                    new DateTime(2000, 1, 1, 0, 0, 0);
            }
            // Refreshes the display labels directly, because the ValueChanged handlers that would
            // otherwise do it return early while events are suspended.
            this.UpdateHochNiederGuiValues();
        }

        /// <summary>
        ///  Der Grundpreis pro Monat. Bei Änderung wird DataChange
        ///  im Presenter aufgerufen.
        /// </summary>
        public string GrundpreisProMonat
        {
            get
            {
                return this.GrundpreisProMonatTextBox.Text;
            }
            set
            {
                this.GrundpreisProMonatTextBox.Text = value;
            }
        }

        /// <summary>
        ///  Einheit des Grundpreis pro Monats.
        /// </summary>
        public string GrundpreisProMonat_Unit
        {
            get
            {
                return this.GrundpreisProMonatUnit.Text;
            }
            set
            {
                this.GrundpreisProMonatUnit.Text = value;
            }
        }

        /// <summary>
        ///  Anzeigen/Ausblenden des Fehler-Icons am Grundpreis.
        /// </summary>
        public bool GrundpreisProMonat_Valid
        {
            set
            {
                // A true value hides the error icon and false shows it, matching the Check
                // methods, which pass their validity result here.
                GuiConfigurator.SetVisibleErrorState(
                    this.GrundpreisProMonatTextBox,
                    value);
            }
        }

        /// <summary>
        ///  Strompreis im Hochtarif. Bei Änderung wird DataChange
        ///  im Presenter aufgerufen.
        /// </summary>
        public string StrompreisHochtarif
        {
            get
            {
                return this.HighTariffStrompreisTextBox.Text;
            }
            set
            {
                this.HighTariffStrompreisTextBox.Text = value;
            }
        }

        /// <summary>
        ///  Einheit des Strompreis im Hochtarif.
        /// </summary>
        public string StrompreisHochtarif_Unit
        {
            get
            {
                return this.HighTariffStrompreisUnit.Text;
            }
            set
            {
                this.HighTariffStrompreisUnit.Text = value;
            }
        }

        /// <summary>
        ///  Anzeigen/Ausblenden des Fehler-Icons am Strompreis im Hochtarif.
        /// </summary>
        public bool StrompreisHochtarif_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(
                    this.HighTariffStrompreisTextBox,
                    value);
            }
        }

        /// <summary>
        ///  Strompreis im Niedertarif. Bei Änderung wird DataChange
        ///  im Presenter aufgerufen.
        /// </summary>
        public string StrompreisNiedertarif
        {
            get
            {
                return this.LowTariffStrompreisTextBox.Text;
            }
            set
            {
                this.LowTariffStrompreisTextBox.Text = value;
            }
        }

        /// <summary>
        ///  Einheit des Strompreis im Niedertarif.
        /// </summary>
        public string StrompreisNiedertarif_Unit
        {
            get
            {
                return this.LowTariffStrompreisUnit.Text;
            }
            set
            {
                this.LowTariffStrompreisUnit.Text = value;
            }
        }

        /// <summary>
        ///  Anzeigen/Ausblenden des Fehler-Icons am Strompreis im Niedertarif.
        /// </summary>
        public bool StrompreisNiedertarif_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(
                    this.LowTariffStrompreisTextBox,
                    value);
            }
        }

        /// <summary>
        /// Start of the high-tariff window in seconds since midnight; seconds in the editor are
        /// dropped, so 06:30 reads as 6*3600 + 30*60 = 23400.
        /// </summary>
        public int HochtarifBeginn
        {
            get
            {
                return this.HochtarifBeginnTimeEdit.DateTime.Hour * 
                    3600 + 
                    this.HochtarifBeginnTimeEdit.DateTime.Minute * 
                    60;
            }
            set
            {
                this.SetDateTimeEditor(
                    this.HochtarifBeginnTimeEdit,
                    value);
                // Keeps the mirror labels in step even when the presenter sets the value with
                // events suspended and ValueChanged is ignored.
                this.UpdateHochNiederGuiValues();
            }
        }

        /// <summary>
        ///  Uhrzeit des Endes der Hochtarifzeit.
        /// </summary>
        public int HochtarifEnde
        {
            get
            {
                // Same conversion as HochtarifBeginn; 22:00 yields 79200.
                return this.HochtarifEndeTimeEdit.DateTime.Hour * 
                    3600 + 
                    this.HochtarifEndeTimeEdit.DateTime.Minute * 
                    60;
            }
            set
            {
                this.SetDateTimeEditor(this.HochtarifEndeTimeEdit, value);
                // As in the begin setter, the labels are refreshed explicitly rather than relying
                // on the ValueChanged handler.
                this.UpdateHochNiederGuiValues();
            }
        }

        /// <summary>
        ///  Sperrzeit 1 aktivieren/deaktivieren.
        /// </summary>
        public bool MitSperrzeit1
        {
            get
            {
                return this.MitSperrzeit1CheckBox.Checked;
            }
            set
            {
                // Setting this also enables or disables the matching editors and the checkbox for
                // blocking period 2, forming a chain 1 → 2 → 3; the next checkbox is only
                // disabled, not unchecked, and the editors keep their times.
                this.MitSperrzeit1CheckBox.Checked = value;
                this.Sperrzeit1BeginnTimeEdit.Enabled = value;
                this.Sperrzeit1EndeTimeEdit.Enabled = value;
                this.MitSperrzeit2CheckBox.Enabled = value;
            }
        }

        /// <summary>
        ///  Sperrzeit 2 aktivieren/deaktivieren.
        /// </summary>
        public bool MitSperrzeit2
        {
            get
            {
                return this.MitSperrzeit2CheckBox.Checked;
            }
            set
            {
                // Controls whether blocking period 3 can be switched on; period 3 is the end of
                // the chain and has no follower to enable.
                this.MitSperrzeit2CheckBox.Checked = value;
                this.Sperrzeit2BeginnTimeEdit.Enabled = value;
                this.Sperrzeit2EndeTimeEdit.Enabled = value;
                this.MitSperrzeit3CheckBox.Enabled = value;
            }
        }

        /// <summary>
        ///  Sperrzeit 3 aktivieren/deaktivieren.
        /// </summary>
        public bool MitSperrzeit3
        {
            get
            {
                return this.MitSperrzeit3CheckBox.Checked;
            }
            set
            {
                this.MitSperrzeit3CheckBox.Checked = value;
                // Only the checkbox and the two editors are touched; no later period depends on
                // this one.
                this.Sperrzeit3BeginnTimeEdit.Enabled = value;
                this.Sperrzeit3EndeTimeEdit.Enabled = value;
            }
        }

        /// <summary>
        ///  Bei falscher Sperrzeiteneingabe das GroupBox-Icon anzeigen/verstecken.
        /// </summary>
        public bool SperrzeitenValid
        {
            set
            {
                // The error icon is shown on the whole group box, not on a single editor, because
                // the presenter judges the blocking periods together.
                GuiConfigurator.SetVisibleErrorState(
                    this.SperrzeitenGroupBox,
                    value);
            }
        }

        /// <summary>
        /// Erste Sperrzeit, Beginn.
        /// </summary>
        public int Sperrzeit1Beginn
        {
            get
            {
                // Seconds since midnight with the seconds part dropped; 22:15 gives 22*3600 +
                // 15*60 = 80100. The same scheme applies to all six blocking-time properties
                // below.
                return this.Sperrzeit1BeginnTimeEdit.DateTime.Hour * 3600 + 
                    this.Sperrzeit1BeginnTimeEdit.DateTime.Minute * 60;
            }
            set
            {
                // Setting a blocking time does not refresh any labels; only the high-tariff
                // setters have mirror labels to update.
                this.SetDateTimeEditor(
                    this.Sperrzeit1BeginnTimeEdit,
                    value);
            }
        }

        /// <summary>
        /// Erste Sperrzeit, Ende.
        /// </summary>
        public int Sperrzeit1Ende
        {
            get
            {
                // End of blocking period 1, converted the same way as its begin.
                return this.Sperrzeit1EndeTimeEdit.DateTime.Hour * 3600 + 
                    this.Sperrzeit1EndeTimeEdit.DateTime.Minute * 60;
            }
            set
            {
                this.SetDateTimeEditor(
                    this.Sperrzeit1EndeTimeEdit,
                    value);
            }
        }

        /// <summary>
        /// Zweite Sperrzeit, Beginn.
        /// </summary>
        public int Sperrzeit2Beginn
        {
            get
            {
                // Begin of blocking period 2, same seconds-since-midnight conversion.
                return this.Sperrzeit2BeginnTimeEdit.DateTime.Hour * 3600 + 
                    this.Sperrzeit2BeginnTimeEdit.DateTime.Minute * 60;
            }
            set
            {
                this.SetDateTimeEditor(
                    this.Sperrzeit2BeginnTimeEdit,
                    value);
            }
        }

        /// <summary>
        /// Zweite Sperrzeit, Ende.
        /// </summary>
        public int Sperrzeit2Ende
        {
            get
            {
                // End of blocking period 2, same conversion.
                return this.Sperrzeit2EndeTimeEdit.DateTime.Hour * 3600 + 
                    this.Sperrzeit2EndeTimeEdit.DateTime.Minute * 60;
            }
            set
            {
                this.SetDateTimeEditor(
                    this.Sperrzeit2EndeTimeEdit,
                    value);
            }
        }

        /// <summary>
        /// Dritte Sperrzeit, Beginn.
        /// </summary>
        public int Sperrzeit3Beginn
        {
            get
            {
                // Begin of blocking period 3, same conversion.
                return this.Sperrzeit3BeginnTimeEdit.DateTime.Hour * 3600 + 
                    this.Sperrzeit3BeginnTimeEdit.DateTime.Minute * 60;
            }
            set
            {
                this.SetDateTimeEditor(
                    this.Sperrzeit3BeginnTimeEdit,
                    value);
            }
        }

        /// <summary>
        /// Dritte Sperrzeit, Ende.
        /// </summary>
        public int Sperrzeit3Ende
        {
            get
            {
                // End of blocking period 3, same conversion.
                return this.Sperrzeit3EndeTimeEdit.DateTime.Hour * 3600 + 
                    this.Sperrzeit3EndeTimeEdit.DateTime.Minute * 60;
            }
            set
            {
                this.SetDateTimeEditor(
                    this.Sperrzeit3EndeTimeEdit,
                    value);
            }
        }
        
        /// <summary>
        ///  Updatet die Anzeigen der Hoch- und Niedertarifzeiten.
        /// </summary>
        private void UpdateHochNiederGuiValues()
        {
            // Copies the editors' displayed text, formatted by their hh:mm mask, not the numeric
            // value.
            this.DisplayHochtarifBeginn.Text =
                this.HochtarifBeginnTimeEdit.Text;
            this.DisplayHochtarifEnde.Text =
                this.HochtarifEndeTimeEdit.Text;
        }

        /// <summary>
        ///  Prüft die Gültigkeit der Hochtarif-Daten.
        /// </summary>
        /// <returns>
        ///  <c>true</c> wenn die Daten gültig sind,
        ///  andernfalls <c>false</c>.
        /// </returns>
        public bool CheckHochtarifBeginn()
        {
            // With the night tariff off, the window is not checked: the icon is cleared and the
            // result counts as valid, which also covers the midnight/midnight reset from
            // EnableHochNiedertarif.
            if (!this.MitNachttarifCheckBox.Checked)
            {
                GuiConfigurator.SetVisibleErrorState(
                    this.HochtarifBeginnTimeEdit,
                    true);
                return true;
            }
            // A strict less-than means equal times are invalid, and a window crossing midnight,
            // such as 22:00 to 06:00, is invalid as well because begin is not before end.
            bool valid = 
                this.HochtarifBeginnTimeEdit.DateTime 
                    < 
                this.HochtarifEndeTimeEdit.DateTime;
            // Only the begin editor's icon is updated here, even though the rule involves both
            // editors.
            GuiConfigurator.SetVisibleErrorState(
                this.HochtarifBeginnTimeEdit,
                valid);
            return valid;
        }

        /// <summary>
        ///  Prüft die Gültigkeit der Hochtarif-Daten.
        /// </summary>
        /// <returns>
        ///  <c>true</c> wenn die Daten gültig sind,
        ///  andernfalls <c>false</c>.
        /// </returns>
        public bool CheckHochtarifEnde()
        {
            // Mirrors CheckHochtarifBeginn; an unchecked night tariff clears the end editor's icon
            // and reports valid.
            if (!this.MitNachttarifCheckBox.Checked)
            {
                GuiConfigurator.SetVisibleErrorState(
                    this.HochtarifEndeTimeEdit,
                    true);
                return true;
            }
            // The same begin-before-end test as CheckHochtarifBeginn, but the result goes to the
            // end editor's icon, so each editor's handler marks only itself.
            bool valid = 
                this.HochtarifBeginnTimeEdit.DateTime 
                    < 
                this.HochtarifEndeTimeEdit.DateTime;
            GuiConfigurator.SetVisibleErrorState(
                this.HochtarifEndeTimeEdit,
                valid);
            return valid;
        }

        /// <summary>
        ///  Noch nicht benutzter Eventhandler.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void HochtarifBeginnTimeEditValidating(
            object sender,
            System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        ///  Noch nicht benutzter Eventhandler.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void HochtarifEndTimeEditValidating(
            object sender,
            System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        ///  Eventhandler für das Ereignis Wertänderung der Hochtarif-Endzeit.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void HochtarifEndeTimeEditValueChanged(
            object sender,
            EventArgs e)
        {
            if (!this.DataChangedEnabled)
            {
                return;
            }
            // Order matters: the icon is set first and the mirror labels second, so that when
            // DataChanged runs the presenter sees a fully updated view.
            this.CheckHochtarifEnde();
            this.UpdateHochNiederGuiValues();
            this.presenter_.DataChanged();
        }

        /// <summary>
        ///  Eventhandler für das Ereignis Wertänderung der Hochtarif-Beginnzeit.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void HochtarifBeginnTimeEditValueChanged(
            object sender,
            EventArgs e)
        {
            if (!this.DataChangedEnabled)
            {
                return;
            }
            // Same sequence as the end handler: check this editor, refresh the labels, then notify
            // the presenter.
            this.CheckHochtarifBeginn();
            this.UpdateHochNiederGuiValues();
            this.presenter_.DataChanged();
        }

        /// <summary>
        ///  Eventhandler für das Ereignis Wertänderung der 
        ///  Nachttarif-CheckBox.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void UseDayNightCheckBoxValueChanged(
            object sender,
            EventArgs e)
        {
            if (!this.DataChangedEnabled)
            {
                return;
            }
            // Only notifies; enabling the tariff fields is left to the presenter through
            // EnableHochNiedertarif.
            this.presenter_.DataChanged();
        }
        
        /// <summary>
        ///  Eventhandler für das Ereignis Wertänderung der 
        ///  Sperrzeit-CheckBoxen.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void UseSperrzeitCheckBoxValueChanged(
            object sender,
            EventArgs e)
        {
            if (!this.DataChangedEnabled)
            {
                return;
            }
            // Shared by all three blocking-period checkboxes; it reports a general data change
            // rather than SperrzeitenChanged, and the enabling chain is applied only through the
            // MitSperrzeit setters.
            this.presenter_.DataChanged();
        }
        
        /// <summary>
        ///  Eventhandler für das Ereignis Wertänderung der Sperrzeit-TimeEdits.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void SperrzeitTimeEditValueChanged(
            object sender,
            EventArgs e)
        {
            // Shared by the ValueChanged events of all six blocking-time editors and routed to
            // SperrzeitenChanged so the presenter can check the periods as a group.
            if (this.DataChangedEnabled)
            {
                this.presenter_.SperrzeitenChanged();
            }
        }
        
        /// <summary>
        ///  Eventhandler für das Ereignis Load.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void TarifeUndSperrzeitenViewLoad(
            object sender, 
            EventArgs e)
        {
            // The presenter fills the controls only when the form loads, so it must already be set
            // through SetPresenter at that point.
            this.presenter_.InitView();
        }

        /// <summary>
        ///  Gibt zurück, ob Dataenderung aktiv sind.
        /// </summary>
        private bool DataChangedEnabled
        {
            get
            {
                // The counter supports nesting: after two SuspendEvents calls and one ResumeEvents
                // call it is 1, and forwarding stays off until it is back to 0.
                return this.eventLock_ == 0;
            }
        }

        /// <summary>
        ///  Sperrt Dataenderung.
        /// </summary>
        public void SuspendEvents()
        {
            // Every call must be paired with a later ResumeEvents, or the view stays silent for
            // all handlers that consult the lock.
            ++this.eventLock_;
        }

        /// <summary>
        ///  Entsperrt Dataenderung.
        /// </summary>
        public void ResumeEvents()
        {
            // Decrements without a floor, so an unpaired call drives the counter below zero and
            // DataChangedEnabled stays false until it returns to 0.
            --this.eventLock_;
        }
        
        /// <summary>
        ///  Eventhandler für das Ereignis KeyUp in den Sperrzeit-TimeEdits.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void TimeEditKeyDown(
            object sender, 
            KeyEventArgs e)
        {
            // Wired to KeyUp of the six blocking-time editors; it forwards each key release
            // straight to SperrzeitenChanged and does not consult DataChangedEnabled.
            this.presenter_.SperrzeitenChanged();
        }

        /// <summary>
        ///  Eventhandler für das Ereignis Verlassen der Sperrzeit-TimeEdits.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void SperrzeitTimeEditLeave(
            object sender, 
            EventArgs e)
        {
            if (!this.DataChangedEnabled)
            {
                return;
            }
            // Leaving any blocking-time editor triggers one more check, so a value typed without a
            // key event still reaches the presenter.
            this.presenter_.SperrzeitenChanged();
        }

        /// <summary>
        ///  Eventhandler für den Übernahme-Button.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void OkButtonClick(
            object sender, 
            EventArgs e)
        {
            // Accepting is fully delegated; the presenter decides whether and how the view closes.
            this.presenter_.OnOk();
        }

        /// <summary>
        ///  Eventhandler für den Cancel-Button.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="e">Angelegen zum Ereignis.</param>        
        private void CancelButtonClick(
            object sender, 
            EventArgs e)
        {
            // Cancelling is also delegated to the presenter.
            this.presenter_.OnCancel();
        }

        /// <summary>
        ///  Aktiviert/deaktivert den Übernahme-Button.
        /// </summary>
        /// <param name="enabled">
        ///  Aktivieren wenn <c>true</c>.
        /// </param>
        public void EnableOkButton(bool enabled)
        {
            // The presenter uses this to block accepting while its validation fails.
            this.EnableOkButton_.Enabled = enabled;
        }

        /// <summary>
        ///  Event Handler für das Help Requested-Event.
        /// </summary>
        /// <param name="sender">Eventhandlersender.</param>
        /// <param name="hlpevent">Eventargs.</param>   
        private void TarifeUndSperrzeitenHelpRequested(
            object sender, 
            HelpEventArgs hlpevent)
        {
            // Opens the help page for this dialog, resolving its help identifier to an address
            // through HelpIDs.
            HelpStarter.ShowHelp( 
                HelpIDs.GetUrl(
                    QuareTix.GeoTSol.Deklarationen.help.M195340));
        }

        /// <summary>
        ///  Gibt die verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">
        ///  <c>true</c>, wenn verwaltete Ressourcen freigegeben werden sollen.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose; the null check skips
            // this step when no container was created.
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            // The base Form call must still run in every case to release the window handle and
            // child controls.
            base.Dispose(disposing);
        }

        /// <summary>
        ///  Initialisiert die Steuerelemente.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources =
                new ComponentResourceManager(typeof(TarifeUndSperrzeitenView));
            this.EnableOkButton_ = new UltraButton();
            this.CancelButton_ = new UltraButton();
            this.SperrzeitenGroupBox = new UltraGroupBox();
            this.Sperrzeit3EndeTimeEdit = new UltraDateTimeEditor();
            this.Sperrzeit3BeginnTimeEdit = new UltraDateTimeEditor();
            this.Sperrzeit3Label = new Label();
            this.MitSperrzeit3CheckBox = new UltraCheckEditor();
            this.MitSperrzeit2CheckBox = new UltraCheckEditor();
            this.MitSperrzeit1CheckBox = new UltraCheckEditor();
            this.Sperrzeit2EndeTimeEdit = new UltraDateTimeEditor();
            this.Sperrzeit2BeginnTimeEdit = new UltraDateTimeEditor();
            this.Sperrzeit2Label = new Label();
            this.Sperrzeit1EndeTimeEdit = new UltraDateTimeEditor();
            this.Sperrzeit1BeginnTimeEdit = new UltraDateTimeEditor();
            this.Sperrzeit1Label = new Label();
            this.TarifeGroupBox = new UltraGroupBox();
            this.GrundpreisProMonatUnit = new Label();
            this.GrundpreisProMonatTextBox = new UltraTextEditor();
            this.GrundpreisProMonatLabel = new Label();
            this.HochtarifZeitLabel = new Label();
            this.DisplayHochtarifBeginn = new Label();
            this.DisplayHochtarifEnde = new Label();
            this.HochtarifEndeTimeEdit = new UltraDateTimeEditor();
            this.HochtarifBeginnTimeEdit = new UltraDateTimeEditor();
            this.LowTariffStrompreisUnit = new Label();
            this.NiedertarifLabel = new Label();
            this.MitNachttarifCheckBox = new UltraCheckEditor();
            this.HighTariffStrompreisUnit = new Label();
            this.LowTariffStrompreisTextBox = new UltraTextEditor();
            this.HighTariffStrompreisTextBox = new UltraTextEditor();
            ((ISupportInitialize)this.SperrzeitenGroupBox).BeginInit();
            this.SperrzeitenGroupBox.SuspendLayout();
            ((ISupportInitialize)this.Sperrzeit3EndeTimeEdit).BeginInit();
            ((ISupportInitialize)this.Sperrzeit3BeginnTimeEdit).BeginInit();
            ((ISupportInitialize)this.MitSperrzeit3CheckBox).BeginInit();
            ((ISupportInitialize)this.MitSperrzeit2CheckBox).BeginInit();
            ((ISupportInitialize)this.MitSperrzeit1CheckBox).BeginInit();
            ((ISupportInitialize)this.Sperrzeit2EndeTimeEdit).BeginInit();
            ((ISupportInitialize)this.Sperrzeit2BeginnTimeEdit).BeginInit();
            ((ISupportInitialize)this.Sperrzeit1EndeTimeEdit).BeginInit();
            ((ISupportInitialize)this.Sperrzeit1BeginnTimeEdit).BeginInit();
            ((ISupportInitialize)this.TarifeGroupBox).BeginInit();
            this.TarifeGroupBox.SuspendLayout();
            ((ISupportInitialize)this.GrundpreisProMonatTextBox).BeginInit();
            ((ISupportInitialize)this.HochtarifEndeTimeEdit).BeginInit();
            ((ISupportInitialize)this.HochtarifBeginnTimeEdit).BeginInit();
            ((ISupportInitialize)this.MitNachttarifCheckBox).BeginInit();
            ((ISupportInitialize)this.LowTariffStrompreisTextBox).BeginInit();
            ((ISupportInitialize)this.HighTariffStrompreisTextBox).BeginInit();
            this.SuspendLayout();
            // 
            // EnableOkButton_
            // 
            resources.ApplyResources(this.EnableOkButton_, "EnableOkButton_");
            this.EnableOkButton_.ButtonStyle = UIElementButtonStyle.Button3D;
            this.EnableOkButton_.Name = "EnableOkButton_";
            this.EnableOkButton_.Click += new EventHandler(this.OkButtonClick);
            // 
            // CancelButton_
            // 
            resources.ApplyResources(this.CancelButton_, "CancelButton_");
            this.CancelButton_.ButtonStyle = UIElementButtonStyle.Button3D;
            this.CancelButton_.Name = "CancelButton_";
            this.CancelButton_.Click += new EventHandler(this.CancelButtonClick);
            // 
            // SperrzeitenGroupBox
            // 
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit3EndeTimeEdit);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit3BeginnTimeEdit);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit3Label);
            this.SperrzeitenGroupBox.Controls.Add(this.MitSperrzeit3CheckBox);
            this.SperrzeitenGroupBox.Controls.Add(this.MitSperrzeit2CheckBox);
            this.SperrzeitenGroupBox.Controls.Add(this.MitSperrzeit1CheckBox);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit2EndeTimeEdit);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit2BeginnTimeEdit);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit2Label);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit1EndeTimeEdit);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit1BeginnTimeEdit);
            this.SperrzeitenGroupBox.Controls.Add(this.Sperrzeit1Label);
            resources.ApplyResources(this.SperrzeitenGroupBox, "SperrzeitenGroupBox");
            this.SperrzeitenGroupBox.Name = "SperrzeitenGroupBox";
            // 
            // Sperrzeit3EndeTimeEdit
            // 
            this.Sperrzeit3EndeTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.Sperrzeit3EndeTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.Sperrzeit3EndeTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.Sperrzeit3EndeTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit3EndeTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.Sperrzeit3EndeTimeEdit, "Sperrzeit3EndeTimeEdit");
            this.Sperrzeit3EndeTimeEdit.MaskInput = "hh:mm";
            this.Sperrzeit3EndeTimeEdit.Name = "Sperrzeit3EndeTimeEdit";
            this.Sperrzeit3EndeTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.Sperrzeit3EndeTimeEdit.SpinWrap = true;
            this.Sperrzeit3EndeTimeEdit.UseOsThemes = DefaultableBoolean.False;
            this.Sperrzeit3EndeTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit3EndeTimeEdit.ValueChanged += new EventHandler(this.SperrzeitTimeEditValueChanged);
            this.Sperrzeit3EndeTimeEdit.KeyUp += new KeyEventHandler(this.TimeEditKeyDown);
            this.Sperrzeit3EndeTimeEdit.Leave += new EventHandler(this.SperrzeitTimeEditLeave);
            // 
            // Sperrzeit3BeginnTimeEdit
            // 
            this.Sperrzeit3BeginnTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.Sperrzeit3BeginnTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.Sperrzeit3BeginnTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.Sperrzeit3BeginnTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit3BeginnTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.Sperrzeit3BeginnTimeEdit, "Sperrzeit3BeginnTimeEdit");
            this.Sperrzeit3BeginnTimeEdit.MaskInput = "hh:mm";
            this.Sperrzeit3BeginnTimeEdit.Name = "Sperrzeit3BeginnTimeEdit";
            this.Sperrzeit3BeginnTimeEdit.Nullable = false;
            this.Sperrzeit3BeginnTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.Sperrzeit3BeginnTimeEdit.SpinWrap = true;
            this.Sperrzeit3BeginnTimeEdit.UseOsThemes = DefaultableBoolean.False;
            this.Sperrzeit3BeginnTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit3BeginnTimeEdit.ValueChanged += new EventHandler(this.SperrzeitTimeEditValueChanged);
            this.Sperrzeit3BeginnTimeEdit.KeyUp += new KeyEventHandler(this.TimeEditKeyDown);
            this.Sperrzeit3BeginnTimeEdit.Leave += new EventHandler(this.SperrzeitTimeEditLeave);
            // 
            // Sperrzeit3Label
            // 
            resources.ApplyResources(this.Sperrzeit3Label, "Sperrzeit3Label");
            this.Sperrzeit3Label.Name = "Sperrzeit3Label";
            // 
            // MitSperrzeit3CheckBox
            // 
            resources.ApplyResources(this.MitSperrzeit3CheckBox, "MitSperrzeit3CheckBox");
            this.MitSperrzeit3CheckBox.Name = "MitSperrzeit3CheckBox";
            this.MitSperrzeit3CheckBox.CheckedChanged += new EventHandler(this.UseSperrzeitCheckBoxValueChanged);
            // 
            // MitSperrzeit2CheckBox
            // 
            resources.ApplyResources(this.MitSperrzeit2CheckBox, "MitSperrzeit2CheckBox");
            this.MitSperrzeit2CheckBox.Name = "MitSperrzeit2CheckBox";
            this.MitSperrzeit2CheckBox.CheckedChanged += new EventHandler(this.UseSperrzeitCheckBoxValueChanged);
            // 
            // MitSperrzeit1CheckBox
            // 
            resources.ApplyResources(this.MitSperrzeit1CheckBox, "MitSperrzeit1CheckBox");
            this.MitSperrzeit1CheckBox.Name = "MitSperrzeit1CheckBox";
            this.MitSperrzeit1CheckBox.CheckedChanged += new EventHandler(this.UseSperrzeitCheckBoxValueChanged);
            // 
            // Sperrzeit2EndeTimeEdit
            // 
            this.Sperrzeit2EndeTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.Sperrzeit2EndeTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.Sperrzeit2EndeTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.Sperrzeit2EndeTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit2EndeTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.Sperrzeit2EndeTimeEdit, "Sperrzeit2EndeTimeEdit");
            this.Sperrzeit2EndeTimeEdit.MaskInput = "hh:mm";
            this.Sperrzeit2EndeTimeEdit.Name = "Sperrzeit2EndeTimeEdit";
            this.Sperrzeit2EndeTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.Sperrzeit2EndeTimeEdit.SpinWrap = true;
            this.Sperrzeit2EndeTimeEdit.UseOsThemes = DefaultableBoolean.False;
            this.Sperrzeit2EndeTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit2EndeTimeEdit.ValueChanged += new EventHandler(this.SperrzeitTimeEditValueChanged);
            this.Sperrzeit2EndeTimeEdit.KeyUp += new KeyEventHandler(this.TimeEditKeyDown);
            this.Sperrzeit2EndeTimeEdit.Leave += new EventHandler(this.SperrzeitTimeEditLeave);
            // 
            // Sperrzeit2BeginnTimeEdit
            // 
            this.Sperrzeit2BeginnTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.Sperrzeit2BeginnTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.Sperrzeit2BeginnTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.Sperrzeit2BeginnTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit2BeginnTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.Sperrzeit2BeginnTimeEdit, "Sperrzeit2BeginnTimeEdit");
            this.Sperrzeit2BeginnTimeEdit.MaskInput = "hh:mm";
            this.Sperrzeit2BeginnTimeEdit.Name = "Sperrzeit2BeginnTimeEdit";
            this.Sperrzeit2BeginnTimeEdit.Nullable = false;
            this.Sperrzeit2BeginnTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.Sperrzeit2BeginnTimeEdit.SpinWrap = true;
            this.Sperrzeit2BeginnTimeEdit.UseOsThemes = DefaultableBoolean.False;
            this.Sperrzeit2BeginnTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit2BeginnTimeEdit.ValueChanged += new EventHandler(this.SperrzeitTimeEditValueChanged);
            this.Sperrzeit2BeginnTimeEdit.KeyUp += new KeyEventHandler(this.TimeEditKeyDown);
            this.Sperrzeit2BeginnTimeEdit.Leave += new EventHandler(this.SperrzeitTimeEditLeave);
            // 
            // Sperrzeit2Label
            // 
            resources.ApplyResources(this.Sperrzeit2Label, "Sperrzeit2Label");
            this.Sperrzeit2Label.Name = "Sperrzeit2Label";
            // 
            // Sperrzeit1EndeTimeEdit
            // 
            this.Sperrzeit1EndeTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.Sperrzeit1EndeTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.Sperrzeit1EndeTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.Sperrzeit1EndeTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit1EndeTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.Sperrzeit1EndeTimeEdit, "Sperrzeit1EndeTimeEdit");
            this.Sperrzeit1EndeTimeEdit.MaskInput = "hh:mm";
            this.Sperrzeit1EndeTimeEdit.Name = "Sperrzeit1EndeTimeEdit";
            this.Sperrzeit1EndeTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.Sperrzeit1EndeTimeEdit.SpinWrap = true;
            this.Sperrzeit1EndeTimeEdit.UseOsThemes = DefaultableBoolean.False;
            this.Sperrzeit1EndeTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit1EndeTimeEdit.ValueChanged += new EventHandler(this.SperrzeitTimeEditValueChanged);
            this.Sperrzeit1EndeTimeEdit.KeyUp += new KeyEventHandler(this.TimeEditKeyDown);
            this.Sperrzeit1EndeTimeEdit.Leave += new EventHandler(this.SperrzeitTimeEditLeave);
            // 
            // Sperrzeit1BeginnTimeEdit
            // 
            this.Sperrzeit1BeginnTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.Sperrzeit1BeginnTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.Sperrzeit1BeginnTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.Sperrzeit1BeginnTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit1BeginnTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.Sperrzeit1BeginnTimeEdit, "Sperrzeit1BeginnTimeEdit");
            this.Sperrzeit1BeginnTimeEdit.MaskInput = "hh:mm";
            this.Sperrzeit1BeginnTimeEdit.Name = "Sperrzeit1BeginnTimeEdit";
            this.Sperrzeit1BeginnTimeEdit.Nullable = false;
            this.Sperrzeit1BeginnTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.Sperrzeit1BeginnTimeEdit.SpinWrap = true;
            this.Sperrzeit1BeginnTimeEdit.UseOsThemes = DefaultableBoolean.False;
            this.Sperrzeit1BeginnTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.Sperrzeit1BeginnTimeEdit.ValueChanged += new EventHandler(this.SperrzeitTimeEditValueChanged);
            this.Sperrzeit1BeginnTimeEdit.KeyUp += new KeyEventHandler(this.TimeEditKeyDown);
            this.Sperrzeit1BeginnTimeEdit.Leave += new EventHandler(this.SperrzeitTimeEditLeave);
            // 
            // Sperrzeit1Label
            // 
            resources.ApplyResources(this.Sperrzeit1Label, "Sperrzeit1Label");
            this.Sperrzeit1Label.Name = "Sperrzeit1Label";
            // 
            // TarifeGroupBox
            // 
            this.TarifeGroupBox.Controls.Add(this.GrundpreisProMonatUnit);
            this.TarifeGroupBox.Controls.Add(this.GrundpreisProMonatTextBox);
            this.TarifeGroupBox.Controls.Add(this.GrundpreisProMonatLabel);
            this.TarifeGroupBox.Controls.Add(this.HochtarifZeitLabel);
            this.TarifeGroupBox.Controls.Add(this.DisplayHochtarifBeginn);
            this.TarifeGroupBox.Controls.Add(this.DisplayHochtarifEnde);
            this.TarifeGroupBox.Controls.Add(this.HochtarifEndeTimeEdit);
            this.TarifeGroupBox.Controls.Add(this.HochtarifBeginnTimeEdit);
            this.TarifeGroupBox.Controls.Add(this.LowTariffStrompreisUnit);
            this.TarifeGroupBox.Controls.Add(this.NiedertarifLabel);
            this.TarifeGroupBox.Controls.Add(this.MitNachttarifCheckBox);
            this.TarifeGroupBox.Controls.Add(this.HighTariffStrompreisUnit);
            this.TarifeGroupBox.Controls.Add(this.LowTariffStrompreisTextBox);
            this.TarifeGroupBox.Controls.Add(this.HighTariffStrompreisTextBox);
            resources.ApplyResources(this.TarifeGroupBox, "TarifeGroupBox");
            this.TarifeGroupBox.Name = "TarifeGroupBox";
            // 
            // GrundpreisProMonatUnit
            // 
            resources.ApplyResources(this.GrundpreisProMonatUnit, "GrundpreisProMonatUnit");
            this.GrundpreisProMonatUnit.Name = "GrundpreisProMonatUnit";
            // 
            // GrundpreisProMonatTextBox
            // 
            resources.ApplyResources(this.GrundpreisProMonatTextBox, "GrundpreisProMonatTextBox");
            this.GrundpreisProMonatTextBox.Name = "GrundpreisProMonatTextBox";
            this.GrundpreisProMonatTextBox.KeyUp += new KeyEventHandler(this.PriceTextBoxKeyDown);
            this.GrundpreisProMonatTextBox.Leave += new EventHandler(this.GrundpreisTextBoxValidated);
            // 
            // GrundpreisProMonatLabel
            // 
            resources.ApplyResources(this.GrundpreisProMonatLabel, "GrundpreisProMonatLabel");
            this.GrundpreisProMonatLabel.Name = "GrundpreisProMonatLabel";
            // 
            // HochtarifZeitLabel
            // 
            resources.ApplyResources(this.HochtarifZeitLabel, "HochtarifZeitLabel");
            this.HochtarifZeitLabel.Name = "HochtarifZeitLabel";
            // 
            // DisplayHochtarifBeginn
            // 
            resources.ApplyResources(this.DisplayHochtarifBeginn, "DisplayHochtarifBeginn");
            this.DisplayHochtarifBeginn.ForeColor = Color.Black;
            this.DisplayHochtarifBeginn.Name = "DisplayHochtarifBeginn";
            // 
            // DisplayHochtarifEnde
            // 
            resources.ApplyResources(this.DisplayHochtarifEnde, "DisplayHochtarifEnde");
            this.DisplayHochtarifEnde.ForeColor = Color.Black;
            this.DisplayHochtarifEnde.Name = "DisplayHochtarifEnde";
            // 
            // HochtarifEndeTimeEdit
            // 
            this.HochtarifEndeTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.HochtarifEndeTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.HochtarifEndeTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.HochtarifEndeTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.HochtarifEndeTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.HochtarifEndeTimeEdit, "HochtarifEndeTimeEdit");
            this.HochtarifEndeTimeEdit.MaskInput = "hh:mm";
            this.HochtarifEndeTimeEdit.Name = "HochtarifEndeTimeEdit";
            this.HochtarifEndeTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.HochtarifEndeTimeEdit.SpinWrap = true;
            this.HochtarifEndeTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.HochtarifEndeTimeEdit.ValueChanged += new EventHandler(this.HochtarifEndeTimeEditValueChanged);
            this.HochtarifEndeTimeEdit.Validating += new CancelEventHandler(this.HochtarifEndTimeEditValidating);
            // 
            // HochtarifBeginnTimeEdit
            // 
            this.HochtarifBeginnTimeEdit.AutoFillTime = AutoFillTime.Midnight;
            this.HochtarifBeginnTimeEdit.BorderStyle = UIElementBorderStyle.Rounded4;
            this.HochtarifBeginnTimeEdit.ButtonStyle = UIElementButtonStyle.WindowsXPCommandButton;
            this.HochtarifBeginnTimeEdit.DateTime = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.HochtarifBeginnTimeEdit.DropDownButtonDisplayStyle = ButtonDisplayStyle.Never;
            resources.ApplyResources(this.HochtarifBeginnTimeEdit, "HochtarifBeginnTimeEdit");
            this.HochtarifBeginnTimeEdit.MaskInput = "hh:mm";
            this.HochtarifBeginnTimeEdit.Name = "HochtarifBeginnTimeEdit";
            this.HochtarifBeginnTimeEdit.Nullable = false;
            this.HochtarifBeginnTimeEdit.SpinButtonDisplayStyle = ButtonDisplayStyle.Always;
            this.HochtarifBeginnTimeEdit.SpinWrap = true;
            this.HochtarifBeginnTimeEdit.Value = new DateTime(2018, 9, 6, 0, 0, 0, 0);
            this.HochtarifBeginnTimeEdit.ValueChanged += new EventHandler(this.HochtarifBeginnTimeEditValueChanged);
            this.HochtarifBeginnTimeEdit.Validating += new CancelEventHandler(this.HochtarifBeginnTimeEditValidating);
            // 
            // LowTariffStrompreisUnit
            // 
            resources.ApplyResources(this.LowTariffStrompreisUnit, "LowTariffStrompreisUnit");
            this.LowTariffStrompreisUnit.Name = "LowTariffStrompreisUnit";
            // 
            // NiedertarifLabel
            // 
            resources.ApplyResources(this.NiedertarifLabel, "NiedertarifLabel");
            this.NiedertarifLabel.Name = "NiedertarifLabel";
            // 
            // MitNachttarifCheckBox
            // 
            resources.ApplyResources(this.MitNachttarifCheckBox, "MitNachttarifCheckBox");
            this.MitNachttarifCheckBox.Name = "MitNachttarifCheckBox";
            this.MitNachttarifCheckBox.CheckedChanged += new EventHandler(this.UseDayNightCheckBoxValueChanged);
            // 
            // HighTariffStrompreisUnit
            // 
            resources.ApplyResources(this.HighTariffStrompreisUnit, "HighTariffStrompreisUnit");
            this.HighTariffStrompreisUnit.Name = "HighTariffStrompreisUnit";
            // 
            // LowTariffStrompreisTextBox
            // 
            resources.ApplyResources(this.LowTariffStrompreisTextBox, "LowTariffStrompreisTextBox");
            this.LowTariffStrompreisTextBox.Name = "LowTariffStrompreisTextBox";
            this.LowTariffStrompreisTextBox.KeyUp += new KeyEventHandler(this.PriceTextBoxKeyDown);
            this.LowTariffStrompreisTextBox.Leave += new EventHandler(this.GrundpreisTextBoxValidated);
            // 
            // HighTariffStrompreisTextBox
            // 
            resources.ApplyResources(this.HighTariffStrompreisTextBox, "HighTariffStrompreisTextBox");
            this.HighTariffStrompreisTextBox.Name = "HighTariffStrompreisTextBox";
            this.HighTariffStrompreisTextBox.KeyUp += new KeyEventHandler(this.PriceTextBoxKeyDown);
            this.HighTariffStrompreisTextBox.Leave += new EventHandler(this.GrundpreisTextBoxValidated);
            // 
            // TarifeUndSperrzeitenView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.SperrzeitenGroupBox);
            this.Controls.Add(this.TarifeGroupBox);
            this.Controls.Add(this.EnableOkButton_);
            this.Controls.Add(this.CancelButton_);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Name = "TarifeUndSperrzeitenView";
            this.Load += new EventHandler(this.TarifeUndSperrzeitenViewLoad);
            this.HelpRequested += new HelpEventHandler(this.TarifeUndSperrzeitenHelpRequested);
            ((ISupportInitialize)this.SperrzeitenGroupBox).EndInit();
            this.SperrzeitenGroupBox.ResumeLayout(false);
            this.SperrzeitenGroupBox.PerformLayout();
            ((ISupportInitialize)this.Sperrzeit3EndeTimeEdit).EndInit();
            ((ISupportInitialize)this.Sperrzeit3BeginnTimeEdit).EndInit();
            ((ISupportInitialize)this.MitSperrzeit3CheckBox).EndInit();
            ((ISupportInitialize)this.MitSperrzeit2CheckBox).EndInit();
            ((ISupportInitialize)this.MitSperrzeit1CheckBox).EndInit();
            ((ISupportInitialize)this.Sperrzeit2EndeTimeEdit).EndInit();
            ((ISupportInitialize)this.Sperrzeit2BeginnTimeEdit).EndInit();
            ((ISupportInitialize)this.Sperrzeit1EndeTimeEdit).EndInit();
            ((ISupportInitialize)this.Sperrzeit1BeginnTimeEdit).EndInit();
            ((ISupportInitialize)this.TarifeGroupBox).EndInit();
            this.TarifeGroupBox.ResumeLayout(false);
            this.TarifeGroupBox.PerformLayout();
            ((ISupportInitialize)this.GrundpreisProMonatTextBox).EndInit();
            ((ISupportInitialize)this.HochtarifEndeTimeEdit).EndInit();
            ((ISupportInitialize)this.HochtarifBeginnTimeEdit).EndInit();
            ((ISupportInitialize)this.MitNachttarifCheckBox).EndInit();
            ((ISupportInitialize)this.LowTariffStrompreisTextBox).EndInit();
            ((ISupportInitialize)this.HighTariffStrompreisTextBox).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        ///  Schließt die View.
        /// </summary>
        void ITarifeUndSperrzeitenView.Close()
        {
            // Inside this explicit interface member, this.Close() resolves to Form.Close, not back
            // to this method, because an explicit implementation is reachable only through the
            // interface type.
            this.Close();
        }
    }
}
