/*
 * Keeps the report profiles in memory, loaded from an XML file at the user's report-profile path.
 * Callers get copies, so their edits stay detached until they pass a profile back through
 * SaveProfile. Each add, rename, remove, save or chart-name update writes the whole list back to
 * the file. Profiles are found by name, ignoring case, through Single, which throws when no
 * profile matches or more than one does.
 */
using System.Collections.Generic;
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Deklarationen.Properties;


namespace QuareTix.GeoTSol.Src.Report
{
    public class ReportProfiles
    {
        [XmlArrayItem("ReportProfile")]
        private List<ReportProfile> _profiles;
        public List<ReportProfile> Profiles
        {
            get { return _profiles; }
        }

        //Path
        private string _path;

        public ReportProfiles()
        {
            _path = Preferences.UserReportProfilesPath;
            _profiles = new List<ReportProfile>();

            //Laden der Daten...
            LoadProfiles(_path);
        }

        /// <summary>
        /// Throws ArgumentOutOfRangeException for an index outside the list. SaveProfile moves a
        /// profile to the end, so an index can point elsewhere after a save.
        /// </summary>
        public ReportProfile GetProfile(int index)
        {
            return this._profiles[index].Copy();
        }

        /// <summary>
        /// Returns a copy, so changes to the result reach the file only through SaveProfile.
        /// </summary>
        public ReportProfile GetProfile(string name)
        {
            return _profiles.Single(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase)).Copy();
        }

        /// <summary>
        /// Renames the stored instance in place and writes the list. The new name is used exactly
        /// as given.
        /// </summary>
        public ReportProfile RenameProfil(ReportProfile profil, string newName)
        {
            ReportProfile p = _profiles.Single(x => x.Name.Equals(profil.Name, StringComparison.OrdinalIgnoreCase));
            p.Name = newName;
            Save();
            return p.Copy();
        }

        /// <summary>
        /// The incoming profile's name is replaced by the first free numbered name. For example, if
        /// profiles named "X 1" and "X 2" exist, the loop tries "X 1" and "X 2" and settles on "X
        /// 3", where X is the resource text.
        /// </summary>
        public ReportProfile AddProfile(ReportProfile profile)
        {
            ReportProfile newProfile = profile.Copy();
            string pName = Resources.RS_Kundenprojektbericht;
            bool notFound = true;
            int i = 1;
            while (notFound)
            {
                pName = Resources.RS_Kundenprojektbericht + " " + i.ToString();
                if (!_profiles.Any(rp => rp.Name.Equals(pName, StringComparison.OrdinalIgnoreCase)))
                {
                    newProfile.Name = pName;
                    notFound = false;
                }
                i++;
            }
            _profiles.Add(newProfile);
            Save();
            return newProfile;
        }

        public void RemoveProfile(ReportProfile profile)
        {
            ReportProfile p = _profiles.Single(x => x.Name.Equals(profile.Name, StringComparison.OrdinalIgnoreCase));
            _profiles.Remove(p);
            Save();
        }

        /// <summary>
        /// The profile is found by name, removed, and a copy is appended, so the saved profile ends
        /// up last in the list.
        /// </summary>
        public void SaveProfile(ReportProfile profile)
        {
            ReportProfile p = _profiles.Single(x => x.Name.Equals(profile.Name, StringComparison.OrdinalIgnoreCase));

            _profiles.Remove(p);
            _profiles.Add(profile.Copy());

            Save();
        }

        private void LoadProfiles(string path)
        {
            this._path = path;
            if (File.Exists(path))
            {
                using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    // Replaces the whole list. The "as" cast yields null if the file does not
                    // deserialize to a List<ReportProfile>.
                    _profiles = (new XmlSerializer(typeof(List<ReportProfile>)).Deserialize(stream)) as List<ReportProfile>;
                }
            }
            else
            {
                // When there is no file yet, one default profile is created in memory only. The
                // file is first written by the next call that saves.
                this._profiles = new List<ReportProfile>();
                ReportProfile p = new ReportProfile();
                p.Name = Resources.RS_Kundenprojektbericht;
                this._profiles.Add(p);
            }
        }

        public void Save()
        {
            // FileMode.Create truncates an existing file or creates a new one, so the file holds
            // only the current list.
            using (FileStream stream = new FileStream(this._path, FileMode.Create, FileAccess.Write))
            {
                new XmlSerializer(typeof(List<ReportProfile>)).Serialize(stream, this.Profiles);
            }
        }

        /// <summary>
        /// Passes the chart profile names to every report profile and then writes the file once.
        /// </summary>
        public void UpdateBerichtDiagrammProfilNamen(List<string> profileNames)
        {
            foreach(ReportProfile rp in this._profiles)
            {
                rp.UpdateBerichtDiagrammProfilNamen(profileNames);
            }
            this.Save();
        }
    }
}
