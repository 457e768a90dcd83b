/*
 * Drives the heat-generator page, which shows the selected heat pump and the boiler of a bivalent
 * system. The heat pump and the boiler are changed through modal product-selection or property
 * dialogs, and after each change the model is checked and the view is redrawn. Only the boiler's
 * nominal power is read back from the page itself. UpdateView also refreshes the main status
 * panel, so each path that ends in UpdateView updates it as well.
 */
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;

namespace QuareTix.GeoTSol
{
    public class WaermeerzeugerPagePresenter : AbstractPagePresenter
    {
        private new IWaermerzeugerPageView View => (IWaermerzeugerPageView)base.View;

        public WaermeerzeugerPagePresenter(int position, IWaermerzeugerPageView view)
            : base(position, view)
        {
            IsEnabled = true;

            View.SetPresenter(this);

            _caption = Resources.RS_Waermeerzeuger;
            TooltipForButton = Resources.RS_Waermeerzeuger;
            _buttonBitmap = Resources.waermepumpe; 
            HoverButtonBitmap = Resources.waermepumpe_ro; 
            PressedButtonBitmap = Resources.waermepumpe_ch;
        }

        public override bool NeedsSimulation
        {
            get { return false; }
        }

        public override string HelpTopicId => HelpIDs.GetUrl($"{View.GetType().FullName} {KeyWord}");

        /// <summary>
        /// Opens the boiler catalogue with the current boiler ID preselected; the dialog is
        /// disposed once it closes, and a null selection means nothing was chosen, so the model
        /// stays unchanged.
        /// </summary>
        internal void SelectKessel()
        {
            var productSelectionView = new DbProductSelectionView(HelpIDs.GetUrl($"{View.GetType().FullName}.SelectKessel"));
            var productSelectionPresenter = new DbProductSelectionPresenter(productSelectionView, _model.KesselInfo.Werte.ID, true);
            productSelectionPresenter.Configure(new KesselProductSelectionConfigurator(_model, Preferences.DatabaseMaintenanceMode), true, "");
            productSelectionView.ShowDialog();
            productSelectionView.Dispose();
            if (productSelectionPresenter.SelectedProduct == null) return;
            _project.Model.KesselInfo.Werte = productSelectionPresenter.SelectedProduct as FbKessel;
            _mainPresenter.CheckModel();
            UpdateView();
        }

        public override void UpdateView()
        {
            // Returns before SuspendEvents so that a disabled page never leaves events suspended.
            if (!IsEnabled)
            {
                return;
            }
            var view = View;
            view.SuspendEvents();

            view.WpUnternehmen = _model.WaermepumpeInfo.WpWerte.Hersteller;
            view.WpProdukt = _model.WaermepumpeInfo.WpWerte.Name;

            var wpBauart = _model.WaermepumpeInfo.MediumText;

            // The suffix is added only when both the heat source type and the heat-pump medium are
            // air.
            if (_model.WaermequelleInfo.QuellenTyp == WaermequellenTyp.Luft &&
                _model.WaermepumpeInfo.Medium == WpMedienTyp.Luft)
            {
                wpBauart += Resources.RS_Empty + Resources.RS_MitZwischenkreisInKlammern;
            }

            view.WpBauart = wpBauart;

            string leistungGuiText, unit;
            _model.WaermepumpeInfo.Nennheizleistung.GetGuiTextAndUnit(out leistungGuiText, out unit);
            view.WpNennheizleistung = leistungGuiText + " " + unit;
            // Boiler controls are enabled only for a bivalent system, but the boiler values below
            // are filled whenever KesselInfo exists.
            view.EnableKessel(_model.WpAnlageInfo.IsBivalent);

            if (_model.KesselInfo != null)
            {
                var kesselInfo = _model.KesselInfo;
                view.KesselUnternehmen = kesselInfo.Werte.Hersteller;
                view.KesselProdukt = kesselInfo.Werte.Name;
                view.KesselBauart = DatabaseHelper.NachheizungsKennungTranslated(kesselInfo.Werte);
                kesselInfo.Nennleistung.GetGuiTextAndUnit(out leistungGuiText, out unit);
                view.Kesselleistung = leistungGuiText;
                view.Kesselleistung_Unit = unit;
                view.Kesselleistung_Valid = kesselInfo.Validator.CheckNennleistung();
                view.IsStandardKessel(kesselInfo.Werte.IsStandard);
            }

            view.ResumeEvents();

            _mainPresenter.UpdateStatusPanel();
        }

        /// <summary>
        /// Replaces the boiler record with the standard boiler but carries over the nominal power
        /// held in the old record; for example, a boiler set to 24 keeps 24 after the swap.
        /// </summary>
        internal void SetStandardKessel()
        {
            var oldWert = _model.KesselInfo.Werte.Nennleistung;
            _model.KesselInfo.Werte = FbStandardProducts.GetStandardKessel();
            _model.KesselInfo.Werte.Nennleistung = oldWert;
            UpdateView();
        }

        public void DataChanged()
        {
            ReadFromView();

            _mainPresenter.UpdateStatusPanel();
            UpdateView();
        }

        /// <summary>
        /// Only the boiler power is editable on this page; the heat-pump fields change through the
        /// dialogs.
        /// </summary>
        public override void ReadFromView()
        {
            if (_model.KesselInfo != null)
            {
                _model.KesselInfo.Nennleistung.SetUserValue(View.Kesselleistung);
            }
        }

        public void SelectWaermepumpe()
        {
            var productSelectionView = new DbProductSelectionView(HelpIDs.GetUrl($"{View.GetType().FullName}.SelectProduct"));

            var productSelectionPresenter = new DbProductSelectionPresenter(productSelectionView, _model.WaermepumpeInfo.WpWerte.ID, true);
            productSelectionPresenter.Configure(new WaermepumpeProductSelectionConfigurator(_model, Preferences.DatabaseMaintenanceMode), true, "");
            productSelectionView.ShowDialog();
            productSelectionView.Dispose();

            // Product edits made in the dialog take precedence over a selection: the model's
            // current heat pump is reloaded from the database by its ID so that those edits reach
            // the model.
            if (productSelectionPresenter.InitialProductEdited)
            { // If initial product wascchanged in dialog, find product coresponding to initial product in database
                _mainPresenter.SetzeWaermepumpe(FbDataModule.GetProduct(_model.WaermepumpeInfo.WpWerte.ID));
            }
            else if (productSelectionPresenter.SelectedProduct != null)
            {
                _mainPresenter.SetzeWaermepumpe(productSelectionPresenter.SelectedProduct);
            }
            else
            {
                return; // nothing selected and no change
            }

            // A monoenergetic system whose new heat pump has a heating-rod power above 0, for
            // example 6, is switched to the electric operating mode.
            if (_model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.monoenergetic && _model.WaermepumpeInfo.WpWerte.HeizstabElLeistung > 0)
            {
                _model.WpAnlageInfo.Werte.Betriebsweise = WpBetriebsweise.electric;
            };

            _mainPresenter.CheckModel();
            UpdateView();
        }

        public void ShowWpProperties()
        {
            var view = new DbProductView();
            var dialogConfigurator = new WaermepumpeDialogConfigurator(_model.WaermepumpeInfo.WpWerte.ID, Preferences.DatabaseMaintenanceMode);
            var presenter = new DbProductPresenter(view, dialogConfigurator);

            view.ShowDialog();
            view.Dispose();

            // Unless the dialog closed with OK, the model is left untouched; otherwise the
            // configurator's product replaces the heat pump.
            if (!presenter.CloseOk)
            {
                return;
            }

            _mainPresenter.SetzeWaermepumpe(dialogConfigurator.Product);
            _mainPresenter.CheckModel();
            UpdateView();
        }
    }
}
