/*
 * Keeps an ordered list of chart profiles and reads and writes it as XML through ProfileXmlRoot
 * under a "Profiles" root element. Lists come from LoadPredefinedProfiles or
 * LoadUserDefinedProfiles, which remember the file path that Save later rewrites. When a results
 * tree is given, the predefined collector-circuit profile loses energy series that have no result,
 * and any profile with a series path missing from the results is disabled. Lookups go by Name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public class ProfilListe : IEnumerable<Profil>
    {
        private readonly List<Profil> _profileList;

        /// <summary>
        /// Target file of Save, set only inside LoadProfileFromFile.
        /// </summary>
        private string _filepath;

        public ProfilListe()
        {
            _profileList = new List<Profil>();
        }

        /// <summary>
        /// Positions follow insertion order; an index outside the list throws as List does.
        /// </summary>
        public Profil this[int i]
        {
            get
            {
                return _profileList[i];
            }
            set
            {
                _profileList[i] = value;
            }
        }

        public Profil Add(Profil profile)
        {
            _profileList.Add(profile);
            return profile;
        }

        public Profil GetProfil(string name)
        {
            // First throws InvalidOperationException when no profile has this name, so call
            // HasProfil first if the name may be absent; with duplicate names the earliest one
            // wins.
            return _profileList.First(p => p.Name == name);
        }

        public bool HasProfil(string name)
        {
            return _profileList.Any(p => p.Name.Equals(name));
        }

        public bool IsEnabled(string name)
        {
            // Throws just like GetProfil when the name is unknown.
            return GetProfil(name).Enabled;
        }

        public Profil CopyAndAddProfil(Profil original)
        {
            // Profil.Copy also copies every series, so editing the copy leaves the original's
            // series untouched.
            var copy = original.Copy();
            // The copy gets an unused name so later lookups by name stay unambiguous.
            copy.Name = GetValidProfilname();
            _profileList.Add(copy);
            return copy;
        }

        public void DeleteProfil(Profil profil)
        {
            _profileList.Remove(profil);
        }

        public string GetValidProfilname()
        {
            string newProfileName = Deklarationen.Properties.Resources.RS_Profil;
            int i = 1;
            string name;
            // Appends 1, 2, 3 and so on to the resource text until HasProfil finds no match; with
            // base plus " 1" and base plus " 2" taken, the result is base plus " 3".
            do
            {
                name = newProfileName + " " + i;
                i++;
            } while (HasProfil(name));
            return name;
        }

        private static ProfilListe LoadProfileFromFile(string filename)
        {
            // A missing file yields an empty list that still remembers the path, so a later Save
            // creates the file.
            if (File.Exists(filename))
            {
                using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read))
                {
                    XmlRootAttribute xmlRootAttribute = new XmlRootAttribute();
                    xmlRootAttribute.ElementName = "Profiles";
                    XmlSerializer serializer = new XmlSerializer(typeof(ProfileXmlRoot), xmlRootAttribute);
                    // DTD processing is prohibited and no resolver is set, so the reader does not
                    // fetch external entities.
                    XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                    using (XmlReader reader = XmlReader.Create(fileStream, settings))
                    {
                        ProfileXmlRoot root = serializer.Deserialize(reader) as ProfileXmlRoot;
                        // The Profiles getter builds a fresh ProfilListe from copies of the
                        // deserialized profiles.
                        ProfilListe list = root.Profiles;
                        list._filepath = filename;
                        return list;
                    }
                }
            }
            else
            {
                return new ProfilListe() { _filepath = filename };
            }
        }

        public void Save()
        {
            // FileMode.Create truncates an existing file, so the whole list is written anew with
            // the current format version.
            using (FileStream fileStream = new FileStream(_filepath, FileMode.Create, FileAccess.Write))
            {
                XmlRootAttribute xmlRootAttribute = new XmlRootAttribute();
                xmlRootAttribute.ElementName = "Profiles";
                ProfileXmlRoot root = new ProfileXmlRoot()
                {
                    Profiles = this,
                    Version = ProfilConverter.CurrentVersion
                };
                XmlSerializer serializer = new XmlSerializer(typeof(ProfileXmlRoot), xmlRootAttribute);
                serializer.Serialize(fileStream, root);
            }
        }

        private void DisableProfilesForNonExistingResults(Results resultTree)
        {
            // Without a results tree the Enabled flags stay as they were.
            if (resultTree == null)
            {
                return;
            }
            foreach (Profil profil in _profileList)
            {
                // Every profile is reset: it is enabled only when each of its series paths has a
                // result, so a profile without series becomes enabled.
                profil.Enabled = !profil.Datenreihen.Any(reihe => !resultTree.HasResult(reihe.Path));
            }
        }

        /// <summary>
        /// Entfernt Datenreihen des Kollektorkreis-Profils, für die keine Ergebnisse vorliegen.
        /// </summary>
        private void RemoveInvalidPredefinedProfileSeries(Results results)
        {
            // Expects a profile whose stored name equals the group id; First throws if it is
            // absent, and the match only works before names are localized.
            Profil kollektorKreisProfil = _profileList.First(p => p.Name.Equals(ResultId.GRUPPE_ID_KOLLEKTORKREIS));
            string propelEnergieId = string.Concat(ResultId.GRUPPE_ID_KOLLEKTORKREIS_2WT, ResultId.PATH_DELIMITER, ResultId.RESULT_ID_ENERGIE_KOLLEKTORKREIS);
            // Each of the two energy series is removed only when the results lack that path.
            if (!results.HasResult(propelEnergieId))
            {
                kollektorKreisProfil.Datenreihen.RemoveAll(d => d.Path.Equals(propelEnergieId));
            }
            string kollektorKreisEnergieId = string.Concat(ResultId.GRUPPE_ID_KOLLEKTORKREIS_1, ResultId.PATH_DELIMITER, ResultId.RESULT_ID_ENERGIE_KOLLEKTORKREIS_1);
            if (!results.HasResult(kollektorKreisEnergieId))
            {
                kollektorKreisProfil.Datenreihen.RemoveAll(d => d.Path.Equals(kollektorKreisEnergieId));
            }
        }

        /// <summary>
        /// Diese Profile sind nicht benutzerdefiniert.
        /// Ergebnispfade mit veränderlichen Elementen (Behälterzahl, Energieträgersysteme) werden entsprechend des übergebenen Ergebnisbaums geprüft und ggf. 
        /// entfernt.
        /// </summary>
        public static ProfilListe LoadPredefinedProfiles(string filepath, Results results)
        {
            ProfilListe profileList = LoadProfileFromFile(filepath);
            if (results != null)
            {
                profileList.RemoveInvalidPredefinedProfileSeries(results);
                profileList.DisableProfilesForNonExistingResults(results);
            }
            // Stored names are resource keys and are replaced here by their localized text, so
            // lookups by name afterwards need the displayed name.
            profileList.ToList().ForEach(p => p.Name = ResultsInfoManager.Resources.GetString(p.Name));
            profileList.ToList().ForEach(p => p.UserDefined = false);
            return profileList;
        }

        /// <summary>
        /// Lädt die benutzerdefinierten Profile aus einer XML-Datei für die Verwendung im Profil Manager.
        /// </summary>
        public static ProfilListe LoadUserDefinedProfiles(string filepath, Results results)
        {
            ProfilListe profileList = LoadProfileFromFile(filepath);

            // User profiles keep all their series; a missing result only disables the profile.
            if (results != null)
            {
                profileList.DisableProfilesForNonExistingResults(results);
            }
            profileList.ToList().ForEach(p => p.UserDefined = true);
            return profileList;
        }

        public IEnumerator<Profil> GetEnumerator()
        {
            return _profileList.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _profileList.GetEnumerator();
        }
    }
}
