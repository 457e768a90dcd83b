/*
 * Shows the progress of one simulation run in a fixed modal window whose abort button forwards to
 * the presenter, which drives the window through InitSimulation once and then SetProgress per
 * reported step. An animated activity indicator covers the phases where no day count is known. It
 * is sent behind the progress bar and its animation is stopped once days are counted.
 */
using System;
using System.Windows.Forms;
using QuareTix.GeoTSol.Deklarationen;
using Infragistics.Win.Misc;

namespace QuareTix.GeoTSol.Presentation.SimulationDialog
{
    internal partial class SimulationProgressDialog : Form, ISimulationProgressView
    {
        private int _tsolSimulationTime;
        private bool _progressbarIsMarquee;
        private SimulationProgressPresenter _presenter;

        public SimulationProgressPresenter Presenter { get => _presenter; set => _presenter = value; }

        public SimulationProgressDialog()
        {
            InitializeComponent();
            GuiConfigurator.ConfigureParentWithChildren(this);

            _progressbar.Step = 1;
            _activityIndicator.AnimationSpeed = System.Environment.OSVersion.Version.Major <= 5 ? 100 : 10;
        }

        /// <summary>
        /// The bar spans 0 to daysOfYear. The PV flag takes precedence over the forward flag, and
        /// both show the animated indicator. A run with neither flag starts directly at day 0 of
        /// daysOfYear.
        /// </summary>
        public void InitSimulation(int daysOfYear, bool forwardSimulation, bool simulateWithPv)
        {
            _tsolSimulationTime = daysOfYear;
            _progressbar.Minimum = 0;
            _progressbar.Maximum = _tsolSimulationTime;

            if (simulateWithPv)
            {
                SetIndicatorAsInProgress();
                _progressbarText.Text = Deklarationen.Properties.Resources.RS_PvSimulationIsRunning;
            }    
            else
            {
                if (forwardSimulation)
                {
                    SetIndicatorAsInProgress();
                    _progressbarText.Text = Deklarationen.Properties.Resources.RS_PresimulationIsRunning;
                }
                else
                {
                    SetIndicatorAsCompleted();
                    _progressbarText.Text = String.Format(Deklarationen.Properties.Resources.RS_SimulationDayProgress, 0, _tsolSimulationTime);
                }
            }
        }

        public void SetProgress(int dayOfYear, bool forwardSimulation)
        {
            // During the presimulation only the text is reset. The indicator keeps the state
            // InitSimulation gave it, and the bar does not move.
            if (forwardSimulation)
            {
                _progressbarText.Text = Deklarationen.Properties.Resources.RS_PresimulationIsRunning;
            }
            else
            {
                // The first counted day stops and hides the indicator, and each later step sets
                // the same state again.
                SetIndicatorAsCompleted();
                _progressbar.Value = dayOfYear;
                _progressbarText.Text = String.Format(Deklarationen.Properties.Resources.RS_SimulationDayProgress, dayOfYear, _tsolSimulationTime);
            }
        }

        private void SetIndicatorAsCompleted()
        {
            _activityIndicator.SendToBack();
            _activityIndicator.AnimationEnabled = false;
        }

        private void SetIndicatorAsInProgress()
        {
            _activityIndicator.BringToFront();
            _activityIndicator.AnimationEnabled = true;
        }

        private void OnAbortButtonClick(object sender, EventArgs e)
        {
            // Presenter must be assigned before the user can click, and the presenter's
            // constructor does this.
            Presenter.AbortSimulation();
        }
    }
}
