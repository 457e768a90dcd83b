/*
 * Checks the options dialog, the language menu, the about box and the registration dialog of the
 * shared program. Each test starts a new project and arms WhenShown watchers, plus
 * AnswerFileDialog and AnswerMessage answers where needed, before the presenter call that opens
 * the modal dialog. The assertions then look at the state left in Preferences, in optionen.xml in
 * the user folder and in the visible controls. The language test switches back in finally, so the
 * other tests of the collection keep the starting language.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using QuareTix.GeoTSol;
using QuareTix.GeoTSol.Deklarationen.Properties;
using Xunit;
using static GeoTSol.Tests.Program.ProjectFileTests;

namespace GeoTSol.Tests.Program
{
    /// <summary>
    /// Shares the one program fixture and runs one test at a time with the other classes of the
    /// collection.
    /// </summary>
    [Collection("Program")]
    public class SettingsTests
    {
        private readonly ProgramFixture _program;

        public SettingsTests(ProgramFixture program) => _program = program;

        /// <summary>
        /// Short alias so the calls need no class prefix; the static import of this file is
        /// ProjectFileTests.
        /// </summary>
        private static T Field<T>(object owner, string name) => ProjectTests.Field<T>(owner, name);

        [Fact]
        public void OptionsDialogSavesTheUserIntoOptionenXmlAndRefusesANonImageLogo()
        {
            NewProject(_program);
            // A random name with an image extension but text content, so only reading the file can
            // reveal it is not an image.
            var notAnImage = Path.Combine(Path.GetTempPath(), "logo-" + Path.GetRandomFileName() + ".png");
            File.WriteAllText(notAnImage, "kein Bild");
            var messages = new List<string>();
            // The watcher can fire again while the dialog stays up, so its steps run only the
            // first time.
            var done = false;

            // The file dialog is answered with the text file, and the refusal box is answered with
            // OK and its text recorded.
            using (AnswerFileDialog(notAnImage))
            using (AnswerMessage(DialogResult.OK, messages))
            using (WhenShown<OptionsView>(view =>
            {
                if (done) return;
                done = true;
                // the folder buttons lie wholly in their tab with room for their texts; the tracking explanation fits its panel
                foreach (var name in new[] { "m_btnProjektverzeichnisAendern", "m_btnBerichtverzeichnisAendern" })
                {
                    var button = Field<UltraButton>(view, name);
                    // Each folder button ends within its tab's client area and is at least as wide
                    // as its text measured in its own font.
                    Assert.True(button.Right <= button.Parent.ClientSize.Width && button.Width >= TextRenderer.MeasureText(button.Text, button.Font).Width, name);
                }
                var explanation = Field<UltraLabel>(view, "m_TrackingErklaerung");
                Assert.True(explanation.Right <= explanation.Parent.Width && explanation.Bottom <= explanation.Parent.Height);
                // The explanation, wrapped at the label's width, needs no more height than the
                // label has.
                Assert.True(TextRenderer.MeasureText(explanation.Text, explanation.Font, new System.Drawing.Size(explanation.Width, 0), TextFormatFlags.WordBreak).Height <= explanation.Height);
                // Opens the file dialog, which picks the text file, and this produces the refusal
                // recorded in messages.
                Field<UltraButton>(view, "m_btnLaden").PerformClick();
                view.Bearbeiter = "Erika Muster";
                view.Email = "erika@example.org";
                // Confirming saves the options to disk and into Preferences.
                Field<UltraButton>(view, "m_btnOk").PerformClick();
            }))
                _program.Presenter.ShowOptions(OptionenSeite.Benutzereinstellungen);

            Assert.Equal(new[] { Resources.RS_Datei_keine_gueltige_Bilddatei }, messages);
            // Loaded from the file, proving the values were written and not only kept in memory.
            var saved = Optionen.Load(Path.Combine(Preferences.GeoTSOLUserFolder, "optionen.xml"));
            Assert.Equal("Erika Muster", saved.Bearbeiter);
            Assert.Equal("erika@example.org", saved.Email);
            // The refused file was not taken as the logo.
            Assert.NotEqual(notAnImage, saved.Firmenlogo);
            Assert.Equal("Erika Muster", Preferences.Options.Bearbeiter);
        }

        [Fact]
        public void LanguageMenuSwitchesTheProgramAndRebuildsThePages()
        {
            NewProject(_program);
            var before = Preferences.Localization.TwoLetterCode;
            var menu = Field<ToolStripMenuItem>(_program.Form, "spracheMenuItem").DropDownItems.Cast<ToolStripMenuItem>().ToList();
            // Exactly two languages are offered, told apart by their tags.
            Assert.Equal(new[] { "de-DE", "en-US" }, menu.Select(i => (string)i.Tag).OrderBy(t => t));
            // A copy of the list, so the presenters from before the switch can be compared with
            // the rebuilt ones.
            var pages = _program.Pages.ToList();

            try
            {
                menu.Single(i => (string)i.Tag != before).PerformClick();

                var other = menu.Single(i => (string)i.Tag != before);
                Assert.Equal((string)other.Tag, Preferences.Localization.TwoLetterCode);
                Assert.Equal((string)other.Tag, Thread.CurrentThread.CurrentUICulture.Name);
                Assert.Equal(new[] { other }, menu.Where(i => i.Checked));
                var rebuilt = _program.Pages;
                Assert.Equal(pages.Count, rebuilt.Count);
                // No rebuilt page is one of the old presenters: the pages were created anew.
                Assert.DoesNotContain(rebuilt, pages.Contains);
                // The chosen language is stored in the saved options as well.
                Assert.Equal((string)other.Tag, Optionen.Load(Path.Combine(Preferences.GeoTSOLUserFolder, "optionen.xml")).GUISpracheTwoLetterCode);
                // the menus and the page titles speak the new language
                var english = (string)other.Tag == "en-US";
                Assert.Equal(english ? "File" : "Datei", Field<ToolStripMenuItem>(_program.Form, "dateiMenuItem").Text);
                Assert.Equal(english ? "Project Data" : "Projektdaten", Field<Label>(rebuilt[1].View, "HeaderLabel").Text);
                Assert.Equal(english ? "Project Data" : "Projektdaten", Field<UltraButton>(Field<NavigationButtons>(_program.Presenter, "_navigationButtons"), "BTN_Projektdaten").Text);
            }
            finally
            {
                // Switches back even when an assertion failed, so later tests see the starting
                // language.
                menu.Single(i => (string)i.Tag == before).PerformClick();
            }
            Assert.Equal(before, Preferences.Localization.TwoLetterCode);
            Assert.Equal(before == "en-US" ? "File" : "Datei", Field<ToolStripMenuItem>(_program.Form, "dateiMenuItem").Text);
        }

        [Fact]
        public void AboutBoxNamesTheProgramAndTheRegistrationPageStaysUnregistered()
        {
            NewProject(_program);
            string programName = null;
            using (WhenShown<AboutBoxView>(box =>
            {
                programName = Field<Label>(box, "lblProgrammName").Text;
                Field<UltraButton>(box, "btnSchliessen").PerformClick();
            }))
                _program.Presenter.ShowAboutboxRequest();
            Assert.StartsWith(Preferences.ProgramNameGui, programName);

            var shown = new List<string>();
            string refusal = null;
            var done = false;
            // The registration form is matched by its full type name, and this watcher handles it
            // when the about box opens it.
            using (WhenShown<Form>(form =>
            {
                var controls = AllControls(form).ToList();
                controls.OfType<TextBox>().First().Text = "1234-5678-9012";
                controls.OfType<Button>().Single(b => b.Text == "Register").PerformClick();
                // The last label of the form holds the refusal text after Register.
                refusal = controls.OfType<Label>().Last().Text;
                form.CancelButton.PerformClick();
            }, form => form.GetType().FullName == "QuareTix.Lm.RegistrationForm"))
            using (WhenShown<AboutBoxView>(box =>
            {
                // The about box watcher can fire again, so its steps run once.
                if (done) return;
                done = true;
                shown.Add(Field<Label>(box, "lblLizenzstatus").Text);
                // Opens the registration form handled by the first watcher; the status is read
                // again once it has closed.
                Field<UltraButton>(box, "btnRegistrierungAendern").PerformClick();
                shown.Add(Field<Label>(box, "lblLizenzstatus").Text);
                shown.Add(Field<Label>(box, "lblSeriennummer").Text);
                Field<UltraButton>(box, "btnSchliessen").PerformClick();
            }))
                _program.Presenter.RunRegistrationRequest();

            // Status, status after the refused registration, and serial number all stay "-".
            Assert.Equal(new[] { "-", "-", "-" }, shown);
            Assert.Equal("The registration was not accepted.", refusal);
            // The fixture never passes the licence check, so the program start stays refused.
            Assert.False(Preferences.Lizenzierung.ProgramStartAllowed);
        }
    }
}
