using System.IO;
using System.Linq;
using System.Windows.Forms;
using QuareTix.GeoTSol;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;

namespace GeoTSol.Tests.Program
{
    [Collection("Program")]
    public class SimulationJobsTests
    {
        private readonly ProgramFixture _program;

        public SimulationJobsTests(ProgramFixture program) => _program = program;

        private Project Project => Field<ProjectManager>(_program.Presenter, "_projectManager").Project;

        [Fact]
        public void SimulationRunsWithTheProgressDialogAndLeavesResults()
        {
            ProjectFileTests.NewProject(_program);

            Assert.Equal(SimulationStatus.Success, _program.Presenter.StartSimulation(false));
            Assert.True(Project.HasValidSimulationResults);
        }

        [Fact]
        public void ResultsPageShowsTheSimulatedYearOfAnAirHeatPump()
        {
            ProjectFileTests.NewProject(_program);
            _program.Presenter.NewSystemSelected(Project.Model.WpAnlageInfo.ID, QuareTix.GeoTSol.Models.WaermequellenTyp.LuftWasserWaermepumpe);

            _program.Presenter.GoToPage(11);

            Assert.Equal(11, Field<int>(_program.Presenter, "_currentPage"));
            var view = (ISimulationsergebnissePageView)Field<System.Collections.Generic.List<AbstractPagePresenter>>(_program.Presenter, "_pages")[11].View;
            var tabs = Field<TabControl>(view, "tabControl1");
            Assert.Contains(tabs.TabPages.Cast<TabPage>(), t => t.Text == "Details");
        }
    }
}
