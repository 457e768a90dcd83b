/*
 * Drives the heat generator page, its product database dialogs, the tariffs dialog and the
 * photovoltaics page through their real controls, and reaches private fields by reflection through
 * Field. Each test starts from a new project on the shared fixture and arms watchers before the
 * page call that opens a modal dialog. The watchers act on the dialog from inside its modal loop
 * and collect any exceptions, and the test asserts these are empty once the call returns. Tests
 * that copy a heat pump into the product database reset the project and delete the copy in
 * finally, so later tests see the shipped products.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;
using Timer = System.Windows.Forms.Timer;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// The heat generator page with its product database dialogs, the tariffs and blocking times
    /// dialog, and the photovoltaics page.
    /// </summary>
    [Collection("Program")]
    public class HeatGeneratorTests
    {
        /// <summary>
        /// One program instance shared by every class of the "Program" collection, so each test
        /// must leave a new project behind.
        /// </summary>
        private readonly ProgramFixture _program;

        public HeatGeneratorTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// Runs act once on the modal dialog T once its own message loop runs (closing it earlier
        /// disposes it under Mono), then closes it if act left it open; errors go to errors.
        /// </summary>
        private static Timer Once<T>(Action<T> act, List<Exception> errors) where T : Form
        {
            // Declared before it is assigned so the callback can capture the timer and stop it.
            Timer timer = null;
            // The second delegate is the condition for acting, here that a message loop runs,
            // which is true only inside the dialog's modal loop.
            timer = ProjectFileTests.WhenShown<T>(dialog =>
            {
                // Stopped first, so a tick pumped while act shows a message box cannot run act a
                // second time.
                timer.Stop();
                // Errors are collected rather than thrown, since inside the modal loop they would
                // not reach the test; the test asserts on them afterwards.
                try { act(dialog); }
                catch (Exception ex) { errors.Add(ex); }
                // Closing ends the modal loop, so the page call that opened the dialog returns
                // even when act fails.
                if (dialog.Visible) dialog.Close();
            }, dialog => Application.MessageLoop);
            // The caller disposes the timer with using, which stops the watching once the dialog
            // has been handled.
            return timer;
        }

        [Fact]
        public void HeatGeneratorTakesACopiedHeatPumpWhoseLimitsItChecks()
        {
            ProjectFileTests.NewProject(_program);
            _program.Presenter.GoToPage(5);
            var page = (WaermeerzeugerPagePresenter)_program.Pages[5];
            // Remembered so the finally block can tell whether a copy was taken and needs
            // deleting.
            var original = _program.Project.Model.WaermepumpeInfo.WpWerte.ID;
            var errors = new List<Exception>();
            var messages = new List<string>();
            var testPoints = new List<string>();
            bool openAfterMistake = false;
            try
            {
                // Both watchers are armed before SelectWaermepumpe, because the product dialog
                // opens from the selection dialog's OK while the selection dialog is still modal.
                using (Once<DbProductSelectionView>(selection =>
                {
                    // copy the project's heat pump: the copy opens in the product dialog
                    Field<ToolStripButton>(selection, "toolStripButtonKopieren").PerformClick();
                    ((IButtonControl)Field<Control>(selection, "buttonOk")).PerformClick();
                }, errors))
                using (Once<DbProductView>(product =>
                {
                    // Tab 1 holds the test points and tab 2 the operating limits frame.
                    var tabs = Field<UltraTabControl>(product, "DbProduktGenericTabControl");
                    testPoints.AddRange(ProjectFileTests.AllControls(tabs.TabPages[1]).OfType<Label>().Select(l => l.Text));
                    var limits = (EinsatzgrenzenWaermepumpeFrame)tabs.TabPages[2].Controls[0];
                    // This is the button that the test clicks to confirm, and the assertions below
                    // show that the click takes the copy.
                    var ok = Field<UltraButton>(product, "CancelButton");
                    // a rated sink flow below 100 l/h is refused and the dialog stays open
                    limits.VpNennSenke = "50";
                    // Answers the expected error box with OK and records its text for the
                    // assertion on messages.
                    using (ProjectFileTests.AnswerMessage(DialogResult.OK, messages))
                        ok.PerformClick();
                    // Read right after the refused click; true shows the refusal kept the dialog
                    // open.
                    openAfterMistake = product.Visible;
                    // 900 l/h is above the 100 l/h floor, so the second click takes the copy and
                    // closes the dialog.
                    limits.VpNennSenke = "900";
                    ok.PerformClick();
                }, errors))
                    page.SelectWaermepumpe();

                Assert.Empty(errors);
                Assert.Equal(new[] { Resources.RS_DatabaseDatenZuProduktSindFehlerhaft }, messages);
                Assert.True(openAfterMistake);
                Assert.Contains("B0/W35:", testPoints);
                var wp = _program.Project.Model.WaermepumpeInfo.WpWerte;
                Assert.NotEqual(original, wp.ID);
                Assert.True(wp.UserDefined);
                // The model holds the flow in m³/s: 900 l/h is 0.9 m³ per 3600 s, which is 0.00025
                // m³/s, and multiplying by 3,600,000 gives 900 again.
                Assert.Equal(900, wp.VpSenkeNenn * 3600000, 6);
                Assert.Equal(wp.Name, Field<Label>(page.View, "lbl_WPName").Text);
            }
            finally
            {
                // Reads the current ID even after a failure; if it still equals the original, no
                // copy was taken and nothing is deleted.
                var copy = _program.Project.Model.WaermepumpeInfo.WpWerte.ID;
                // The new project comes first so the copied product is no longer the one in use
                // when it is deleted.
                ProjectFileTests.NewProject(_program);
                if (copy != original) FbDataModule.DeleteProduct(copy);
            }
        }

        [Fact]
        public void CopiedHeatPumpKeepsItsDrivePowerAndRodPowerWhenTheirFieldsAreLeftEmpty()
        {
            ProjectFileTests.NewProject(_program);
            _program.Presenter.GoToPage(5);
            var page = (WaermeerzeugerPagePresenter)_program.Pages[5];
            // The whole original values object is kept so its rod power and test point can be
            // compared with the copy's.
            var original = _program.Project.Model.WaermepumpeInfo.WpWerte;
            var errors = new List<Exception>();
            var messages = new List<string>();
            try
            {
                using (Once<DbProductSelectionView>(selection =>
                {
                    Field<ToolStripButton>(selection, "toolStripButtonKopieren").PerformClick();
                    ((IButtonControl)Field<Control>(selection, "buttonOk")).PerformClick();
                }, errors))
                using (Once<DbProductView>(product =>
                {
                    // the user empties the heating rod power and the COP of the first test point
                    var tabs = Field<UltraTabControl>(product, "DbProduktGenericTabControl");
                    var points = (PruefpunkteWaermepumpeFrame)tabs.TabPages[1].Controls[0];
                    points.HeizstabLeistung = "";
                    // Empties the COP editor of the first test point, leaving its drive power
                    // without a value to derive from.
                    Field<IList<Infragistics.Win.UltraWinEditors.UltraTextEditor>>(points, "panelsCOP")[0].Text = "";
                    using (ProjectFileTests.AnswerMessage(DialogResult.OK, messages))
                        Field<UltraButton>(product, "CancelButton").PerformClick();
                }, errors))
                    page.SelectWaermepumpe();

                Assert.Empty(errors);
                // No message at all: empty fields are not treated as faulty data.
                Assert.Empty(messages);
                var wp = _program.Project.Model.WaermepumpeInfo.WpWerte;
                Assert.NotEqual(original.ID, wp.ID);
                Assert.Equal(original.HeizstabElLeistung, wp.HeizstabElLeistung);
                // The copy keeps the drive power of the original's first test point instead of
                // computing one from the empty COP.
                Assert.Equal(original.Pruefpunkte[0].Antriebsleistung, wp.Pruefpunkte[0].Antriebsleistung, 6);
            }
            finally
            {
                var copy = _program.Project.Model.WaermepumpeInfo.WpWerte.ID;
                ProjectFileTests.NewProject(_program);
                if (copy != original.ID) FbDataModule.DeleteProduct(copy);
            }
        }

        [Fact]
        public void TariffDialogTakesAValidBlockingTimeAndRefusesATooLongOne()
        {
            ProjectFileTests.NewProject(_program);
            _program.Presenter.GoToPage(12);
            var errors = new List<Exception>();
            // Starts as true so the assertion fails if the callback never ran.
            bool okAfterMistake = true;
            var seen = new List<string>();
            using (Once<TarifeUndSperrzeitenView>(view =>
            {
                var presenter = Field<TarifeUndSperrzeitenPresenter>(view, "presenter_");
                var ok = Field<Control>(view, "EnableOkButton_");
                // a blocking time of three hours is refused
                view.MitSperrzeit1 = true;
                // Times are seconds after midnight: 10 × 3600 is 10:00 and 13 × 3600 is 13:00, a
                // three-hour block.
                view.Sperrzeit1Beginn = 10 * 3600;
                view.Sperrzeit1Ende = 13 * 3600;
                // The presenter is told of the change directly, which runs the range check and
                // updates the OK button.
                presenter.SperrzeitenChanged();
                okAfterMistake = ok.Enabled;
                // The messages are captured now because later changes replace them, as the
                // assertion on the final messages shows.
                seen.AddRange(_program.Messages.Select(m => m.Text));
                // 11:00 to 13:00 is two hours, which is accepted.
                view.Sperrzeit1Beginn = 11 * 3600;
                view.StrompreisHochtarif = "31";
                presenter.DataChanged();
                ((IButtonControl)ok).PerformClick();
            }, errors))
                ((IButtonControl)Field<Control>(_program.Pages[12].View, "GeheZu_TarifDefinition_Button")).PerformClick();

            Assert.Empty(errors);
            Assert.False(okAfterMistake);
            Assert.Contains(Resources.RS_SperrzeitenKuerzerAlsZweiStunden, seen);
            var werte = _program.Project.Model.TarifeInfo.Werte;
            Assert.True(werte.MitSperrzeit1);
            // The accepted times, 11:00 and 13:00 in seconds, reach the tariffs model.
            Assert.Equal(new[] { 11 * 3600, 13 * 3600 }, new[] { werte.Sperrzeit1Beginn, werte.Sperrzeit1Ende });
            Assert.DoesNotContain(_program.Messages, m => m.Text == Resources.RS_SperrzeitenKuerzerAlsZweiStunden);
            string text, unit;
            // Converts the stored price back to the text the GUI shows, so 31 typed in comes out
            // as 31.
            _program.Project.Model.TarifeInfo.Hochtarif.GetGuiTextAndUnit(out text, out unit);
            Assert.Equal(31, double.Parse(text));
            // Resets the tariffs so later tests start from defaults.
            ProjectFileTests.NewProject(_program);
        }

        [Fact]
        public void PhotovoltaicsPageYieldsPvEnergyFromItsModules()
        {
            ProjectFileTests.NewProject(_program);
            // photovoltaics for the heat pump, chosen on the system page, enables the page
            _program.Presenter.GoToPage(2);
            var auswahl = (AnlagenauswahlPagePresenter)_program.Pages[2];
            ((AnlagenauswahlPageView)auswahl.View).PhotovoltaikFuerWaermepumpe = true;
            // Tells the presenter of the change so the photovoltaics page becomes enabled.
            auswahl.PhotovoltaikChangedRequest();
            _program.Presenter.GoToPage(10);
            // Proves the navigation really reached page 10 and was not refused for a disabled
            // page.
            Assert.Equal(10, Field<int>(_program.Presenter, "_currentPage"));
            var page = (PhotovoltaikPagePresenter)_program.Pages[10];
            var view = (PhotovoltaikPageView)page.View;
            var pv = _program.Project.Model.PhotovoltaikInfo;

            view.Aufstellwinkel = "95";
            page.DataChanged();
            // The message text has a placeholder, so only its fixed part before the first '{' is
            // compared.
            Assert.Contains(_program.Messages, m => m.Text.StartsWith(Resources.RS_KollektorkreisAufstellwinkelKleinerAls.Split('{')[0]));

            view.Aufstellwinkel = "30";
            view.Anzahl = 20;
            view.Modultyp = StandardPvModul.HighEfficiency;
            page.DataChanged();
            Assert.Equal(StandardPvModul.HighEfficiency, pv.PvModul.ModulTyp);
            // The plant power is the module count times one module's MPP power: 20 modules here.
            Assert.Equal(20 * pv.PvModul.MPP_Leistung, pv.Anlagenleistung, 6);

            Assert.Equal(SimulationStatus.Success, _program.Presenter.StartSimulation(false));
            // a yearly yield of about 1000 kWh per kWp in Berlin (the result is in J, the power in W)
            Assert.InRange(_program.Project.Model.PvResults.EnergiePvErzeugt.YearlyValue / 3600 / pv.Anlagenleistung, 800, 1300);

            // the results page shows the yield on its Photovoltaik tab, beside its caption and unit
            _program.Presenter.GoToPage(11);
            var tabs = Field<TabControl>(_program.Pages[11].View, "tabControl1");
            tabs.SelectedTab = tabs.TabPages.Cast<TabPage>().Single(t => t.Text == "Photovoltaik");
            // Lets the selected tab lay out its controls before their positions are read.
            Application.DoEvents();
            var yield = Field<Label>(_program.Pages[11].View, "Label_PhotovoltaikGelieferteEnergie");
            // The caption, value and unit are separate visible controls on the yield label's row,
            // ordered left to right.
            var row = yield.Parent.Controls.Cast<Control>().Where(c => c.Visible && c.Top == yield.Top).OrderBy(c => c.Left);
            // The value is the yearly energy shown in kWh with no decimals in the current culture,
            // joined with the caption and unit by spaces.
            Assert.Equal("Gelieferte Energie " + UnitConvert.ToUserValueWithDecimalPlaces(_program.Project.Model.PvResults.EnergiePvErzeugt.YearlyValue,
                Unit.Kilowattstunde, 0, System.Globalization.CultureInfo.CurrentCulture) + " kWh", string.Join(" ", row.Select(c => c.Text)));
            // Leaves a new project, without photovoltaics, for the next test.
            ProjectFileTests.NewProject(_program);
        }
    }
}
