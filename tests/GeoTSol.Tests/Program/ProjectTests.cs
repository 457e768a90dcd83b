using System.Reflection;
using QuareTix.GeoTSol;
using Xunit;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// The "Program" collection makes every test class that carries it share one ProgramFixture,
    /// and xUnit runs the tests of one collection one after another, never in parallel.
    /// </summary>
    [Collection("Program")]
    public class ProjectTests
    {
        private readonly ProgramFixture _program;

        public ProjectTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// Reads a private instance field by reflection, so tests can check presenter and view
        /// state that has no public member. A misspelt name makes GetField return null, and the
        /// call then throws a NullReferenceException.
        /// </summary>
        internal static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);

        [Fact]
        public void NewProjectShowsTheProjectDataPageOfADefaultModel()
        {
            ProjectFileTests.NewProject(_program);

            var project = _program.Project;
            Assert.NotNull(project.Model.WpAnlageInfo.TsolTemplate);
            Assert.Equal(1, Field<int>(_program.Presenter, "_currentPage"));
        }
    }
}
