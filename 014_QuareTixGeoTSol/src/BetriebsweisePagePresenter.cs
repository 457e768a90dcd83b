/*
 * Presenter for the Betriebsweise tab page, moving data between an IBetriebsweisePageView and the
 * shared model. ReadFromView copies the view's entries into model user values. UpdateView writes
 * formatted model values, units and validator results back. Both pick the same fields by
 * IsBivalent and the stored Betriebsweise. Edits reach the model through DataChanged, which reads,
 * has the main presenter check the model, then redraws. UpdateView also shows read-only heating
 * figures and, for air-source pumps, a suggested Bivalenzpunkt.
 */
using System;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Der BetriebsweisePresenter. 
    /// </summary>
    public class BetriebsweisePagePresenter : AbstractPagePresenter
    {
        /// <summary>
        /// BetriebsweisePagePresenter view
        /// </summary>
        private IBetriebsweisePageView BetriebsweiseView()
        {
            // A hard cast, so a view that does not implement IBetriebsweisePageView throws
            // InvalidCastException. Because the constructor calls this, such a view already fails
            // during construction.
            return (IBetriebsweisePageView)View;
        }

        /// <summary>
        /// Initialisiert eine neue Instanz der <see cref="BetriebsweisePagePresenter"/> Klasse.
        /// </summary>
        /// <param name="position">Position in der TabSeite</param>
        /// <param name="view">View</param>
        public BetriebsweisePagePresenter(int position, IAbstractPageView view)
            : base(position, view)
        {
            this.IsEnabled = true;

            // Hands the view a reference back to this presenter; the base constructor must already
            // have stored the view for this cast to work.
            this.BetriebsweiseView().SetPresenter(this);
            _caption = Resources.RS_Betriebsweise;
            this.TooltipForButton = Resources.RS_Betriebsweise;
            _buttonBitmap = Resources.betriebsweise;
            this.HoverButtonBitmap = Resources.betriebsweise_ro;
            this.PressedButtonBitmap = Resources.betriebsweise_ch;
        }


        /// <summary>
        /// Gibt an, ob eine Simulation benötigt wird.
        /// </summary>
        public override bool NeedsSimulation
        {
            // This page is never gated on a simulation run.
            get { return false; }
        }

        public override string HelpTopicId
        {
            get { return HelpIDs.GetUrl("e018d57f-458e-4cd1-9980-dd72882505ba"); } //$NON-NLS-1$
        }
         
        /// <summary>
        /// Aktiviert die View
        /// </summary>
        public override void Activate()
        {
        }

        /// <summary>
        /// Liest aus der View
        /// </summary>
        public override void ReadFromView()
        {
            WaermepumpeInfo wpInfo = this._model.WaermepumpeInfo;
            WpAnlageInfo anlageInfo = this._model.WpAnlageInfo;

            // Every condition here is tested against the Betriebsweise still in the model, because
            // the newly chosen mode is only stored on the last line. Fields belonging to a
            // just-selected mode are therefore picked up on the next read.
            if (!anlageInfo.IsBivalent
                && anlageInfo.Werte.Betriebsweise != WpBetriebsweise.Hp_Solo)
            {
                // The Zusatzheizer power is kept on WaermepumpeInfo, while the other values here
                // belong to WpAnlageInfo.
                wpInfo.LeistungZusatzheizer.SetUserValue(BetriebsweiseView().LeistungZusatzheizer);
                // The view's TempZusatzheizungEin entry is the model's TempZusatzheizungAusUeber;
                // UpdateView maps the same pair in reverse.
                anlageInfo.TempZusatzheizungAusUeber.SetUserValue(BetriebsweiseView().TempZusatzheizungEin);
            }

            if (anlageInfo.Werte.Betriebsweise == WpBetriebsweise.WP_Hz)
            {
                anlageInfo.TempWpAusUnterMitHeizstab.SetUserValue(BetriebsweiseView().TempWpAusMitHeizstab);
            }

            if (anlageInfo.IsBivalent)
            {
                anlageInfo.TempKesselAusUeber.SetUserValue(BetriebsweiseView().TempKesselEin);

                if (anlageInfo.Werte.Betriebsweise == WpBetriebsweise.WP_K)
                {
                    anlageInfo.TempWpAusUnterMitKessel.SetUserValue(BetriebsweiseView().TempWpAusMitKessel);
                }
            }

            // Stored last, so that the conditions above still match the fields UpdateView filled
            // on the previous pass.
            anlageInfo.Werte.Betriebsweise = BetriebsweiseView().Betriebsweise;
        }

        /// <summary>
        /// Holt die Daten aus dem Model und zeigt sie in der View an.
        /// </summary>
        public override void UpdateView()
        {
            // A disabled page leaves the view untouched, including the status panel refresh at the
            // end.
            if (!this.IsEnabled)
            {
                return;
            }

            String stringValue;
            String stringUnitValue;

            WaermepumpeInfo wpInfo = this._model.WaermepumpeInfo;
            WpAnlageInfo anlageInfo = this._model.WpAnlageInfo;

            // Every view write up to ResumeEvents is bracketed by this suspension. Any return
            // added between the two calls must resume events first.
            BetriebsweiseView().SuspendEvents();

            // Placeholders go in first, so a field whose branch below is skipped shows hyphens
            // instead of a value left over from another mode.
            BetriebsweiseView().LeistungZusatzheizer = Resources.RS_NoValueHyphens;
            BetriebsweiseView().TempWpAusMitHeizstab = Resources.RS_NoValueHyphens;
            BetriebsweiseView().TempWpAusMitKessel = Resources.RS_NoValueHyphens;
            BetriebsweiseView().TempZusatzheizungEin = Resources.RS_NoValueHyphens;

            if (!anlageInfo.IsBivalent
                && anlageInfo.Werte.Betriebsweise != WpBetriebsweise.Hp_Solo)
            {
                // Each model value supplies its display text and unit together, and the paired
                // validator sets the field's valid flag.
                wpInfo.LeistungZusatzheizer.GetGuiTextAndUnit(out stringValue, out stringUnitValue);
                BetriebsweiseView().LeistungZusatzheizer = stringValue;
                BetriebsweiseView().LeistungZusatzheizer_Unit = stringUnitValue;
                BetriebsweiseView().LeistungZusatzheizer_Valid = anlageInfo.Werte.Betriebsweise == WpBetriebsweise.Hp_Solo
                    || _model.Validator.CheckLeistungZusatzheizer();

                anlageInfo.TempZusatzheizungAusUeber.GetGuiTextAndUnit(out stringValue, out stringUnitValue);
                BetriebsweiseView().TempZusatzheizungEin = stringValue;
                BetriebsweiseView().TempZusatzheizungEin_Unit = stringUnitValue;
                BetriebsweiseView().TempZusatzheizungEin_Valid = anlageInfo.Validator.CheckTempZusatzheizungAusUeber();
            }

            if (anlageInfo.Werte.Betriebsweise == WpBetriebsweise.WP_Hz)
            {
                anlageInfo.TempWpAusUnterMitHeizstab.GetGuiTextAndUnit(out stringValue, out stringUnitValue);
                BetriebsweiseView().TempWpAusMitHeizstab = stringValue;
                BetriebsweiseView().TempWpAusMitHeizstab_Unit = stringUnitValue;
                BetriebsweiseView().TempWpAusMitHeizstab_Valid = anlageInfo.Validator.CheckTempWpAusMitHeizstab();
            }

            if (anlageInfo.IsBivalent)
            {
                anlageInfo.TempKesselAusUeber.GetGuiTextAndUnit(out stringValue, out stringUnitValue);
                BetriebsweiseView().TempKesselEin = stringValue;
                BetriebsweiseView().TempKesselEin_Unit = stringUnitValue;
                BetriebsweiseView().TempKesselEin_Valid = anlageInfo.Validator.CheckTempKesselAusUeber();

                if (anlageInfo.Werte.Betriebsweise == WpBetriebsweise.WP_K)
                {
                    anlageInfo.TempWpAusUnterMitKessel.GetGuiTextAndUnit(out stringValue, out stringUnitValue);
                    BetriebsweiseView().TempWpAusMitKessel = stringValue;
                    BetriebsweiseView().TempWpAusMitKessel_Unit = stringUnitValue;
                    BetriebsweiseView().TempWpAusMitKessel_Valid = anlageInfo.Validator.CheckTempWpAusMitKessel();
                }
            }

            // Set after the mode-dependent fields, mirroring ReadFromView, which stores the mode
            // last.
            BetriebsweiseView().Betriebsweise = anlageInfo.Werte.Betriebsweise;

            BetriebsweiseView().Normaussentemperatur = this._model.HeizungInfo.Normaussentemperatur.GetGuiText();
            this._model.HeizungInfo.Heizlast.GetGuiTextAndUnit(out stringValue, out stringUnitValue);
            BetriebsweiseView().Heizlast = stringValue;
            BetriebsweiseView().Heizlast_Unit = stringUnitValue;
            // The model's maximum flow temperature is in Celsius; it is converted to the user's
            // unit and rounded to one decimal place.
            BetriebsweiseView().Vorlauftemperatur = UnitConvert.ToUserValueWithDecimalPlaces(this._model.HeizungInfo.Werte.MaxVorlaufTemperatur, Unit.Celsius, 1);
            BetriebsweiseView().BivalenzpunktVisible = this._model.WaermepumpeInfo.Medium == WpMedienTyp.Luft;
            if (this._model.WaermepumpeInfo.Medium == WpMedienTyp.Luft)
            {
                // The suggestion is derived from the heating data and the pump's nominal heat
                // output.
                double vorschlagBivalenzpunkt = this._model.HeizungInfo.Werte.BivalenzpunktLuftWasserWp(this._model.WaermepumpeInfo.WpWerte.Nennheizleistung);

                // NaN means no suggestion could be computed. In that case the Bivalenzpunkt text
                // is not overwritten, and the view learns through VorschlagBivalenzpunktVorhanden
                // that none is present.
                bool isValueAvailable = !double.IsNaN(vorschlagBivalenzpunkt);

                BetriebsweiseView().VorschlagBivalenzpunktVorhanden = isValueAvailable;

                if (isValueAvailable)
                {
                    BetriebsweiseView().Bivalenzpunkt = UnitConvert.ToUserValueWithDecimalPlaces(vorschlagBivalenzpunkt, Unit.Celsius, 1);
                }
            }
            else
            {
                // For any medium other than Luft the bivalence point is hidden and shows hyphens.
                BetriebsweiseView().Bivalenzpunkt = Resources.RS_NoValueHyphens;
            }

            BetriebsweiseView().ResumeEvents();

            // The status panel is refreshed after every completed redraw.
            this._mainPresenter.UpdateStatusPanel();
        }

        /// <summary>
        /// Requested by the view's calculate button: the suggestion is computed from the current
        /// input and shown by UpdateView.
        /// </summary>
        public void CalculateBivalenzpunkt()
        {
            // Unlike DataChanged, this path does not ask the main presenter to check the model
            // before redrawing.
            this.ReadFromView();
            this.UpdateView();
        }

        /// <summary>
        /// Benachrichtigt den Presenter über eine Datenänderung der View.
        /// </summary>
        public void DataChanged()
        {
            this.ReadFromView();
            // The check runs between read and redraw, so the valid flags shown reflect the model
            // as just edited.
            this._mainPresenter.CheckModel();
            this.UpdateView();
        }

        /// <summary>
        /// Zeigt den Tarife und Sperrzeiten Dialog
        /// </summary>
        internal void ShowTarifeUndSperrzeitenDialog()
        {
            TarifeUndSperrzeitenView dialog = new TarifeUndSperrzeitenView();
            // The dialog edits the same model instance as this page.
            TarifeUndSperrzeitenPresenter presenter = new TarifeUndSperrzeitenPresenter(dialog, this._model);
            // Model checks triggered inside the dialog are routed to the main presenter.
            presenter.CheckModel = new CheckModelDelegate(this._mainPresenter.CheckModel);
            // ShowDialog blocks until the dialog closes. It does not dispose a modal form, so the
            // explicit Dispose below releases it.
            dialog.ShowDialog();

            dialog.Dispose();
        }
    }
}
