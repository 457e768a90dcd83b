/*
 * Drives the economic-efficiency page. UpdateView renders the results diagram, fills the interest,
 * price and operating-cost inputs from the model's economic, comparison-system and financing data,
 * and then writes results computed by a fresh WirtschaftlichkeitErgebnisse object; ReadFromView
 * copies the inputs back. Recalculation follows a fixed cycle: read the view, let the main
 * presenter check the model, update the view. Two modal dialogs extend the inputs, one for tariffs
 * that receives the main presenter's CheckModel and one for investments after which the page
 * recalculates. Money labels take their currency symbol from the current thread's culture.
 */
using System.Globalization;
using System.Threading;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Deklarationen.Properties;
using PdfiumViewer;

namespace QuareTix.GeoTSol
{
    public class WirtschaftlichkeitPagePresenter : AbstractPagePresenter
    {
        private IWirtschaftlichkeitPageView GetPageView()
        {
            return (IWirtschaftlichkeitPageView) View; 
        }

        public WirtschaftlichkeitPagePresenter(int position, IWirtschaftlichkeitPageView view) : base(position, view)
        {
            IsEnabled = true;

            GetPageView().SetPresenter(this);
            _caption = Resources.RS_Wirtschaftlichkeitsberechnung;
            _buttonBitmap = Resources.wirtschaftlichkeit;
            HoverButtonBitmap = Resources.wirtschaftlichkeit_ro;
            PressedButtonBitmap = Resources.wirtschaftlichkeit_ch;
            TooltipForButton = Resources.RS_Wirtschaftlichkeitsberechnung;
        }


        /// <summary>
        /// Returns true, unlike the heat source page, so this page asks for a simulation run before
        /// it is shown.
        /// </summary>
        public override bool NeedsSimulation
        {
            get
            {
                return true;
            }
        }

        public override string HelpTopicId
        {
            get
            {
                return HelpIDs.GetUrl("economy"); //Wirtschaftlichkeit
            }
        }

        /// <summary>
        /// ReadFromView runs first so the model holds the edited values before CheckModel validates
        /// it. UpdateView then rebuilds the diagram and recomputes all results from that model.
        /// </summary>
        public void NeuBerechnen()
        {
            ReadFromView();
            _mainPresenter.CheckModel();
            UpdateView();
        }

        /// <summary>
        /// Does nothing while _project is null. Otherwise it rebuilds the diagram at the view's
        /// current size.
        /// </summary>
        internal void RefreshDiagram()
        {
            if (_project != null)
            {
                SetDiagram();
            }
        }

        /// <summary>
        /// Builds the diagram from the model at the width and height the view reports and hands the
        /// image back to the view.
        /// </summary>
        private void SetDiagram()
        {
            var size = new System.Drawing.Size(GetPageView().DiagrammWidth, GetPageView().DiagrammHeight);
            var diagramm = WirtschaftlichkeitErgebnisseDiagramm.GetDiagram(_model, size, 1);
            GetPageView().SetDiagramm(diagramm);
        }

        public override void UpdateView()
        {
            // The diagram is rebuilt on every update, before events and layout are suspended.
            SetDiagram();

            var econInfo = _model.WirtschaftlichkeitInfo;
            var wpFinanceInfo = econInfo.FinanzierungWPSystem;
            var vacFinanceInfo = econInfo.FinanzierungVergleichsSystem;
            var vacInfo = econInfo.VergleichsSystem;
            string value, unit;
            // Both events and layout stay suspended for the many writes below and are resumed in
            // reverse order at the end.
            GetPageView().SuspendEvents();
            GetPageView().SuspendLayout();
            // The currency symbol comes from the current thread's culture, not from the model, and
            // is prepended to each money unit below.
            GetPageView().CurrencySymbol = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
            // The lifetime is an integer passed straight through, with no unit or validity flag.
            GetPageView().Lebensdauer = econInfo.Werte.Lebensdauer;

            // Rates such as this one are shown without a unit, so GetGuiText is used instead of
            // GetGuiTextAndUnit.
            econInfo.Zinsfuss.GetGuiText(out value);
            GetPageView().Zinsfuss = value;
            GetPageView().Zinsfuss_Valid = econInfo.Validator.CheckZinsfuss();

            econInfo.Wiederanlagezins.GetGuiText(out value);
            GetPageView().Wiederanlagezins = value;
            GetPageView().Wiederanlagezins_Valid = econInfo.Validator.CheckWiederanlagezins();

            econInfo.Preissteigerungsrate.GetGuiText(out value);
            GetPageView().Preissteigerungsrate = value;
            GetPageView().Preissteigerungsrate_Valid = econInfo.Validator.CheckPreissteigerungsrate();

            vacInfo.Brennstoffpreis.GetGuiTextAndUnit(out value, out unit);
            GetPageView().Vergleich_Brennstoffpreis = value;
            // The label is the currency symbol followed by the unit returned by the model, so the
            // price reads as money per that unit.
            GetPageView().Vergleich_Brennstofpreis_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + unit;
            GetPageView().Vergleich_Brennstoffpreis_Valid = vacInfo.Validator.CheckBrennstoffPreis();

            vacInfo.PreissteigerungBrennstoff.GetGuiText(out value);
            GetPageView().Vergleich_PreissteigerungBrennstoff = value;
            GetPageView().Vergleich_PreissteigerungBrennstoff_Valid = vacInfo.Validator.CheckPreissteigerungBrennstoff();

            econInfo.PreissteigerungStrom.GetGuiText(out value);
            GetPageView().WP_PreissteigerungStrom = value;
            GetPageView().WP_PreissteigerungStrom_Valid = econInfo.Validator.CheckPreissteigerungStrom();

            econInfo.Strompreis.GetGuiTextAndUnit(out value, out unit);
            GetPageView().Strompreis = value;
            GetPageView().Strompreis_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + unit;
            GetPageView().Strompreis_Valid = econInfo.Validator.CheckStrompreis();

            vacInfo.Anlagenaufwandszahl.GetGuiText(out value);
            GetPageView().Vergleich_Anlagenaufwandszahl = value;
            GetPageView().Vergleich_Anlagenaufwandszahl_Valid = vacInfo.Validator.CheckAnlagenaufwandszahl();

            wpFinanceInfo.BetriebskostenProJahr.GetGuiText(out value);
            GetPageView().WP_BetriebskostenProJahr = value;
            // Operating costs carry no model unit. The label is built from the currency symbol, a
            // delimiter and the resource text for year.
            GetPageView().WP_BetriebskostenProJahr_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + Resources.RS_SlashDelimiter + Resources.RS_Jahr;
            GetPageView().WP_BetriebskostenProJahr_Valid = wpFinanceInfo.Validator.CheckBetriebskostenProJahr();

            vacFinanceInfo.BetriebskostenProJahr.GetGuiText(out value);
            GetPageView().Vergleich_BetriebskostenProJahr = value;
            GetPageView().Vergleich_BetriebskostenProJahr_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + Resources.RS_SlashDelimiter + Resources.RS_Jahr;
            GetPageView().Vergleich_BetriebskostenProJahr_Valid = vacFinanceInfo.Validator.CheckBetriebskostenProJahr();

            // Results are written last, while events and layout are still suspended.
            ShowResults();

            GetPageView().ResumeLayout();
            GetPageView().ResumeEvents();
        }

        /// <summary>
        /// True when any of three systems has remunerations: the heat pump system, the comparison
        /// system, or the solar system. The solar system only counts when the plant has a
        /// collector.
        /// </summary>
        private bool HasVerguetungen()
        {
            return (_model.WpAnlageInfo.HasCollector && _model.WirtschaftlichkeitInfo.FinanzierungSolarSystem.HasVerguetung())
                   || _model.WirtschaftlichkeitInfo.FinanzierungVergleichsSystem.HasVerguetung()
                      || _model.WirtschaftlichkeitInfo.FinanzierungWPSystem.HasVerguetung();
        }

        private void ShowResults()
        {
            // A new result object is built from the current model on every call, so nothing
            // computed here carries over between updates.
            var result = new WirtschaftlichkeitErgebnisse(_model);
            // Energy totals get 0 decimals and the dimensionless expenditure factor gets 3. The
            // money values below use the N2 format of the current culture, e.g. 1234.5 becomes
            // 1,234.50 under en-US.
            GetPageView().SummeErzeugerenergien = UnitConvert.ToUserValueWithDecimalPlaces(result.ErzeugerEnergienGesamt(), Quantity.ThermischeEnergie, 0);
            GetPageView().WP_Anlagenaufwandszahl = UnitConvert.ToUserValueWithDecimalPlaces(result.AnlagenaufwandszahlWp(), Unit.Dimensionslos, 3);
            GetPageView().Restinvestition = result.RestInvestition().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().Kapitalwert = result.Kapitalwert().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().AnnuitaetInvestitionWPSystem = result.AnnuitaetInvestitionWpSystem().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().AnnuitaetInvestitionVergleichsSystem = result.AnnuitaetInvestitionVergleichssystem().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().AnnuitaetVerbrauchskostenWPSystem = result.AnnuitaetVerbrauchskostenWpSystem().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().AnnuitaetVerbrauchskostenVergleichsSystem = result.AnnuitaetVerbrauchskostenVergleichssystem().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().AnnuitaetBetriebskostenWPSystem = result.AnnuitaetBetriebskostenWpSystem().ToString("N2", CultureInfo.CurrentCulture);
            GetPageView().AnnuitaetBetriebskostenVergleichsSystem = result.AnnuitaetBetriebskostenVergleichssystem().ToString("N2", CultureInfo.CurrentCulture);
            // When there is no remuneration, both fields show the placeholder text from resources
            // instead of a computed annuity.
            if (HasVerguetungen())
            {
                GetPageView().AnnuitaetVerguetungenWPSystem = result.AnnuitaetVerguetungenWpSystem().ToString("N2", CultureInfo.CurrentCulture);
                GetPageView().AnnuitaetVerguetungenVergleichsSystem = result.AnnuitaetVerguetungenVergleichsSystem().ToString("N2", CultureInfo.CurrentCulture);
            }
            else
            {
                GetPageView().AnnuitaetVerguetungenWPSystem = Resources.RS_NoValueHyphens;
                GetPageView().AnnuitaetVerguetungenVergleichsSystem = Resources.RS_NoValueHyphens;
            }
            string value, unit;
            // Heat prices are money per thermal energy with 3 decimals, and the currency symbol is
            // put in front of the converted unit.
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(result.WaermepreisWpSystem(), Quantity.ProThermischerEnergie, 3, out value, out unit, CultureInfo.CurrentCulture);
            GetPageView().WaermepreisWPSystem = value;
            GetPageView().WaermepreisWPSystem_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + unit;

            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(result.WaermepreisVergleichssystem(), Quantity.ProThermischerEnergie, 3, out value, out unit, CultureInfo.CurrentCulture);
            GetPageView().WaermepreisVergleichsSystem = value;
            GetPageView().WaermepreisVergleichsSystem_Unit = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol + unit;

            // Calculate runs before MIRR and Ueberschuss are read. The values above come from
            // methods called earlier, before this call.
            result.Calculate();

            // MIRR is converted as a share with 2 decimals, and its unit is not used. This
            // overload gets no culture argument, unlike the conversions above.
            UnitConvert.ToUserValueAndUnitWithDecimalPlaces(result.MIRR, Quantity.Anteil, 2, out value, out unit);
            GetPageView().MIRR = value;

            GetPageView().Gewinn = result.Ueberschuss.ToString("N2", CultureInfo.CurrentCulture);
        }
        /// <summary>
        /// Writes only the input fields back to the model; results and the diagram are outputs and
        /// are not read. The view's text goes to SetUserValue as entered, and the Check calls in
        /// UpdateView show whether each value passes validation.
        /// </summary>
        public override void ReadFromView()
        {
            var econInfo = _model.WirtschaftlichkeitInfo;
            var wpFinanceInfo = econInfo.FinanzierungWPSystem;
            var vacFinanceInfo = econInfo.FinanzierungVergleichsSystem;
            var vacInfo = econInfo.VergleichsSystem;

            econInfo.Werte.Lebensdauer = GetPageView().Lebensdauer;

            econInfo.Zinsfuss.SetUserValue(GetPageView().Zinsfuss);
            econInfo.Wiederanlagezins.SetUserValue(GetPageView().Wiederanlagezins);
            econInfo.Preissteigerungsrate.SetUserValue(GetPageView().Preissteigerungsrate);
            vacInfo.Brennstoffpreis.SetUserValue(GetPageView().Vergleich_Brennstoffpreis);
            vacInfo.PreissteigerungBrennstoff.SetUserValue(GetPageView().Vergleich_PreissteigerungBrennstoff);
            econInfo.PreissteigerungStrom.SetUserValue(GetPageView().WP_PreissteigerungStrom);
            econInfo.Strompreis.SetUserValue(GetPageView().Strompreis);
            vacInfo.Anlagenaufwandszahl.SetUserValue(GetPageView().Vergleich_Anlagenaufwandszahl);

            wpFinanceInfo.BetriebskostenProJahr.SetUserValue(GetPageView().WP_BetriebskostenProJahr);
            vacFinanceInfo.BetriebskostenProJahr.SetUserValue(GetPageView().Vergleich_BetriebskostenProJahr);
        }

        /// <summary>
        /// The current inputs are stored before the tariff dialog opens, so it works on the latest
        /// model. Its presenter gets the main presenter's CheckModel to validate the shared model,
        /// and the view is disposed once ShowDialog returns.
        /// </summary>
        public void GeheZuTarifdefinition()
        {
            ReadFromView();

            var view = new TarifeUndSperrzeitenView();
            var presenter = new TarifeUndSperrzeitenPresenter(view, _model);
            presenter.CheckModel = _mainPresenter.CheckModel;
            view.ShowDialog();
            view.Dispose();
        }

        /// <summary>
        /// Opens the investment dialog on the same model, showing the culture's currency symbol.
        /// Afterwards NeuBerechnen reads the page, checks the model and refreshes, so the results
        /// include what was entered in the dialog.
        /// </summary>
        public void StartInvestmentDialogRequest()
        {
            var investitionsView = new Views.InvestitionenView();
            var investitionPresenter = new Oberflaeche.WirtschaftlichkeitspruefungEingabeSeitePresenter(investitionsView);
            investitionPresenter.SetModel(_model);
            investitionsView.Waehrung = Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
            investitionsView.ShowDialog();
            investitionsView.Dispose();

            NeuBerechnen();
        }
    }
}
