/*
 * Drives the main window of a wizard-style program. It builds the status bar, status panel and
 * navigation buttons, and keeps a list of page presenters indexed by their position. It routes
 * menu requests (new, load, save, language, options, product browsers) to the project manager and
 * the page presenters. The constructor prepares the views and a project but no pages.
 * ViewOpeningRequest creates the pages, binds them to the project and shows page 0. Most requests
 * first push the current page's input into the model and re-check it, so the status bar and the
 * validation decisions see the latest values. Choosing a heat source or system rebuilds parts of
 * the model and swaps page 6.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;

namespace QuareTix.GeoTSol
{
    public class MainPresenter
    {
        /// <summary>
        /// Page presenters addressed by fixed index: EnablePages switches indices 0 to 14, and
        /// SetGroundSourcePage overwrites index 6. The list is null until CreateExistingPageObjects
        /// runs from ViewOpeningRequest, so nothing that indexes it may run earlier. RecreatePages
        /// replaces the whole list.
        /// </summary>
        private List<AbstractPagePresenter> _pages;

        #region Felder

        private readonly IMainView _mainView;
        private readonly NavigationButtons _navigationButtons;
        private readonly StatusBarPresenter _statusBarPresenter;
        private readonly StatusPanelPresenter _statusPanelPresenter;
        private readonly FormSplash _splash;
        /// <summary>
        /// Index into _pages of the page on screen. -1 means no page is shown yet, which GoToPage
        /// and UpdateCurrentPageAndIsActiveFlag test for before they read from or deactivate the
        /// old page.
        /// </summary>
        private int _currentPage = -1;
        /// <summary>
        /// LCID of the thread culture at startup. SystemSettingsChanged compares it with the user
        /// default LCID to decide whether to swap cultures or only refresh cached culture data.
        /// </summary>
        private int _savedCurrentThreadCulture;
        private readonly ProjectManager _projectManager;
        #endregion

        #region Eigenschaften

        public IMainView MainView => _mainView;

        /// <summary>
        /// Read through the project manager on each access, so after CheckAndLoad or LoadDefault
        /// every caller sees the new project without rebinding this property.
        /// </summary>
        private Project Project => _projectManager.Project;

        #endregion

        #region Öffentliche Methoden

        public MainPresenter(IMainView mainView, FormSplash splash)
        {
            _mainView = mainView;
            // Events stay suspended until ResumeEvents at the end of the constructor, while the
            // menus, status bar, panel and navigation buttons are attached and the project is
            // prepared.
            _mainView.SuspendEvents();
            _mainView.SetPresenter(this);
            _mainView.HelpTopicID = HelpIDs.GetUrl(HelpIDs.Main);
            _mainView.SetLanguageMenu(LocalizationRepository.GetAllLocalizationsSorted());
            _mainView.SetLanguage(Preferences.Localization);
            // make sure we are not in database maintenance mode
            Preferences.DatabaseMaintenanceMode = false;
            ResultsInfoManager.Initialize();
            _splash = splash;
            // Stored as a number rather than a CultureInfo so SystemSettingsChanged can compare it
            // directly with the result of GetUserDefaultLCID.
            _savedCurrentThreadCulture = Thread.CurrentThread.CurrentCulture.LCID;
            var statusBarView = new StatusBarView();
            statusBarView.Init();
            statusBarView.Dock = DockStyle.Fill;
            statusBarView.WithLinks = true;
            _mainView.AddStatusBar(statusBarView);

            // The status bar presenter gets this presenter as well, and CheckModel,
            // CheckIfUnsavedProjectShouldBeSaved and CheckForValidationErrors later read its
            // validation state.
            _statusBarPresenter = new StatusBarPresenter(statusBarView, this);

            var statusPanelView = new StatusPanelView {Dock = DockStyle.Fill};
            _mainView.AddStatusPanel(statusPanelView);
            _statusPanelPresenter = new StatusPanelPresenter(statusPanelView);
            _navigationButtons = new NavigationButtons();
            _mainView.AddNavigationButtons(_navigationButtons);
            _navigationButtons.Dock = DockStyle.Fill;
            _currentPage = -1;
            // Next and previous only compute a target index; all page switching goes through
            // GoToPage.
            _navigationButtons.NextPageSelectedEvent += GoToNextPage;
            _navigationButtons.PreviousPageSelectedEvent += GoToPreviousPage;
            _navigationButtons.PageSelectedEvent += GoToPage;

            _projectManager = new ProjectManager();
            // project supplied on command line?
            if (!string.IsNullOrEmpty(Preferences.CommandlineOptions.Project))
            {
                // A load failure is not handled here; the project manager's current project stays
                // in place.
                _projectManager.CheckAndLoad(Preferences.CommandlineOptions.Project);
            }
            else
            {
                // Only the model is built here (heat pump, standard pump values, heat source) from
                // the default project's source type. SelectProduct can't be used yet because it
                // rebuilds page 6 and _pages is still null; page 6 is set later by
                // CreateAndDisplayPages.
                CreateNewSystem(_projectManager.Project.Model.WaermequelleInfo.QuellenTyp);
            }
            _mainView.ResumeEvents();
        }

        /// <summary>
        /// DoEvents lets pending UI messages run first. Then the current page's input is read into
        /// the model and checked, so the validation-error test reflects what is on screen. Nothing
        /// is saved while the status bar holds validation errors. A project that is still new falls
        /// through SaveProject to the Save As dialog.
        /// </summary>
        public void SaveProjectRequest()
        {
            Application.DoEvents();
            CheckCurrentPageFieldsAndReadData();
            if (CheckForValidationErrors())
            {
                SaveProject();
            }
        }

        /// <summary>
        /// Same sequence as SaveProjectRequest, but it always asks for a file name, even for a
        /// project that already has one.
        /// </summary>
        public void SaveProjectAsRequest()
        {
            Application.DoEvents();
            CheckCurrentPageFieldsAndReadData();
            if (CheckForValidationErrors())
            {
                SaveProjectAs();
            }
        }

        /// <summary>
        /// Position and size are stored only in Normal state, so maximized or minimized bounds
        /// never overwrite the restore bounds. A minimized state is never stored, so the next start
        /// does not open minimized. The splitter distance is stored in every state.
        /// </summary>
        public void SaveWindowProperties()
        {
            if (_mainView.WindowState == FormWindowState.Normal)
            {
                Preferences.Options.MainWindowsPos = new Point(_mainView.Left, _mainView.Top);
                Preferences.Options.MainWindowsSize = new Size(_mainView.Width, _mainView.Height);
            }
            if (_mainView.WindowState != FormWindowState.Minimized)
            {
                Preferences.Options.MainWindowState = _mainView.WindowState;
            }
            Preferences.Options.StatusPanelWidth = _mainView.HorizontalSplitterDistance;
        }

        /// <summary>
        /// Returns false to keep the window open when the user cancels or when saving is blocked by
        /// validation errors. Otherwise options are persisted first, and only then are the project
        /// manager disposed and the simulation libraries freed, since no later step here needs
        /// them.
        /// </summary>
        public bool ViewClosingRequest()
        {
            CheckCurrentPageFieldsAndReadData();
            if (!CheckIfUnsavedProjectShouldBeSaved())
            {
                return false;
            }
            SaveWindowProperties();
            Preferences.SaveOptions();
            _projectManager.Dispose();
            TSolInterface.FreeLibraries();
            return true;
        }

        /// <summary>
        /// Loads the given file after the unsaved-changes prompt. Unlike the dialog overload, it
        /// does not call DoEvents first.
        /// </summary>
        public void LoadProjectRequest(string projectFile)
        {
            CheckCurrentPageFieldsAndReadData();
            if (!CheckIfUnsavedProjectShouldBeSaved())
            {
                return;
            }
            LoadProject(projectFile);
        }

        /// <summary>
        /// Asks for a project file starting in the project folder. Cancelling the dialog or the
        /// unsaved-changes prompt leaves the current project untouched.
        /// </summary>
        public void LoadProjectRequest()
        {
            Application.DoEvents();
            CheckCurrentPageFieldsAndReadData();
            if (!CheckIfUnsavedProjectShouldBeSaved())
            {
                return;
            }
            var openFileDialog = new OpenFileDialog
                {
                    InitialDirectory = Preferences.ProjectFolder,
                    Filter = ProjectFileFilter(),
                    FilterIndex = 1,
                    RestoreDirectory = false,
                    ShowReadOnly = false,
                    ReadOnlyChecked = false,
                    ShowHelp = false,
                };
            var dialogResult = openFileDialog.ShowDialog();
            openFileDialog.Dispose();
            if (dialogResult != DialogResult.OK)
            {
                return;
            }
            LoadProject(openFileDialog.FileName);
        }

        /// <summary>
        /// LoadDefault replaces the project, and NewProjekt builds the system for the preferred
        /// heat source and clears the unsaved flag. The pages are then rebound and page 1 is shown.
        /// If page 1 was already current, GoToPage returns at once, and the views were refreshed by
        /// CreateAndDisplayPages anyway.
        /// </summary>
        public void NewProjectRequest()
        {
            Application.DoEvents();
            CheckCurrentPageFieldsAndReadData();
            if (!CheckIfUnsavedProjectShouldBeSaved())
            {
                return;
            }
            _projectManager.LoadDefault();
            NewProjekt();
            CreateAndDisplayPages();
            GoToPage(1);
        }

        public void ShowOptions(OptionenSeite seite)
        {
            // A copy of the options taken before the dialog, compared afterwards to decide whether
            // the current page must react to changed options.
            var originalOptions = Preferences.Options.Copy();

            // Reads the current page's input first, so edits made just before opening the dialog
            // reach the model before AnlageNeuGesetzt re-checks it.
            _pages[_currentPage].ReadFromView();
            Application.DoEvents();
            OptionsView view = new OptionsView();
            OptionsPresenter presenter = new OptionsPresenter(view, seite);
            view.ShowDialog();
            view.Dispose();
            // The model is re-checked and page enablement refreshed even when nothing changed,
            // because the options can affect both.
            AnlageNeuGesetzt();
            if (!originalOptions.Equals(Preferences.Options))
            {
                _pages[_currentPage].OptionsChanged();
            }
            _pages[_currentPage].UpdateView();
        }

        /// <summary>
        /// Static because it uses no presenter state; false is passed on to the update check as
        /// given.
        /// </summary>
        public static void StartInternetUpdate()
        {
            Application.DoEvents();
            InternetUpdate.CheckAndExecute(false);
        }

        /// <summary>
        /// Opens the heat pump database browser with the project's current heat pump preselected by
        /// ID.
        /// </summary>
        public void ShowWaermepumpenRequest()
        {
            Application.DoEvents();
            DbProductSelectionView view = new DbProductSelectionView(HelpIDs.GetUrl(HelpIDs.Wpdatenbank));
            DbProductSelectionPresenter presenter =
                new DbProductSelectionPresenter(view, Project.Model.WaermepumpeInfo.WpWerte.ID, false);
            presenter.Configure(
                new WaermepumpeProductSelectionConfigurator(null, Preferences.DatabaseMaintenanceMode), true, "");
            view.ShowDialog();
            view.Dispose();
        }

        public void ShowKesselRequest()
        {
            Application.DoEvents();
            DbProductSelectionView view = new DbProductSelectionView(HelpIDs.GetUrl(HelpIDs.Kesseldatenbank));
            // A system without a boiler has no KesselInfo, so Guid.Empty is passed and nothing is
            // preselected.
            DbProductSelectionPresenter presenter =
                Project.Model.KesselInfo == null
                    ? new DbProductSelectionPresenter(view, Guid.Empty, false)
                    : new DbProductSelectionPresenter(view, Project.Model.KesselInfo.Werte.ID, false);
            presenter.Configure(new KesselProductSelectionConfigurator(null, Preferences.DatabaseMaintenanceMode), true, "");
            view.ShowDialog();
            view.Dispose();
        }

        public void ShowKollektorenRequest()
        {
            Application.DoEvents();
            DbProductSelectionView view = new DbProductSelectionView(HelpIDs.GetUrl(HelpIDs.Kollektordatenbank));
            // Same pattern as the boiler browser: Guid.Empty when the system has no collector.
            DbProductSelectionPresenter presenter =
                Project.Model.KollektorInfo == null
                    ? new DbProductSelectionPresenter(view, Guid.Empty, false)
                    : new DbProductSelectionPresenter(view, Project.Model.KollektorInfo.Werte.ID, false);
            presenter.Configure(
                new KollektorProductSelectionConfigurator(null, Preferences.DatabaseMaintenanceMode), true, "");
            view.ShowDialog();
            view.Dispose();
        }

        public void ShowSpeicherRequest()
        {
            Application.DoEvents();
            DbProductSelectionView view = new DbProductSelectionView(HelpIDs.GetUrl(HelpIDs.Speicherdatenbank));
            // Preselects the first storage tank only; with no tanks, Guid.Empty is passed.
            DbProductSelectionPresenter presenter = Project.Model.Speicher.Count <= 0
                ? new DbProductSelectionPresenter(view, Guid.Empty, false)
                : new DbProductSelectionPresenter(view, Project.Model.Speicher.SpeicherListe[0].Werte.ID, false);
            presenter.Configure(
                new ProductSelectionConfigurator_Speicher(null, Preferences.DatabaseMaintenanceMode), true, "");
            view.ShowDialog();
            view.Dispose();
        }

        /// <summary>
        /// Flips database maintenance mode, then disconnects and reinitializes the database so the
        /// reconnect happens under the new mode. The menu state and title are updated afterwards;
        /// in debug mode the title shows the data source.
        /// </summary>
        public void DEBUG_DatabaseMaintenanceModeChangedRequest()
        {
            Preferences.DatabaseMaintenanceMode = !Preferences.DatabaseMaintenanceMode;
            FbDataModule.Disconnect();
            DatabaseHelper.InitDatabase();
            _mainView.SetDatabaseMaintenanceMode(Preferences.DatabaseMaintenanceMode);
            ShowProjectAndDatabaseNameInTitle();
        }

        public void DateiMenuDropDownRequest()
        {
            // The recent-projects list is pushed to the view each time the File menu opens, so
            // entries added by saves or loads appear without a restart.
            _mainView.SetLetzteProjekte(Preferences.Options.LetzteProjekte);
        }

        public void LoadLetztesProjektRequest(string name)
        {
            // For a missing file, the user decides whether the entry is dropped from the recent
            // list. In both cases nothing is loaded.
            if (!File.Exists(name))
            {
                if (SimpleMessageBox.Show(Resources.RS_ProjektExistiertNichtMehr, Resources.RS_Fehler,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    Preferences.Options.LetzteProjekte.Remove(name);
                    Preferences.SaveOptions();
                }
                return;
            }
            // CheckIfUnsavedProjectShouldBeSaved reads the current page and checks the model
            // itself, so no separate read is needed here.
            if (!CheckIfUnsavedProjectShouldBeSaved())
            {
                return;
            }
            LoadProject(name);
        }

        /// <summary>
        /// Registration can change the licence state, so the title (trial suffix) is refreshed and
        /// all pages are rebuilt.
        /// </summary>
        public void RunRegistrationRequest()
        {
            Application.DoEvents();
            AboutBox.Show(AboutBoxSeite.Registrieren, true, true);
            ShowProjectAndDatabaseNameInTitle();
            RecreatePages();
        }

        public void ChangeLanguageRequest(string twoLetterCode)
        {
            // Choosing the language already in use does nothing, which avoids a full rebuild of
            // pages and model texts.
            if (twoLetterCode == Preferences.Localization.TwoLetterCode)
            {
                return;
            }
            Application.DoEvents();
            var currentCursor = Cursor.Current;
            // A wait cursor is shown and view events are suspended for the whole switch; both are
            // restored at the end.
            Cursor.Current = Preferences.GardazoWaitCursor;
            _mainView.SuspendEvents();
            // sets the language for Windows
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(twoLetterCode);
            // and for the shared declarations, whose texts (page titles, messages) keep the culture last given to them
            Localization.LocalizeForQuareTixNamespace();
            // The localization record is stored before TSolInterface is told the new language code
            // it carries.
            Preferences.Localization = LocalizationRepository.GetLocalization(twoLetterCode);
            TSolInterface.ChangeLanguageTo(Preferences.Localization.TSolLanguageCode);
            // Systems are recreated in the new language first, so the current system can then be
            // rebuilt from the repository by its ID, keeping its entered values.
            DatabaseHelper.WpAnlagenRepository.CreateAllSystems();
            _mainView.Translate();
            _statusBarPresenter.Retranslate();
            _navigationButtons.Retranslate();
            var anlage = Project.Model.WpAnlageInfo;
            Project.Model.WpAnlageInfo =
                DatabaseHelper.WpAnlagenRepository.CreateAnlage(anlage.ID, anlage.Werte);
            // Model and standard PV module texts are retranslated before RecreatePages binds fresh
            // page objects, so the new views show translated texts.
            Project.Model.Retranslate();
            DatabaseHelper.TranslateStandardProduct(Project.Model.PhotovoltaikInfo.PvModul);
            RecreatePages();
            _mainView.SetLanguage(Preferences.Localization);
            _mainView.ResumeEvents();
            Cursor.Current = currentCursor;
        }

        public void DEBUG_GenerateReportsRequest()
        {
            // Warns with the number of reports, which is the available systems times the number of
            // heat source types. For example, 12 systems and 4 types give 48 runs. Any answer but
            // Yes aborts.
            if (
                SimpleMessageBox.ShowDebug(
                    string.Format("Es werden {0} Berichte generiert - das könnte eine Weile dauern.",
                        DatabaseHelper.WpAnlagenRepository.AvailableSystems().Count*
                        Enum.GetValues(typeof (WaermequellenTyp)).Length), "Berichte-Test",
                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }
            // The cast throws if page 2 is not the system-selection presenter.
            AnlagenauswahlPagePresenter presenter = (AnlagenauswahlPagePresenter) _pages[2];
            // Output goes to a new folder under the user folder named by the current time as
            // yyMMddHHmmss, so repeated runs don't collide.
            var generateFolder = Path.Combine(Preferences.GeoTSOLUserFolder, DateTime.Now.ToString("yyMMddHHmmss"));
            Directory.CreateDirectory(generateFolder);
            foreach (WaermequellenTyp quelle in Enum.GetValues(typeof (WaermequellenTyp)))
            {
                foreach (var anlage in DatabaseHelper.WpAnlagenRepository.AvailableSystems())
                {
                    // For each pair, the system and source are applied through the same path as a
                    // user selection, shown on the selection page, and simulated. Afterwards the
                    // status bar is reset to a single progress note.
                    NewSystemSelected(anlage.ID, quelle);
                    presenter.DEBUG_ShowCurrentSystem(anlage, quelle);
                    StartSimulation();
                    _statusBarPresenter.Clear();
                    _statusBarPresenter.AddRange(new List<StatusMessage>
                        {
                            new StatusMessage {Category = MessageCategory.Information, Text = "Generiere Berichte..."},
                        });
                }
            }
            _statusBarPresenter.Clear();

            //remove unwanted files
            foreach (var file in new DirectoryInfo(generateFolder).GetFiles().Where(file => file.Extension.ToLower()!=".pdf"))
            {
                file.Delete();
            }
            SimpleMessageBox.ShowDebug(
                "Alle Berichte wurden im Ordner " + generateFolder + " im Format PDF generiert.", "Berichte-Test",
                MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Returns NotNeeded when checkIfNeeded is true and the project already holds valid
        /// results; pass false to force a run. Failed covers: simulation not allowed (a message is
        /// shown), preconditions rejected by the progress presenter, user cancel (no message), and
        /// an unsaved run, which shows TSol's error text. On Success every page is told that
        /// results changed.
        /// </summary>
        public SimulationStatus StartSimulation(bool checkIfNeeded = true)
        {
            if (checkIfNeeded  && Project.HasValidSimulationResults)
            {
                return SimulationStatus.NotNeeded;
            }

            Project.ClearSimulationErrorsAndWarnings();
            if (!Project.SimulationAllowed)
            {
                SimpleMessageBox.Show(Resources.RS_SimulationNichtMoeglich, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return SimulationStatus.Failed;
            }
            // Clears post-simulation messages and re-runs CheckModel, so the status bar no longer
            // shows messages from an earlier run.
            ClearPostSimulationMessages();
            var progressDialog = new Presentation.SimulationDialog.SimulationProgressDialog();
            var simulationData = new Presentation.SimulationDialog.SimulationProgressPresenter(progressDialog, Project);
            // If the preconditions fail, the dialog is disposed without being shown.
            if (!simulationData.SimulationPreconditionsValid())
            {
                progressDialog.Dispose();
                return SimulationStatus.Failed;
            }
            simulationData.ShowDialog();
            progressDialog.Dispose();
            if (simulationData.Canceled)
            {
                return SimulationStatus.Failed;
            }
            if (!simulationData.Saved)
            {
                SimpleMessageBox.Show(Project.Model.TSolSimulationOutput.SimulationErrorMessage, Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return SimulationStatus.Failed;
            }
            _pages.ForEach(p => p.SimulationResultsChanged());
            return SimulationStatus.Success;
        }

        public void CheckModel()
        {
            // Every message of the status bar comes from this check (simulation, post-simulation,
            // model and the validators' own sources GuiOnly and All), so all are cleared before it
            // and the status bar holds only current findings; kept ones would add up.
            _statusBarPresenter.Clear();
            // Model.Check fills the list. The list is filtered first and only then handed to the
            // status bar in one call.
            var statusMessages = new List<StatusMessage>();
            Project.Model.Check(statusMessages);
            // Model messages are dropped only when valid results exist and there are no
            // post-simulation messages. For example, with 3 Model messages and 1 GuiOnly message,
            // only the GuiOnly one reaches the status bar.
            if (Project.HasValidSimulationResults && !Project.HasPostSimulationMessages)
            {
                // remove messages from model, because we get them from TSol
                statusMessages.RemoveAll(x => x.Source == MessageSource.Model);
            }
            _statusBarPresenter.AddRange(statusMessages);
        }

        public void ExportToPVsolRequest()
        {
            // Both NotNeeded and Success let the export go on; only Failed stops it.
            if (StartSimulation() == SimulationStatus.Failed)
            {
                return;
            }
            Application.DoEvents();
            ExportPVSolView view = new ExportPVSolView();
            new ExportPVSolPresenter(view, Project);
            view.ShowDialog();
        }

        public void ShowAboutboxRequest()
        {
            Application.DoEvents();
            AboutBox.Show(AboutBoxSeite.ProgrammInfo, true, true);
            ShowProjectAndDatabaseNameInTitle();
        }

        #endregion

        #region Private Methoden

        /// <summary>
        /// Builds a file-dialog filter of the form "program name, Projekt text,
        /// (extension)|*extension". It is shared by the open and save dialogs, so both show the
        /// same file type.
        /// </summary>
        private string ProjectFileFilter()
        {
            return Preferences.ProgramNameGui + @" " + Resources.RS_Projekt + @" (" + Preferences.ProjectfileExtension +
                   @")|*" + Preferences.ProjectfileExtension;
        }

        private void ShowProjectAndDatabaseNameInTitle()
        {
            // The title is project name, " * " and full program name. The trial text is appended
            // for test licences. In debug mode a debug marker and the bracketed data source plus
            // database are appended.
            string currentText = Project.Name + @" * " + Preferences.ProgramNameFullGui;
            currentText = Preferences.Lizenzierung.IsTestversion
                ? currentText + @" (" + Resources.RS_Trialversion + @")"
                : currentText;
            currentText = DebugMode.IsActive
                ? currentText + @" {DEBUG-MODE}"
                : currentText;
            currentText = DebugMode.IsActive
                ? currentText + @" [" + FbDataModule.DataSource + FbDataModule.Database + @"]"
                : currentText;
            _mainView.SetMainFormText(currentText);
        }

        /// <summary>
        /// Returns true when the caller may go on (saved, discarded, or nothing unsaved) and false
        /// to abort. The result starts as No, so an unchanged project passes without a prompt. Yes
        /// with validation errors aborts after a warning. Yes without errors saves, which for a new
        /// project opens Save As. Cancel returns false, and No returns true, discarding the
        /// changes.
        /// </summary>
        private bool CheckIfUnsavedProjectShouldBeSaved()
        {
            var dialogResult = DialogResult.No;
            // Reads the current page first, so input typed just now counts toward IsUnsaved and
            // toward the validation state.
            CheckCurrentPageFieldsAndReadData();
            if (Project.IsUnsaved)
            {
                dialogResult = SimpleMessageBox.Show(Resources.RS_AenderungenSpeichern, Resources.RS_Bestaetigung,
                    MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            }
            if (dialogResult == DialogResult.Yes)
            {
                if (_statusBarPresenter.ValidationErrorsExist())
                {
                    SimpleMessageBox.Show(Resources.RS_ProjektKannNichtGespeichertWerden, Resources.RS_Fehler, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                if (!CheckForValidationErrors())
                {
                    return true;
                }
                SaveProject();
                return true;
            }
            return dialogResult != DialogResult.Cancel;
        }

        /// <summary>
        /// Returns true when saving may go on. Otherwise the user is told that the project can't be
        /// saved.
        /// </summary>
        private bool CheckForValidationErrors()
        {
            if (_statusBarPresenter.ValidationErrorsExist())
            {
                SimpleMessageBox.Show(Resources.RS_ProjektKannNichtGespeichertWerden, Resources.RS_Fehler, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        private void SaveProject()
        {
            // A new project has no file yet, so it goes through Save As to get one.
            if (Project.IsNew)
            {
                SaveProjectAs();
                return;
            }
            _projectManager.Save();
            // The saved path moves into the recent list, and options are written right away so the
            // list survives a crash.
            Preferences.Options.AddLoadedProject(Project.FullPath);
            Preferences.SaveOptions();
            ShowProjectAndDatabaseNameInTitle();
        }

        private void LoadProject(string name)
        {
            // When CheckAndLoad reports failure, the pages, title and recent list stay as they
            // were.
            if (!_projectManager.CheckAndLoad(name))
            {
                return;
            }
            // The stored currency symbol is compared with the current culture's. An empty stored
            // symbol skips the notice, and a different one only informs the user; no amounts are
            // converted.
            string oldCurrencySymbol = Project.Model.WirtschaftlichkeitInfo.Werte.Waehrungssymbol;
            if (!string.IsNullOrEmpty(oldCurrencySymbol) &&
                !oldCurrencySymbol.Equals(Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol))
            {
                SimpleMessageBox.Show(
                    string.Format(Resources.RS_GeladenesProjektHatAndereWaherung,
                        oldCurrencySymbol, Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol),
                    Resources.RS_Hinweis,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

            // Pages are rebound to the loaded project and page 1 is shown. Then the model is
            // checked and the file is recorded as recently loaded.
            CreateAndDisplayPages();
            GoToPage(1);
            CheckModel();
            Preferences.Options.AddLoadedProject(name);
            Preferences.SaveOptions();
            // Product values are synchronized with the database after the pages are already
            // displayed.
            UpdateProductsFromDefinition();
            ReplaceStandardProducts();
        }

        /// <summary>
        /// Compares the project's heat pump with the database entry of the same ID. An unknown ID
        /// is written into the database from the project, with false passed to UpdateProduct. A
        /// known entry that is not user-defined replaces the project's values. A user-defined entry
        /// leaves the project's values as they are.
        /// </summary>
        private void UpdateProductsFromDefinition()
        {
            var wp = Project.Model.WaermepumpeInfo.WpWerte;
            var oldWp = FbDataModule.GetProduct(wp.ID);
            if (oldWp == null)
            {
                FbDataModule.UpdateProduct(wp, false);
                return;
            }
            if (!oldWp.UserDefined)
            {
                Project.Model.WaermepumpeInfo.WpWerte = (FbWaermepumpe)oldWp;
            }
        }

        /// <summary>
        /// Runs only for systems with storage. Each storage whose values are not flagged as
        /// standard gets the database product with its ID; standard ones are kept as loaded.
        /// </summary>
        private void ReplaceStandardProducts()
        {
            if (Project.Model.WpAnlageInfo.HasSpeicher)
            {
                foreach (var speicher in Project.Model.Speicher)
                {
                    if (!speicher.Werte.IsStandard)
                    {
                        var oldSpeicher = FbDataModule.GetProduct(speicher.Werte.ID);
                        speicher.Werte = (FbSpeicher) oldSpeicher;
                    }
                }
            }

        }

        private void CreateAndDisplayPages()
        {
            // Every page is bound to the current project before page 6 is swapped and before any
            // view is refreshed, since UpdateView reads from the project.
            foreach (var page in _pages)
            {
                page.SetProject(Project);
            }

            // SetGroundSourcePage replaces page 6 to match the heat source and runs
            // AnlageNeuGesetzt, which checks the model and sets page enablement.
            SetGroundSourcePage();

            ShowProjectAndDatabaseNameInTitle();

            foreach (var page in _pages)
            {
                page.UpdateView();
            }
            // The messages produced while rebuilding are cleared here; the next CheckModel, for
            // example in GoToPage, fills the status bar again.
            _statusBarPresenter.Clear();
            UpdateNavigationButtonsAndNextPreviousNavigation();
        }

        /// <summary>
        /// Moving to the current page does nothing. The page being left is read into the model
        /// first. If the target needs results and the simulation fails, _currentPage is not
        /// changed, so the view stays where it was and CheckModel shows the reasons. Otherwise the
        /// new page is shown, activated and refreshed, and then status bar, navigation, help link
        /// and status panel are updated.
        /// </summary>
        public void GoToPage(int newPage)
        {
            if (_currentPage == newPage)
            {
                return;
            }
            if (_currentPage >= 0)
            {
                _pages[_currentPage].ReadFromView();
            }
            if (_pages[newPage].NeedsSimulation && StartSimulation() == SimulationStatus.Failed)
            {
                CheckModel();
                return;
            }
            // DoEvents before and after showing the page lets the UI repaint between steps.
            Application.DoEvents();
            UpdateCurrentPageAndIsActiveFlag(newPage);

            _mainView.ShowPage(_pages[_currentPage].View);
            _pages[_currentPage].Activate();
            _pages[_currentPage].UpdateView();
            Application.DoEvents();
            CheckModel();
            UpdateNavigationButtonsAndNextPreviousNavigation();
            ShowHelpLink(_pages[_currentPage].HelpTopicId);
            UpdateStatusPanel();
        }

        private void ShowHelpLink(string helpTopicKey)
        {
            _mainView.HelpTopicID = helpTopicKey;
        }

        /// <summary>
        /// Keeps at most one page flagged active: the old one is cleared, unless no page was
        /// current (-1), and then the new one is set.
        /// </summary>
        private void UpdateCurrentPageAndIsActiveFlag(int newPage)
        {
            if (_currentPage >= 0)
            {
                _pages[_currentPage].IsActive = false;
            }
            _currentPage = newPage;
            _pages[_currentPage].IsActive = true;
        }

        private void UpdateNavigationButtonsAndNextPreviousNavigation()
        {
            // Every page's button state and bitmap are refreshed from its IsEnabled flag.
            foreach (var page in _pages)
            {
                _navigationButtons.EnableNavigationButton(page.Position, page.IsEnabled, page.GetCurrentButtonBitmap());
            }
            // Looks for the nearest enabled page after and before the current one. Example:
            // current 3, page 4 disabled, page 5 enabled gives next = 5, so Next is enabled. If no
            // enabled page follows, next reaches _pages.Count and Next is disabled. With current
            // -1, previous starts at -2 and Previous is disabled.
            int next = _currentPage + 1;
            for (; next < _pages.Count && !_pages[next].IsEnabled; next++)
            {
            }
            int previous = _currentPage - 1;
            for (; previous >= 0 && !_pages[previous].IsEnabled; previous--)
            {
            }
            _navigationButtons.EnableButtonNextPage(next < _pages.Count);
            _navigationButtons.EnableButtonPreviousPage(previous >= 0);
        }

        /// <summary>
        /// The scan has no bound. It relies on Next being enabled only when an enabled page exists
        /// after the current one, as set by UpdateNavigationButtonsAndNextPreviousNavigation.
        /// </summary>
        private void GoToNextPage()
        {
            int i = _currentPage + 1;
            for (; !_pages[i].IsEnabled; i++)
            {
            }
            GoToPage(i);
        }

        /// <summary>
        /// Mirror of GoToNextPage; it relies on Previous being enabled only when an enabled page
        /// exists before the current one.
        /// </summary>
        private void GoToPreviousPage()
        {
            int i = _currentPage - 1;
            for (; !_pages[i].IsEnabled; i--)
            {
            }
            GoToPage(i);
        }

        /// <summary>
        /// Set up default project values.
        /// </summary>
        private void NewProjekt()
        {
            // Rebuilds heat pump, heat source and page 6 for the preferred heat source, then
            // clears the unsaved flag so a fresh project does not trigger the save prompt.
            SelectProduct(Preferences.Options.SystemSelectionWaermequelle);
            Project.IsUnsaved = false;
        }

        /// <summary>
        /// Show a SaveFileDialog and save the project under the supplied name.
        /// </summary>
        private void SaveProjectAs()
        {

            // New projects are offered a name derived from their title; saved ones keep their
            // current name.
            var projectName = Project.IsNew ? GetDefaultProjectName() : Project.Name;
            var saveFileDialog = new SaveFileDialog
            {
                InitialDirectory = Preferences.ProjectFolder,
                Filter = ProjectFileFilter(),
                FilterIndex = 1,
                RestoreDirectory = false,
                FileName = projectName,
                OverwritePrompt = false,
            };
            DialogResult dialogResult;
            // Trace: OK on a new name leaves the loop with OK. OK on an existing file plus Yes
            // leaves the loop. OK plus No shows the dialog again. Any non-OK dialog result returns
            // without saving.
            do
            {
                dialogResult = saveFileDialog.ShowDialog();
                if (dialogResult != DialogResult.OK)
                {
                    saveFileDialog.Dispose();
                    return;
                }
                if (File.Exists(saveFileDialog.FileName))
                {
                    dialogResult = SimpleMessageBox.Show(Resources.RS_ExistierendeDateiUeberschreibenFrage, Resources.RS_Bestaetigung,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                }
            } while (dialogResult == DialogResult.No);
            // Saving under the chosen name is followed by recording it as a recent project,
            // persisting options and refreshing the title with the new name.
            _projectManager.SaveAs(saveFileDialog.FileName);
            Preferences.Options.AddLoadedProject(saveFileDialog.FileName);
            Preferences.SaveOptions();
            saveFileDialog.Dispose();
            ShowProjectAndDatabaseNameInTitle();
        }

        /// <summary>
        /// Returns a project filename du to the current model data or "Projekt xy" otherwise
        /// </summary>
        /// <returns></returns>
        private string GetDefaultProjectName()
        {
            // A non-empty normalized project title is returned as is. Otherwise counting starts at
            // 1 and stops at the first number whose file does not exist in the project folder. For
            // example, if "<RS_Projekt> 1" and "<RS_Projekt> 2" exist with the project extension,
            // the result is "<RS_Projekt> 3".
            string filename = NormalizeFileName(Project.Model.ProjektdatenInfo.Werte.Projekttitel);
            if (!string.IsNullOrEmpty(filename))
            {
                return filename;
            }
            int count = 0;
            do
            {
                count++;
                filename = string.Format("{0} {1:0}", NormalizeFileName(Resources.RS_Projekt), count);
            } while (File.Exists(Path.Combine(Preferences.ProjectFolder,
                string.Format("{0}{1}", filename, Preferences.ProjectfileExtension))));
            return filename;
        }

        /// <summary>
        /// Replaces invalid path and filename characters by underscore '_'
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private string NormalizeFileName(string filename)
        {
            // Dots are replaced as well, so the project extension can't be faked in the name.
            // Example: "Haus 2.0/Nord" becomes "Haus 2_0_Nord".
            var newFilename = filename;
            // replace dots
            newFilename = newFilename.Replace('.', '_');
            //replace invalid path chars by underscore '_'
            newFilename = Path.GetInvalidPathChars()
                .Aggregate(newFilename, (current, ch) => current.Replace(ch, '_'));
                            //replace invalid file name chars by underscore '_'
            newFilename = Path.GetInvalidFileNameChars()
                .Aggregate(newFilename, (current, ch) => current.Replace(ch, '_'));
            return newFilename;
        }

        /// <summary>
        /// Each stored value is applied only when usable. A position is used when both coordinates
        /// are 0 or more, a size when width and height are both positive, a state when it is not
        /// minimized, and a splitter distance when it is above the view's minimum.
        /// </summary>
        public void LoadWindowProperties()
        {
            if (Preferences.Options.MainWindowsPos.Y >= 0 && Preferences.Options.MainWindowsPos.X >= 0)
            {
                _mainView.Top = Preferences.Options.MainWindowsPos.Y;
                _mainView.Left = Preferences.Options.MainWindowsPos.X;
            }
            if (Preferences.Options.MainWindowsSize.Width > 0 && Preferences.Options.MainWindowsSize.Height > 0)
            {
                _mainView.Width = Preferences.Options.MainWindowsSize.Width;
                _mainView.Height = Preferences.Options.MainWindowsSize.Height;
            }
            if (Preferences.Options.MainWindowState != FormWindowState.Minimized)
            {
                _mainView.WindowState = Preferences.Options.MainWindowState;
            }
            if (Preferences.Options.StatusPanelWidth > _mainView.MinHorizontalSplitterDistance)
            {
                _mainView.HorizontalSplitterDistance = Preferences.Options.StatusPanelWidth;
            }
        }

        public void ViewOpeningRequest()
        {
            // Order matters: the window layout is restored, then the page objects exist before
            // CreateAndDisplayPages binds them, and only then can GoToPage(0) index the list.
            LoadWindowProperties();
            CreateExistingPageObjects();
            CreateAndDisplayPages();
            GoToPage(0);
            // Without a command-line project, the default system is rebuilt for the preferred heat
            // source and the project is marked as saved.
            if (string.IsNullOrEmpty(Preferences.CommandlineOptions.Project))
            {
                NewProjekt();
            }
            if (_splash != null)
            {
                _splash.Close();
            }
            // The tracking options page is opened at startup only while tracking is off and asking
            // has not been forbidden.
            if (!Preferences.Options.TrackingIstAktiviert && !Preferences.Options.TrackingNachfragenVerboten)
            {
                ShowOptions(OptionenSeite.Tracking);
            }
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Pages 4, 8, 9 and 10 follow the system's domestic hot water, storage and collector
        /// features and whether photovoltaics is on. Indices 0 to 3, 5, 6 and 11 to 14 are switched
        /// on. Index 7 keeps whatever state it had.
        /// </summary>
        public void EnablePages()
        {
            var wpanlage = Project.Model.WpAnlageInfo;
            var photovoltaik = Project.Model.PhotovoltaikInfo;
            _pages[0].IsEnabled = true;
            _pages[1].IsEnabled = true;
            _pages[2].IsEnabled = true;
            _pages[3].IsEnabled = true;
            _pages[4].IsEnabled = wpanlage.HasDomesticHotWater;
            _pages[9].IsEnabled = wpanlage.HasCollector;
            _pages[10].IsEnabled = photovoltaik.HasPhotovoltaics;
            _pages[8].IsEnabled = wpanlage.HasSpeicher;
            _pages[5].IsEnabled = true;
            _pages[6].IsEnabled = true;
            _pages[12].IsEnabled = true;
            _pages[11].IsEnabled = true;
            _pages[13].IsEnabled = true;
            _pages[14].IsEnabled = true;
            UpdateNavigationButtonsAndNextPreviousNavigation();
        }

        public void NewSystemSelected(string ID, WaermequellenTyp quelle)
        {
            var model = Project.Model;
            // A new heat source rebuilds heat pump, source and page 6 first, even when the system
            // ID then turns out unchanged.
            if (model.WaermequelleInfo.QuellenTyp != quelle)
            {
                SelectProduct(quelle);

            }
            if (ID.Equals(model.WpAnlageInfo.ID))
            {
                return;
            }
            var oldValue = model.WpAnlageInfo;
            // The new system is created carrying over the current system's entered values.
            var newValue = DatabaseHelper.WpAnlagenRepository.CreateAnlage(ID,
                Project.Model.WpAnlageInfo.Werte);
            // Collector, boiler and operating mode are adjusted while both old and new systems are
            // at hand, since each compares the two; this must happen before the assignment below.
            SetCollectorResources(newValue, oldValue);
            SetBoilerResources(newValue, oldValue);
            SetBetriebsweise(newValue, oldValue);
            Project.Model.WpAnlageInfo = newValue;
            // Storage and hot-water containers read Project.Model.WpAnlageInfo, so they must run
            // after the new system is assigned.
            SetSpeicherContainer();
            SetTrinkwarmwasserContainer();
            // Pages whose content depends on the system's components are refreshed, then the model
            // is re-checked and page enablement updated.
            _pages[7].UpdateView();
            _pages[9].UpdateView();
            _pages[10].UpdateView();
            _pages[8].UpdateView();
            _pages[4].UpdateView();
            AnlageNeuGesetzt();
        }

        /// <summary>
        /// Changes the operating mode only when boiler presence changes: gaining a boiler sets
        /// Monovalenzpann, losing one sets Monoenergetisch. Otherwise the carried-over mode stays.
        /// </summary>
        private void SetBetriebsweise(WpAnlageInfo newValue, WpAnlageInfo oldValue)
        {
            if (newValue.HasBoiler == oldValue.HasBoiler)
            {
                return;
            }
            newValue.Werte.Betriebsweise = newValue.HasBoiler ? WpBetriebsweise.Monovalenzpann : WpBetriebsweise.Monoenergetisch;
        }

        /// <summary>
        /// Re-checks the model, recomputes page enablement and navigation, and enables the update
        /// check per the licence.
        /// </summary>
        private void AnlageNeuGesetzt()
        {
            CheckModel();
            EnablePages();
            UpdateNavigationButtonsAndNextPreviousNavigation();
            _mainView.CheckForUpdatesEnabled = Preferences.Lizenzierung.UpdatesAllowed;
        }

        /// <summary>
        /// Without storage the container is removed. Otherwise a new container gets one standard
        /// storage per storage type the system lists, so storages chosen before are dropped.
        /// </summary>
        private void SetSpeicherContainer()
        {
            var anlage = Project.Model.WpAnlageInfo;
            if (!anlage.HasSpeicher)
            {
                Project.Model.Speicher = null;
                return;
            }
            Project.Model.Speicher = new Speicher();
            foreach (var anlageSpeicherTyp in anlage.Speicher)
            {
                Project.Model.Speicher.Add(new SpeicherInfo
                {
                    Werte = FbStandardProducts.GetStandardSpeicher(anlageSpeicherTyp.Typ),
                    GuiNameResourceId = anlageSpeicherTyp.GuiNameResourceId,
                    TSolCreatorClassID = anlageSpeicherTyp.TSolCreatorClassID,
                    TSolCreatorClassKennzeichen = anlageSpeicherTyp.TSolCreatorClassKennzeichen
                });
            }
        }

        /// <summary>
        /// Existing hot-water data is kept when the new system still has domestic hot water. It is
        /// created empty when missing and removed when the system has none.
        /// </summary>
        private void SetTrinkwarmwasserContainer()
        {
            if (!Project.Model.WpAnlageInfo.HasDomesticHotWater)
            {
                Project.Model.TrinkWarmwasserInfo = null;
                return;
            }
            if (Project.Model.TrinkWarmwasserInfo == null)
            {
                Project.Model.TrinkWarmwasserInfo = new TrinkWarmwasserInfo();
            }
        }

        /// <summary>
        /// Each flag is true only when boiler presence changes, with a null system counting as
        /// having no boiler. Losing a boiler clears KesselInfo. Gaining one installs the translated
        /// standard boiler. Keeping or lacking a boiler on both sides leaves KesselInfo unchanged.
        /// </summary>
        private void SetBoilerResources(WpAnlageInfo newValue, WpAnlageInfo oldValue)
        {
            var oldAnlageHasBoiler = oldValue != null && oldValue.HasBoiler && (newValue == null || !newValue.HasBoiler);
            var newAnlageHasBoiler = newValue != null && newValue.HasBoiler && (oldValue == null || !oldValue.HasBoiler);

            if (oldAnlageHasBoiler)
            {
                Project.Model.KesselInfo = null;
                return;
            }
            if (!newAnlageHasBoiler)
            {
                return;
            }
            Project.Model.KesselInfo = new KesselInfo();
            Project.Model.KesselInfo.Werte = FbStandardProducts.GetStandardKessel();
            DatabaseHelper.TranslateStandardProduct(Project.Model.KesselInfo.Werte);
        }

        /// <summary>
        /// Same rule as SetBoilerResources for the collector, except that losing or gaining a
        /// collector also clears or creates the collector circuit data.
        /// </summary>
        private void SetCollectorResources(WpAnlageInfo newValue, WpAnlageInfo oldValue)
        {
            var oldAnlageHasCollector = oldValue != null && oldValue.HasCollector && (newValue == null || !newValue.HasCollector);
            var newAnlageHasCollector = newValue != null && newValue.HasCollector && (oldValue == null || !oldValue.HasCollector);
            if (oldAnlageHasCollector)
            {
                Project.Model.KollektorInfo = null;
                Project.Model.KollektorkreisInfo = null;
                return;
            }
            if (!newAnlageHasCollector)
            {
                return;
            }
            Project.Model.KollektorInfo = new KollektorInfo();
            Project.Model.KollektorkreisInfo = new KollektorkreisInfo();
            Project.Model.KollektorInfo.Werte = FbStandardProducts.GetStandardKollektor();
            DatabaseHelper.TranslateStandardProduct(Project.Model.KollektorInfo.Werte);
        }

        private void CheckCurrentPageFieldsAndReadData()
        {
            // Without a system there is nothing to read or check.
            if (Project.Model.WpAnlageInfo == null)
            {
                return;
            }
            _navigationButtons.btnNext.Focus();
                // to validate current page first (when its text box had the input focus)
            _pages[_currentPage].ReadFromView();
            // After reading, the model is checked and navigation refreshed, since the new input
            // can change messages and enabled pages.
            CheckModel();
            UpdateNavigationButtonsAndNextPreviousNavigation();
        }

        /// <summary>
        /// Takes a fresh page list from the factory. Each page gets a navigation button at its
        /// Position, a reference to this presenter and its caption and logo.
        /// </summary>
        private void CreateExistingPageObjects()
        {
            _pages = PageFactory.CreatePages();
            foreach (var page in _pages)
            {
                _navigationButtons.AddNavigationButton(page.Position, page.PressedButtonBitmap, page.HoverButtonBitmap,
                    page.TooltipForButton);
                page.SetMainPresenter(this);
                page.SetViewCaptionAndLogo();
            }
        }

        private void RecreatePages()
        {
            // Old pages are deactivated before the list is replaced.
            foreach (var page in _pages)
            {
                page.Deactivate();
            }
            CreateExistingPageObjects();
            CreateAndDisplayPages();
            // Results are marked stale, so the next page that needs them runs the simulation
            // again.
            Project.HasValidSimulationResults = false;
            // Resetting to -1 keeps GoToPage(0) from returning early when page 0 was current and
            // from reading a page of the discarded list.
            _currentPage = -1;
            GoToPage(0);
        }

        /// <summary>
        /// Swaps page 6 for the presenter matching the heat source; an unknown type throws. The new
        /// presenter does not pass through CreateExistingPageObjects, so it is given this
        /// presenter, the project and its caption here.
        /// </summary>
        private void SetGroundSourcePage()
        {
            AbstractPagePresenter groundSourcePage;
            switch (Project.Model.WaermequelleInfo.QuellenTyp)
            {
                case WaermequellenTyp.SoleWasserWaermepumpeMitErdwaermesonde:
                    groundSourcePage = new ErdwaermesondePagePresenter(6, new ErdwaermesondePageView());
                    break;
                case WaermequellenTyp.LuftWasserWaermepumpe:
                    groundSourcePage = new VentilatorPagePresenter(6, new VentilatorPageView());
                    break;
                case WaermequellenTyp.SoleWasserWaermepumpeMitErdwaermekollektor:
                    groundSourcePage = new ErdwaermekollektorPagePresenter(6, new ErdwaermekollektorPageView());
                    break;
                case WaermequellenTyp.WasserWasserWaermepumpeMitGrundwasser:
                    groundSourcePage = new GrundwasserPagePresenter(6, new GrundwasserPageView());
                    break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format("Quelle vom Typ {0} unbekannt", Project.Model.WaermequelleInfo.QuellenTyp));
            }
            _pages[6] = groundSourcePage;
            _pages[6].SetMainPresenter(this);
            _pages[6].SetProject(Project);
            _pages[6].SetViewCaptionAndLogo();
            AnlageNeuGesetzt();
            // After enablement is recomputed, pages 6, 5 and 2 are refreshed.
            _pages[6].UpdateView();
            _pages[5].UpdateView();
            _pages[2].UpdateView();
        }

        /// <summary>
        /// Each heat source type selects a heat pump info class, its standard pump values and a
        /// matching source info. Both brine source types use the brine-water pump. The pump values
        /// are translated afterwards.
        /// </summary>
        private void CreateNewSystem(WaermequellenTyp quelle)
        {
            WaermequelleInfo newQuelle;
            switch (quelle)
            {
                case WaermequellenTyp.LuftWasserWaermepumpe:
                    Project.Model.WaermepumpeInfo = new WpLuftWasserInfo();
                    Project.Model.WaermepumpeInfo.WpWerte = FbStandardProducts.GetStandardLuftWasserWaermepumpe();
                    newQuelle = new LuftInfo();
                    break;
                case WaermequellenTyp.SoleWasserWaermepumpeMitErdwaermesonde:
                    Project.Model.WaermepumpeInfo = new WpSoleWasserInfo();
                    Project.Model.WaermepumpeInfo.WpWerte = FbStandardProducts.GetStandardSoleWasserWaermepumpe();
                    newQuelle = new ErdwaermesondeInfo();
                    break;
                case WaermequellenTyp.WasserWasserWaermepumpeMitGrundwasser:
                    Project.Model.WaermepumpeInfo = new WpWasserWasserInfo();
                    Project.Model.WaermepumpeInfo.WpWerte = FbStandardProducts.GetStandardWasserWasserWaermepumpe();
                    newQuelle = new GrundwasserInfo();
                    break;
                case WaermequellenTyp.SoleWasserWaermepumpeMitErdwaermekollektor:
                    Project.Model.WaermepumpeInfo = new WpSoleWasserInfo();
                    Project.Model.WaermepumpeInfo.WpWerte = FbStandardProducts.GetStandardSoleWasserWaermepumpe();
                    newQuelle = new ErdwaermekollektorInfo();
                    break;
                default:
                    throw new ArgumentOutOfRangeException(string.Format("Quelle vom Typ {0} unbekannt", Project.Model.WaermequelleInfo.QuellenTyp));
            }
            Project.Model.WaermequelleInfo = newQuelle;
            DatabaseHelper.TranslateStandardProduct(Project.Model.WaermepumpeInfo.WpWerte);
        }

        private void SelectProduct(WaermequellenTyp quelle)
        {
            CreateNewSystem(quelle);
            SetGroundSourcePage();
        }

        /// <summary>
        /// When the chosen pump belongs to another product class, the heat pump info is replaced by
        /// a new instance of the matching class, and data held only by the old instance is lost.
        /// Classes not listed keep the existing info object. The product values are assigned in
        /// every case.
        /// </summary>
        public void SetzeWaermepumpe(FbProduct product)
        {
            var newWp = (FbWaermepumpe) product;
            var oldWp = Project.Model.WaermepumpeInfo.WpWerte;
            if (newWp.ProductClass != oldWp.ProductClass)
            {
                switch (newWp.ProductClass)
                {
                    case FbProductClass.WpSoleWasser:
                        Project.Model.WaermepumpeInfo = new WpSoleWasserInfo();
                        break;
                    case FbProductClass.WpWasserWasser:
                        Project.Model.WaermepumpeInfo = new WpWasserWasserInfo();
                        break;
                    case FbProductClass.WpLuftWasser:
                        Project.Model.WaermepumpeInfo = new WpLuftWasserInfo();
                        break;
                }
            }
            Project.Model.WaermepumpeInfo.WpWerte = newWp;
        }

        public void SetzeKollektor(FbProduct selectedProduct)
        {
            // Expects a system with a collector, since KollektorInfo is null otherwise.
            Project.Model.KollektorInfo.Werte = (FbKollektor)selectedProduct;
        }

        private void ClearPostSimulationMessages()
        {
            Project.ClearPostSimulationMessages();
            CheckModel();
        }

        public void SystemSettingsChanged()
        {
            // The user default LCID is compared with the one saved at startup or at the last
            // change.
            int newCurrentThreadCulture = GetUserDefaultLCID();
            if (newCurrentThreadCulture != _savedCurrentThreadCulture) // System setting changed 
                // see http://msdn.microsoft.com/en-us/library/windows/desktop/dd318101%28v=vs.85%29.aspx
            {
                // A changed locale replaces the thread culture and becomes the new saved value.
                Thread.CurrentThread.CurrentCulture = new CultureInfo(newCurrentThreadCulture);
                _savedCurrentThreadCulture = newCurrentThreadCulture;
            }
            else
            {
                // With the same locale, only cached culture data is cleared, so edited regional
                // settings such as separators are read again.
                Thread.CurrentThread.CurrentCulture.ClearCachedData();
            }
            // Pages are rebuilt so every view formats its values with the refreshed culture.
            RecreatePages();
        }

        /// <summary>
        /// Wrapper for an external method
        /// </summary>
        /// <returns></returns>
        [DllImport("Kernel32.dll", CallingConvention = CallingConvention.StdCall, ExactSpelling = true)]
        private static extern int GetUserDefaultLCID();

        #endregion

        /// <summary>
        /// Hands the current project to the status panel; GoToPage calls it after each page change.
        /// </summary>
        public void UpdateStatusPanel()
        {
            _statusPanelPresenter.Update(Project);
        }
    }
}
