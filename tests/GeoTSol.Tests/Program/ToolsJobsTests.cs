/*
 * Exercises the project report, help and web links, update check, product import and usage
 * tracking of the running program, sharing ProgramFixture through the "Program" collection. Modal
 * windows are answered by the nested Dialogs class. Its UI-thread timer finds each new visible
 * form while the modal message loop runs, records its caption in Shown and hands it once to a
 * callback. Outside effects stay on this machine: links are handed to an executable placed first
 * on PATH that logs its arguments, the update server is an HttpListener on a free loopback port,
 * and imports read files from the temp folder. finally blocks restore settings, language, page and
 * the unsaved flag so later tests start as they expect.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Src.Report;
using QuareTix.GeoTSol.Statistics;
using Xunit;
using static GeoTSol.Tests.Program.ProjectTests;
using Res = QuareTix.GeoTSol.Deklarationen.Properties.Resources;

namespace GeoTSol.Tests.Program
{
    /// <summary>Report, component databases, help links, update check and usage tracking.</summary>
    [Collection("Program")]
    public class ToolsJobsTests
    {
        /// <summary>
        /// These binding flags let reflection reach private instance members of forms and tracking
        /// objects.
        /// </summary>
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        private readonly ProgramFixture _program;

        public ToolsJobsTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// Answers the modal windows the code opens: a timer of the UI thread runs inside their
        /// message loop and hands each new window to answer once. Caption and text are kept.
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// A Windows Forms timer ticks on the UI thread. It therefore keeps firing inside a
            /// modal dialog's message loop, which is how it sees windows that ShowDialog has
            /// opened.
            /// </summary>
            private readonly System.Windows.Forms.Timer _timer = new System.Windows.Forms.Timer { Interval = 150 };
            /// <summary>
            /// HashSet.Add returns false for a form seen before, so each window is recorded and
            /// answered only once.
            /// </summary>
            private readonly HashSet<Form> _seen = new HashSet<Form>();
            public readonly List<string> Shown = new List<string>();

            public Dialogs(Action<Form> answer)
            {
                _timer.Tick += (s, e) =>
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().ToList())
                    {
                        // Invisible forms are skipped before Add is called, so they are not marked
                        // as seen and are picked up on a later tick once they are shown.
                        if (form is MainForm || !form.Visible || !_seen.Add(form)) continue;
                        Shown.Add(form.GetType().Name + ": " + form.Text);
                        // answered outside the tick, so that a window it opens is seen by the next tick
                        if (form is SimpleMessageBox) answer(form);
                        else form.BeginInvoke(new Action(() => answer(form)));
                    }
                };
                // The timer starts with the constructor, so the object must be created before the
                // call that opens the windows.
                _timer.Start();
            }

            public void Dispose() => _timer.Dispose();
        }

        /// <summary>
        /// GetField returns null for an unknown name, so a wrong name ends in a
        /// NullReferenceException here.
        /// </summary>
        private static object Get(object owner, string name) => owner.GetType().GetField(name, Any).GetValue(owner);

        [Fact]
        public void ProjectReportIsBuiltConvertedShownAndExported()
        {
            var target = Path.Combine(Path.GetTempPath(), "h-report-" + Guid.NewGuid().ToString("N") + ".pdf");
            // Message boxes are answered No; any other window is handed the target path as the
            // chosen file.
            var dialogs = new Dialogs(f => { if (f is SimpleMessageBox) ProjectFileTests.Press(f, DialogResult.No); else ProjectFileTests.ChooseFile(f, target); });
            try
            {
                _program.Presenter.NewProjectRequest();
                var pages = _program.Pages;
                var report = pages.OfType<ProjektberichtPagePresenter>().Single();

                // Opening the page builds the report, so the DOCX and PDF paths read next already
                // hold files.
                _program.Presenter.GoToPage(pages.IndexOf(report));

                Assert.Equal(pages.IndexOf(report), Field<int>(_program.Presenter, "_currentPage"));
                var creator = Field<ReportCreator>(report, "_reportCreator");
                Assert.True(new FileInfo(creator.DocxFilePath).Length > 0);
                // the default climate data, Berlin, lies east of Greenwich
                using (var docx = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(creator.DocxFilePath, false))
                    Assert.Contains(docx.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableRow>().Select(r => r.InnerText),
                        row => row.StartsWith(Res.RS_TrinkwarmwasserLaengengrad) && row.EndsWith(" " + Res.RS_AbkOestlicheLaenge));
                // A PDF file begins with the ASCII bytes "%PDF".
                Assert.Equal("%PDF", Encoding.ASCII.GetString(File.ReadAllBytes(creator.PdfFilePath), 0, 4));
                var viewer = (PdfiumViewer.PdfViewer)Get(report.View, "viewer");
                Assert.True(viewer.Document.PageCount > 0);
                // the preview is laid out: a tall enough view of the page, inside the page view
                var preview = ((Control)report.View).RectangleToClient(viewer.RectangleToScreen(viewer.ClientRectangle));
                // The viewer's rectangle is converted into the page view's coordinates. It must be
                // more than 200 pixels tall and lie inside the view.
                Assert.True(preview.Height > 200 && ((Control)report.View).ClientRectangle.Contains(preview), preview.ToString());

                // a profile name of blanks is refused with a message
                report.RenameProfile(" * ");
                report.ExportPDF();
                // The exported file must be a byte-for-byte copy of the PDF the page built.
                Assert.Equal(File.ReadAllBytes(creator.PdfFilePath), File.ReadAllBytes(target));
                Assert.Contains("SimpleMessageBox: " + QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_Information, dialogs.Shown);

                // a ground-water plant (water/water heat pump) gets its source section
                SourceAndEconomicsTests.SelectSource(_program, QuareTix.GeoTSol.Models.WaermequellenTyp.Grundwasser);
                // Opening the page again rebuilds the report for the changed source.
                _program.Presenter.GoToPage(pages.IndexOf(report));
                using (var docx = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(creator.DocxFilePath, false))
                    Assert.Contains(Res.RS_Grundwasser, docx.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.Paragraph>().Select(p => p.InnerText));
            }
            finally
            {
                // This restores the borehole source so later tests in the collection start from
                // it.
                SourceAndEconomicsTests.SelectSource(_program, QuareTix.GeoTSol.Models.WaermequellenTyp.Erdwaermesonden);
                // back on the project data page, as if saved: the next job and the close ask nothing
                _program.Presenter.GoToPage(1);
                dialogs.Dispose();
                // The page's values are read into the model before the unsaved flag is cleared, so
                // a later read of the view does not mark the project as changed again.
                _program.Pages[1].ReadFromView();
                _program.Project.IsUnsaved = false;
            }
            File.Delete(target);
        }
    
        [Fact]
        public void ReportPreviewShowsAgainWhenThePageIsOpenedAgain()
        {
            ProjectFileTests.NewProject(_program);
            var report = _program.Pages.OfType<ProjektberichtPagePresenter>().Single();
            try
            {
                _program.Presenter.GoToPage(_program.Pages.IndexOf(report));
                // the page is left and shown again with nothing changed: the report made before is shown
                report.Deactivate();
                report.Activate();
                var viewer = (PdfiumViewer.PdfViewer)Get(report.View, "viewer");
                // The renderer being visible shows that the earlier report is shown again rather
                // than an empty viewer.
                Assert.True(viewer.Renderer.Visible);
                Assert.True(viewer.Document.PageCount > 0);
            }
            finally
            {
                _program.Presenter.GoToPage(1);
                _program.Project.IsUnsaved = false;
            }
        }

        [Fact]
        public void GermanLawProofOfASmallBuildingNamesTheMinimumArea()
        {
            // The current language is kept so finally can switch back to it.
            var language = Preferences.Localization.TwoLetterCode;
            _program.Presenter.ChangeLanguageRequest("de-DE");
            try
            {
                ProjectFileTests.NewProject(_program);
                var report = _program.Pages.OfType<ProjektberichtPagePresenter>().Single();
                _program.Presenter.GoToPage(_program.Pages.IndexOf(report));
                // A heated floor area of 40 is set, which the test expects to be below
                // BerechnungenGEG.MinGebaeudeflaeche, so the report must carry the minimum-area
                // notice.
                _program.Project.Model.HeizungInfo.Werte.BeheizteNutzflaeche = 40;
                var creator = Field<ReportCreator>(report, "_reportCreator");
                // The report is built directly with a profile that turns on both the VDI 4650 and
                // the GEG sections.
                creator.CreateReport(new ReportProfile { BerichtMitVdi4650 = true, BerichtMitGEG = true });

                // The expected notice formats the resource with the minimum area in the user's
                // unit and no decimal places, as it should appear in a table row of the report.
                var notice = string.Format(Res.RS_MindestGebaeudenutzflaecheMessageBox,
                    QuareTix.Common.UnitConversion.UnitConvert.ToUserValueAndUnitWithDecimalPlaces(QuareTix.GeoTSol.Models.BerechnungenGEG.MinGebaeudeflaeche, QuareTix.Common.UnitConversion.Unit.Quadratmeter, 0));
                using (var docx = DocumentFormat.OpenXml.Packaging.WordprocessingDocument.Open(creator.DocxFilePath, false))
                    Assert.Contains(notice, docx.MainDocumentPart.Document.Body.Descendants<DocumentFormat.OpenXml.Wordprocessing.TableRow>().Select(r => r.InnerText));
            }
            finally
            {
                _program.Presenter.ChangeLanguageRequest(language);
                _program.Presenter.GoToPage(1);
                _program.Project.IsUnsaved = false;
            }
        }

        [Fact]
        public void HelpAndWebLinksOpenTheUrlBuiltFromTheHelpSetting()
        {
            Preferences.CommandlineOptions.HelpUrl = "http://127.0.0.1:9/help?lang=";
            // a stand-in xdg-open first on the PATH notes each link handed to it (no browser opens)
            var bin = Path.Combine(Path.GetTempPath(), "xdg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(bin);
            var log = Path.Combine(bin, "opened");
            // The script appends its first argument followed by a NUL byte to the log. NUL
            // separates entries because a mail body can contain newlines.
            File.WriteAllText(Path.Combine(bin, "xdg-open"), "#!/bin/sh\nprintf '%s\\0' \"$1\" >> '" + log + "'\n");
            // chmod marks the script as executable so the shell can run it by name.
            System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "xdg-open")).WaitForExit();
            var path = Environment.GetEnvironmentVariable("PATH");
            // Prepending the folder to PATH makes this xdg-open the one found first; the old PATH
            // is restored in finally.
            Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
            var dialogs = new Dialogs(f => { if (f is SimpleMessageBox) ProjectFileTests.Press(f, DialogResult.OK); });
            // German, the links' own language (no language in the address)
            var culture = Thread.CurrentThread.CurrentUICulture;
            Thread.CurrentThread.CurrentUICulture = new System.Globalization.CultureInfo("de-DE");
            // The expected help address is computed under the German UI culture set just before.
            var help = HelpStarter.BuildUrl(Preferences.Localization.TwoLetterCode, HelpIDs.GetUrl(HelpIDs.Seite_Projektbericht)).AbsoluteUri;
            try
            {
                _program.Form.HelpTopicID = HelpIDs.GetUrl(HelpIDs.Seite_Projektbericht);
                Assert.Equal("http://127.0.0.1:9/help?lang=" + Preferences.Localization.TwoLetterCode + "&query=seite_projektbericht",
                    HelpStarter.BuildUrl(Preferences.Localization.TwoLetterCode, HelpIDs.GetUrl(HelpIDs.Seite_Projektbericht)).AbsoluteUri);
                // an unknown topic opens the index page
                Assert.Equal("help_index", HelpIDs.GetUrl("no such topic"));

                // F1 on the main window, the home page, and in the About box the mail and web links,
                // the licence agreement and the mail with the system information
                _program.Form.GetType().GetMethod("MainForm_HelpRequested", Any).Invoke(_program.Form, new object[] { _program.Form, new HelpEventArgs(default) });
                UrlHelper.OpenHomePage();
                using (ProjectFileTests.WhenShown<AboutBoxView>(box =>
                {
                    foreach (var link in new[] { "lblMail_Click", "lblWebLink_Click" })
                        box.GetType().GetMethod(link, Any).Invoke(box, new object[] { box, EventArgs.Empty });
                    Field<Infragistics.Win.Misc.UltraButton>(box, "btnLizenzvertrag").PerformClick();
                    var tabs = Field<Infragistics.Win.UltraWinTabControl.UltraTabControl>(box, "ultraTabControl");
                    // The second tab is selected first, since the system-information button lies
                    // on it.
                    tabs.SelectedTab = tabs.Tabs[1];
                    Field<Infragistics.Win.Misc.UltraButton>(box, "btnSystemInformationenSenden").PerformClick();
                    Field<Infragistics.Win.Misc.UltraButton>(box, "btnSchliessen").PerformClick();
                }))
                    _program.Presenter.ShowAboutboxRequest();
                // This waits up to 100 × 100 ms = 10 s for six entries: F1 help, home page, mail
                // link, web link, licence and system-information mail.
                for (int i = 0; i < 100 && (!File.Exists(log) || File.ReadAllText(log).Count(c => c == '\0') < 6); i++)
                    Thread.Sleep(100);
            }
            finally
            {
                dialogs.Dispose();
                Thread.CurrentThread.CurrentUICulture = culture;
                Environment.SetEnvironmentVariable("PATH", path);
                Preferences.CommandlineOptions.HelpUrl = string.Empty;
            }
            // each in a process of its own, so in any order
            var opened = File.ReadAllText(log).Split('\0').Where(o => o.Length > 0).OrderBy(o => o, StringComparer.Ordinal).ToList();
            Directory.Delete(bin, true);
            Assert.DoesNotContain(dialogs.Shown, m => m.StartsWith("SimpleMessageBox"));
            string web = "https://" + QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_URLGardazo, mail = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_SupportInfoEmailAdress;
            // The filter is case-sensitive, so "MAILTO:" from the mail link stays in this list
            // while the lowercase system-information mail is checked alone on the next assert.
            Assert.Equal(new[]
            {
                Preferences.LizenzvertragFullPath,
                "MAILTO:" + mail,
                help,
                web,
                web,
            }.OrderBy(o => o, StringComparer.Ordinal), opened.Where(o => !o.StartsWith("mailto:")));
            Assert.StartsWith("mailto:" + mail + "?subject=Systeminformation&body=" + Preferences.ProgramNameFullGui, opened.Single(o => o.StartsWith("mailto:")));
        }

        [Fact]
        public void UpdateCheckAsksTheServerOfTheSettingAndReadsItsAnswer()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped so the
            // HttpListener can take that port.
            var port = new System.Net.Sockets.TcpListener(IPAddress.Loopback, 0);
            port.Start();
            var url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/update/";
            port.Stop();
            var requests = new List<string>();
            var answer = "<TSol2008><NewDatabaseAvailable>true</NewDatabaseAvailable><NewReleaseAvailable>false</NewReleaseAvailable>"
                + "<InfoURL>" + url + "info</InfoURL><UserMessage>Neue Produkte</UserMessage>"
                + "<ReleaseDownloadURL></ReleaseDownloadURL><DatabaseDownloadURL>" + url + "db.fdb</DatabaseDownloadURL></TSol2008>";
            using (var server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                // The loop answers each request with the current body. It ends when GetContext
                // throws because the listener was stopped or disposed.
                Task.Run(() =>
                {
                    while (server.IsListening)
                    {
                        HttpListenerContext context;
                        try { context = server.GetContext(); } catch (HttpListenerException) { return; } catch (ObjectDisposedException) { return; }
                        // The list is shared with the test thread, so adds are locked.
                        lock (requests) requests.Add(context.Request.Url.PathAndQuery);
                        var body = Encoding.UTF8.GetBytes(answer);
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                Preferences.CommandlineOptions.UpdateServer = url;
                try
                {
                    // without a licence that allows updates the program asks nobody
                    InternetUpdate.CheckAndExecute(false);
                    Assert.Empty(requests);

                    // The query is filled from the same settings and database values the program
                    // uses, so the request path can be predicted.
                    var query = new UpdateServerQuery
                    {
                        ServerURL = Preferences.CommandlineOptions.UpdateServer,
                        ProgramID = Preferences.ProgramNameForUpdateServer,
                        ProgramVersion = Preferences.ProgramVersionNumericForInternetUpdate,
                        DatabaseVersion = FbDataModule.GetVersion().ToString(),
                        DatabaseLastUpdate = FbDataModule.GetDateOfNewestProduct(),
                        Language = Preferences.Localization.TSolLanguageCode,
                    };
                    var response = InternetUpdate.CheckForUpdates(query);
                    Assert.True(response.Success);
                    Assert.True(response.NewDatabaseAvailable);
                    Assert.False(response.NewReleaseAvailable);
                    Assert.Equal(url + "db.fdb", response.DatabaseDownloadUrl);
                    // Single also proves the earlier CheckAndExecute sent nothing. Only the part
                    // before DatabaseLastUpdate is compared, as that value comes from the
                    // database.
                    Assert.Equal("/update/?ProgramID=" + query.ProgramID + "&ProgramVersion=" + query.ProgramVersion
                        + "&DatabaseVersion=" + query.DatabaseVersion, requests.Single().Substring(0, requests.Single().IndexOf("&DatabaseLastUpdate")));

                    // an answer that is no update XML is a failed check with its message
                    answer = "<html/>";
                    response = InternetUpdate.CheckForUpdates(query);
                    Assert.False(response.Success);
                    Assert.StartsWith(QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_InternetUpdateFehlgeschlagen, response.ErrorMessage);
                }
                finally
                {
                    Preferences.CommandlineOptions.UpdateServer = string.Empty;
                }
            }
        }

        [Fact]
        public void ProductImportOfAFileWithoutProductsOrOfNoArchiveFailsAndLeavesNoFiles()
        {
            var folder = Path.Combine(Path.GetTempPath(), "gttcomp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            // A real ZIP archive with the product extension but containing only a text entry.
            var withoutProducts = Path.Combine(folder, "Liste.tcomp");
            using (var zip = new Ionic.Zip.ZipFile(withoutProducts))
            {
                zip.AddEntry("liesmich.txt", "Produkte folgen");
                zip.Save();
            }
            // A plain text file with the same extension, which cannot be opened as an archive.
            var noArchive = Path.Combine(folder, "Notiz.tcomp");
            File.WriteAllText(noArchive, "Produkte folgen");
            // A snapshot of the program's temp folder. After both failed imports it must list
            // exactly the same entries, so nothing extracted is left behind.
            var before = Directory.GetFileSystemEntries(Preferences.ProgramTempFolder);

            Assert.False(FbImportExport.ImportFromTCOMP(withoutProducts));
            Assert.False(FbImportExport.ImportFromTCOMP(noArchive));
            Assert.Equal(before, Directory.GetFileSystemEntries(Preferences.ProgramTempFolder));
        }

        [Fact]
        public void UsageTrackingCollectsItsRowOnlyWhenTheUserOptedIn()
        {
            var model = _program.Project.Model;
            // TrackingDataList is non-public, so it is read through reflection on the base class.
            var list = typeof(AbstractTrackingData).GetProperty("TrackingDataList", Any);
            var off = new SimulationTrackingData(model);
            var on = new SimulationTrackingData(model);
            try
            {
                Preferences.Options.TrackingIstAktiviert = false;
                StatisticsTracker.TrackData(off);
                Preferences.Options.TrackingIstAktiviert = true;
                // the row goes to a database this machine has no address of: the insert fails quietly
                StatisticsTracker.TrackData(on);
                // The row may be collected on another thread, so this polls up to 100 × 50 ms = 5
                // s for it.
                for (int i = 0; i < 100 && list.GetValue(on) == null; i++) Thread.Sleep(50);
            }
            finally
            {
                // Tracking is switched off again even if an assert fails, so later tests send
                // nothing.
                Preferences.Options.TrackingIstAktiviert = false;
            }

            Assert.Null(list.GetValue(off));
            var row = (List<TrackingData>)list.GetValue(on);
            // The building entry holds the model's plant ID, and no entry may carry the login name
            // of the user.
            Assert.Equal(model.WpAnlageInfo.ID, row.Single(c => c.Name == "EntityBuilding").Value);
            Assert.DoesNotContain(row, c => Equals(c.Value, Environment.UserName));
            // The insert statement begins with the table name and the UTC and user-hash columns.
            Assert.StartsWith("INSERT INTO Tracking_Simulation (Utc, UserHash,", on.GetSqlCommandInsertInto());
        }
}
}
