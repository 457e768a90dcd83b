/*
 * Runs the PV and TSol simulations for a project on a BackgroundWorker while the progress view is
 * shown modally, then writes the outcome back into the project. The constructor links itself to
 * the view, clears old results, sizes the view for 365 counted days and wires the worker. TSol
 * progress callbacks are counted in IncreaseValue and mapped onto a presimulation or day display.
 * SimulateCompleted closes the view and sets Saved, Canceled and the project's result state and
 * error message.
 */
using System.ComponentModel;
using System.Windows.Forms;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.PV;
using QuareTix.GeoTSol.Simulation;

namespace QuareTix.GeoTSol.Presentation.SimulationDialog
{
    internal class SimulationProgressPresenter
    {
        private const string ERROR_DETAIL_FORMAT = "\r\n{0}";
        private const string DEBUG_XML_VIEWER = "notepad.exe";

        private readonly ISimulationProgressView _mainView;
        private readonly Project _project;
        private SimulationManager _simulation;
        private BackgroundWorker _simulationWorker;
        private int _lastSendedTime;
        private int _numberOfDaysOfPresimulation;
        private int _numberOfDaysForAdjustingTemperatures;
        /// <summary>
        /// Counts the distinct progress callbacks so far, and the first
        /// _numberOfDaysOfPresimulation of them belong to the presimulation.
        /// </summary>
        private int _maxProgress;

        public bool Saved { get; private set; }

        public bool Canceled { get; private set; }

        public SimulationProgressPresenter(ISimulationProgressView view, Project project)
        {
            _mainView    = view;
            _mainView.Presenter = this;

            _project          = project;
            _simulation       = new SimulationManager(project.Model, project.TempFolderFullPath);

            _simulation.ClearResults();

            LetSimulate();

            WindowBackgroundThreadCreate();
        }

        private void LetSimulate()
        {
            _maxProgress = 0;

            // Integer division by 24 and 60 truncates, so 20160 gives 14 days and anything under
            // 1440 gives 0. The count passed to the view is always 365, because the presimulation
            // days are added and then subtracted again.
            _numberOfDaysOfPresimulation = _project.Model.WaermepumpeInfo.ForwardSimulationTime / 24 / 60;
            _numberOfDaysForAdjustingTemperatures = 365 + _numberOfDaysOfPresimulation;

            var forwardSimulation = _project.Model.WaermepumpeInfo.Medium == WpMedienTyp.WP_WASSER;
            
            _mainView.InitSimulation(_numberOfDaysForAdjustingTemperatures - _numberOfDaysOfPresimulation, forwardSimulation, _project.Model.PhotovoltaikInfo.HasPhotovoltaics);
        }

        public void AbortSimulation()
        {
            // Only requests cancellation. IncreaseValue then returns false on its next counted
            // call, and Simulate reports Cancel when it ends.
            _simulationWorker.CancelAsync();
        }

        private void WindowBackgroundThreadCreate()
        {
            _simulationWorker = new BackgroundWorker
            {
                WorkerReportsProgress      = true,
                WorkerSupportsCancellation = true
            };
            _simulationWorker.DoWork             += Simulate;
            _simulationWorker.ProgressChanged    += UpdateSimulationDialogProgressbar;
            _simulationWorker.RunWorkerCompleted += SimulateCompleted;
        }

        private void UpdateSimulationDialogProgressbar(object sender, ProgressChangedEventArgs e)
        {
            // Ignores the event arguments and derives the display from _maxProgress. With 14
            // presimulation days, counts 1 to 14 show the presimulation text and count 15 shows
            // day 1.
            _mainView.SetProgress(_maxProgress - _numberOfDaysOfPresimulation, _maxProgress <= _numberOfDaysOfPresimulation);
        }

        public void ShowDialog()
        {
            // The worker must be started first, because the view's ShowDialog blocks until
            // SimulateCompleted closes it.
            _simulationWorker.RunWorkerAsync();
            _mainView.ShowDialog();
        }

        public bool SimulationPreconditionsValid()
        {
            var systemTemplateFilepath = TSolInterface.GetTSolTemplateFullPath(_project.Model.WpAnlageInfo.TsolTemplate);
            return _simulation.CheckTSolSimulationPreconditions(systemTemplateFilepath).IsValid;
        }

        private void Simulate(object sender, DoWorkEventArgs e)
        {
            if (_simulation.MitPV)
            {
                _simulation.PreparePvSimulation();

                // A failed PV run skips TSol entirely and leaves a null Result, which
                // SimulateCompleted reports as a PV error.
                if (_simulation.RunPvSimulation() != PvReturnState.OK)
                {
                    e.Result = null;
                    e.Cancel = _simulationWorker.CancellationPending;
                    return;
                }
            }

            _simulation.PrepareTSolSimulationInput();

            var systemTemplateFilepath = TSolInterface.GetTSolTemplateFullPath(_project.Model.WpAnlageInfo.TsolTemplate);
            TSolReturnState simulationResult = _simulation.RunTSolSimulation(IncreaseValue, systemTemplateFilepath);
            e.Result = simulationResult;
            // Cancel is taken from the pending flag only after RunTSolSimulation has returned.
            e.Cancel = _simulationWorker.CancellationPending;
        }

        private void SimulateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            _mainView.Close();

            // Result is read only after this check, because RunWorkerCompletedEventArgs.Result
            // throws when the run was cancelled.
            Canceled = e.Cancelled;
            if (Canceled)
            {
                return;
            }

            if (e.Result == null)
            {
                Saved = false;
                _project.HasValidSimulationResults = false;
                _project.Model.TSolSimulationOutput.SimulationErrorMessage = Deklarationen.Properties.Resources.RS_FehlerInPvSimulation;
                return;
            }

            var simulationResult = (TSolReturnState) e.Result;

            // Code 0 is the only success code here, and HasValidSimulationResults follows Saved at
            // every later exit.
            Saved = simulationResult.Code == 0;

            _project.HasValidSimulationResults = Saved;
            _project.Model.TSolSimulationOutput.SimulationErrorMessage = simulationResult.Message;

            // Internal error codes show a message box and skip loading results. Other non-zero
            // codes still load results below and then leave at the !Saved check.
            if (TSolErrorCodes.IsInternalError(simulationResult.Code))
            {
                SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_InternerFehler + simulationResult.Message, Deklarationen.Properties.Resources.RS_Fehler, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            XmlSimulationResults simulationHeader = _simulation.LoadSimulationResults();

            if (simulationHeader != null)
            {
                // Missing or faulty input parameters count as failure even when Code was 0. Each
                // flag that is set adds its own line to the message, and debug mode opens the XML
                // output in the viewer.
                if (simulationHeader.HasInputMissingParameters || simulationHeader.HasInputParametersWithErrors)
                {
                    Saved = false;
                    _project.HasValidSimulationResults = false;
                    string errorMessage = Deklarationen.Properties.Resources.RS_InternerFehler;
                    if (simulationHeader.HasInputMissingParameters)
                    {
                        errorMessage += string.Format(ERROR_DETAIL_FORMAT, Deklarationen.Properties.Resources.RS_InternerFehlerNichtAlleSimulationsparameterAngegeben);
                    }

                    if (simulationHeader.HasInputParametersWithErrors)
                    {
                        errorMessage += string.Format(ERROR_DETAIL_FORMAT, Deklarationen.Properties.Resources.RS_InternerFehlerSimulationsparameterPruefenFehlgeschlagen);
                    }

                    _project.Model.TSolSimulationOutput.SimulationErrorMessage = errorMessage;
                    if (DebugMode.IsActive)
                    {
                        System.Diagnostics.Process.Start(DEBUG_XML_VIEWER, _simulation.TSolXmlOutputFile);
                    }

                    return;
                }
            }
            else
            {
                Saved = false;
                _project.HasValidSimulationResults = false;
                _project.Model.TSolSimulationOutput.SimulationErrorMessage = Deklarationen.Properties.Resources.RS_FehlerBeimAuswertenDerSimulationsergebnisse;
            }

            if (!Saved)
            {
                return;
            }

            // Checked after loading, where PV results are also computed, and it clears success the
            // same way as a failed PV run.
            if (_simulation.MitPV && !_simulation.PVSimulationSuccessfull)
            {
                Saved = false;
                _project.HasValidSimulationResults = false;
                _project.Model.TSolSimulationOutput.SimulationErrorMessage = Deklarationen.Properties.Resources.RS_FehlerInPvSimulation;
                return;
            }
            Statistics.StatisticsTracker.TrackData(new Statistics.SimulationTrackingData(_project.Model));
        }

        private bool IncreaseValue(int _)
        {
            // The argument is only compared with the previous one, so a repeated value returns
            // true without being counted, and the count rather than the argument drives the
            // display. Because _lastSendedTime starts at 0, a first call with -1 is dropped.
            int percentCompleted = _ + 1;
            if (_lastSendedTime == percentCompleted)
            {
                return true;
            }
            _lastSendedTime = percentCompleted;
            _maxProgress++;
            _simulationWorker.ReportProgress(0, 0);
            // Returns false to the TSol callback once AbortSimulation has requested cancellation.
            return !_simulationWorker.CancellationPending;
        }
    }
}
