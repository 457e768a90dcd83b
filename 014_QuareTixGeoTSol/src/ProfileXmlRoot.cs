/*
 * Root object of the profile XML: a version attribute and a "Profile" element of Profil items,
 * with Profiles converting between that array and a ProfilListe.
 */
using System.Xml.Serialization;
using System.Linq;

namespace QuareTix.GeoTSol
{
    public class ProfileXmlRoot
    {
        [XmlAttribute(AttributeName = "version")]
        public int Version { get; set; }

        [XmlArray(ElementName = "Profile")]
        [XmlArrayItem(ElementName = "Profil")]
        public Profil[] ProfilArray { get; set; }

        [XmlIgnore]
        public ProfilListe Profiles
        {
            get
            {
                ProfilListe list = new ProfilListe();
                // Each read builds a new list of copies, so edits to it do not reach ProfilArray.
                ProfilArray.ToList().ForEach(p => list.Add(p.Copy()));
                return list;
            }
            set
            {
                ProfilArray = value.ToArray();
            }
        }
    }
}
