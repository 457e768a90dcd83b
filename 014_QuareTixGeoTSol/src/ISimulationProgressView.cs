/*
 * Contract for the simulation progress dialog. InitSimulation sets the day count and whether
 * cancelling is offered, then SetProgress advances by deltas while ShowDialog holds the dialog
 * modally. The presenter is held in a settable property rather than passed through SetPresenter.
 */
using QuareTix.GeoTSol.Presentation.SimulationDialog;

namespace QuareTix.GeoTSol {
    internal interface ISimulationProgressView {
        void InitSimulation( int days, bool isTSolSimulation, bool canCancel );
        void SetProgress( int valueDelta, bool isTSolSimulation );
        System.Windows.Forms.DialogResult ShowDialog();
        void Close();

        SimulationProgressPresenter Presenter { get; set; }
    }
}
