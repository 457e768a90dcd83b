/*
 * These tests drive the program through a fixture shared by the "Program" collection. One test
 * checks the page and template after a new project. The other calls the status bar's private click
 * handler with a header-row click. Field reads private instance fields by reflection, and the
 * simulation tests import it through using static.
 */
using System.Reflection;
using System.Windows.Forms;
using QuareTix.GeoTSol;
using Xunit;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// xUnit runs tests that share a collection name one after another, never in parallel, so they
    /// can share the program state safely.
    /// </summary>
    [Collection("Program")]
    public class ProjectTests
    {
        private readonly ProgramFixture _program;

        public ProjectTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// Looks up only non-public instance fields declared on the runtime type. A misspelt name
        /// makes GetField return null, and the test then fails with a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void NewProjectShowsTheProjectDataPageOfADefaultModel()
        {
            ProjectFileTests.NewProject(_program);

            var project = _program.Project;
            Assert.NotNull(project.Model.WpAnlageInfo.TsolTemplate);
            // Page index 1 is expected to be current right after a new project.
            Assert.Equal(1, Field<int>(_program.Presenter, "_currentPage"));
        }

        [Fact]
        public void StatusBarHeaderClickBeforeAnyMessageDoesNothing()
        {
            // the handler as the Windows grid calls it for a header click (Mono's grid throws on row -1 itself)
            using (var bar = new StatusBarView())
            {
                // Column 0 and row -1 describe a click on the header row, which happened before
                // any message row existed.
                var headerClick = new DataGridViewCellMouseEventArgs(0, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                typeof(StatusBarView).GetMethod("_dataGridView_CellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(bar, new object[] { Field<DataGridView>(bar, "_dataGridView"), headerClick });
            }
        }
    }
}
