/*
 * Holds a PV module's type with its electrical and size figures, deriving MPP power and gross area
 * from them. Only ModulTyp is written to XML; every other property carries XmlIgnore.
 */
using QuareTix.GeoTSol.Deklarationen;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Models
{
    public class PvModul : IModelCopyable<PvModul>
    {
        public StandardPvModul ModulTyp { get; set; }

        [XmlIgnore]
        public string Name { get; set; }

        /// <summary>
        /// in V
        /// </summary>
        [XmlIgnore]
        public double MPP_Spannung { get; set; }

        /// <summary>
        /// in A
        /// </summary>
        [XmlIgnore]
        public double MPP_Strom { get; set; }

        [XmlIgnore]
        public double Breite { get; set; }

        [XmlIgnore]
        public double Hoehe { get; set; }

        [XmlIgnore]
        public double WechselrichterKorrekturfaktor { get; set; }

        /// <summary>
        /// Leistung im MPP
        /// </summary>
        [XmlIgnore]
        public double MPP_Leistung {
            get
            {
                // Power at the MPP is voltage times current, e.g. 30 V × 10 A = 300 W.
                return MPP_Spannung * MPP_Strom;
            }
        }

        /// <summary>
        /// Fläche in m²
        /// </summary>
        [XmlIgnore]
        public double Bruttoflaeche
        {
            get
            {
                // Width times height, e.g. 1.0 × 1.7 = 1.7.
                return Breite * Hoehe;
            }
        }

        public PvModul Copy()
        {
            // MemberwiseClone gives a shallow copy of every property, including the ones left out
            // of XML.
            return (PvModul)this.MemberwiseClone();
        }
    }
}
