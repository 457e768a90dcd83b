using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// The plant pages of the heat-pump program: system selection, heating, hot water, heat
    /// generator, storage and collector, each with the dialog its buttons open.
    /// </summary>
    [Collection("Program")]
    public class PlantPagesTests
    {
        private readonly ProgramFixture _program;

        public PlantPagesTests(ProgramFixture program) => _program = program;

        private Model Model => Field<ProjectManager>(_program.Presenter, "_projectManager").Project.Model;

        private T Page<T>(int position) where T : AbstractPagePresenter
        {
            _program.Presenter.GoToPage(position);
            return (T)Field<List<AbstractPagePresenter>>(_program.Presenter, "_pages")[position];
        }

        private List<StatusMessage> Messages =>
            Field<List<StatusMessage>>(Field<StatusBarPresenter>(_program.Presenter, "_statusBarPresenter"), "_statusMessages");

        /// <summary>
        /// Calls open, which shows a modal dialog of type T; act runs on that dialog from its own
        /// message loop, and the dialog is closed afterwards if act left it open.
        /// </summary>
        private static void WithDialog<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            bool ran = false;
            EventHandler idle = null;
            idle = (s, e) =>
            {
                // Mono raises Idle already while it shows the dialog; the tests run no main loop,
                // so a message loop runs only once the dialog's own modal loop has started
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                if (dialog == null || !Application.MessageLoop)
                {
                    return;
                }
                Application.Idle -= idle;
                ran = true;
                try
                {
                    act(dialog);
                }
                catch (Exception ex)
                {
                    error = ex;
                }
                if (!dialog.IsDisposed && dialog.Visible)
                {
                    dialog.Close();
                }
            };
            Application.Idle += idle;
            try
            {
                open();
            }
            finally
            {
                Application.Idle -= idle;
            }
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            Assert.True(ran, typeof(T).Name + " was not shown");
        }

        [Fact]
        public void SystemSelectionFiltersSystemsAndTakesThePickedOneWithItsPicture()
        {
            ProjectFileTests.NewProject(_program);
            var page = Page<AnlagenauswahlPagePresenter>(2);
            var shown = new List<WpAnlageInfo>();
            Preferences.Options.ShowSystemsAsList = true;
            try
            {
                WithDialog<SystemSelectionView>(page.SelectSystemRequest, dialog =>
                {
                    // only systems with a solar circuit
                    Field<CheckBox>(dialog, "cbSolaranlage").Checked = true;
                    var grid = Field<DataGridView>(dialog, "systemsDataGrid");
                    shown.AddRange(grid.Rows.Cast<DataGridViewRow>().Select(r => (WpAnlageInfo)r.Tag));
                    grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
                    ((Button)Field<Control>(dialog, "btOK")).PerformClick();
                });
            }
            finally
            {
                Preferences.Options.SystemSelectionFilter = new SystemSelectionFilter();
                Preferences.Options.ShowSystemsAsList = false;
            }

            Assert.NotEmpty(shown);
            Assert.True(shown.Count < DatabaseHelper.WpAnlagenRepository.AvailableSystems().Count);
            Assert.All(shown, s => Assert.True(s.HasCollector));
            Assert.Equal(shown.Last().ID, Model.WpAnlageInfo.ID);
            var view = (Control)page.View;
            Assert.NotNull(Field<PictureBox>(view, "pbCurrentSystem").Image);
            Assert.StartsWith(Model.WpAnlageInfo.Name, Field<Label>(view, "lblSystem").Text);
        }
    }
}
