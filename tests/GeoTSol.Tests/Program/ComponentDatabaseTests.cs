/*
 * Drives the program's component database windows through reflection and dialog hooks. A private
 * menu handler of the main form is invoked, and the product selection window it opens is worked in
 * its modal loop. Each product or company dialog that window opens is answered from a queue of
 * scripted edits, while message boxes are answered Yes and their texts recorded. Tests then check
 * the recorded messages and what the data module stores. Products and companies added during a
 * test are removed in finally blocks by diffing user-defined heat-pump IDs and by a unique company
 * name prefix.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// The component databases of the Datenbanken menu: the heat-pump list with favourites, copy,
    /// edit and delete of user products, companies, and the product exchange file. What a test
    /// adds to the shared product database it deletes again.
    /// </summary>
    [Collection("Program")]
    public class ComponentDatabaseTests
    {
        private readonly ProgramFixture _program;
        /// <summary>
        /// Message texts in the order they appeared; xUnit creates a new class instance per test,
        /// so each test starts with an empty list.
        /// </summary>
        private readonly List<string> _messages = new List<string>();

        public ComponentDatabaseTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// Invokes a non-public handler by name with a null sender and empty arguments, as a menu
        /// click would. A wrong name makes GetMethod return null, and the Invoke then throws.
        /// </summary>
        private void Menu(string handler) =>
            _program.Form.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(_program.Form, new object[] { null, EventArgs.Empty });

        /// <summary>
        /// Opens a database from the menu and runs act in its modal loop; each product or company
        /// dialog that act opens is answered by the next of edits, message boxes with Yes.
        /// </summary>
        private void InDatabase(string menu, Action<DbProductSelectionView> act, params Action<Form>[] edits)
        {
            // Keeps only the first exception thrown while answering a dialog. It is rethrown with
            // its original stack after the menu call has returned and the modal loops have closed.
            Exception error = null;
            var pending = new Queue<Action<Form>>(edits);
            var handled = new HashSet<Form>();
            // Wraps an answer so each form is handled once: HashSet.Add returns false when the
            // shown hook fires again for the same form.
            Action<Form> once(Action<Form> answer) => f =>
            {
                if (!handled.Add(f)) return;
                try { answer(f); }
                catch (Exception ex) { error = error ?? ex; }
                // Closing a form the answer left open ends its modal loop; otherwise the menu call
                // would not return.
                if (f.Visible) f.Close();
            };
            // Product and company dialogs draw from the same queue, so edits must be listed in the
            // order the dialogs open. Dequeue on an empty queue throws, and the exception is
            // captured as error.
            using (ProjectFileTests.AnswerMessage(DialogResult.Yes, _messages))
            using (ProjectFileTests.WhenShown<DbProductView>(once(f => pending.Dequeue()(f))))
            using (ProjectFileTests.WhenShown<DbCompanyView>(once(f => pending.Dequeue()(f))))
            using (ProjectFileTests.WhenShown<DbProductSelectionView>(once(f => act((DbProductSelectionView)f))))
                Menu(menu);
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
            // Every scripted edit must have been used; a leftover means a dialog the test expected
            // never opened.
            Assert.Empty(pending);
        }

        /// <summary>Types a product name on the common page of the product dialog and presses OK.</summary>
        private static Action<Form> NameProduct(params string[] names) => view =>
        {
            // Single throws unless the dialog holds exactly one common product frame.
            var frame = ProjectFileTests.AllControls(view).OfType<CommonProductFrame>().Single();
            foreach (var name in names)
            {
                // Names are tried in turn: a rejected name, such as a blank one, leaves the dialog
                // open with a message, and the next name is entered.
                frame.Name = name;
                Field<UltraButton>(view, "CancelButton").PerformClick();
            }
        };

        /// <summary>Types each name into the company dialog and presses OK.</summary>
        private static Action<Form> NameCompany(params string[] names) => view =>
        {
            foreach (var name in names)
            {
                // A refused company name, whether empty or already taken, leaves the dialog open
                // for the next name, as the expected messages in the heat-pump test show.
                Field<UltraTextEditor>(view, "_ugCompanyName").Text = name;
                Field<UltraButton>(view, "_buttonOk").PerformClick();
            }
        };

        private static DataGridView Grid(DbProductSelectionView view) => Field<DataGridView>(view, "dataGridViewProducts");

        /// <summary>
        /// Reads one column of every grid row as text; an empty cell yields null rather than
        /// throwing.
        /// </summary>
        private static IEnumerable<string> Shown(DbProductSelectionView view, string column) =>
            Grid(view).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value?.ToString());

        private static void Click(DbProductSelectionView view, string toolButton) =>
            Field<ToolStripItem>(view, toolButton).PerformClick();

        private static void MarkFavourite(DbProductSelectionView view, Guid id)
        {
            // Single throws when the product is not listed in the grid.
            var row = Grid(view).Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["ID"].Value == id.ToString());
            // Calls the private click handler with column index 2 and a single left click at (5,
            // 5) within the cell.
            view.GetType().GetMethod("HandleDataGridMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[]
                { null, new DataGridViewCellMouseEventArgs(2, row.Index, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)) });
        }

        private static FbProduct Copy(DbProductSelectionView view)
        {
            // The single ID that appears after the copy tool is the copy; the product dialog it
            // opens is answered from InDatabase's queue before PerformClick returns.
            var before = Shown(view, "ID").ToList();
            Click(view, "toolStripButtonKopieren");
            return FbDataModule.GetProduct(new Guid(Shown(view, "ID").Except(before).Single()));
        }

        private static List<Guid> HeatPumpIds() =>
            FbDataModule.GetProducts(FbProductGroup.HeatPump, null).Where(p => p.UserDefined).Select(p => p.ID).ToList();

        /// <summary>Opens a database of the menu and collects its rows of all makers and product types.</summary>
        private List<System.Data.DataRow> Listed(string menu)
        {
            var rows = new List<System.Data.DataRow>();
            InDatabase(menu, view =>
            {
                var tree = Field<TreeView>(view, "treeView1");
                // The first tree node is selected before each type is walked, so rows of all
                // makers are collected.
                tree.SelectedNode = tree.Nodes[0];
                var types = Field<ComboBox>(view, "comboBoxProduktart");
                foreach (var type in types.Items.Cast<object>().ToList())
                {
                    // the type a user picks (the combo reports only a user's pick)
                    types.SelectedItem = type;
                    view.GetType().GetMethod("HandleProductTypeChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { types, EventArgs.Empty });
                    // Rows come from the bound DataRowView, so values are the table's own rather
                    // than the grid's formatted cell text.
                    rows.AddRange(Grid(view).Rows.Cast<DataGridViewRow>().Select(r => ((System.Data.DataRowView)r.DataBoundItem).Row));
                }
            });
            return rows;
        }

        /// <summary>
        /// Cell values are text that may use a decimal comma, e.g. "0,85" becomes 0.85; a
        /// non-string value fails the cast.
        /// </summary>
        private static double Number(object cell) => double.Parse(((string)cell).Replace(',', '.'), System.Globalization.CultureInfo.InvariantCulture);

        [Fact]
        public void CollectorBoilerAndStorageDatabasesListTheirProductsWithTheirValues()
        {
            // A new project comes first, so the heat-pump window opens on that project's heat
            // pump.
            ProjectFileTests.NewProject(_program);

            var boiler = Listed("KesselMenuItem_Click").Single(r => (string)r["Name"] == "Calora GB 20");
            Assert.Equal("Thermo Süd AG", boiler["Hersteller"]);
            Assert.Equal(20, Number(boiler["Nennleistung"]));
            var collectors = Listed("KollektorenMenuItem_Click");
            // For a product with the mark, HatSolarKeymark holds an image rather than text.
            Assert.IsType<System.Drawing.Bitmap>(collectors.Single(r => (string)r["Name"] == "Standard-Flachkollektor")["HatSolarKeymark"]);
            Assert.Contains(collectors, r => (string)r["Name"] == "Sola CPC 20");
            var tank = Listed("SpeicherMenuItem_Click").Single(r => (string)r["Name"] == "Aqua TM 300");
            Assert.Equal(300, Number(tank["Speichervolumen"]));
            Assert.InRange(Number(tank["Standardverlust"]), 0.1, 10);
        }

        [Fact]
        public void HeatPumpDatabaseCopiesEditsMarksAndDeletesUserProductsAndCompanies()
        {
            ProjectFileTests.NewProject(_program);
            var standard = _program.Project.Model.WaermepumpeInfo.WpWerte.ID;
            // Most outcomes are stored in locals and asserted after the finally block, once the
            // cleanup has run.
            FbProduct copy = null, edited = null;
            bool shownAsFavourite = false, deleted = false;
            // The random suffix makes the prefix unique, so cleanup by prefix removes only this
            // test's companies, including the renamed one.
            var companyName = "Prüfwerk " + Guid.NewGuid().ToString("N").Substring(0, 6);
            FbCompany company = null;
            string renamed = null, copyShownAs = null;
            var before = HeatPumpIds();
            try
            {
                InDatabase("WaermepumpenMenuItem_Click", view =>
                {
                    // opened on the project's heat pump, listed with its values
                    Assert.Equal(standard, view.SelectedProductID);
                    var row = Grid(view).SelectedRows[0];
                    Assert.Equal("Standard", row.Cells["Hersteller"].Value);
                    Assert.Equal("B0/W35", row.Cells["NennleistungspunktName"].Value);

                    // a search in the product names, and its reset
                    var count = Grid(view).Rows.Count;
                    // This search text matches only the standard heat pump. The search button
                    // filters the list; the second button restores the full count.
                    Field<UltraTextEditor>(view, "ultraTextEditorSuchtext").Text = "Wasser - 6";
                    Field<Button>(view, "buttonSuchen").PerformClick();
                    Assert.Equal(new[] { standard.ToString() }, Shown(view, "ID"));
                    Field<Button>(view, "buttonSearch").PerformClick();
                    Assert.Equal(count, Grid(view).Rows.Count);

                    // the tools, whose images are blank here, show their captions; the star column is wide enough to click
                    foreach (var tool in Field<ToolStrip>(view, "toolStrip1").Items.OfType<ToolStripButton>())
                        Assert.True(tool.Width >= TextRenderer.MeasureText(tool.Text, tool.Font).Width, tool.Text);
                    Assert.True(Grid(view).Columns["Favorite"].Width >= 22);

                    // the star column marks a favourite, kept in the user's favourites file
                    MarkFavourite(view, standard);
                    Assert.True(new Favorites().Contains(standard));
                    // The copy opens the product dialog with the first edit: its shown name is
                    // recorded, a blank name is refused, then the name WP Prüfling is accepted.
                    copy = Copy(view);
                    Assert.True(copy.UserDefined);
                    Assert.Equal(copy.ID, view.SelectedProductID);
                    // a new product is a favourite too: the favourites filter keeps the two
                    Field<UltraCheckEditor>(view, "ultraCheckEditorFavorites").Checked = true;
                    // Sorting both sides makes the comparison independent of grid order.
                    shownAsFavourite = Shown(view, "ID").OrderBy(i => i).SequenceEqual(new[] { standard.ToString(), copy.ID.ToString() }.OrderBy(i => i));
                    Field<UltraCheckEditor>(view, "ultraCheckEditorFavorites").Checked = false;
                    MarkFavourite(view, standard);

                    view.SelectedProductID = copy.ID;
                    // Editing takes the second edit. The delete tool asks for confirmation, which
                    // is answered Yes, and the copy must then be gone from both the store and the
                    // grid.
                    Click(view, "toolStripButtonBearbeiten");
                    edited = FbDataModule.GetProduct(copy.ID);
                    Click(view, "toolStripButtonLoeschen");
                    deleted = FbDataModule.GetProduct(copy.ID) == null && !Shown(view, "ID").Contains(copy.ID.ToString());

                    // The new-company dialog takes the third edit: the empty name is refused, then
                    // the unique name is saved and becomes the selected company.
                    Click(view, "toolStripButtonNeuUnternehmen");
                    company = FbDataModule.GetCompanies().SingleOrDefault(c => c.Name == companyName);
                    Assert.Equal(company?.ID, view.SelectedCompanyId);
                    // The fourth edit first tries the name Standard, which already exists and is
                    // refused, then the name ending in Nord.
                    Field<ToolStripItem>(view, "toolStripMenuItemBearbeiteUnternehmen").PerformClick();
                    renamed = FbDataModule.GetCompany(company.ID).Name;
                    // The fresh company has no products, and its removal adds no message to the
                    // expected list; removing the standard maker is refused with a message.
                    Field<ToolStripItem>(view, "toolStripMenuItemEntferneUnternehmen").PerformClick();
                    // a maker that still has products stays
                    view.SelectedCompanyId = FbStandardProducts.StandardHerstellerId;
                    Field<ToolStripItem>(view, "toolStripMenuItemEntferneUnternehmen").PerformClick();
                },
                f => { copyShownAs = ProjectFileTests.AllControls(f).OfType<CommonProductFrame>().Single().Name; NameProduct(" ", "WP Prüfling")(f); },
                NameProduct("WP Prüfling 2"),
                NameCompany("", companyName),
                NameCompany("Standard", companyName + " Nord"));
            }
            finally
            {
                // Runs even when a check inside the window failed: new user heat pumps are
                // deleted, and each company with the unique prefix is deleted together with its
                // products.
                foreach (var id in HeatPumpIds().Except(before)) FbDataModule.DeleteProduct(id);
                foreach (var c in FbDataModule.GetCompanies().Where(c => c.Name.StartsWith(companyName))) FbDataModule.DeleteCompanyWithProducts(c.ID);
            }

            Assert.EndsWith(" (Kopie)", copyShownAs);
            Assert.Equal("WP Prüfling", copy.Name);
            Assert.True(shownAsFavourite);
            Assert.Equal("WP Prüfling 2", edited.Name);
            Assert.True(deleted);
            Assert.NotNull(company);
            Assert.True(company.UserDefined);
            Assert.Equal(companyName + " Nord", renamed);
            Assert.DoesNotContain(FbDataModule.GetCompanies(), c => c.ID == company.ID);
            Assert.NotNull(FbDataModule.GetCompany(FbStandardProducts.StandardHerstellerId));
            // In order: the blank product name, the delete confirmation, the empty company name,
            // the duplicate company name and the refused company removal.
            Assert.Equal(new[]
            {
                "Daten zu Produkt sind fehlerhaft",
                "Soll das Produkt \"WP Prüfling 2\" unwiderruflich gelöscht werden?",
                "Bitte Namen für Unternehmen eingeben",
                "Unternehmen existiert bereits",
                "Unternehmen kann nicht gelöscht werden da noch Produkte vorhanden",
            }, _messages);
        }

        [Fact]
        public void ProductDialogSavesAnUnchangedCopyOfEachMakerHeatPump()
        {
            ProjectFileTests.NewProject(_program);
            // Shipped heat pumps of makers other than the standard maker.
            var makers = FbDataModule.GetProducts(FbProductGroup.HeatPump, null)
                .Where(p => !p.UserDefined && p.CompanyID != FbStandardProducts.StandardHerstellerId).Select(p => p.ID.ToString()).ToList();
            var before = HeatPumpIds();
            var copies = new List<FbProduct>();
            // Presses the same button NameProduct uses, without changing any field, so the copy is
            // saved as shown.
            Action<Form> pressOk = view => Field<UltraButton>(view, "CancelButton").PerformClick();
            try
            {
                InDatabase("WaermepumpenMenuItem_Click", view =>
                {
                    var tree = Field<TreeView>(view, "treeView1");
                    var types = Field<ComboBox>(view, "comboBoxProduktart");
                    foreach (var type in types.Items.Cast<object>().ToList())
                        foreach (var id in makers)
                        {
                            // all makers, one product type (a copy lists its own maker afterwards)
                            tree.SelectedNode = tree.Nodes[0];
                            types.SelectedItem = type;
                            view.GetType().GetMethod("HandleProductTypeChanged", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(view, new object[] { types, EventArgs.Empty });
                            // A maker product that is not listed under the current product type is
                            // skipped for that type.
                            if (!Shown(view, "ID").Contains(id)) continue;
                            view.SelectedProductID = new Guid(id);
                            copies.Add(Copy(view));
                        }
                }, makers.Select(_ => pressOk).ToArray());
            }
            finally
            {
                foreach (var id in HeatPumpIds().Except(before)) FbDataModule.DeleteProduct(id);
            }

            // air, brine and water heat pumps of the makers, the copies taken as they are
            Assert.Equal(5, copies.Count);
            // No message means the dialog accepted every unchanged copy.
            Assert.Empty(_messages);
        }

        [Fact]
        public void ExportedUserProductComesBackByImportIntoTheList()
        {
            ProjectFileTests.NewProject(_program);
            // The export file exists beforehand, so the export asks to overwrite it; that is the
            // first expected message.
            var file = Path.Combine(Path.GetTempPath(), "wp-" + Guid.NewGuid().ToString("N") + ".tcomp");
            File.WriteAllText(file, "");
            var before = HeatPumpIds();
            FbProduct copy = null, imported = null;
            bool shown = false;
            try
            {
                // The same path answers both the export's save dialog and the import's open
                // dialog.
                using (ProjectFileTests.AnswerFileDialog(file))
                    InDatabase("WaermepumpenMenuItem_Click", view =>
                    {
                        copy = Copy(view);
                        Field<UltraButton>(view, "buttonExport").PerformClick();
                        Click(view, "toolStripButtonLoeschen");
                        // The copy is deleted before the import, so the product read below can
                        // only have come back from the file.
                        Assert.Null(FbDataModule.GetProduct(copy.ID));
                        Field<UltraButton>(view, "buttonImport").PerformClick();
                        // The import is looked up by the deleted copy's ID, so the exchange file
                        // must carry the product's ID.
                        imported = FbDataModule.GetProduct(copy.ID);
                        shown = Shown(view, "ID").Contains(copy.ID.ToString());
                    }, NameProduct("WP Austausch"));
            }
            finally
            {
                // The copy's ID is added to the new user heat pumps, so it is deleted as well if
                // it is still stored.
                foreach (var id in HeatPumpIds().Except(before).Concat(copy == null ? new Guid[0] : new[] { copy.ID })) FbDataModule.DeleteProduct(id);
                File.Delete(file);
            }

            Assert.Equal(new[]
            {
                "Die Datei existiert bereits. Soll sie überschrieben werden?",
                "Soll das Produkt \"WP Austausch\" unwiderruflich gelöscht werden?",
            }, _messages);
            Assert.Equal("WP Austausch", imported.Name);
            Assert.True(imported.UserDefined);
            Assert.Equal(copy.CompanyID, imported.CompanyID);
            var points = ((FbWaermepumpe)copy).Pruefpunkte.Select(p => p.Heizleistung);
            // The imported outputs must equal the copy's outputs rounded to two decimals; e.g.
            // 6.123 must come back as 6.12.
            Assert.Equal(points.Select(p => Math.Round(p, 2)), ((FbWaermepumpe)imported).Pruefpunkte.Select(p => p.Heizleistung));
            Assert.True(shown);
        }
    }
}
