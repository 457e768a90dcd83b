/*
 * Drives the project report page: it holds a working copy of a report profile, shows it in the
 * view, reads checkbox edits back into it, and has ReportCreator build the PDF and DOCX report
 * from it. SetProject must run before Activate, because Activate and CreateAndShowReport use
 * _project and _reportCreator. On each Activate, snapshots of the graph profile names, the project
 * image path, the heat pump share and the Projektdaten are compared with the model to decide
 * between rebuilding the report and reshowing the existing PDF. _profileReadFromView records the
 * profile behind the last built report, and any difference from _profileCurrent drives the refresh
 * hint. Export and print work on the files already generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Src.Report;
using QuareTix.GeoTSol.Statistics;

namespace QuareTix.GeoTSol
{
    public class ProjektberichtPagePresenter : AbstractPagePresenter
    {
        #region private member

        /// <summary>
        /// Narrows the base view to the page interface so the report-specific view calls below are
        /// available.
        /// </summary>
        private new IProjektberichtPageView View { get => (IProjektberichtPageView)base.View; }
        /// <summary>
        /// Created in SetProject. Its PdfFilePath and DocxFilePath are reused by preview, export
        /// and print.
        /// </summary>
        private ReportCreator _reportCreator;
        /// <summary>
        /// When false, checkbox edits still update and save the profile, but no report is built
        /// until refresh is switched back on.
        /// </summary>
        private bool _isRefreshEnabled;
        /// <summary>
        /// Set by option, simulation and Activate checks, and cleared only at the end of
        /// CreateAndShowReport.
        /// </summary>
        private bool _hasReportContentChanged;
        /// <summary>
        /// Snapshot compared in Activate. It is renewed only after a report is built, so a change
        /// stays pending until the next build.
        /// </summary>
        private Projektdaten _projektdatenBefore;
        /// <summary>
        /// Stays null until the first Activate, which seeds it with the current names.
        /// </summary>
        private List<string> _profileNamesBefore;
        private double _wpShareAtNomAmbTemp;
        private string _projectImagePathBefore;

        /// <summary>
        /// Reloaded on every Activate from the installation path. _userGraphProfiles is reloaded
        /// from the user path, and both are filtered against the model results.
        /// </summary>
        private ProfilListe _predefinedGraphProfiles;
        private ProfilListe _userGraphProfiles;

        #endregion private member

        #region private class member

        /// <summary>
        /// Working copy that the view edits go into. ReportContentChanged writes it back through
        /// SaveProfile.
        /// </summary>
        private ReportProfile _profileCurrent;
        /// <summary>
        /// Profile the last report was built from. It starts equal to _profileCurrent, and the
        /// export and print tracking report it.
        /// </summary>
        private ReportProfile _profileReadFromView;
        private ReportProfiles _profiles;

        #endregion private class member

        #region public constructor

        public ProjektberichtPagePresenter(int position, IProjektberichtPageView view) : base(position, view)
        {
            View.SetPresenter(this);
            IsEnabled = true;
            _caption = Deklarationen.Properties.Resources.RS_Projektbericht;
            TooltipForButton = Deklarationen.Properties.Resources.RS_Projektbericht;
            _buttonBitmap = Deklarationen.Properties.Resources.ProjektBericht;
            HoverButtonBitmap = Deklarationen.Properties.Resources.ProjektBericht_Ro;
            PressedButtonBitmap = Deklarationen.Properties.Resources.ProjektBericht_Ch;

            // Profiles einlesen
            _profiles = new ReportProfiles();
            _profileCurrent = _profiles.Profiles.First().Copy();

            // ReportProfile vor Aenderungen der Checkboxen
            _profileReadFromView = _profileCurrent.Copy();
            // Auto refresh starts on, and content is flagged as changed so that the first Activate
            // builds a report.
            _isRefreshEnabled = true;
            _hasReportContentChanged = true;
        }

        #endregion public constructor

        #region public method

        public override void SetProject(Project project)
        {
            base.SetProject(project);
            _reportCreator = new ReportCreator(_project);
            // Copied so that later model edits do not alter the snapshot, which Activate then
            // compares with Equals.
            _projektdatenBefore = _project.Model.ProjektdatenInfo.Werte.Copy();
            _wpShareAtNomAmbTemp = _project.Model.WpAnlageInfo.Werte.WpLeistungsanteilBeiNormaussentemp;
            _projectImagePathBefore = _project.ProjektabbildungPath;
        }

        public override void Activate()
        {
            View.SetTestversion(Preferences.Lizenzierung.IsTestversion);

            _predefinedGraphProfiles = ProfilListe.LoadPredefinedProfiles(Preferences.InstallationGraphProfilesPath, _project.Model.Results);
            _userGraphProfiles = ProfilListe.LoadUserDefinedProfiles(Preferences.UserGraphProfilesPath, _project.Model.Results);

            View.CreateDiagrammGraphNodes(_userGraphProfiles, _predefinedGraphProfiles);

            List<string> profile = new List<string>();
            // Predefined names come first and user names second, each sorted and deduplicated on
            // its own, so a name used in both lists appears twice.
            profile.AddRange(_predefinedGraphProfiles.Select(p => p.Name).Distinct().OrderBy(p => p)); //Alle Profile hinterlegen
            profile.AddRange(_userGraphProfiles.Select(p => p.Name).Distinct().OrderBy(p => p));
            _profiles.UpdateBerichtDiagrammProfilNamen(profile);

            // On the first call the stored list equals the current one, so only the constructor's
            // flag triggers the build.
            if (_profileNamesBefore == null)
            {
                _profileNamesBefore = new List<string>();
                _profileNamesBefore.AddRange(profile);
            }
            // Names are compared by position, so order matters: ["A","B"] against ["A","C"] sets
            // the flag, and a different count sets it without comparing.
            if (_profileNamesBefore.Count == profile.Count)
            {
                for (int i = 0; i < profile.Count; i++)
                {
                    if (_profileNamesBefore[i] != profile[i])
                    {
                        _hasReportContentChanged = true;  // wenn die Profile (nach Namen) verändert wurden, dann soll der Report neu erstellt werden
                    }
                }
            }
            else
            {
                _hasReportContentChanged = true;
            }
            _profileNamesBefore.Clear();
            _profileNamesBefore.AddRange(profile);
            UpdateView();
            RefreshProfileNames();

            if (_projectImagePathBefore != _project.ProjektabbildungPath)
            {
                _hasReportContentChanged = true;
                _projectImagePathBefore = _project.ProjektabbildungPath;
            }

            // Exact double comparison. Any change in the value, however small, causes a rebuild.
            if (_wpShareAtNomAmbTemp != _model.WpAnlageInfo.Werte.WpLeistungsanteilBeiNormaussentemp)
            {
                _hasReportContentChanged = true;
                _wpShareAtNomAmbTemp = _model.WpAnlageInfo.Werte.WpLeistungsanteilBeiNormaussentemp;
            }

            if (!_project.Model.ProjektdatenInfo.Werte.Equals(_projektdatenBefore))
            {
                _hasReportContentChanged = true;
            }

            // Either a fresh build, or the existing PDF shown again after Deactivate unloaded it.
            if (_hasReportContentChanged)
            {
                CreateAndShowReport();
            }
            else
            {
                View.ShowReport(_reportCreator.PdfFilePath);
            }
        }

        public override void Deactivate()
        {
            // Release the preview when the page is left; Activate rebuilds it if content
            // changed and otherwise shows the existing report again.
            View.ReportPreviewUnload();
        }

        /// <summary>
        /// Only flags the change. The rebuild happens on the next Activate.
        /// </summary>
        public override void SimulationResultsChanged()
        {
            _hasReportContentChanged = true;
        }

        public override bool NeedsSimulation { get => true; }

        /// <summary>
        /// Rebuilds at once only while the page is active. Otherwise the flag makes the next
        /// Activate rebuild.
        /// </summary>
        public override void OptionsChanged()
        {
            _hasReportContentChanged = true;
            if (IsActive)
            {
                CreateAndShowReport();
            }
        }
        public override string HelpTopicId
        {
            get { return HelpIDs.GetUrl(HelpIDs.Seite_Projektbericht); }
        }

        /// <summary>
        /// The profile is saved whether or not a report was built, so checkbox choices persist even
        /// with auto refresh off.
        /// </summary>
        public void ReportContentChanged()
        {
            ReadFromView();
            
            // nur bei aktivierte Refresh wird der Bericht erstellt.
            // Ansonsten kann der neu erstellte Bericht über der "Aktualisieren des Berichs" angeschaut werden.
            if (_isRefreshEnabled)
            {
                CreateAndShowReport();
            }
            
            _profiles.SaveProfile(_profileCurrent);
            UpdateView();
        }

        public void SetRefreshReport(bool refresh)
        {
            _isRefreshEnabled = refresh;
            // Switching auto refresh back on with edits made since the last build builds the
            // report immediately.
            if (_isRefreshEnabled && !_profileCurrent.Equal(_profileReadFromView))
            {
                ReportContentChanged();
            }
        }

        public override void ReadFromView()
        {
            // In dem ReportProfile alle Werten, die unter Manager Berichtdaten ausgewählt sind, zu setzten
            View.GetReportContent(_profileCurrent);
        }

        public override void UpdateView()
        {
            // The view's events are held off while the controls are filled, then resumed at the
            // end.
            View.SuspendEvents();
            View.SetReportContent(_profileCurrent);
            // The hint is shown when the edited profile differs from the last built one or auto
            // refresh is off.
            View.ShowRefreshPreview(!_profileCurrent.Equal(_profileReadFromView) || !_isRefreshEnabled);
            View.SetRefreshCheckbox(_isRefreshEnabled);
            // Remove is enabled only with more than one profile, so the view cannot remove the
            // last one.
            View.RemoveProfileEnabel(_profiles.Profiles.Count > 1);
            // The graph profiles are null until the first Activate loads them.
            if (_userGraphProfiles != null)
            {
                View.SetDiagrammGraphProfiles(_userGraphProfiles, _predefinedGraphProfiles);
            }
            View.ResumeEvents();
        }

        public void CreateAndShowReport()
        {
            // Da die Berichterstellung länger dauert, soll dem Benutzer angezeigt werden, dass das Programm noch arbeitet.
            Cursor.Current = Preferences.GardazoWaitCursor;

            View.ReportPreviewUnload();
            _reportCreator.CreateReport(_profileCurrent);
            View.ShowReport(_reportCreator.PdfFilePath);
            // Taken after the build, so the snapshot matches the generated files.
            _profileReadFromView = _profileCurrent.Copy();

            Cursor.Current = System.Windows.Forms.Cursors.Default;

            // Right after the snapshot both profiles are equal, so this hides the refresh hint.
            View.ShowRefreshPreview(!_profileCurrent.Equal(_profileReadFromView));

            _hasReportContentChanged = false;
            // Renews the Projektdaten snapshot so that Activate only reacts to changes made after
            // this build.
            _projektdatenBefore = _project.Model.ProjektdatenInfo.Werte.Copy();
        }


        public void AddNewProfile()
        {
            // Pending checkbox edits are read into the current profile first so that the new
            // profile starts from them.
            ReadFromView();     // zum Speichern von eventuell geänderten Einstellungen, vorher zu tun, falls der Name geändert wurde.
            // The stored profile returned by AddProfile is copied, keeping the working copy
            // separate from the stored one.
            _profileCurrent = _profiles.AddProfile(_profileCurrent).Copy();
            RefreshProfileNames();
            View.RemoveProfileEnabel(_profiles.Profiles.Count > 1);
        }

        /// <summary>
        /// Löschen des ausgewählten Profils
        /// </summary>
        public void RemoveProfile()
        {
            _profiles.RemoveProfile(_profileCurrent);
            // Falls back to the first stored profile, then the view is reset and the report
            // rebuilt for it.
            _profileCurrent = _profiles.GetProfile(0).Copy();

            UpdateView();
            RefreshProfileNames();
            View.RemoveProfileEnabel(_profiles.Profiles.Count > 1);
            CreateAndShowReport();
        }

        public void RenameProfile(string name)
        {
            // An unchanged name is ignored, so it is not rejected as a duplicate of itself.
            if (name == _profileCurrent.Name) { return; }

            // Der neue ProfilName darf nicht leer sein und nicht bereits vorhanden sein.
            char[] charsToTrim = { '*', ' ', '\'' };
            // The comparison is case-insensitive, so "Standard" is rejected when "standard"
            // exists. RefreshProfileNames puts the old name back in the view.
            if (_profiles.Profiles.Any(rp => rp.Name.Equals(name, StringComparison.OrdinalIgnoreCase))) // Name bereits vorhanden
            {
                RefreshProfileNames();
                SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_HinweisNameUngueltig, Deklarationen.Properties.Resources.RS_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Asterisks, spaces and apostrophes are trimmed, so a name such as "* '" counts as
            // empty and is rejected.
            if (name.Trim(charsToTrim) == "")                         // Name ohne Inhalt
            {
                RefreshProfileNames();
                SimpleMessageBox.Show(Deklarationen.Properties.Resources.RS_HinweisNameUngueltig, Deklarationen.Properties.Resources.RS_Information,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The copy of the renamed profile becomes the working copy, then the view's name list
            // is refreshed.
            _profileCurrent = _profiles.RenameProfil(_profileCurrent, name).Copy();
            RefreshProfileNames();
        }

        /// <summary>
        /// Zeigt die aktuell vorhandenen Profile zur Auswahl in View an
        /// mit gegebenenfalls geändertem Namen
        /// </summary>
        private void RefreshProfileNames()
        {
            // Names are listed in stored order and the current one is selected, with events held
            // off during the update.
            View.SuspendEvents();
            List<string> profileNames = new List<string>();
            foreach (ReportProfile p in _profiles.Profiles)
            {
                profileNames.Add(p.Name);
            }
            View.SetProfileNames(profileNames, _profileCurrent.Name);
            View.ResumeEvents();
        }

        public void ProfileChanged(string name)
        {
            // A copy of the chosen stored profile is taken, so edits do not reach the store until
            // SaveProfile.
            _profileCurrent = _profiles.GetProfile(name).Copy();

            UpdateView();
            CreateAndShowReport();
        }

        public void ExportPDF()
        {
            // The file name is suggested from the project title in the configured reports folder.
            SaveFileDialog dialog = new SaveFileDialog
            {
                InitialDirectory = Preferences.Options.VerzeichnisBerichte,
                Filter = "Pdf Dokumente (*.pdf)|*.pdf",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = _model.ProjektdatenInfo.Werte.Projekttitel
            };

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Übergebener Filename beinhaltet Pfad und ggf. die Endung .pdf!
                try
                {
                    // Overwrites the target with the last generated PDF. That file may predate
                    // unrefreshed checkbox edits, which is why tracking uses _profileReadFromView.
                    System.IO.File.Copy(_reportCreator.PdfFilePath, dialog.FileName, true);
                    StatisticsTracker.TrackData(new ReportTrackingData(_model, _profileReadFromView));
                }
                catch (Exception ex)
                {
                    SimpleMessageBox.Show(ex.Message, Deklarationen.Properties.Resources.RS_Fehler,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        public void ExportDocx()
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                InitialDirectory = Preferences.Options.VerzeichnisBerichte,
                Filter = "Microsoft Word (*.docx)|*.docx",
                FilterIndex = 1,
                RestoreDirectory = true,
                FileName = _model.ProjektdatenInfo.Werte.Projekttitel
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Übergebener Filename beinhaltet Pfad und ggf. die Endung .docx!
                try
                {
                    // Same as the PDF export, but it copies the generated Word file.
                    System.IO.File.Copy(_reportCreator.DocxFilePath, dialog.FileName, true);
                    StatisticsTracker.TrackData(new ReportTrackingData(_model, _profileReadFromView));
                }
                catch (Exception ex)
                {
                    SimpleMessageBox.Show(ex.Message, Deklarationen.Properties.Resources.RS_Fehler,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

        }

        public void PrintReport()
        {
            // Dialog für Auswahl des Druckers
            PrintDialog prtd = new PrintDialog();
            if (prtd.ShowDialog() == DialogResult.OK)
            {
                // Datei für den Druck öffnen
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                p.StartInfo.FileName = _reportCreator.PdfFilePath;

                // The "printto" shell verb hands the PDF and the selected printer to the
                // application registered for printing PDFs.
                p.StartInfo.Verb = "printto";
                // The printer name is quoted so that names containing spaces stay one argument.
                p.StartInfo.Arguments = "\"" + prtd.PrinterSettings.PrinterName + "\"";

                try
                {
                    p.Start();
                }
                catch (Exception ex)
                {
                    SimpleMessageBox.Show(ex.Message, Deklarationen.Properties.Resources.RS_Fehler,
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Tracking runs after the dialog is confirmed, whether or not the print process
                // started.
                StatisticsTracker.TrackData(new ReportTrackingData(_model, _profileReadFromView));
            }
        }
        #endregion public method
    }
}
