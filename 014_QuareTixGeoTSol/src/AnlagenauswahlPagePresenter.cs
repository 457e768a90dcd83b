/*
 * Drives the equipment page. It reads the current system, heat source and photovoltaic settings
 * from the shared model into the view, and it writes the user's photovoltaic consumer choices
 * back. A heat source change and a pick from the selection dialog both end in SelectSystem.
 * SelectSystem lets the main presenter apply the system first, then reads the model's new flags,
 * masks the consumer choices with them and redraws the system image. Most view updates are wrapped
 * in SuspendEvents and ResumeEvents, and the status panel is refreshed afterwards.
 */
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using System;

namespace QuareTix.GeoTSol
{
    public class AnlagenauswahlPagePresenter : AbstractPagePresenter
    {
        public AnlagenauswahlPagePresenter(int position, IAnlagenauswahlPageView view) : base(position, view)
        {
            view.SetPresenter(this);
            IsEnabled = true;
            _caption = Resources.RS_Equipment;
            TooltipForButton = Resources.RS_Equipment;
            _buttonBitmap = Resources.anlagensysteme;
            HoverButtonBitmap = Resources.anlagensysteme_ro;
            PressedButtonBitmap = Resources.anlagensysteme_ch;
        }

        /// <summary>
        /// Hides the base View behind the page-specific interface; the cast holds because the
        /// constructor only accepts an IAnlagenauswahlPageView.
        /// </summary>
        private new IAnlagenauswahlPageView View => (IAnlagenauswahlPageView)base.View;

        /// <summary>
        /// Gets whether this page view needs simulation.
        /// </summary>
        public override bool NeedsSimulation => false;

        public override string HelpTopicId => HelpIDs.GetUrl(HelpIDs.PageSystemSelection);

        public override void UpdateView()
        {
            View.SuspendEvents();

            // Disable / Enable Photovoltaik requirement possibilities.
            View.PvSolarkreisEnabled = _model.WpAnlageInfo.HasCollector;
            // The heating rod option is enabled only for non-bivalent systems, and the source pump
            // option is enabled for every heat source except Sonde.
            View.PvHeizstabEnabled = !_model.WpAnlageInfo.IsBivalent;
            View.PvQuellenpumpenEnabled = _model.WaermequelleInfo.QuellenTyp != WaermequellenTyp.Sonde;
            View.PhotovoltaikFuerWaermepumpe = _model.PhotovoltaikInfo.Werte.Verbraucher.Waermepumpe;
            View.PhotovoltaikFuerHeizstab = _model.PhotovoltaikInfo.Werte.Verbraucher.Heizstab;
            View.PhotovoltaikFuerQuellenseitigePumpen = _model.PhotovoltaikInfo.Werte.Verbraucher.QuellenseitigePumpen;
            View.PhotovoltaikFuerSolarkreispumpe = _model.PhotovoltaikInfo.Werte.Verbraucher.Solarkreispumpe;

            // Requires heat source to be set before setting image.
            View.Quelle = _model.WaermequelleInfo.QuellenTyp;
            // The large image is chosen from the system ID, the heat source and whether
            // photovoltaics exist.
            View.SetCurrentSystem(AnlagenImageBuilder.LargeBitmap(_model.WpAnlageInfo.ID, _model.WaermequelleInfo.QuellenTyp, _model.PhotovoltaikInfo.HasPhotovoltaics, false), GetSystemDescription());

            View.ResumeEvents();
        }

        private string GetSystemDescription()
        {
            // Produces two lines: the name and short name on the first, and the localized medium
            // of the heat pump in parentheses on the second.
            return string.Format("{0}, {1}\r\n({2})", _model.WpAnlageInfo.Name, _model.WpAnlageInfo.Kurzbezeichnung, LocalizedWpMedienTyp.Localized(_model.WaermepumpeInfo.Medium));
        }

        public void WaermequelleChanged()
        {
            View.SuspendEvents();
            // Re-selects the current system ID so the main presenter rebuilds it with the heat
            // source now shown in the view; the choice is stored in the preferences and saved at
            // once.
            SelectSystem(_model.WpAnlageInfo.ID);
            Preferences.Options.SystemSelectionWaermequelle = View.Quelle;
            Preferences.SaveOptions();
            View.ResumeEvents();
            _mainPresenter.UpdateStatusPanel();
        }

        private void UpdatePhotovoltaikConsumers()
        {
            _model.PhotovoltaikInfo.Werte.Verbraucher.Waermepumpe = View.PhotovoltaikFuerWaermepumpe;
            // An optional consumer is stored only when its checkbox is both ticked and enabled.
            // For example, with a Sonde source PvQuellenpumpenEnabled is false, so
            // QuellenseitigePumpen becomes false even if ticked. The heat pump consumer is not
            // masked.
            _model.PhotovoltaikInfo.Werte.Verbraucher.Solarkreispumpe = View.PhotovoltaikFuerSolarkreispumpe && View.PvSolarkreisEnabled;
            _model.PhotovoltaikInfo.Werte.Verbraucher.QuellenseitigePumpen = View.PhotovoltaikFuerQuellenseitigePumpen && View.PvQuellenpumpenEnabled;
            _model.PhotovoltaikInfo.Werte.Verbraucher.Heizstab = View.PhotovoltaikFuerHeizstab && View.PvHeizstabEnabled;
        }

        public void PhotovoltaikChangedRequest()
        {
            // Refreshes the solar circuit flag before UpdatePhotovoltaikConsumers reads it, so the
            // mask matches the current system.
            View.PvSolarkreisEnabled = _model.WpAnlageInfo.HasCollector;
            UpdatePhotovoltaikConsumers();
            View.SetCurrentSystem(AnlagenImageBuilder.LargeBitmap(_model.WpAnlageInfo.ID, _model.WaermequelleInfo.QuellenTyp, _model.PhotovoltaikInfo.HasPhotovoltaics, false), GetSystemDescription());
            _mainPresenter.UpdateStatusPanel();
            _mainPresenter.EnablePages();
        }

        private void SelectSystem(string id)
        {
            View.SuspendEvents();
            // NewSystemSelected runs first so the enable flags below read the new system's model
            // data; the image here takes the heat source from the view.
            _mainPresenter.NewSystemSelected(id, View.Quelle);
            View.PvSolarkreisEnabled = _model.WpAnlageInfo.HasCollector;
            View.PvHeizstabEnabled = !_model.WpAnlageInfo.IsBivalent;
            View.PvQuellenpumpenEnabled = _model.WaermequelleInfo.QuellenTyp != WaermequellenTyp.Sonde;
            UpdatePhotovoltaikConsumers();
            View.SetCurrentSystem(AnlagenImageBuilder.LargeBitmap(_model.WpAnlageInfo.ID, View.Quelle, _model.PhotovoltaikInfo.HasPhotovoltaics, false), GetSystemDescription());
            View.ResumeEvents();
            _mainPresenter.UpdateStatusPanel();
            _mainPresenter.EnablePages();
        }

        public void SelectSystemRequest()
        {
            // Shows the selection dialog modally and disposes it, then reads SelectedSystem from
            // its presenter.
            SystemSelectionView form = new SystemSelectionView(HelpIDs.GetUrl(HelpIDs.DialogSystemSelection));
            SystemSelectionPresenter presenter = new SystemSelectionPresenter(form, _model, new SystemSelectionConfigurator());

            form.SetPresenter(presenter);
            form.ShowDialog();
            form.Dispose();

            // An empty SelectedSystem means no choice was made and leaves the current system
            // unchanged.
            if (presenter.SelectedSystem == String.Empty)
            {
                return;
            }
            SelectSystem(presenter.SelectedSystem);
        }

        public void DEBUG_ShowCurrentSystem(WpAnlageInfo anlage, WaermequellenTyp waermequelle)
        {
            // Shows the given system's image without photovoltaics and with only its name as
            // description; the model is not changed.
            View.SetCurrentSystem(AnlagenImageBuilder.LargeBitmap(anlage.ID, waermequelle, false, false), anlage.Name);
        }

        public void DEBUG_GenerateReportsRequest()
        {
            // Passes the request straight to the main presenter.
            _mainPresenter.DEBUG_GenerateReportsRequest();
        }
    }
}
