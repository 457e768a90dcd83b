namespace QuareTix.GeoTSol
{
    /// <summary>
    /// Ablaufsteuerung des Anlagenauswahl-Formulars
    /// </summary>
    public class SystemSelectionPresenter
    {
        private readonly ISystemSelectionView _view;

        private readonly Models.Model _model;

        private readonly SystemSelectionConfigurator _config;

        private string _selectedSystem;

        /// <summary>
        /// Gibt die ID der ausgewählten Anlage zurück
        /// </summary>
        public string SelectedSystem { get => _selectedSystem; private set => _selectedSystem = value; }

        /// <summary>
        /// Standard-CTor
        /// </summary>
        /// <param name="view">View der Anlagenauswahl</param>
        /// <param name="model">Das aktuelle GeoTSol-Modell</param>
        /// <param name="config">Konfiguration der Anlagenselektion</param>
        public SystemSelectionPresenter(ISystemSelectionView view, Models.Model model, SystemSelectionConfigurator config)
        {
            _view = view;
            _model = model;
            _config = config;
            _view.SetFormTitle(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_AnlagensystemAuswaehlen);

            // Starts with the model's current system, so OK without any new selection keeps that
            // system.
            SelectedSystem = _model.WpAnlageInfo.ID;
        }

        /// <summary>
        /// Die View initiiert einen Abbruch-Vorgang
        /// </summary>
        public void ViewCloseCancelRequest()
        {
            // An empty ID tells the caller the dialog was cancelled.
            SelectedSystem = string.Empty;
            _view.Close();
        }

        /// <summary>
        /// Die View initiiert einen Abschluss-Vorgang
        /// </summary>
        public void ViewCloseOkRequest()
        {
            _view.Close();
        }

        /// <summary>
        /// Die View wird zur Listenanzeige umgeschaltet
        /// </summary>
        /// <param name="asList"><c>true</c>, wenn Systeme als Liste angezeigt werden sollen</param>
        public void ViewModusChangedRequest(bool asList)
        {
            // The view mode is saved to the options at once, so the next opening uses it too.
            Preferences.Options.ShowSystemsAsList = asList;
            Preferences.SaveOptions();
            _view.SuspendEvents();
            _view.ShowSystems(asList);
            // Switching between list and tiles rebuilds the entries for the new view, then the
            // selection is restored, since a rebuilt list has none.
            _view.SetSystems(AlleHydrauliksverschaltungenHolen(), _model.WaermequelleInfo.QuellenTyp);
            _view.ResumeEvents();
            _view.SetCurrentSystem(SelectedSystem);
        }

        /// <summary>
        /// Die View wurde gestartet
        /// </summary>
        public void ViewOpeningRequest()
        {
            // Events stay off while the view is filled, so the SelectionChanged raised during
            // setup does not reach SystemSelected.
            _view.SuspendEvents();
            // The filter must be set before SetSystems, because the repository query reads
            // _view.Filter.
            _view.Filter = Preferences.Options.SystemSelectionFilter;
            _view.SetColumns(_config.ColumnInfos);
            _view.ShowSystems(Preferences.Options.ShowSystemsAsList);
            _view.SetSystems(AlleHydrauliksverschaltungenHolen(), _model.WaermequelleInfo.QuellenTyp);
            // The model's system is marked; if the filter hides it, AnlagenEntryList falls back to
            // the first entry.
            _view.SetCurrentSystem(_model.WpAnlageInfo.ID);
            _view.ResumeEvents();
        }

        /// <summary>
        /// Die View hat eine Anlage ausgewählt
        /// </summary>
        /// <param name="id">ID der Anlage</param>
        public void SystemSelected(string id)
        {
            // Events are suspended while the ID is stored, so view updates caused by the selection
            // do not call back in.
            _view.SuspendEvents();
            SelectedSystem = id;
            _view.ResumeEvents();
        }

        /// <summary>
        /// Die Verschaltungen aus der Datenbank holen
        /// </summary>
        private System.Collections.Generic.IEnumerable<Models.WpAnlageInfo> AlleHydrauliksverschaltungenHolen()
        {
            return DatabaseHelper.WpAnlagenRepository.AvailableSystems(_view.Filter);
        }

        /// <summary>
        /// Eine Änderung im Filter wurde vorgenommen
        /// </summary>
        public void FilterChangedRequest()
        {
            // The filter is saved before the reload, so the stored options match what is shown.
            Preferences.Options.SystemSelectionFilter = _view.Filter;
            Preferences.SaveOptions();
            _view.SuspendEvents();
            _view.SetSystems(AlleHydrauliksverschaltungenHolen(), _model.WaermequelleInfo.QuellenTyp);
            _view.ResumeEvents();
            // Runs after ResumeEvents, so if the filter removed the selected system and the first
            // entry takes its place, the change reaches SystemSelected and updates SelectedSystem.
            _view.SetCurrentSystem(SelectedSystem);
        }

        /// <summary>
        /// Auf einem Systemeintrag wurde doppelt geklickt
        /// </summary>
        public void DoubleClickRequest()
        {
            // Closing keeps SelectedSystem, the same as OK.
            _view.Close();
        }
    }
}
