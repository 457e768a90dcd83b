using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using GeoTSolClient.Views;
using Infragistics.Win.Misc;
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

        private T Page<T>(int position) where T : AbstractPagePresenter
        {
            _program.Presenter.GoToPage(position);
            return (T)_program.Pages[position];
        }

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
            Assert.Equal(shown.Last().ID, _program.Project.Model.WpAnlageInfo.ID);
            var view = (Control)page.View;
            var picture = Field<PictureBox>(view, "pbCurrentSystem");
            Assert.Equal(picture.Image.Size, picture.Size);
            var label = Field<Label>(view, "lblSystem");
            Assert.StartsWith(_program.Project.Model.WpAnlageInfo.Name, label.Text);
            Assert.True(label.PreferredWidth <= label.Width, label.Text);
        }

        /// <summary>Picks the first system with hot water, storage and collector, as the system page does.</summary>
        private void SelectFullSystem() =>
            _program.Presenter.NewSystemSelected(DatabaseHelper.WpAnlagenRepository.AvailableSystems()
                .First(s => s.HasDomesticHotWater && s.HasSpeicher && s.HasCollector).ID, _program.Project.Model.WaermequelleInfo.QuellenTyp);

        /// <summary>Types text into a month of the monthly values grid as the user does.</summary>
        private static void EnterMonth(DataGridView grid, int month, string text)
        {
            grid.CurrentCell = grid["MonatsWert", month];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            grid.EndEdit();
        }

        [Fact]
        public void HeatingDemandTakesTheMonthlyValuesOfItsDialog()
        {
            ProjectFileTests.NewProject(_program);
            var page = Page<HeizungPagePresenter>(3);
            var heizung = _program.Project.Model.HeizungInfo.Werte;
            // the engine's main info gives the heating load and the yearly output on arrival
            Assert.True(heizung.ErzeugerabgabeJahressumme > 0);
            var view = (HeizungPageView)page.View;

            WithDialog<MonthlyValuesWindow>(Field<UltraButton>(view, "buttonNutzfläche").PerformClick, dialog =>
            {
                var grid = Field<DataGridView>(dialog, "dataGridView_MonatsWerteEingabe");
                var close = Field<UltraButton>(dialog, "CloseButton");
                EnterMonth(grid, 0, "-5");
                // a negative month shows no year sum and cannot be taken
                Assert.Equal("---", Field<Label>(dialog, "label_Jahreswert").Text);
                Assert.False(close.Enabled);
                EnterMonth(grid, 0, "3000");
                Assert.True(close.Enabled);
                close.PerformClick();
            });

            Assert.Equal(HeizungBedarfseingabe.ErzeugerabgabeMonatswerte, heizung.Bedarfseingabe);
            Assert.Equal(3000 * 3.6e6, heizung.ErzeugerabgabeMonatswerte[0], 0);
            Assert.Equal(heizung.ErzeugerabgabeMonatswerte.Sum(), heizung.ErzeugerabgabeJahressumme, 0);
            Assert.Equal(HeizungBedarfseingabe.ErzeugerabgabeMonatswerte, view.Bedarfseingabe);
        }

        [Fact]
        public void HeatingPageTakesTheYearlyDemandOfAnEightKilowattHouse()
        {
            ProjectFileTests.NewProject(_program);
            var page = Page<HeizungPagePresenter>(3);
            var heizung = _program.Project.Model.HeizungInfo.Werte;
            var view = (HeizungPageView)page.View;

            view.Bedarfseingabe = HeizungBedarfseingabe.Heizlast;
            view.Heizlast = "8";
            page.BedarfChanged();

            // over 10,000 kWh in the year, within the limits of the heating page
            Assert.InRange(heizung.ErzeugerabgabeJahressumme / 3.6e6, 10000, 12000);
            Assert.DoesNotContain(_program.Messages, m => m.PageId == 3);
            UnitConvert.ToUserValueAndUnitWithSignificantPlaces(heizung.ErzeugerabgabeJahressumme / heizung.BeheizteNutzflaeche,
                Quantity.EnergieFlaechenspezifisch, 2, out string specific, out string _, System.Globalization.CultureInfo.CurrentCulture);
            Assert.Equal(specific, Field<Label>(view, "labelSpezJahresheizwaermebedarfValue").Text);
            ProjectFileTests.NewProject(_program);
        }

        [Fact]
        public void HotWaterDemandFollowsThePersonsAndReportsAnOutOfRangeTemperatureOnce()
        {
            ProjectFileTests.NewProject(_program);
            SelectFullSystem();
            var page = Page<TrinkWarmwasserPagePresenter>(4);
            var tww = _program.Project.Model.TrinkWarmwasserInfo.Werte;
            var view = (TrinkWarmwasserPageView)page.View;
            double perPerson = tww.TagesverbrauchProPerson;

            view.T_soll = "200";
            page.DataChanged();
            // the next change checks the model again: its messages are replaced, not added
            view.AnzahlPersonen = 8;
            Assert.Equal(8 * perPerson, tww.Tagesverbrauch, 6);
            var messages = _program.Messages.Where(m => m.PageId == 4).ToList();
            Assert.NotEmpty(messages);
            Assert.Equal(messages.Count, messages.Select(m => m.Text).Distinct().Count());
            // each message shows an image (blank), none a missing-image cross
            var statusBar = Field<StatusBarView>(Field<StatusBarPresenter>(_program.Presenter, "_statusBarPresenter"), "_view");
            Assert.All(Field<DataGridView>(statusBar, "_dataGridView").Rows.Cast<DataGridViewRow>(), r => Assert.IsAssignableFrom<System.Drawing.Image>(r.Cells[0].Value));
            // the circulation runs from the start of its first to the end of its last hour
            Assert.Equal(new[] { "06:00", "22:00" }, new[] { "comboBoxZirkulationAnfang", "comboBoxZirkulationEnde" }.Select(c => Field<Control>(view, c).Text));
        }

        [Fact]
        public void StoragePageTakesATankPickedFromTheProductDatabase()
        {
            ProjectFileTests.NewProject(_program);
            SelectFullSystem();
            var page = Page<SpeicherPagePresenter>(8);
            FbProduct tank = null;

            WithDialog<DbProductSelectionView>(() => page.SelectSpeicherRequest(0), dialog => tank = PickDatabaseProduct(dialog));

            var picked = _program.Project.Model.Speicher.First().Werte;
            Assert.Equal(tank.ID, picked.ID);
            Assert.False(picked.IsStandard);
            Assert.Equal(tank.Name, Field<Label>(page.View, "lbl_pit_typ").Text);
            // the shipped tank passes its own range checks: no storage message in the status bar
            Assert.DoesNotContain(_program.Messages, m => m.PageId == 8);
        }

        [Fact]
        public void CollectorPageTakesACollectorPickedFromAnotherCompany()
        {
            ProjectFileTests.NewProject(_program);
            SelectFullSystem();
            var page = Page<KollektorPagePresenter>(9);
            FbProduct collector = null;

            WithDialog<DbProductSelectionView>(page.SelectKollektor, dialog =>
            {
                // the dialog opens on the company of the current collector; the user picks all companies
                var companies = Field<TreeView>(dialog, "treeView1");
                companies.SelectedNode = companies.Nodes["BuiltInNode"];
                collector = PickDatabaseProduct(dialog);
            });

            Assert.Equal(collector.ID, _program.Project.Model.KollektorInfo.Werte.ID);
            Assert.Equal(collector.Name, Field<Control>(page.View, "textBoxKollektorbezeichnung").Text);
        }

        /// <summary>Selects the first listed product that is not a standard one and confirms it.</summary>
        private static FbProduct PickDatabaseProduct(DbProductSelectionView dialog)
        {
            var product = Field<DataGridView>(dialog, "dataGridViewProducts").Rows.Cast<DataGridViewRow>()
                .Select(r => FbDataModule.GetProduct(new Guid(r.Cells["ID"].Value.ToString()))).First(p => !p.IsStandard);
            ((IDbProductSelectionView)dialog).SelectedProductID = product.ID;
            Field<Button>(dialog, "buttonOk").PerformClick();
            return product;
        }
    }
}
