/*
 * Holds one named set of on/off switches for which sections a generated report includes, plus an
 * ordered list of diagram profile names to put in it. A new instance starts with fixed defaults.
 * UpdateBerichtDiagrammProfilNamen prunes that list against the names that still exist. Copy gives
 * an independent duplicate with its own list, and Equal compares two profiles field by field,
 * treating the diagram list as relevant only when diagrams are switched on.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Src.Report
{
    /// <summary>
    /// Mutable settings holder with plain get/set properties over private fields; no setter checks
    /// its value, so BerichtDiagrammProfilNamen can be replaced or set to null from outside.
    /// </summary>
    public class ReportProfile
    {
        /// <summary>
        /// Name des ReportProfile
        /// </summary>
        string name;
        /// <summary>
        /// Berichtgenerierung mit Titelseite
        /// </summary>
        bool berichtMitTitelseite;
        /// <summary>
        /// Berichtgenerierung mit Hintergrundbild
        /// </summary>
        bool berichtMitHintergrundbild;
        /// <summary>
        /// Berichtgenerierung mit Simulationsergebnisse
        /// </summary>
        bool berichtMitSimulationsergebnissen;
        /// <summary>
        /// Berichtgenerierung mit Simulationsmeldungen
        /// </summary>
        bool berichtMitSimulationsmeldungen;
        /// <summary>
        /// Berichtgenerierung mit Anlagenbild
        /// </summary>
        bool berichtMitAnlagenbild;
        /// <summary>
        /// Berichtgenerierung mit Vorgaben
        /// </summary>
        bool berichtMitVorgaben;
        /// <summary>
        /// Berichtgenerierung mit Anlagenkomponenten
        /// </summary>
        bool berichtMitAnlagenkomponenten;
        /// <summary>
        /// Berichtgenerierung mit Wirtschaftlichlichkeit
        /// </summary>
        bool berichtMitWirtschaftlichkeit;
        /// <summary>
        /// Berichtgenerierung mit VDI 4650
        /// </summary>
        bool berichtMitVdi4650;
        /// <summary>
        /// Berichtgenerierung mit GEG
        /// </summary>
        bool berichtMitGEG;
        /// <summary>
        /// Berichtgenerierung mit EWaermeG
        /// </summary>
        bool berichtMitEWaermeGBaWu;
        /// <summary>
        /// Berichtgenerierung mit Diagrammen
        /// </summary>
        bool berichtMitDiagrammen;
        /// <summary>
        /// Zu berichtende Diagrammprofile
        /// </summary>
        List<string> berichtDiagrammProfilNamen;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public ReportProfile()
        {
            // The list is created before anything else so that Copy,
            // UpdateBerichtDiagrammProfilNamen and Equal can read it without a null check; Name is
            // not set here and stays null.
            BerichtDiagrammProfilNamen = new List<string>();
            // Defaults: title page, background image, simulation results, simulation messages,
            // plant image, specifications and plant components are on.
            BerichtMitTitelseite = true;
            BerichtMitHintergrundbild = true;
            BerichtMitSimulationsergebnissen = true;
            BerichtMitSimulationsmeldungen = true;
            BerichtMitAnlagenbild = true;
            BerichtMitVorgaben = true;
            BerichtMitAnlagenkomponenten = true;
            // Economic efficiency, VDI 4650, GEG, EWaermeG and diagrams are off by default, so a
            // fresh profile reports no diagrams even though its list exists.
            BerichtMitWirtschaftlichkeit = false;
            BerichtMitVdi4650 = false;
            BerichtMitGEG = false;
            BerichtMitEWaermeGBaWu = false;
            BerichtMitDiagrammen = false;
        }

        /// <summary>
        /// Name des ReportProfile
        /// </summary>
        public string Name { get => name; set => name = value; }
        /// <summary>
        /// Berichtgenerierung mit Titelseite
        /// </summary>
        public bool BerichtMitTitelseite { get => berichtMitTitelseite; set => berichtMitTitelseite = value; }
        /// <summary>
        /// Berichtgenerierung mit Hintergrundbild
        /// </summary>
        public bool BerichtMitHintergrundbild { get => berichtMitHintergrundbild; set => berichtMitHintergrundbild = value; }
        /// <summary>
        /// Berichtgenerierung mit Simulationsergebnissen
        /// </summary>
        public bool BerichtMitSimulationsergebnissen { get => berichtMitSimulationsergebnissen; set => berichtMitSimulationsergebnissen = value; }
        /// <summary>
        /// Berichtgenerierung mit Simulationsmeldungen
        /// </summary>
        public bool BerichtMitSimulationsmeldungen { get => berichtMitSimulationsmeldungen; set => berichtMitSimulationsmeldungen = value; }
        /// <summary>
        /// Berichtgenerierung mit Anlagenbild
        /// </summary>
        public bool BerichtMitAnlagenbild { get => berichtMitAnlagenbild; set => berichtMitAnlagenbild = value; }
        /// <summary>
        /// Berichtgenerierung mit Vorgaben
        /// </summary>
        public bool BerichtMitVorgaben { get => berichtMitVorgaben; set => berichtMitVorgaben = value; }
        /// <summary>
        /// Berichtgenerierung mit Anlagenkomponenten
        /// </summary>
        public bool BerichtMitAnlagenkomponenten { get => berichtMitAnlagenkomponenten; set => berichtMitAnlagenkomponenten = value; }
        /// <summary>
        /// Berichtgenerierung mit Wirtschaftlichlichkeit
        /// </summary>
        public bool BerichtMitWirtschaftlichkeit { get => berichtMitWirtschaftlichkeit; set => berichtMitWirtschaftlichkeit = value; }
        /// <summary>
        /// Berichtgenerierung mit VDI 4650
        /// </summary>
        public bool BerichtMitVdi4650 { get => berichtMitVdi4650; set => berichtMitVdi4650 = value; }
        /// <summary>
        /// Berichtgenerierung mit GEG
        /// </summary>
        public bool BerichtMitGEG { get => berichtMitGEG; set => berichtMitGEG = value; }
        /// <summary>
        /// Berichtgenerierung mit EWaermeG
        /// </summary>
        public bool BerichtMitEWaermeGBaWu { get => berichtMitEWaermeGBaWu; set => berichtMitEWaermeGBaWu = value; }
        /// <summary>
        /// Berichtgenerierung mit Diagrammen
        /// </summary>
        public bool BerichtMitDiagrammen { get => berichtMitDiagrammen; set => berichtMitDiagrammen = value; }
        /// <summary>
        /// Zu berichtende Diagrammprofile
        /// </summary>
        public List<string> BerichtDiagrammProfilNamen { get => berichtDiagrammProfilNamen; set => berichtDiagrammProfilNamen = value; }

        /// <summary>
        /// Update BerichtDiagrammProfilNamen
        /// </summary>
        public void UpdateBerichtDiagrammProfilNamen(List<string> profileNames)
        {
            // Removal runs in two passes because removing from BerichtDiagrammProfilNamen inside
            // the foreach over it would make the enumerator throw InvalidOperationException.
            List<string> profileToDel = new List<string>();
            foreach (string profileName in BerichtDiagrammProfilNamen)
            {
                // The lookup is an exact, case-sensitive string match. With a null profileNames
                // this throws as soon as the stored list has an entry. For example, stored [A, B,
                // C] and profileNames [A, C] collect only B.
                if (!profileNames.Contains(profileName))
                {
                    profileToDel.Add(profileName);
                }
            }
            // Each Remove drops only the first match, but a duplicated stale name is collected
            // once per occurrence, so all copies go. Surviving names keep their order, and names
            // in profileNames that are not yet stored are not added.
            foreach (string profileToD in profileToDel)
            {
                BerichtDiagrammProfilNamen.Remove(profileToD);
            }
        }

        /// <summary>
        /// Copy
        /// </summary>
        public ReportProfile Copy()
        {
            // The object initializer runs after the constructor, so every default is overwritten
            // by this instance's value; only the list is left to the loop below.
            ReportProfile copy = new ReportProfile()
            {
                Name = Name,
                BerichtMitTitelseite = BerichtMitTitelseite,
                BerichtMitHintergrundbild = BerichtMitHintergrundbild,
                BerichtMitSimulationsergebnissen = BerichtMitSimulationsergebnissen,
                BerichtMitSimulationsmeldungen = BerichtMitSimulationsmeldungen,
                BerichtMitAnlagenbild = BerichtMitAnlagenbild,
                BerichtMitVorgaben = BerichtMitVorgaben,
                BerichtMitAnlagenkomponenten = BerichtMitAnlagenkomponenten,
                BerichtMitWirtschaftlichkeit = BerichtMitWirtschaftlichkeit,
                BerichtMitVdi4650 = BerichtMitVdi4650,
                BerichtMitGEG = BerichtMitGEG,
                BerichtMitEWaermeGBaWu = BerichtMitEWaermeGBaWu,
                BerichtMitDiagrammen = BerichtMitDiagrammen
            };
            // The names are added one by one into the copy's own new list rather than handing over
            // the reference, so later changes to either profile's list do not show up in the
            // other. This throws if BerichtDiagrammProfilNamen has been set to null.
            foreach (string profileName in BerichtDiagrammProfilNamen)
            {
                copy.BerichtDiagrammProfilNamen.Add(profileName);
            }
            return copy;
        }
        /// <summary>
        /// Equal
        /// </summary>
        public bool Equal(ReportProfile profile)
        {
            // Name uses string equality, so two null names count as equal. A null profile argument
            // throws NullReferenceException here.
            bool result = profile.Name == Name
                && profile.BerichtMitTitelseite == BerichtMitTitelseite
                && profile.BerichtMitHintergrundbild == BerichtMitHintergrundbild
                && profile.BerichtMitSimulationsergebnissen == BerichtMitSimulationsergebnissen
                && profile.BerichtMitSimulationsmeldungen == BerichtMitSimulationsmeldungen
                && profile.BerichtMitAnlagenbild == BerichtMitAnlagenbild
                && profile.BerichtMitVorgaben == BerichtMitVorgaben
                && profile.BerichtMitAnlagenkomponenten == BerichtMitAnlagenkomponenten
                && profile.BerichtMitWirtschaftlichkeit == BerichtMitWirtschaftlichkeit
                && profile.BerichtMitVdi4650 == BerichtMitVdi4650
                && profile.BerichtMitGEG == BerichtMitGEG
                && profile.BerichtMitEWaermeGBaWu == BerichtMitEWaermeGBaWu
                && profile.BerichtMitDiagrammen == BerichtMitDiagrammen;
            // The diagram list is compared only when diagrams are on. With BerichtMitDiagrammen
            // false, profiles whose lists differ still count as equal.
            if (BerichtMitDiagrammen)
            {
                // Checking Count first keeps the index loop from running past the end of the other
                // list. If the counts differ, result is already false and the first pass of the
                // loop returns false.
                result = result
                    && profile.BerichtDiagrammProfilNamen.Count == BerichtDiagrammProfilNamen.Count;
                // The comparison is positional, so order matters: [A, B] against [B, A] is unequal
                // even though both hold the same names.
                for (int i = 0; i < BerichtDiagrammProfilNamen.Count; i++)
                {
                    result = result 
                        && profile.BerichtDiagrammProfilNamen[i] == BerichtDiagrammProfilNamen[i];
                    // Returns on the first mismatch instead of scanning the rest of the list.
                    if (!result)
                        return false;
                }
            }
            // Reached when the flags and Name matched and every compared diagram name matched. It
            // is also reached when the counts differ and this list is empty, in which case result
            // is false.
            return result;
        }
    }
}
