using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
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
        private readonly ProgramFixture _program;

        public SourceAndEconomicsTests(ProgramFixture program) => _program = program;

        private List<AbstractPagePresenter> Pages => Field<List<AbstractPagePresenter>>(_program.Presenter, "_pages");

        private Model Model => Field<ProjectManager>(_program.Presenter, "_projectManager").Project.Model;

        private List<StatusMessage> Messages =>
            Field<List<StatusMessage>>(Field<StatusBarPresenter>(_program.Presenter, "_statusBarPresenter"), "_statusMessages");

        /// <summary>Picks the heat source on the system selection page as the user does.</summary>
        private void SelectSource(WaermequellenTyp quelle)
        {
            _program.Presenter.GoToPage(2);
            var auswahl = (AnlagenauswahlPagePresenter)Pages[2];
            ((AnlagenauswahlPageView)auswahl.View).Quelle = quelle;
            auswahl.WaermequelleChanged();
        }

        [Fact]
        public void EachHeatSourceGetsItsPageAndTheBoreholesAreSized()
        {
            ProjectFileTests.NewProject(_program);
            var sources = new Dictionary<WaermequellenTyp, Type>
            {
                { WaermequellenTyp.Luft, typeof(VentilatorPagePresenter) },
                { WaermequellenTyp.Erdwaermekollektoren, typeof(ErdwaermekollektorPagePresenter) },
                { WaermequellenTyp.Grundwasser, typeof(GrundwasserPagePresenter) },
                { WaermequellenTyp.Erdwaermesonden, typeof(ErdwaermesondePagePresenter) },
            };
            foreach (var source in sources)
            {
                SelectSource(source.Key);
                Assert.Equal(source.Key, Model.WaermequelleInfo.QuellenTyp);
                Assert.IsType(source.Value, Pages[6]);
                _program.Presenter.GoToPage(6);
                Assert.True(Pages[6].View.Display.Parent != null, source.Key + " " + Field<int>(_program.Presenter, "_currentPage"));
            }

            var sonde = (ErdwaermesondePagePresenter)Pages[6];
            var view = (ErdwaermesondePageView)sonde.View;
            var werte = ((ErdwaermesondeInfo)Model.WaermequelleInfo).Werte;
            // a maximum depth of 0 is refused: no sizing
            int bohrungen = werte.AnzahlBohrungen;
            view.MaxBohrtiefe = "0";
            sonde.DimensionierungsRequest();
            Assert.Equal(bohrungen, werte.AnzahlBohrungen);
            Assert.Contains(Messages, m => m.Text == QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_ErdwaermesondeMaxBohrtiefeGroesserAls);

            view.SpezEntzugsleistung = "50";
            view.MaxBohrtiefe = "40";
            sonde.DimensionierungsRequest();
            double length = Model.WaermepumpeInfo.KaelteNennleistung.GetValue() / werte.SpezEntzugsleistung;
            Assert.Equal((int)Math.Ceiling(length / 40), werte.AnzahlBohrungen);
            Assert.InRange(werte.Bohrtiefe, length / werte.AnzahlBohrungen - 0.1, 40);
            Assert.Equal(werte.AnzahlBohrungen, view.AnzahlBohrungen);
        }
    }
}
