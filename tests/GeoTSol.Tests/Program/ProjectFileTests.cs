/*
 * Tests opening, saving and converting project files, the message boxes and the project data page,
 * all against the one program that ProgramFixture builds. The presenter's calls block in modal
 * dialogs, so each such call runs inside a using block holding a WinForms timer from WhenShown.
 * While that dialog's modal loop runs, the timer polls Application.OpenForms and answers the
 * dialog; disposing the timer stops it. Most tests end with NewProject so that the next test on
 * the shared presenter starts from a fresh, unchanged project.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Infragistics.Win.FormattedLinkLabel;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Ionic.Zip;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.ModelConversion;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// The "Program" collection hands every test the same ProgramFixture and runs them one after
    /// another, so a project or option left changed by one test is what the next test finds.
    /// </summary>
    [Collection("Program")]
    public class ProjectFileTests
    {
        private readonly ProgramFixture _program;

        public ProjectFileTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// The project manager is read by reflection on each use, so Manager.Project is always the
        /// project that the last new or load call put in place.
        /// </summary>
        private ProjectManager Manager => ProjectTests.Field<ProjectManager>(_program.Presenter, "_projectManager");

        /// <summary>
        /// Answers each dialog of type T that shows while the returned timer lives (a modal one
        /// blocks the test otherwise): the timer finds it among the open forms.
        /// </summary>
        internal static Timer WhenShown<T>(Action<T> answer, Func<T, bool> match = null) where T : Form
        {
            // A WinForms timer ticks only while a message loop runs, which here is the modal loop
            // of the dialog opened by the call under test; the answer therefore runs inside that
            // loop, every 50 ms.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Only visible forms count, and match can narrow the choice further; the timer
                // goes on ticking, so answer has to close the form or it is answered again at the
                // next tick.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && (match == null || match(f)));
                if (form != null) answer(form);
            };
            timer.Start();
            return timer;
        }

        /// <summary>Clicks the given button (or the only one) of message boxes, noting their messages.</summary>
        internal static Timer AnswerMessage(DialogResult button, List<string> messages) =>
            WhenShown<SimpleMessageBox>(box =>
            {
                // A label with no value adds null, so callers comparing the list of messages see a
                // null entry rather than no entry.
                messages.Add(ProjectTests.Field<UltraFormattedLinkLabel>(box, "ufrmMessage").Value?.ToString());
                Press(box, button);
            });

        /// <summary>Presses a SimpleMessageBox button by its result (or its last button).</summary>
        internal static void Press(Form box, DialogResult button)
        {
            // Buttons are searched through the whole control tree and matched by their Tag; for a
            // YesNo box asked for Cancel, no Tag matches and the last button, No, is clicked.
            var buttons = AllControls(box).OfType<UltraButton>().ToList();
            (buttons.FirstOrDefault(b => Equals(b.Tag, button)) ?? buttons.Last()).PerformClick();
        }

        /// <summary>A new project, a pending "save changes?" answered with No.</summary>
        internal static void NewProject(ProgramFixture program)
        {
            // If the project is unchanged and no save question shows, the timer finds no box and
            // is simply disposed when the call returns.
            using (AnswerMessage(DialogResult.No, new List<string>()))
                program.Presenter.NewProjectRequest();
        }

        /// <summary>Types path into the file name box of the next file dialog and confirms it.</summary>
        internal static Timer AnswerFileDialog(string path) =>
            WhenShown<Form>(form => ChooseFile(form, path), form => form.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");

        /// <summary>Types a path into the file dialog's name box and presses its Open/Save button.</summary>
        internal static void ChooseFile(Form dialog, string path)
        {
            // The name box is taken to be the one drop-down combo box in the dialog; Single throws
            // if there is none or more than one, and AcceptButton is the dialog's Open or Save
            // button.
            AllControls(dialog).OfType<ComboBox>().Single(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.AcceptButton.PerformClick();
        }

        /// <summary>
        /// Depth-first: each control comes before its children, and every nested level is included.
        /// </summary>
        internal static IEnumerable<Control> AllControls(Control c) =>
            c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(AllControls(x)));

        internal ProjektdatenPageView ProjektdatenPage() =>
            (ProjektdatenPageView)_program.Pages[1].View;

        private static string TempFile(string name)
        {
            // A fresh GUID-named folder per file keeps tests apart and lets a name such as "Neubau
            // Süd.gtprj" be used exactly as given.
            var dir = Path.Combine(Path.GetTempPath(), "gtprj-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        private static void WriteProject(string path, XmlDocument model)
        {
            using (var zip = new ZipFile(path))
            {
                var stream = new MemoryStream();
                model.Save(stream);
                // Saving leaves the stream at its end; it is rewound so that the entry takes the
                // XML from its start.
                stream.Position = 0;
                zip.AddEntry(Preferences.ModelFilename, stream);
                // An empty picture entry sits beside the model, giving the archive the same two
                // entry names that a saved project has.
                zip.AddEntry(Preferences.ProjectPictureFilename, new MemoryStream());
                zip.Save();
            }
        }

        [Fact]
        public void OpensAVersion8ProjectThroughTheConversionAndRefusesATooNewOne()
        {
            NewProject(_program);
            Manager.Project.Model.ProjektdatenInfo.Werte.Projekttitel = "Altbau Nord";
            Manager.Project.Model.WirtschaftlichkeitInfo.Werte.Waehrungssymbol =
                System.Threading.Thread.CurrentThread.CurrentCulture.NumberFormat.CurrencySymbol;
            var xml = ModelHelper.GetXml(Manager.Project.Model);
            // the 8-to-9 step adds this section; a version 8 file does not have it yet
            foreach (var node in xml.DocumentElement.SelectNodes("SimulationInfoExtended").Cast<XmlNode>().ToList())
                xml.DocumentElement.RemoveChild(node);
            xml.DocumentElement.SetAttribute("Version", "8");
            var oldFile = TempFile("Altbau.gtprj");
            WriteProject(oldFile, xml);
            // One version above CurrentModelVersion makes the second file too new for this
            // program, from the same model.
            xml.DocumentElement.SetAttribute("Version", (ModelConverter.CurrentModelVersion + 1).ToString());
            var newFile = TempFile("Zukunft.gtprj");
            WriteProject(newFile, xml);
            // A new project first, so that neither file is the open project when it is loaded.
            NewProject(_program);

            var messages = new List<string>();
            using (AnswerMessage(DialogResult.OK, messages))
                _program.Presenter.LoadProjectRequest(newFile);
            // The resource is a format string, so only its text up to the first placeholder brace
            // is compared with the single message shown.
            Assert.StartsWith(Resources.RS_ProjektdateiZuNeu.Split('{')[0], messages.Single());
            // The refused file is not opened: the project does not take the file's name.
            Assert.NotEqual("Zukunft", Manager.Project.Name);

            messages.Clear();
            // Yes answers the question whether to convert the old file and load it.
            using (AnswerMessage(DialogResult.Yes, messages))
                _program.Presenter.LoadProjectRequest(oldFile);

            Assert.StartsWith(Resources.RS_FrageAlteProjektdateiKonvertierenUndLaden.Split('{')[0], messages.Single());
            var project = Manager.Project;
            Assert.Equal("Altbau", project.Name);
            Assert.Equal("Altbau Nord", project.Model.ProjektdatenInfo.Werte.Projekttitel);
            Assert.NotNull(project.Model.WpAnlageInfo.TsolTemplate);
            // The converted file is also listed among the recent projects.
            Assert.Contains(oldFile, Preferences.Options.LetzteProjekte);
            NewProject(_program);
        }
    

        [Fact]
        public void OldModelStepsFillEachPlanarListOnceAndPutNormalAbsorptionBetweenLowAndHigh()
        {
            var xml = new XmlDocument();
            // Three empty lists in a version 4 model; after the 4-to-5 step each must hold exactly
            // one index child, not none and not two.
            xml.LoadXml("<Model Version=\"4\"><Model /><PlanarEarthHEXList /><PlanarHEXList /></Model>");
            ModelConvert_4_to_5.Convert(xml);
            Assert.Equal(new[] { 1, 1, 1 }, new[] { "Model", "PlanarEarthHEXList", "PlanarHEXList" }.Select(n => xml.DocumentElement.SelectNodes(n + "/index").Count));

            // version 1: the weather file named in the model is taken in
            var weather = TempFile("Wetter.xml");
            File.WriteAllText(weather, "<Wetter />");
            // Each call reloads a version 1 model whose SurfaceInclination is a level word; after
            // the 1-to-2 step it holds a number, parsed culture-invariantly.
            double Absorption(string level)
            {
                xml.LoadXml("<Model><ModelSettings /><Profiles /><UvwSimulation><SurfaceInclination>" + level
                    + "</SurfaceInclination></UvwSimulation><Meteo><WeatherPath>" + weather + "</WeatherPath></Meteo></Model>");
                ModelConvert_1_to_2.Convert(xml);
                return double.Parse(xml.DocumentElement.SelectSingleNode("UvwSimulation/SurfaceInclination").InnerText, System.Globalization.CultureInfo.InvariantCulture);
            }
            double low = Absorption("Low"), normal = Absorption("Normal"), high = Absorption("High");
            Assert.True(low < normal && normal < high, $"{low} {normal} {high}");
        }

        [Fact]
        public void SavesANewProjectUnderANameThenSavesAndOverwritesAndReopensItEqual()
        {
            NewProject(_program);
            var project = Manager.Project;
            var page = ProjektdatenPage();
            page.Projekttitel = "Neubau";
            // A 3 by 2 bitmap with one red pixel at (1,1) lets the reopened picture be checked
            // pixel by pixel.
            project.Projektabbildung = new Bitmap(3, 2);
            project.Projektabbildung.SetPixel(1, 1, Color.Red);
            var file = TempFile("Neubau Süd.gtprj");

            // A project that has never been saved asks for a file name first; the project then
            // takes that name without its extension.
            using (AnswerFileDialog(file))
                _program.Presenter.SaveProjectRequest();
            Assert.Equal("Neubau Süd", project.Name);
            Assert.False(project.IsUnsaved);
            page.Kundenname = "Familie Berg";
            // Now the project has a file, so the save runs without a dialog and needs no timer.
            _program.Presenter.SaveProjectRequest();
            using (var zip = ZipFile.Read(file))
                Assert.Equal(new[] { Preferences.ModelFilename, Preferences.ProjectPictureFilename }, zip.EntryFileNames.OrderBy(n => n));

            // save as onto the existing file: the program asks before it overwrites
            var messages = new List<string>();
            page.Angebotsnummer = "A-17";
            // Two timers live together: the first fills in the file dialog, the second answers the
            // overwrite question that follows.
            using (AnswerFileDialog(file))
            using (AnswerMessage(DialogResult.Yes, messages))
                _program.Presenter.SaveProjectAsRequest();
            Assert.Equal(new[] { Resources.RS_ExistierendeDateiUeberschreibenFrage }, messages);

            NewProject(_program);
            // The project is new and unchanged, so loading asks nothing and no timer is needed.
            _program.Presenter.LoadProjectRequest(file);
            var reopened = Manager.Project;
            Assert.NotSame(project, reopened);
            Assert.Equal("Neubau", reopened.Model.ProjektdatenInfo.Werte.Projekttitel);
            Assert.Equal("Familie Berg", reopened.Model.ProjektdatenInfo.Werte.Kundenname);
            Assert.Equal("A-17", reopened.Model.ProjektdatenInfo.Werte.Angebotsnummer);
            Assert.Equal(Color.Red.ToArgb(), reopened.Projektabbildung.GetPixel(1, 1).ToArgb());
            Assert.False(reopened.IsUnsaved);
            NewProject(_program);
        }
    

        [Fact]
        public void OpeningARecentProjectAsksFirstWhetherToSaveTheChangedProject()
        {
            NewProject(_program);
            var file = TempFile("Lagerhalle.gtprj");
            // Saved first, so that a file exists to open as a recent project.
            using (AnswerFileDialog(file))
                _program.Presenter.SaveProjectRequest();
            NewProject(_program);
            var project = Manager.Project;
            // Changing the title leaves the open project unsaved, which brings up the save
            // question before the next open.
            ProjektdatenPage().Projekttitel = "Halle Ost";

            // Cancel keeps the changed project open
            var messages = new List<string>();
            using (AnswerMessage(DialogResult.Cancel, messages))
                _program.Presenter.LoadLetztesProjektRequest(file);
            Assert.Equal(new[] { Resources.RS_AenderungenSpeichern }, messages);
            Assert.Same(project, Manager.Project);
            Assert.Equal("Halle Ost", project.Model.ProjektdatenInfo.Werte.Projekttitel);
            NewProject(_program);
        }
    

        [Fact]
        public void MessageBoxesShowTheWholeQuestionAndEveryAnswer()
        {
            // the long conversion question and the overwrite question with Yes, No and Cancel: text
            // and buttons lie inside the box, and the last button (No, Cancel) answers
            var questions = new Dictionary<MessageBoxButtons, string>
            {
                { MessageBoxButtons.YesNo, string.Format(Resources.RS_FrageAlteProjektdateiKonvertierenUndLaden, Preferences.ProgramNameGui) },
                { MessageBoxButtons.YesNoCancel, Resources.RS_ExistierendeDateiUeberschreibenFrage },
            };
            foreach (var question in questions)
            {
                var outside = new List<string>();
                DialogResult answer;
                // A control counts as outside when its screen rectangle, brought back into the
                // box's client coordinates, is not wholly inside the box's client area.
                using (WhenShown<SimpleMessageBox>(box =>
                {
                    var text = ProjectTests.Field<UltraFormattedLinkLabel>(box, "ufrmMessage");
                    outside.AddRange(AllControls(box).Where(c => c is UltraButton || c == text)
                        .Where(c => !box.ClientRectangle.Contains(box.RectangleToClient(c.RectangleToScreen(c.ClientRectangle)))).Select(c => c.Text));
                    Press(box, DialogResult.Cancel);
                }))
                    answer = SimpleMessageBox.Show(question.Value, Resources.RS_Frage, question.Key, MessageBoxIcon.Question);
                Assert.Empty(outside);
                Assert.Equal(question.Key == MessageBoxButtons.YesNo ? DialogResult.No : DialogResult.Cancel, answer);
            }
        }

        [Fact]
        public void ProjectDataPageReadsItsFieldsIntoTheModelAndWithoutClimateModuleSaysSo()
        {
            NewProject(_program);
            var presenter = (ProjektdatenPagePresenter)_program.Pages[1];
            var page = ProjektdatenPage();
            var werte = Manager.Project.Model.ProjektdatenInfo.Werte;
            var standort = Manager.Project.Model.MeteoInfo.Werte.Standort;

            page.Projekttitel = "Schule am See";
            page.Kundenadresse = "Seeweg 3";
            // the copy-address button is a framed box beside the plant site, clicked as a user does
            _program.Presenter.GoToPage(1);
            var copy = ProjectTests.Field<PictureBox>(page, "picMobileCopy");
            Assert.True(copy.Visible && copy.Image != null && copy.BorderStyle != BorderStyle.None);
            // PictureBox has no PerformClick, so the protected OnClick is called by reflection,
            // raising Click as a user's click would.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(copy, new object[] { EventArgs.Empty });
            // The click also reads the page's fields into the model, which is why the title is
            // checked there as well.
            Assert.Equal("Schule am See", werte.Projekttitel);
            Assert.Equal("Seeweg 3", werte.Anlagenstandort);
            Assert.Equal("Seeweg 3", page.Anlagenstandort);

            // no climate module on this machine: the selection says so and keeps the climate
            var messages = new List<string>();
            // With no climate module installed, choosing climate data shows only a message,
            // answered with OK.
            using (AnswerMessage(DialogResult.OK, messages))
                presenter.MeteodatenAuswaehlen();
            Assert.Equal(new[] { Resources.RS_BitteInstallierenSieDasMeteoSynModul }, messages);
            Assert.Equal(standort, Manager.Project.Model.MeteoInfo.Werte.Standort);
            Assert.Equal(standort, ProjectTests.Field<Label>(page, "lblKlimadatenWert").Text);
            NewProject(_program);
        }
    }
}
