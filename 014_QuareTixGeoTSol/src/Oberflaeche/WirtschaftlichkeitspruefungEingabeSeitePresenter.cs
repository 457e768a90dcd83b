/*
 * Edits the economic-check inputs for three financing blocks: the heat pump system, the comparison
 * system and, only when the system has a collector, the solar system. SetModel must run first: it
 * stores the model, takes a snapshot for Cancel and tells the view whether to show the solar
 * block. Each edit goes through ValuesChanged, which writes the view into the model, validates,
 * then redraws the view from the model. Ok closes and keeps the edits. Cancel restores the
 * financing values from the snapshot and then closes.
 */
using System.Collections.Generic;
using System.Threading;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol.Oberflaeche
{
    internal class WirtschaftlichkeitspruefungEingabeSeitePresenter
    {
        private readonly Wirtschaftlichkeit.IWirtschaftlichkeitView view;
        private Model model;
        /// <summary>
        /// Snapshot taken in SetModel; Cancel reads it to undo edits made while the page was open.
        /// </summary>
        private Model modelCopy;
        private readonly StatusBarPresenter statusBarPresenter;

        /// <summary>
        /// Registers itself with the view so view events reach this presenter. Status messages go
        /// to the view's message area through a StatusBarPresenter whose second argument is null.
        /// </summary>
        public WirtschaftlichkeitspruefungEingabeSeitePresenter(Wirtschaftlichkeit.IWirtschaftlichkeitView c)
        {
            view = c;
            view.SetPresenter(this);
            statusBarPresenter = new StatusBarPresenter(view.GetMessageView(), null);
        }

        /// <summary>
        /// Must be called before ShowValues, ValuesChanged or Cancel, since those dereference model
        /// or modelCopy. Calling it again replaces both the model and the snapshot.
        /// </summary>
        public void SetModel(Model c)
        {
            model = c;
            modelCopy = model.Copy();
            view.WithSolarsystem = c.WpAnlageInfo.HasCollector;
        }

        /// <summary>
        /// Copies every model field into the view as GUI text, paired with that field's own
        /// validator result, so the view can mark invalid inputs individually.
        /// </summary>
        private void UpdateView()
        {
            var wi = model.WirtschaftlichkeitInfo;
            var wpFin = wi.FinanzierungWPSystem;
            var invFin = wi.FinanzierungVergleichsSystem;
            var solFin = wi.FinanzierungSolarSystem;

            //WPSystem
            wpFin.GesamtInvestitionen.GetGuiText(out string s);
            view.WP_GesamtInvestitionen = s;
            view.WP_GesamtInvestitionen_Valid = wpFin.Validator.CheckGesamtInvestitionen();
            invFin.GesamtInvestitionen.GetGuiText(out s);
            view.Vergleich_GesamtInvestitionen = s;
            view.Vergleich_GesamtInvestitionen_Valid = invFin.Validator.CheckGesamtInvestitionen();
            wpFin.Foerderung.GetGuiText(out s);
            view.WP_Zuschuss = s;
            view.WP_Zuschuss_Valid = wpFin.Validator.CheckFoerderung();
            invFin.Foerderung.GetGuiText(out s);
            view.Vergleich_Zuschuss = s;
            view.Vergleich_Zuschuss_Valid = invFin.Validator.CheckFoerderung();
            wpFin.VerguetungenAnpassung.GetGuiText(out s);
            view.WP_VerguetungAnpassung = s;
            view.WP_VerguetungAnpassung_Valid = wpFin.Validator.CheckVerguetungAnpassung();
            invFin.VerguetungenAnpassung.GetGuiText(out s);
            view.Vergleich_VerguetungAnpassung = s;
            view.Vergleich_VerguetungAnpassung_Valid = invFin.Validator.CheckVerguetungAnpassung();
            wpFin.VerguetungenBetrag.GetGuiTextAndUnit(out s, out string u);
            // Builds the unit label from the current culture's currency symbol followed by the
            // quantity's unit, so a symbol € and a unit /kWh show as €/kWh.
            view.WP_VerguetungBetrag = s; view.WP_VerguetungenBetrag_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + u;
            view.WP_VerguetungBetrag_Valid = wpFin.Validator.CheckVerguetungBetrag();
            invFin.VerguetungenBetrag.GetGuiTextAndUnit(out s, out u);
            view.Vergleich_VerguetungBetrag = s; view.Vergleich_VerguetungBetrag_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + u;
            view.Vergleich_VerguetungBetrag_Valid = invFin.Validator.CheckVerguetungBetrag();

            view.WP_VerguetungDauer = wpFin.Werte.VerguetungenDauer;
            view.Vergleich_VerguetungDauer = invFin.Werte.VerguetungenDauer;
            view.WP_VerguetungEnergie_UserDefined = wpFin.Werte.VerguetungenEnergieUserDefined;
            view.Vergleich_VerguetungEnergie_UserDefined = invFin.Werte.VerguetungenEnergieUserDefined;

            // When the energy value is not user-defined, the field shows the simulated yearly heat
            // pump output as read-only information. It is converted to user units with 0 decimal
            // places, and its validity flag is not touched.
            if (wpFin.Werte.VerguetungenEnergieUserDefined)
            {
                wpFin.VerguetungenEnergie.GetGuiText(out s);
                view.WP_VerguetungEnergie = s;
                view.WP_VerguetungEnergie_Valid = wpFin.Validator.CheckVerguetungEnergie();
            }
            else
            {
                view.WP_VerguetungEnergie = UnitConvert.ToUserValueWithDecimalPlaces
                    (model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue, Quantity.ThermischeEnergie, 0, null);
            }
            // The comparison block's fallback also reads EnergieGeliefertVonWP.
            if (invFin.Werte.VerguetungenEnergieUserDefined)
            {
                invFin.VerguetungenEnergie.GetGuiText(out s);
                view.Vergleich_VerguetungEnergie = s;
                view.Vergleich_VerguetungEnergie_Valid = invFin.Validator.CheckVerguetungEnergie();
            }
            else
            {
                view.Vergleich_VerguetungEnergie = UnitConvert.ToUserValueWithDecimalPlaces
                    (model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue, Quantity.ThermischeEnergie, 0, null);
            }

            // Solarsystem ist optional
            if (model.WpAnlageInfo.HasCollector)
            {
                // Mirrors the heat pump block, but the automatic energy value comes from the solar
                // system's simulated yearly output.
                solFin.GesamtInvestitionen.GetGuiText(out s);
                view.Solar_GesamtInvestitionen = s;
                view.Solar_GesamtInvestitionen_Valid = solFin.Validator.CheckGesamtInvestitionen();
                solFin.Foerderung.GetGuiText(out s);
                view.Solar_Zuschuss = s;
                view.Solar_Zuschuss_Valid = solFin.Validator.CheckFoerderung();
                solFin.VerguetungenAnpassung.GetGuiText(out s);
                view.Solar_VerguetungAnpassung = s;
                view.Solar_VerguetungAnpassung_Valid = solFin.Validator.CheckVerguetungAnpassung();
                solFin.VerguetungenBetrag.GetGuiTextAndUnit(out s, out u);
                view.Solar_VerguetungBetrag = s; view.Solar_VerguetungBetrag_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + u;
                view.Solar_VerguetungBetrag_Valid = solFin.Validator.CheckVerguetungBetrag();

                view.Solar_VerguetungDauer = solFin.Werte.VerguetungenDauer;
                view.Solar_VerguetungEnergie_UserDefined = solFin.Werte.VerguetungenEnergieUserDefined;
                if (solFin.Werte.VerguetungenEnergieUserDefined)
                {
                    solFin.VerguetungenEnergie.GetGuiText(out s);
                    view.Solar_VerguetungEnergie = s;
                    view.Solar_VerguetungEnergie_Valid = solFin.Validator.CheckVerguetungEnergie();
                }
                else
                {
                    view.Solar_VerguetungEnergie = UnitConvert.ToUserValueWithDecimalPlaces
                        (model.TSolSimulationOutput.EnergieGeliefertSolarsystem.YearlyValue, Quantity.ThermischeEnergie, 0, null);
                }
            }
        }

        /// <summary>
        /// Parses every view field back into the model through SetUserValue; duration and the
        /// user-defined flag are assigned directly. Solar fields are read only when a collector
        /// exists, so hidden solar inputs never overwrite the model.
        /// </summary>
        private void UpdateModel()
        {
            var wi = model.WirtschaftlichkeitInfo;
            var wpFin = wi.FinanzierungWPSystem;
            var invFin = wi.FinanzierungVergleichsSystem;
            var solFin = wi.FinanzierungSolarSystem;

            // Wärmepumpe
            wpFin.GesamtInvestitionen.SetUserValue(view.WP_GesamtInvestitionen);
            wpFin.Foerderung.SetUserValue(view.WP_Zuschuss);
            wpFin.VerguetungenBetrag.SetUserValue(view.WP_VerguetungBetrag);
            wpFin.VerguetungenAnpassung.SetUserValue(view.WP_VerguetungAnpassung);
            wpFin.Werte.VerguetungenDauer = view.WP_VerguetungDauer;
            wpFin.Werte.VerguetungenEnergieUserDefined = view.WP_VerguetungEnergie_UserDefined;
            // Written whatever the flag says. When the value is not user-defined, the view holds
            // the simulated value text set by UpdateView, and that text is what is written back
            // here.
            wpFin.VerguetungenEnergie.SetUserValue(view.WP_VerguetungEnergie);

            // Vergleichsanlage
            invFin.GesamtInvestitionen.SetUserValue(view.Vergleich_GesamtInvestitionen);
            invFin.Foerderung.SetUserValue(view.Vergleich_Zuschuss);
            invFin.VerguetungenBetrag.SetUserValue(view.Vergleich_VerguetungBetrag);
            invFin.VerguetungenAnpassung.SetUserValue(view.Vergleich_VerguetungAnpassung);
            invFin.Werte.VerguetungenDauer = view.Vergleich_VerguetungDauer;
            invFin.Werte.VerguetungenEnergieUserDefined = view.Vergleich_VerguetungEnergie_UserDefined;
            invFin.VerguetungenEnergie.SetUserValue(view.Vergleich_VerguetungEnergie);

            // Solarsystem
            // Solarsystem ist optional
            if (model.WpAnlageInfo.HasCollector)
            {
                // Same guard as in UpdateView, keeping the model and view symmetric for the
                // optional solar block.
                solFin.GesamtInvestitionen.SetUserValue(view.Solar_GesamtInvestitionen);
                solFin.Foerderung.SetUserValue(view.Solar_Zuschuss);
                solFin.VerguetungenBetrag.SetUserValue(view.Solar_VerguetungBetrag);
                solFin.VerguetungenAnpassung.SetUserValue(view.Solar_VerguetungAnpassung);
                solFin.Werte.VerguetungenDauer = view.Solar_VerguetungDauer;
                solFin.Werte.VerguetungenEnergieUserDefined = view.Solar_VerguetungEnergie_UserDefined;
                solFin.VerguetungenEnergie.SetUserValue(view.Solar_VerguetungEnergie);
            }
        }

        /// <summary>
        /// The order matters. The model must hold the new input before Validate checks it, and
        /// UpdateView runs last so the view shows the model's values and fresh per-field validity
        /// flags.
        /// </summary>
        public void ValuesChanged()
        {
            UpdateModel();
            view.EnableCloseButton(Validate());
            UpdateView();
        }

        /// <summary>
        /// Clears messages from the validator, commissioning and cooling-parameter sources so that
        /// stale messages from those sources disappear, then adds whatever
        /// WirtschaftlichkeitInfo.Check reports.
        /// </summary>
        private bool Validate()
        {
            statusBarPresenter.Clear(MessageSource.Validator);
            statusBarPresenter.Clear(MessageSource.Inbetriebnahme);
            statusBarPresenter.Clear(MessageSource.CoolingParameterView);

            List<StatusMessage> ml = new List<StatusMessage>();
            model.WirtschaftlichkeitInfo.Check(ml);
            statusBarPresenter.AddRange(ml);

            // Any message at all counts as failure, so a single reported message keeps the close
            // button disabled.
            return ml.Count == 0;
        }

        /// <summary>
        /// Draws the current model without writing to it, for the initial display after SetModel.
        /// </summary>
        public void ShowValues()
        {
            UpdateView();
        }

        /// <summary>
        /// The model already holds the edits from ValuesChanged, so closing is all that is left.
        /// </summary>
        public void Ok()
        {
            view.Close();
        }

        /// <summary>
        /// Replaces the Werte object of each of the three financing blocks with a Copy() of the
        /// snapshot's Werte. The snapshot objects themselves are not handed to the model.
        /// </summary>
        public void Cancel()
        {
            var wi = model.WirtschaftlichkeitInfo;
            var wpFin = wi.FinanzierungWPSystem;
            var invFin = wi.FinanzierungVergleichsSystem;
            var solFin = wi.FinanzierungSolarSystem;

            var wi_copy = modelCopy.WirtschaftlichkeitInfo;
            var wpFin_Copy = wi_copy.FinanzierungWPSystem;
            var invFin_Copy = wi_copy.FinanzierungVergleichsSystem;
            var solFin_Copy = wi_copy.FinanzierungSolarSystem;

            wpFin.Werte = wpFin_Copy.Werte.Copy();
            invFin.Werte = invFin_Copy.Werte.Copy();
            // The solar Werte is restored even when no collector exists, because no HasCollector
            // check is made here.
            solFin.Werte = solFin_Copy.Werte.Copy();

            view.Close();
        }
    }
}
