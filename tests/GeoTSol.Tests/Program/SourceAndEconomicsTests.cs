/*
 * Drives the heat-source, result-graph and economics pages of the running program through their
 * presenters and views, the way a user would click them. All tests share one ProgramFixture
 * through the xUnit "Program" collection, so they run one after another. Each starts with a new
 * project and leaves page, source and settings in a state later tests depend on. Private controls
 * and fields are read with the Field helper imported from ProjectTests. Message boxes, file
 * dialogs and modal windows are answered by ProjectFileTests helpers held in using blocks around
 * the call that opens them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTree;
using QuareTix.Common;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;

namespace GeoTSol.Tests.Program
{
    [Collection("Program")]
    public class SourceAndEconomicsTests
    {
        /// <summary>
        /// The fixture is shared by the whole collection, so every change a test makes to its
        /// project or pages carries over to the next test.
        /// </summary>
        private readonly ProgramFixture _program;

        public SourceAndEconomicsTests(ProgramFixture program) => _program = program;

        /// <summary>Picks the heat source on the system selection page as the user does.</summary>
        internal static void SelectSource(ProgramFixture program, WaermequellenTyp quelle)
        {
            program.Presenter.GoToPage(2);
            var auswahl = (AnlagenauswahlPagePresenter)program.Pages[2];
            ((AnlagenauswahlPageView)auswahl.View).Quelle = quelle;
            auswahl.WaermequelleChanged();
        }

        /// <summary>Opens a page through its button of the navigation bar, as the user does.</summary>
        private void ClickNavigationButton(string name) =>
            Field<Infragistics.Win.Misc.UltraButton>(Field<NavigationButtons>(_program.Presenter, "_navigationButtons"), name).PerformClick();

        [Fact]
        public void EachHeatSourceGetsItsPageAndTheBoreholesAreSized()
        {
            ProjectFileTests.NewProject(_program);
            // Each source is paired with the presenter type expected at page index 6 once that
            // source is chosen.
            var sources = new Dictionary<WaermequellenTyp, Type>
            {
                { WaermequellenTyp.Luft, typeof(VentilatorPagePresenter) },
                { WaermequellenTyp.Erdwaermekollektoren, typeof(ErdwaermekollektorPagePresenter) },
                { WaermequellenTyp.Grundwasser, typeof(GrundwasserPagePresenter) },
                { WaermequellenTyp.Erdwaermesonden, typeof(ErdwaermesondePagePresenter) },
            };
            foreach (var source in sources)
            {
                SelectSource(_program, source.Key);
                Assert.Equal(source.Key, _program.Project.Model.WaermequelleInfo.QuellenTyp);
                Assert.IsType(source.Value, _program.Pages[6]);
                _program.Presenter.GoToPage(6);
                // Parent being set shows that the page's display was placed in the main window.
                // The message names the source and the current page index so a failure can be
                // traced.
                Assert.True(_program.Pages[6].View.Display.Parent != null, source.Key + " " + Field<int>(_program.Presenter, "_currentPage"));
                // the default source, soil included, passes its own checks
                var checks = new List<StatusMessage>();
                _program.Project.Model.WaermequelleInfo.Check(checks);
                // Only the message texts are compared, so a failure lists what the check
                // complained about.
                Assert.Empty(checks.Select(m => m.Text));
            }
            SelectSource(_program, WaermequellenTyp.Grundwasser);
            _program.Presenter.GoToPage(6);
            // the ground-water page shows the day of the lowest temperature
            var tag = ((GrundwasserInfo)_program.Project.Model.WaermequelleInfo).Werte.TagMinTemperatur;
            // TagMinTemperatur is a day of the year, mapped onto a non-leap year: day 1 gives
            // January 1 and day 32 gives February 1. It is then formatted with the program's
            // day-month pattern.
            Assert.Equal(new DateTime(1999, 1, 1).AddDays(tag - 1).ToString(DateTimeHelper.DayMonthFormatPattern()),
                Field<Control>(_program.Pages[6].View, "udMinTemperatur").Text);
            SelectSource(_program, WaermequellenTyp.Erdwaermesonden);

            var sonde = (ErdwaermesondePagePresenter)_program.Pages[6];
            var view = (ErdwaermesondePageView)sonde.View;
            var werte = ((ErdwaermesondeInfo)_program.Project.Model.WaermequelleInfo).Werte;
            // a maximum depth of 0 is refused: no sizing
            int bohrungen = werte.AnzahlBohrungen;
            view.MaxBohrtiefe = "0";
            sonde.DimensionierungsRequest();
            Assert.Equal(bohrungen, werte.AnzahlBohrungen);
            Assert.Contains(_program.Messages, m => m.Text == QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_ErdwaermesondeMaxBohrtiefeGroesserAls);

            view.SpezEntzugsleistung = "50";
            view.MaxBohrtiefe = "40";
            sonde.DimensionierungsRequest();
            // Total borehole length is the heat pump's cooling capacity divided by the specific
            // extraction. For example, 6000 / 50 = 120, which gives Ceiling(120 / 40) = 3
            // boreholes of about 40 each.
            double length = _program.Project.Model.WaermepumpeInfo.KaelteNennleistung.GetValue() / werte.SpezEntzugsleistung;
            Assert.Equal((int)Math.Ceiling(length / 40), werte.AnzahlBohrungen);
            // The lower bound allows 0.1 for rounding of the per-borehole depth. The upper bound
            // is the maximum depth entered in the view.
            Assert.InRange(werte.Bohrtiefe, length / werte.AnzahlBohrungen - 0.1, 40);
            // The view has to show the new count, not only the model.
            Assert.Equal(werte.AnzahlBohrungen, view.AnzahlBohrungen);
        }

        [Fact]
        public void ResultGraphsShowTheSimulationInAUserProfileAndExportIt()
        {
            ProjectFileTests.NewProject(_program);
            // The page is opened through its navigation button rather than GoToPage, so the
            // button's wiring is tested too.
            ClickNavigationButton("BTN_GraphViewer");
            var graphs = (GraphViewerPagePresenter)_program.Pages[13];
            var view = (GraphViewerPageView)graphs.View;
            var picture = Field<PictureBox>(view, "_pictureBox");
            Assert.Equal(13, Field<int>(_program.Presenter, "_currentPage"));
            // The rendered chart image must match the picture box exactly, showing that it was
            // drawn for the current layout.
            Assert.Equal(picture.Size, picture.Image.Size);

            // the user's copy of the shown profile: a blank name is refused, one more series, a month by days
            graphs.ProfilCopyRequest();
            // After the copy request, the presenter's current profile is the user-defined copy.
            var profil = Field<Profil>(graphs, "_currentProfil");
            Assert.True(profil.UserDefined);
            // A blank new name returns the old name unchanged.
            Assert.Equal(profil.Name, graphs.ProfilUpdateNameRequest(" "));
            // Takes the first result in the tree's second level that the profile does not yet
            // show, so selecting it adds exactly one series.
            var result = Field<UltraTree>(view, "_treeViewDatenreihen").Nodes.Cast<UltraTreeNode>()
                .SelectMany(g => g.Nodes.Cast<UltraTreeNode>()).Select(n => (Result)n.Tag)
                .First(r => profil.Datenreihen.All(d => d.Path != r.Path));
            graphs.DatenreiheSelectedRequest(result, true);
            graphs.SetAnzeigebereichRequest(Intervall.Monat);
            // 40 * 86400 is 40 days counted in seconds. Together with the month range it puts the
            // view inside a later month.
            graphs.StartTimeChangedRequest(40 * 86400);
            // Choosing a month range sets the resolution to days.
            Assert.Equal(new[] { Intervall.Monat, Intervall.Tag }, new[] { profil.Anzeigebereich, profil.Aufloesung });
            Assert.Equal(2, profil.Datenreihen.Count);
            // The point is half the width and a third of the height, so it falls inside the
            // plotted area where a tooltip with values is expected.
            var middle = new Point(picture.Width / 2, picture.Height / 3);
            Assert.Contains("kWh", graphs.GetTooltipTextRequest(middle));
            // The day-sampling label carries its Intervall in Tag, so the resolution is set to
            // whatever value the view attaches to it.
            graphs.SetAufloesungRequest((Intervall)Field<Label>(view, "_labelSamplingDay").Tag);
            Assert.NotEmpty(graphs.GetTooltipTextRequest(middle));

            // export through the page's buttons, which lie inside the page: an unknown picture type
            // is refused with a message, a PNG has the diagram's size
            var export = Field<Button>(view, "_buttonExportChart");
            var copy = Field<Button>(view, "_buttonCopyChart");
            foreach (var button in new[] { export, copy })
                Assert.True(view.ClientRectangle.Contains(view.RectangleToClient(button.RectangleToScreen(button.ClientRectangle))), button.Name);
            var messages = new List<string>();
            // A unique temp name keeps parallel runs and earlier leftovers apart; the extension is
            // added per attempt.
            var file = Path.Combine(Path.GetTempPath(), "diagramm-" + Guid.NewGuid().ToString("N"));
            using (ProjectFileTests.AnswerMessage(DialogResult.OK, messages))
            using (ProjectFileTests.AnswerFileDialog(file + ".gif"))
                export.PerformClick();
            // The GIF export must produce exactly one message, the unsupported-format text.
            Assert.Equal(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_BildformatWirdNichtUnterstuetzt, messages.Single());
            using (ProjectFileTests.AnswerFileDialog(file + ".png"))
                export.PerformClick();
            // The bitmap is disposed before the file is deleted, because an open Bitmap holds the
            // file.
            using (var png = new Bitmap(file + ".png"))
                Assert.Equal(picture.Size, png.Size);
            File.Delete(file + ".png");
            copy.PerformClick();
            // The clipboard is global to the session, so this only checks that some image is there
            // after the copy.
            Assert.True(Clipboard.ContainsImage());

            // the copy is deleted again after the question; another profile shows
            using (ProjectFileTests.AnswerMessage(DialogResult.Yes, messages))
                graphs.ProfilDeleteRequest();
            Assert.NotSame(profil, Field<Profil>(graphs, "_currentProfil"));
            // The user profiles are reloaded from disk, so the deletion must also have been saved,
            // not only dropped in memory.
            Assert.DoesNotContain(ProfilListe.LoadUserDefinedProfiles(Preferences.UserGraphProfilesPath, _program.Project.Model.Results), p => p.Name == profil.Name);
        }

        [Fact]
        public void EconomicsPageComparesTheSystemsWithTheInvestmentsEntered()
        {
            ProjectFileTests.NewProject(_program);
            ClickNavigationButton("BTN_Wirtschaftlichkeit");
            var economics = (WirtschaftlichkeitPagePresenter)_program.Pages[12];
            var view = (WirtschaftlichkeitPageView)economics.View;
            Assert.Equal(12, Field<int>(_program.Presenter, "_currentPage"));
            // The expected value is computed independently from the same model and formatted with
            // N2 in the current culture, as the label is.
            Assert.Equal(new WirtschaftlichkeitErgebnisse(_program.Project.Model).Kapitalwert().ToString("N2"), Field<Label>(view, "KapitalwertLabel").Text);
            string annuitaet = Field<Label>(view, "AnnuitaetInvestitionWPSystem_Label").Text;

            // an interest rate of 150 % is refused: its field shows an orange-red frame on the screen
            // (its message comes with the next simulation)
            view.Zinsfuss = "150";
            // NeuBerechnen reads the view's values and validates them.
            economics.NeuBerechnen();
            // Pending paint messages are handled so the frame is on screen before the pixel is
            // captured.
            Application.DoEvents();
            var zinsfuss = Field<Infragistics.Win.UltraWinEditors.UltraTextEditor>(view, "Zinsfuss_TextBox");
            using (var screen = new Bitmap(1, 1))
            {
                using (var g = Graphics.FromImage(screen))
                    g.CopyFromScreen(zinsfuss.PointToScreen(new Point(1, zinsfuss.ClientSize.Height / 2)), Point.Empty, screen.Size);
                Assert.Equal(Color.OrangeRed.ToArgb(), screen.GetPixel(0, 0).ToArgb());
            }
            // A valid rate is restored so the rest of this test and later tests compute normally.
            view.Zinsfuss = "3";
            economics.NeuBerechnen();

            // the investments dialog: a negative investment keeps it open with its message, then twice the default is taken
            var finanzierung = _program.Project.Model.WirtschaftlichkeitInfo.FinanzierungWPSystem;
            double investition = finanzierung.Werte.GesamtInvestitionen;
            var dialogMessages = new List<StatusMessage>();
            bool okAfterMistake = true;
            using (ProjectFileTests.WhenShown<QuareTix.GeoTSol.Views.InvestitionenView>(dialog =>
            {
                var presenter = Field<QuareTix.GeoTSol.Oberflaeche.WirtschaftlichkeitspruefungEingabeSeitePresenter>(dialog, "presenter");
                var ok = Field<Infragistics.Win.Misc.UltraButton>(dialog, "okButton");
                dialog.WP_GesamtInvestitionen = "-1";
                presenter.ValuesChanged();
                // This copies the status-bar messages as they are right after the invalid value,
                // before the valid value replaces them.
                dialogMessages.AddRange(Field<List<StatusMessage>>(Field<StatusBarPresenter>(presenter, "statusBarPresenter"), "_statusMessages"));
                okAfterMistake = ok.Enabled;
                dialog.WP_GesamtInvestitionen = (2 * investition).ToString();
                presenter.ValuesChanged();
                // Closing when OK stays disabled lets the modal dialog return, so the test fails
                // on its asserts instead of hanging.
                if (ok.Enabled) ok.PerformClick(); else dialog.Close();
            }))
                economics.StartInvestmentDialogRequest();

            Assert.False(okAfterMistake);
            // Only the resource text before its first '{' placeholder is compared, because the
            // shown message has the limit filled in.
            Assert.Contains(dialogMessages, m => m.Text.StartsWith(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_WirtschaftlichkeitInvestitionenGroesserGleich.Split('{')[0]));
            Assert.Equal(2 * investition, finanzierung.Werte.GesamtInvestitionen);
            // Doubling the investment must change the shown annuity and keep the net present value
            // label in step with the model.
            Assert.NotEqual(annuitaet, Field<Label>(view, "AnnuitaetInvestitionWPSystem_Label").Text);
            Assert.Equal(new WirtschaftlichkeitErgebnisse(_program.Project.Model).Kapitalwert().ToString("N2"), Field<Label>(view, "KapitalwertLabel").Text);
        }
    }
}
