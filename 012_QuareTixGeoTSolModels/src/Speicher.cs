/*
 * Holds an ordered list of SpeicherInfo entries and hands checking, copying, comparing and
 * retranslation down to each entry in list order. The three Has… flags scan the entries'
 * Werte.ProductClass to tell whether drinking-water, heating-buffer or combi tanks are present.
 * Copy and UIEquals both work entry by entry, so two collections match only when their entries
 * match position for position.
 */
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using QuareTix.GeoTSol.Database;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace QuareTix.GeoTSol.Models
{
    public class Speicher : IEnumerable<SpeicherInfo>, IModelCheckable, IModelCopyable<Speicher>, IModelUIEquatable<Speicher>
    {
        public List<SpeicherInfo> SpeicherListe { get; set; }
        /// <summary>
        /// Counts as a drinking-water tank when any entry has one of the three drinking-water product
        /// classes; false on an empty list.
        /// </summary>
        public bool HasTrinkwasserSpeicher => SpeicherListe.Any(s => s.Werte.ProductClass == FbProductClass.TrinkwasserspeicherOhneWT ||
        s.Werte.ProductClass == FbProductClass.TrinkwasserspeicherMonovalent ||
        s.Werte.ProductClass == FbProductClass.TrinkwasserspeicherBivalent);

        /// <summary>
        /// True when any entry is one of the two heating-buffer product classes; false on an empty
        /// list.
        /// </summary>
        public bool HasHeizungspufferspeicher => SpeicherListe.Any(s => s.Werte.ProductClass == FbProductClass.HeizungspufferspeicherOhneWT ||
        s.Werte.ProductClass == FbProductClass.HeizungspufferspeicherMitWT);

        /// <summary>
        /// True when any entry has the combi product class; false on an empty list.
        /// </summary>
        public bool HasKombispeicher => SpeicherListe.Any(s => s.Werte.ProductClass == FbProductClass.Kombispeicher);

        public Speicher()
        {
            SpeicherListe = new List<SpeicherInfo>();
        }

        public void Add(SpeicherInfo s)
        {
            SpeicherListe.Add(s);
        }
        public int Count => SpeicherListe.Count;

        /// <summary>
        /// Index rules are those of List: an index below 0 or at or above Count throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public SpeicherInfo this[int i]
        {
            get { return SpeicherListe[i]; }
            set { SpeicherListe[i] = value; }
        }

        /// <summary>
        /// Each entry goes through SpeicherInfo.Copy, so the new collection has its own list and
        /// its own entries rather than sharing the original's.
        /// </summary>
        public Speicher Copy()
        {
            Speicher koll = new Speicher();
            koll.SpeicherListe.AddRange(SpeicherListe.Select(s => s.Copy()));
            return koll;
        }

        public void Check(List<StatusMessage> messages)
        {
            foreach (SpeicherInfo i in SpeicherListe)
                i.Check(messages);
        }

        /// <summary>
        /// Order counts: [A, B] against [B, A] is false unless A also UIEquals B, because entries
        /// are compared only at equal positions.
        /// </summary>
        public bool UIEquals(Speicher other)
        {
            if (other == null)
                return false;

            if (ReferenceEquals(this, other))
                return true;

            if (SpeicherListe.Count != other.SpeicherListe.Count)
                return false;

            for(int i = 0; i < SpeicherListe.Count; i++)
            {
                if (!SpeicherListe[i].UIEquals(other.SpeicherListe[i]))
                    return false;
            }

            return true;
        }

        public void Retranslate()
        {
            foreach (SpeicherInfo s in SpeicherListe)
                s.Retranslate();
        }

        public IEnumerator<SpeicherInfo> GetEnumerator()
        {
            return SpeicherListe.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
