/*
 * Models an open project around a Model and tracks unsaved changes and simulation validity by
 * comparing the model with snapshot copies taken at save time and after simulation. The project
 * also owns a per-project folder under the program temp folder, named by a hyphen-free GUID kept
 * in the model's project data; that folder is named and created lazily and can be renamed to a
 * fresh name. CurrentDirectoryMover is a using-scope helper that switches the process working
 * directory and restores the previous one on dispose.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public class CurrentDirectoryMover : IDisposable
    {
        private readonly string _from;

        public CurrentDirectoryMover(string newDirectory)
        {
            _from = Directory.GetCurrentDirectory();
            // A missing target leaves the directory unchanged, yet Dispose still restores the
            // saved one.
            if (Directory.Exists(newDirectory))
                Directory.SetCurrentDirectory(newDirectory);
        }

        public void Dispose() => Directory.SetCurrentDirectory(_from);
    }

    public class Project : IDisposable
    {
        private Models.Model _savedModel;
        private Models.Model _savedSimulationModel;

        public string Name { get; set; }
        public string Folder { get; set; }
        public Models.Model Model { get; }
        public bool IsNew => string.IsNullOrEmpty(Folder);

        public Project(Models.Model model)
        {
            Model = model;
            _savedSimulationModel = null;
            Projektabbildung = null;
            ProjektabbildungPath = "";

            // Setting false takes the first snapshot, so a new project starts out as saved.
            IsUnsaved = false;

            Name = Resources.RS_NeuesProjekt;
            Folder = string.Empty;
        }

        /// <summary>
        /// For a new project Folder is empty, so this yields just the file name.
        /// </summary>
        public string FullPath { get => Path.Combine(Folder, $"{Name}{Preferences.ProjectfileExtension}"); }

        public bool ProjektabbildungUnsaved { get; set; }
        public Bitmap Projektabbildung { get; set; }
        public string ProjektabbildungPath { get; set; }


        public void SetTempFolder()
        {
            if (string.IsNullOrEmpty(Model.ProjektdatenInfo.Werte.TempFoldername))
            {
                Model.ProjektdatenInfo.Werte.TempFoldername = CreateNewFoldername();
                return;
            }

            // An existing folder is moved to a fresh name; the stored name changes only after the
            // move, and it stays as is if the old folder no longer exists.
            var oldFolderName = Model.ProjektdatenInfo.Werte.TempFoldername;
            var newFolderName = CreateNewFoldername();
            if (oldFolderName.Equals(newFolderName))
                return;
            // This existence check resolves the folder name against ProgramTempFolder.
            if (!Directory.Exists(Path.Combine(Preferences.ProgramTempFolder, oldFolderName)))
                return;
            Directory.Move(Path.Combine(Preferences.ProgramTempFolder, oldFolderName), Path.Combine(Preferences.ProgramTempFolder, newFolderName));
            Model.ProjektdatenInfo.Werte.TempFoldername = newFolderName;
        }

        private string CreateNewFoldername()
        {
            string newFoldername;
            do
            {
                // A hyphen-free GUID gives 32 hex characters, and the loop retries until no folder
                // with that name exists.
                newFoldername = Guid.NewGuid().ToString().Replace("-", string.Empty);
            } while(Directory.Exists(Path.Combine(Preferences.ProgramTempFolder, newFoldername)));
            return newFoldername;
        }

        public string TempFolderFullPath
        {
            get
            {
                // The getter has side effects: it may assign a name and create the directory.
                if (string.IsNullOrEmpty(Model.ProjektdatenInfo.Werte.TempFoldername))
                {
                    SetTempFolder();
                }

                var folder = Path.Combine(Preferences.ProgramTempFolder, Model.ProjektdatenInfo.Werte.TempFoldername);
                if (!Directory.Exists(folder))
                {
                    Directory.CreateDirectory(folder);
                }
                return folder;
            }
        }

        public bool SimulationAllowed
        {
            get
            {
                var messages = new List<Deklarationen.StatusMessage>();
                Model.Check(messages);
                // Only fatal messages from the project or model block simulation; warnings, and
                // fatal messages from other sources, do not.
                return !messages.Where(msg => (msg.Category == Deklarationen.MessageCategory.Fatal) && (msg.Source == Deklarationen.MessageSource.ProjectOrModel))
                                .Any();
            }
        }

        public bool IsUnsaved
        {
            get => Model.IsUnsaved(_savedModel) || ProjektabbildungUnsaved;
            set
            {
                // Only false is accepted: it clears the image flag and snapshots the model, so
                // unsaved state arises only from changes against that snapshot.
                if (value)
                    throw new ArgumentException();
                ProjektabbildungUnsaved = false;
                _savedModel = Model.Copy();
            }
        }

        public bool HasValidSimulationResults
        {
            get => Model.HasValidSimulationResults(_savedSimulationModel);
            // True stores a snapshot for later comparison, and false drops it.
            set => _savedSimulationModel = value ? Model.Copy() : null;
        }

        public bool HasPostSimulationMessages
        {
            get => Model.TSolSimulationOutput.PostSimulationMessages.Count != 0;
        }

        public void ClearPostSimulationMessages()
        {
            Model.TSolSimulationOutput.PostSimulationMessages.Clear();
        }

        public void ClearSimulationErrorsAndWarnings()
        {
            Model.TSolSimulationOutput.SimulationErrorMessage = string.Empty;
        }

        #region IDisposable Members

        public void Dispose()
        {
            Projektabbildung?.Dispose();
        }

        #endregion

    }
}
