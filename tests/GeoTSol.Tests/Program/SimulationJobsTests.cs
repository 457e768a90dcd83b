/*
 * These tests run whole program workflows against the shared fixture. Each test first creates a
 * new project with ProjectFileTests.NewProject, then moves the presenter to a page by index and
 * reads private controls through Field. They cover a simulation run and its progress dialog, the
 * results page in two ways, the graph tooltip, the operating mode page and the export to the PV
 * program. Because the fixture is shared, the test that changes the language restores it in a
 * finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinEditors;
using QuareTix.Common;
using QuareTix.Common.UnitConversion;
using QuareTix.Drawing.DiagramBuilder;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Presentation.SimulationDialog;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;

namespace GeoTSol.Tests.Program
{
    [Collection("Program")]
    public class SimulationJobsTests
    {
        private readonly ProgramFixture _program;

        public SimulationJobsTests(ProgramFixture program) => _program = program;

        [Fact]
        public void SimulationRunsWithTheProgressDialogAndLeavesResults()
        {
            ProjectFileTests.NewProject(_program);

            // Passing false to StartSimulation returns the run's status, which must be Success
            // before the results are checked.
            Assert.Equal(SimulationStatus.Success, _program.Presenter.StartSimulation(false));
            Assert.True(_program.Project.HasValidSimulationResults);
            // a brine/water heat pump on boreholes reaches a seasonal performance factor of about 3.5 to 5
            Assert.InRange(_program.Project.Model.TSolSimulationOutput.JAZWaermepumpe.YearlyValue, 3.5, 5.0);
        }

        [Fact]
        public void ProgressDialogCountsThePresimulationAndReachesTheLastDayOfTheYear()
        {
            ProjectFileTests.NewProject(_program);
            // the dialog and presenter as StartSimulation makes them
            using (var progress = new SimulationProgressDialog())
            {
                var run = new SimulationProgressPresenter(progress, _program.Project);
                run.ShowDialog();

                Assert.True(run.Saved);
                // The label must read day 365 of 365, which shows the run reached the last day of
                // the year.
                Assert.Equal(string.Format(Resources.RS_SimulationDayProgress, 365, 365), Field<Label>(progress, "_progressbarText").Text);
            }
        }

        [Fact]
        public void ResultsPageShowsTheSimulatedYearOfAnAirHeatPump()
        {
            ProjectFileTests.NewProject(_program);
            // Switching the system with this ID to an air/water heat pump changes the source type
            // before the results page is opened.
            _program.Presenter.NewSystemSelected(_program.Project.Model.WpAnlageInfo.ID, WaermequellenTyp.LuftWasserWaermepumpe);

            // Page 11 is the results page; its view is cast to ISimulationsergebnissePageView
            // below.
            _program.Presenter.GoToPage(11);

            Assert.Equal(11, Field<int>(_program.Presenter, "_currentPage"));
            var view = (ISimulationsergebnissePageView)_program.Pages[11].View;
            var tabs = Field<TabControl>(view, "tabControl1");
            Assert.Contains(tabs.TabPages.Cast<TabPage>(), t => t.Text == "Details");

            // the first tab shows the heat delivered by the heat pump in the year, in kWh
            tabs.SelectedIndex = 0;
            // Processes pending window messages so the tab switch takes effect before the label's
            // visibility is read.
            Application.DoEvents();
            var delivered = Field<Label>(view, "Label_EnergieGeliefertVonWP");
            Assert.True(delivered.Visible && tabs.SelectedTab.Contains(delivered));
            // The expected text uses the same conversion the label uses: kWh, 0 decimal places and
            // the current culture.
            Assert.Equal(UnitConvert.ToUserValueWithDecimalPlaces(_program.Project.Model.TSolSimulationOutput.EnergieGeliefertVonWP.YearlyValue,
                Unit.Kilowattstunde, 0, System.Globalization.CultureInfo.CurrentCulture), delivered.Text);
        }

        [Fact]
        public void ResultsPageShowsTheHeatLawFulfilmentInTheGermanLocalization()
        {
            // The current language code is saved so the finally block can restore it for the later
            // tests on the shared fixture.
            var language = Preferences.Localization.TwoLetterCode;
            _program.Presenter.ChangeLanguageRequest("de-DE");
            try
            {
                ProjectFileTests.NewProject(_program);
                _program.Presenter.GoToPage(11);

                var view = (ISimulationsergebnissePageView)_program.Pages[11].View;
                Assert.Contains(Field<TabPage>(view, "tabPageWaermegesetze"), Field<TabControl>(view, "tabControl1").TabPages.Cast<TabPage>());
                // The expected fulfilment degree is computed independently. Calculate must run
                // before JAZ_gesamt is read and passed on to BerechnungenGEG.
                var vdi = new VDI4650Berechnungen(new VDI4650Eingaben(_program.Project.Model));
                vdi.Calculate();
                var gesetz = new BerechnungenGEG(_program.Project.Model, vdi.JAZ_gesamt);
                Assert.Equal(UnitConvert.ToUserValueAndUnitWithDecimalPlaces(gesetz.ErfuellungsgradWP, Unit.Prozent, 0), Field<Label>(view, "Label_Energieerfuellungsgrad_WP").Text);
            }
            finally
            {
                _program.Presenter.ChangeLanguageRequest(language);
            }
        }

        [Fact]
        public void ResultGraphTooltipShowsTheMonthOrTheTimeOfDayOfItsResolution()
        {
            ProjectFileTests.NewProject(_program);
            // Single throws unless the project has exactly one graph page.
            var graphs = _program.Pages.OfType<GraphViewerPagePresenter>().Single();
            _program.Presenter.GoToPage(_program.Pages.IndexOf(graphs));
            var picture = Field<PictureBox>(graphs.View, "_pictureBox");
            // The probe point is at mid-width and one third of the height, inside the plotted
            // area.
            var middle = new Point(picture.Width / 2, picture.Height / 3);
            // Adds the diagram's time in seconds at the probe's x position to a fixed start of
            // year. This gives the date and time the tooltip should name.
            DateTime At() => new DateTime(2001, 1, 1).AddSeconds(Field<DiagramBuilder>(graphs, "_db").GetTime(middle.X));
            // Takes the first tooltip line without trailing whitespace, which holds the time
            // label.
            string Time() => graphs.GetTooltipTextRequest(middle).Split('\n')[0].TrimEnd();

            // a year by months names the month
            graphs.SetAnzeigebereichRequest(Intervall.Jahr);
            graphs.SetAufloesungRequest(Intervall.Monat);
            Assert.Equal(At().ToString("MMMM"), Time());
            // a day by quarter hours and by hours names the day and the time of day
            graphs.SetAnzeigebereichRequest(Intervall.Tag);
            // 40 * 86400 s moves the one-day view to the start of the day that begins 40 days
            // after the start of the year.
            graphs.StartTimeChangedRequest(40 * 86400);
            foreach (var aufloesung in new[] { Intervall.StundenViertel, Intervall.Stunde })
            {
                graphs.SetAufloesungRequest(aufloesung);
                // "M" is the culture's month/day pattern and "HH:mm" the 24-hour time, so at both
                // resolutions the tooltip reads like "10 February 00:00".
                Assert.Equal(At().ToString("M") + " " + At().ToString("HH:mm"), Time());
            }
        }

        [Fact]
        public void OperatingModePageTakesTheHeaterAndTheSwitchOffTemperatureOfThePartlyParallelMode()
        {
            ProjectFileTests.NewProject(_program);
            // Page 7 is the operating mode page, whose presenter is a BetriebsweisePagePresenter.
            _program.Presenter.GoToPage(7);
            var presenter = (BetriebsweisePagePresenter)_program.Pages[7];
            var view = (BetriebsweisePageView)presenter.View;
            var anlage = _program.Project.Model.WpAnlageInfo;
            Assert.True(Field<RadioButton>(view, "rbFunktionsbeschreibung").Checked);

            // heat pump off below a temperature, the heater takes over; its power is still 0
            Field<RadioButton>(view, "rbBivalentstufe_ohne_Waermequelle_ausschalten").PerformClick();
            Assert.Equal(WpBetriebsweise.MonoenergetischTeilparallel, anlage.Werte.Betriebsweise);
            // This is the message saying the heater's power must be greater than 0. It should
            // appear once the partly parallel mode is chosen with a power of 0.
            var tooLow = string.Format(Resources.RS_ModelMonoenergBetriebsweiseHeizstabLeistungGroesserAls, 0);
            Assert.Contains(_program.Messages, m => m.Text == tooLow);

            var leistung = Field<UltraTextEditor>(view, "txtLeistungZusatzheizer");
            var wpAus = Field<UltraTextEditor>(view, "txtTempZusatzheizungEin");
            Assert.True(leistung.Enabled && wpAus.Enabled);
            leistung.Text = "6";
            wpAus.Text = "-8";
            // DataChanged moves the edited texts into the model; without it the assertions below
            // would see the old values.
            presenter.DataChanged();

            // 6 kW typed into the field is stored as 6000 W.
            Assert.Equal(6000, _program.Project.Model.WaermepumpeInfo.LeistungZusatzheizer.GetValue(), 6);
            // -8 °C typed into the field is stored in kelvin: -8 + 273.15 = 265.15.
            Assert.Equal(265.15, anlage.Werte.TempWpAusUnterMitHeizstab, 6);
            Assert.DoesNotContain(_program.Messages, m => m.Text == tooLow);
        }

        [Fact]
        public void ExportForThePvProgramWritesTheHourlyHeatPumpElectricityOfTheYear()
        {
            ProjectFileTests.NewProject(_program);
            // A new GUID in "N" form makes the temporary file name unique for each run.
            var file = Path.Combine(Path.GetTempPath(), "pvsol-" + System.Guid.NewGuid().ToString("N") + ".csv");
            // Starts true, so the assertion fails if the view callback never ran.
            bool exportEnabledWithoutSeries = true;

            using (ProjectFileTests.WhenShown<ExportPVSolView>(view =>
            {
                // no series chosen: nothing to export
                foreach (var box in ProjectFileTests.AllControls(view).OfType<UltraCheckEditor>())
                    box.Checked = false;
                var export = Field<Infragistics.Win.Misc.UltraButton>(view, "btnExport");
                // The button state is recorded while every series box is unchecked; the check box
                // for the heat pump is then ticked so the click can export.
                exportEnabledWithoutSeries = export.Enabled;
                Field<UltraCheckEditor>(view, "chkWaermepumpe").Checked = true;
                export.PerformClick();
            }))
            using (ProjectFileTests.AnswerFileDialog(file))
                _program.Presenter.ExportToPVsolRequest();

            Assert.False(exportEnabledWithoutSeries);
            // one value per hour in Wh, adding up to the heat pump's electricity of the year (J)
            var hours = File.ReadAllLines(file).Select(l => double.Parse(l, System.Globalization.CultureInfo.InvariantCulture)).ToList();
            File.Delete(file);
            // 365 days times 24 hours gives 8760 lines, one for each hour of the year.
            Assert.Equal(8760, hours.Count);
            // The yearly value in joules divided by 3600 gives Wh; for example, 3.6e9 J must add
            // up to 1e6 Wh, within 1 Wh.
            Assert.Equal(_program.Project.Model.TSolSimulationOutput.EnergieWpElek.YearlyValue / 3600, hours.Sum(), 1.0);
        }
    }
}
