/*
 * Binds the operating-mode page's controls to the IBetriebsweisePageView members that its
 * BetriebsweisePagePresenter reads and writes. The presenter is attached with SetPresenter. After
 * that, text-box Leave events and clicks on checked radio buttons call its DataChanged, and the
 * calculate button calls CalculateBivalenzpunkt. The Betriebsweise setter checks the matching
 * radio button and then runs SetGui, which stores the mode in m_Waermepumpentyp, enables only the
 * fields that mode uses and shows an overlay label on one of the two group boxes. The getter later
 * uses that stored mode to decide which radio group it reads, while the text, unit and validity
 * properties each forward to a single control.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Ansicht für die Parameter des Heizsystems.
    /// </summary>
    public partial class BetriebsweisePageView : AbstractPageView, IBetriebsweisePageView, IAbstractPageView
    {
        /// <summary>
        /// Präsentierer.
        /// </summary>
        private BetriebsweisePagePresenter m_Presenter;

        /// <summary>
        /// Aktuell gewählte Betriebsweise.
        /// </summary>
        private Models.WpBetriebsweise m_Waermepumpentyp;

        /// <summary>
        /// Konstruktor.
        /// </summary>
        public BetriebsweisePageView()
        {
            // Builds and wires every control from the designer part; the property setters and
            // SetGui below touch these controls, so they are only usable after this call.
            this.InitializeComponent();
        }

        /// <summary>
        /// Setzt den Präsentierer.
        /// </summary>
        /// <param name="presenter">Präsentierer.</param>
        public void SetPresenter(BetriebsweisePagePresenter presenter)
        {
            // Stored without a null check. txt_Leave, Handle_Click and btnCalc_Click dereference
            // m_Presenter directly, so this must be called before any of those handlers can run.
            this.m_Presenter = presenter;
        }

        #region Events
        /// <summary>
        /// Weiterleiten der Enter Taste.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Event Parameter.</param>
        private void Handle_KeyUp(object sender, KeyEventArgs e)
        {
            // EventsAllowed comes from the base view; while it is false the key is ignored
            // entirely and Return is not translated.
            if (this.EventsAllowed == false)
            {
                return;
            }

            if (e.KeyCode == Keys.Return)
            {
                // SendKeys.Send queues the keystroke held in Constants.VK_TAB to the active
                // window, so Return in any of the four text boxes wired to this handler acts like
                // that keystroke; txt_Leave follows if focus moves away.
                SendKeys.Send(Constants.VK_TAB);
            }
        }
        #endregion

        /// <summary>
        /// Gibt die Betriebsweise zurück.
        /// </summary>
        public Models.WpBetriebsweise Betriebsweise
        {
            get
            {
                // The radio group read here depends on the mode last passed to SetGui, not on
                // which button is checked. For example, if the stored mode is bivalent, a checked
                // rbZusatzheizung_nicht_vorhanden is ignored and only the three Zweitwaermequelle
                // buttons count. Before the setter has ever run, m_Waermepumpentyp holds the
                // enum's default value.
                if (this.m_Waermepumpentyp.IsBivalent())
                {
                    if (this.rbZweitwaermequelle_Direktanschluss.Checked == true)
                    {
                        return Models.WpBetriebsweise.WP_Kessel_Direktanschluss;
                    }
                    else if (this.rbZweitwaermequelle_Bivalentanschluss.Checked == true)
                    {
                        return Models.WpBetriebsweise.WP_Kessel_ext_With_Bivalent;
                    }
                    else
                    {
                        // Reached when neither of the other two buttons is checked, including when
                        // no button of this group is checked, so WP_Kessel_WP_On is this group's
                        // fallback.
                        return Models.WpBetriebsweise.WP_Kessel_WP_On;
                    }
                }
                else if (this.rbZusatzheizung_nicht_vorhanden.Checked == true)
                {
                    return Models.WpBetriebsweise.WP_AZH1;
                }
                else if (this.rbBivalentstufe_ohne_Waermequelle_ausschalten.Checked == true)
                {
                    return Models.WpBetriebsweise.WP_AZH2_WQon;
                }
                else if (this.rbBivalentstufe_mit_Waermequelle_ausschalten.Checked == true)
                {
                    return Models.WpBetriebsweise.WP_AZH2_WQoff;
                }
                else
                {
                    // Fallback of the non-bivalent group: a checked rbFunktionsbeschreibung and a
                    // group with no button checked both yield Einzelbetrieb.
                    return Models.WpBetriebsweise.Einzelbetrieb;
                }
            }
            set
            {
                // Checking one radio button unchecks its siblings in the same group box only; the
                // two group boxes are separate containers and do not affect each other. Setting
                // Checked in code does not raise Click, so Handle_Click and DataChanged are not
                // triggered here. A value without a case leaves the buttons unchanged but still
                // reaches SetGui.
                switch (value)
                {
                    case Models.WpBetriebsweise.Einzelbetrieb:
                        this.rbFunktionsbeschreibung.Checked = true;
                        break;
                    case Models.WpBetriebsweise.WP_AZH2_WQoff:
                        this.rbBivalentstufe_mit_Waermequelle_ausschalten.Checked = true;
                        break;
                    case Models.WpBetriebsweise.WP_AZH1:
                        this.rbZusatzheizung_nicht_vorhanden.Checked = true;
                        break;
                    case Models.WpBetriebsweise.WP_AZH2_WQon:
                        this.rbBivalentstufe_ohne_Waermequelle_ausschalten.Checked = true;
                        break;
                    case Models.WpBetriebsweise.WP_Kessel_Direktanschluss:
                        this.rbZweitwaermequelle_Direktanschluss.Checked = true;
                        break;
                    case Models.WpBetriebsweise.WP_Kessel_ext_With_Bivalent:
                        this.rbZweitwaermequelle_Bivalentanschluss.Checked = true;
                        break;
                    case Models.WpBetriebsweise.WP_Kessel_WP_On:
                        this.rbZweitwaermequelle_nicht_vorhanden.Checked = true;
                        break;
                }

                // Runs for every value, so the enabled fields and the overlays always follow the
                // new mode.
                this.SetGui(value);
            }
        }

        /// <summary>
        /// Setzt die Betriebsweise und aktiviert/deaktiviert gemäß der Auswahl die Felder.
        /// </summary>
        /// <param name="value">Neue Betriebsweise.</param>
        private void SetGui(Models.WpBetriebsweise value)
        {
            // This stored mode is what the Betriebsweise getter uses to choose between the two
            // radio groups.
            this.m_Waermepumpentyp = value;

            // The power box and txtTempWpAusMitHeizstab stay editable for every mode except
            // Einzelbetrieb, whether or not the mode is bivalent.
            this.txtLeistungZusatzheizer.Enabled = value != Models.WpBetriebsweise.Einzelbetrieb;
            this.txtTempWpAusMitHeizstab.Enabled = value != Models.WpBetriebsweise.Einzelbetrieb;
            // Each of these two boxes is enabled for exactly one mode; every other mode disables
            // it.
            this.txtTempZusatzheizungEin.Enabled = value == Models.WpBetriebsweise.WP_AZH2_WQon;
            this.txtTempKesselEin.Enabled = value == Models.WpBetriebsweise.WP_Kessel_ext_With_Bivalent;

            // Overlays are placed 3 px from the corner and sized 6 px smaller than the client area
            // of the group box named in each line, leaving a 3 px margin on every side. A 400×200
            // client area therefore gives a 394×194 label.
            this.lb_Transparent3.Location = new System.Drawing.Point(3, 3);
            this.lb_Transparent2.Location = new System.Drawing.Point(3, 3);
            this.lb_Transparent3.Size = new System.Drawing.Size(this.ugb_ZusatzHeizer.ClientRectangle.Width - 6, this.ugb_ZusatzHeizer.ClientRectangle.Height - 6);
            this.lb_Transparent2.Size = new System.Drawing.Size(this.ugb_Waermequelle.ClientRectangle.Width - 6, this.ugb_Waermequelle.ClientRectangle.Height - 6);
            // Exactly one overlay is visible: lb_Transparent3, which sits in ugb_Waermequelle, for
            // non-bivalent modes, and lb_Transparent2, which sits in ugb_ZusatzHeizer, for
            // bivalent ones.
            this.lb_Transparent3.Visible = !value.IsBivalent();
            this.lb_Transparent2.Visible = value.IsBivalent();
            // BringToFront raises each overlay above its group's other controls in z-order, so the
            // visible one lies over that group's buttons and fields instead of behind them.
            this.lb_Transparent3.BringToFront();
            this.lb_Transparent2.BringToFront();
        }

        #region IBetriebsweisePageView Members
        #region TempZusatzheizungEin
        /// <summary>
        /// Temperatur Zusatzheizung ein.
        /// </summary>
        public string TempZusatzheizungEin
        {
            // Backed by txtTempWpAusMitHeizstab, which SetGui enables for every mode except
            // Einzelbetrieb; the unit and error-state members below use lbTempWpMitAzh and the
            // same box.
            get
            {
                return this.txtTempWpAusMitHeizstab.Text;
            }
            set
            {
                this.txtTempWpAusMitHeizstab.Text = value;
            }
        }

        /// <summary>
        /// Einheit zur Temperatur Zusatzheizung ein.
        /// </summary>
        public string TempZusatzheizungEin_Unit
        {
            get
            {
                return this.lbTempWpMitAzh.Text;
            }
            set
            {
                this.lbTempWpMitAzh.Text = value;
            }
        }

        /// <summary>
        /// Setzt den Status der Temperatureingabe beim Einschalten der zusätzlicher Heizung auf ungültig.
        /// </summary>
        public bool TempZusatzheizungEin_Valid
        {
            set
            {
                // The flag goes straight to GuiConfigurator.SetVisibleErrorState for this box;
                // there is no getter, so the state can only be pushed in from outside.
                GuiConfigurator.SetVisibleErrorState(this.txtTempWpAusMitHeizstab, value);
            }
        }
        #endregion
        #region TempWpAusMitHeizstab
        /// <summary>
        /// Temperatur Wärmequelle aus mit Heizstab.
        /// </summary>
        public string TempWpAusMitHeizstab
        {
            get
            {
                // Backed by txtTempZusatzheizungEin, which SetGui enables only for WP_AZH2_WQon.
                return this.txtTempZusatzheizungEin.Text;
            }
            set
            {
                this.txtTempZusatzheizungEin.Text = value;
            }
        }

        /// <summary>
        /// Einheit der Temperatur Wärmequelle aus mit Heizstab.
        /// </summary>
        public string TempWpAusMitHeizstab_Unit
        {
            get
            {
                return this.lbTempZusatzheizungEin_unit.Text;
            }
            set
            {
                this.lbTempZusatzheizungEin_unit.Text = value;
            }
        }

        /// <summary>
        /// Setzt den Status der Temperatureingabe Wärmequelle aus mit Heizstab auf ungültig.
        /// </summary>
        public bool TempWpAusMitHeizstab_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(this.txtTempZusatzheizungEin, value);
            }
        }
        #endregion
        #region TempKesselEin
        /// <summary>
        /// Temperatur Kessel ein.
        /// </summary>
        public string TempKesselEin
        {
            get
            {
                // Backed by txtTempWpAus, which SetGui neither enables nor disables, so it keeps
                // its designer state in every mode.
                return this.txtTempWpAus.Text;
            }
            set
            {
                this.txtTempWpAus.Text = value;
            }
        }

        /// <summary>
        /// Einheit der Temperatur Kessel ein.
        /// </summary>
        public string TempKesselEin_Unit
        {
            get
            {
                return this.lbTempWp_Unit.Text;
            }
            set
            {
                this.lbTempWp_Unit.Text = value;
            }
        }

        /// <summary>
        /// Setzt den Status der Temperatureingabe Kessel ein auf ungültig.
        /// </summary>
        public bool TempKesselEin_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(this.txtTempWpAus, value);
            }
        }
        #endregion
        #region TempWpAusMitKessel
        /// <summary>
        /// Temperatur Wärmequelle aus mit Kessel.
        /// </summary>
        public string TempWpAusMitKessel
        {
            get
            {
                // Backed by txtTempKesselEin, which SetGui enables only for
                // WP_Kessel_ext_With_Bivalent.
                return this.txtTempKesselEin.Text;
            }
            set
            {
                this.txtTempKesselEin.Text = value;
            }
        }

        /// <summary>
        /// Einheit der Temperatur Wärmequelle aus mit Kessel.
        /// </summary>
        public string TempWpAusMitKessel_Unit
        {
            get
            {
                return this.lbTempWp.Text;
            }
            set
            {
                this.lbTempWp.Text = value;
            }
        }

        /// <summary>
        /// Setzt den Status der Temperatureingabe Wärmequelle aus mit Kessel auf ungültig.
        /// </summary>
        public bool TempWpAusMitKessel_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(this.txtTempKesselEin, value);
            }
        }
        #endregion
        #region Leave
        /// <summary>
        /// Daten wurden verändert.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Event Parameter.</param>
        private void txt_Leave(object sender, EventArgs e)
        {
            // Leave fires whenever focus leaves one of the four text boxes, including after the
            // keystroke sent by Handle_KeyUp. The presenter is notified only while EventsAllowed
            // is true, and it is notified even when the text did not change.
            if (this.EventsAllowed == true) this.m_Presenter.DataChanged();
        }
        #endregion
        #region Click
        /// <summary>
        /// Daten wurden verändert.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Event Parameter.</param>
        private void Handle_Click(object sender, EventArgs e)
        {
            if (this.EventsAllowed == false)
            {
                return;
            }

            // Each cast yields null for a sender of the other type, so at most one branch below
            // runs; a sender of any other type notifies nothing.
            Control radioButton = sender as RadioButton;
            Control ultraCheckEditor = sender as Infragistics.Win.UltraWinEditors.UltraCheckEditor;

            if (radioButton as RadioButton != null)
            {
                // Clicking a radio button that is already checked also raises Click, and only the
                // checked state is tested, so a repeat click notifies the presenter again.
                if ((radioButton as RadioButton).Checked)
                { 
                    this.m_Presenter.DataChanged();
                }
            }

            if (ultraCheckEditor as Infragistics.Win.UltraWinEditors.UltraCheckEditor != null)
            {
                // An UltraCheckEditor sender notifies on every click, whether it became checked or
                // unchecked.
                this.m_Presenter.DataChanged();
            }
        }
        #endregion
        #region Leistung Zusatzheizer
        /// <summary>
        /// Leistung des Zusatzheizers.
        /// </summary>
        public string LeistungZusatzheizer
        {
            get
            {
                // Enabled by SetGui for every mode except Einzelbetrieb.
                return this.txtLeistungZusatzheizer.Text;
            }
            set
            {
                this.txtLeistungZusatzheizer.Text = value;
            }
        }

        /// <summary>
        /// Einheit der Leistung des Zusatzheizer.
        /// </summary>
        public string LeistungZusatzheizer_Unit
        {
            get
            {
                return this.lbLeistungZusatzHeizer_Unit.Text;
            }
            set
            {
                this.lbLeistungZusatzHeizer_Unit.Text = value;
            }
        }

        /// <summary>
        /// Setzt den Status der Leistungseingabe des Zusatzheizer auf ungültig.
        /// </summary>
        public bool LeistungZusatzheizer_Valid
        {
            set
            {
                GuiConfigurator.SetVisibleErrorState(this.txtLeistungZusatzheizer, value);
            }
        }
        #endregion
        #region Norm- Aussentemperatur, Heizlast, Vorlauftemperatur, Bivalenzpunkt
        /// <summary>
        /// Setzt die Normaussentemperatur.
        /// </summary>
        public string Normaussentemperatur
        {
            set
            {
                // The Normaussentemperatur text is written into lbHeizlast.
                this.lbHeizlast.Text = value;
            }
        }

        /// <summary>
        /// Setzt die Heizlast.
        /// </summary>
        public string Heizlast
        {
            set
            {
                this.lbHeizlast_Wert.Text = value;
            }
        }

        /// <summary>
        /// Setzt die Vorlauftemperatur.
        /// </summary>
        public string Vorlauftemperatur
        {
            set
            {
                this.lb_Vorlauftemp_Wert.Text = value;
            }
        }

        /// <summary>
        /// Setzt den Bivalenzpunkt.
        /// </summary>
        public string Bivalenzpunkt
        {
            set
            {
                this.lbBivalenzpunkt_Wert.Text = value;
            }
        }

        /// <summary>
        /// Setzt die Einheit der Heizlast.
        /// </summary>
        public string Heizlast_Unit
        {
            set
            {
                this.lbHeizlast_Unit_WertUnit.Text = value;
            }
        }

        /// <summary>
        /// Setzt die Sichtbarkeit des Vorschlag-Bivalenzpunktes.
        /// </summary>
        public bool VorschlagBivalenzpunktVorhanden
        {
            set
            {
                // True shows the suggested value and its unit under the RS_VorschlagBivalenzpunkt
                // caption. False hides both and shows RS_KeinBivalenzpunktBestimmbar instead, so a
                // value written earlier through Bivalenzpunkt is not left on screen.
                if (value == true)
                {
                    this.lbBivalenzpunkt_Wert.Visible = true;
                    this.lbBivalenzpunkt_Wert_Unit.Visible = true;
                    this.lbVorschlagBivalenzpunkt.Text = Deklarationen.Properties.Resources.RS_VorschlagBivalenzpunkt;
                }
                else
                {
                    this.lbBivalenzpunkt_Wert.Visible = false;
                    this.lbBivalenzpunkt_Wert_Unit.Visible = false;
                    this.lbVorschlagBivalenzpunkt.Text = Deklarationen.Properties.Resources.RS_KeinBivalenzpunktBestimmbar;
                }
            }
        }

        /// <summary>
        /// Berechnet den Bivalenzpunkt.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Event Parameter.</param>
        private void btnCalc_Click(object sender, EventArgs e)
        {
            // Unlike the other handlers, this one does not check EventsAllowed, so every click
            // asks the presenter to calculate.
            this.m_Presenter.CalculateBivalenzpunkt();
        }

        /// <summary>
        /// Setzt die Sichtbarkeit der Gruppe mit dem Bivalenzpunkt.
        /// </summary>
        public bool BivalenzpunktVisible
        {
            set
            {
                // Hides or shows the whole ugbMaxTemp group, including its help picture and all
                // value labels; btnCalc lies outside the group and is unaffected.
                this.ugbMaxTemp.Visible = value;
            }
        }
		#endregion
        #region pbHelp Click
        /// <summary>
        /// Hilfe wird angezeigt.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Event Parameter.</param>
        private void pbHelp_Click(object sender, EventArgs e)
        {
            // Shared by pbHeizkurve and pbZusatzheizung, so both pictures open the same help
            // target that HelpIDs.GetUrl resolves from Constants.URL_SPEICHEREINBINDUNG.
            HelpStarter.ShowHelp(HelpIDs.GetUrl(Constants.URL_SPEICHEREINBINDUNG));
        }
        #endregion
        #region pbHelp_Bivalenzband Click
        /// <summary>
        /// Hilfe wird angezeigt.
        /// </summary>
        /// <param name="sender">Sender des Events.</param>
        /// <param name="e">Event Parameter.</param>
        private void pbHelp_Bivalenzband_Click(object sender, EventArgs e)
        {
            // Wired only to pbHelp inside ugbMaxTemp; it resolves Constants.URL_BIVALENZPUNKT
            // instead.
            HelpStarter.ShowHelp(HelpIDs.GetUrl(Constants.URL_BIVALENZPUNKT));
        }
		#endregion
        #endregion
    }
}
