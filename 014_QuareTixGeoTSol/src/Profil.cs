using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using QuareTix.Common;
using QuareTix.Drawing;
using QuareTix.GeoTSol.Deklarationen.Properties;

namespace QuareTix.GeoTSol
{
    public class Profil
    {
        private List<ProfilDatenreihe> _datenreihen;

        /// <summary>
        /// The XML serializer reads and writes the series through this array property, because
        /// Datenreihen has a private setter. Each set replaces the whole list.
        /// </summary>
        [XmlArray(ElementName = "Datenreihen")]
        [XmlArrayItem(ElementName = "Datenreihe")]
        public ProfilDatenreihe[] DatenreihenSerialized
        {
            get
            {
                return Datenreihen.ToArray();
            }
            set
            {
                Datenreihen = value.ToList();
            }
        }

        [XmlIgnore]
        public List<ProfilDatenreihe> Datenreihen { get { return _datenreihen; } private set { _datenreihen = value; } }


        /// <summary>
        /// Name des Profils
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Startzeit des Profils in Sekunden
        /// </summary>
        public int Startzeit { get; set; }


        /// <summary>
        /// Angezeigter Zeitbereich
        /// </summary>
        public Intervall Anzeigebereich { get; set; }

        /// <summary>
        /// Auflösung der zu ladenden Daten
        /// </summary>
        public Intervall Aufloesung { get; set; }

        /// <summary>
        /// Gibt an, ob es sich um ein benutzerdefiniertes Profil handelt.
        /// </summary>
        [XmlIgnore]
        public bool UserDefined
        {
            get;
            set;
        }

        /// <summary>
        /// Gibt an, ob für das Profil ein Chart angezeigt wird.
        /// </summary>
        [XmlIgnore]
        public bool Enabled { get; set; }

        /// <summary>
        /// The list is created here so that Datenreihen is never null, even for a profile read from
        /// XML without any series.
        /// </summary>
        public Profil()
        {
            Datenreihen = new List<ProfilDatenreihe>();
        }

        /// <summary>
        /// Deep copy: every series gets its own copy, so editing the copy's series leaves the
        /// original unchanged. Anzeigebereich and Aufloesung are copied as the values they hold.
        /// </summary>
        public Profil Copy()
        {
            Profil copy = new Profil()
            {
                Name = this.Name,
                Anzeigebereich = this.Anzeigebereich,
                Aufloesung = this.Aufloesung,
                UserDefined = this.UserDefined,
                Startzeit = Startzeit,
                Enabled = this.Enabled
            };
            copy.Datenreihen.AddRange(this.Datenreihen.Select(d => d.Copy()));
            return copy;
        }
    }
}
