using System.Collections.Generic;
using System.Xml.Serialization;
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Stellt aufbereitete Informationen zur PV-Anlage dar.<br/>
    /// Alle <see cref="double"/> Werte sind in ihrer in den Einstellungen angegebenen Maßeinheit hinterlegt.
    /// </summary>
    public class PhotovoltaikInfo : IModelCheckable, IModelCopyable<PhotovoltaikInfo>, IModelUIEquatable<PhotovoltaikInfo>
    {
        private Photovoltaik _werte;
        private PvModul _pvModul;
        private ModelValue<Photovoltaik> _aufstellwinkel;
        private ModelValue<Photovoltaik> _ausrichtung;
        private PhotovoltaikValidator _validator;
        /// <summary>
        /// Gibt die Photovoltaik frei.
        /// </summary>
        public Photovoltaik Werte { get => _werte; set { _werte = value; CreateModelValues(); } }
        /// <summary>
        /// Gibt das ausgewählte PV-Modul frei.
        /// </summary>
        public PvModul PvModul { get => _pvModul; set => _pvModul = value; }
        /// <summary>
        /// Prüft, ob angeschlossene Verbraucher beliefert werden, die nicht direkt vom Gebäude kommen.<br/>
        /// Dies schließt die Wärmepumpe, den Heizstab, die Quellenpumpen und die Solarkreispumpe ein
        /// (Effekt von Speicherladung/Entladung ausgenommen).
        /// </summary>
        [XmlIgnore]
        public bool HasPhotovoltaics
        {
            get
            {
                // Only the four consumer flags count; the storage temperature options in
                // Optimierung do not affect this result.
                return Werte.Verbraucher.Waermepumpe
                    || Werte.Verbraucher.Heizstab
                    || Werte.Verbraucher.QuellenseitigePumpen
                    || Werte.Verbraucher.Solarkreispumpe;
            }
        }
        /// <summary>
        /// Gibt den Aufstellwinkel frei.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Photovoltaik> Aufstellwinkel { get => _aufstellwinkel; private set => _aufstellwinkel = value; }
        /// <summary>
        /// Gibt die Ausrichtung frei.
        /// </summary>
        [XmlIgnore]
        public ModelValue<Photovoltaik> Ausrichtung { get => _ausrichtung; private set => _ausrichtung = value; }
        /// <summary>
        /// Gibt den Validierer für Nebenbedingungen frei.
        /// </summary>
        [XmlIgnore]
        public PhotovoltaikValidator Validator { get => _validator; private set => _validator = value; }
        /// <summary>
        /// Gibt die resultierende Anlagenleistung an.
        /// </summary>
        [XmlIgnore]
        public double Anlagenleistung { get => _werte.Anzahl * PvModul.MPP_Leistung; }
        /// <summary>
        /// Gibt den Wirkungsgrad des Modells an.
        /// </summary>
        [XmlIgnore]
        public double Wirkungsgrad { get => PvModul.Bruttoflaeche == 0 ? 0 : PvModul.MPP_Leistung / PvModul.Bruttoflaeche / 1000; }
        /// <summary>
        /// Gibt die resultierende Bruttofläche an.
        /// </summary>
        [XmlIgnore]
        public double Bruttoflaeche { get => _werte.Anzahl * PvModul.Bruttoflaeche; }
        /// <summary>
        /// The candidate is set again before every check because Werte can be replaced through its
        /// setter or through Copy after the validator was created.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            Validator.Candidate = Werte;
            Validator.Check(messages);
        }
        public PhotovoltaikInfo()
        {
            // Assigning through the property also builds the angle ModelValues, so Aufstellwinkel
            // and Ausrichtung are never null after construction.
            Werte = new Photovoltaik();
            Validator = new PhotovoltaikValidator
            {
                Candidate = Werte
            };
            PvModul = new PvModul();
        }
        /// <summary>
        /// The ModelValues are bound to the current Werte instance, so they have to be rebuilt
        /// whenever Werte is replaced; otherwise they would read and write an object that is no
        /// longer used.
        /// </summary>
        private void CreateModelValues()
        {
            Aufstellwinkel = new ModelValue<Photovoltaik>(
                Werte,
                x => x.Aufstellwinkel,
                (x, y) => x.Aufstellwinkel = y)
            {
                Quantity = Quantity.Winkel,
                Places = 0,
                TSolUnit = Unit.Radiant
            };
            Ausrichtung = new ModelValue<Photovoltaik>(
                Werte,
                x => x.Ausrichtung,
                (x, y) => x.Ausrichtung = y)
            {
                Quantity = Quantity.Winkel,
                Places = 0,
                TSolUnit = Unit.Radiant
            };
        }
        /// <summary>
        /// Prüft die Infoklasse auf Gleichheit (Modulanzahl, Winkelwerte, Modultyp, Optimierungen und Verbraucher werden verglichen).
        /// </summary>
        /// <param name="other">Zu prüfendes Objekt.</param>
        /// <returns>Ob die Felder gleich sind.</returns>
        public bool UIEquals(PhotovoltaikInfo other)
        {
            if (other == null) 
                return false;

            // The angles are compared as ModelValue objects with ==, not through their numeric
            // values; the result therefore depends on how ModelValue defines that operator.
            return ReferenceEquals(this, other) ||
                Werte.Anzahl == other.Werte.Anzahl &&
                Aufstellwinkel == other.Aufstellwinkel && 
                Ausrichtung == other.Ausrichtung &&
                PvModul.ModulTyp == other.PvModul.ModulTyp &&
                Werte.Optimierung.UIEquals(other.Werte.Optimierung) &&
                Werte.Verbraucher.UIEquals(other.Werte.Verbraucher);
        }
        /// <summary>
        /// Führt eine Kopie durch.<br/>
        /// Neue Exemplare für <see cref="Werte"/> und <see cref="PvModul"/> werden erzeugt.
        /// Referenz-Member und weitere werden kopiert.
        /// </summary>
        /// <returns>Die kopierte Instanz.</returns>
        public PhotovoltaikInfo Copy()
        {
            var copy = (PhotovoltaikInfo)MemberwiseClone();
            // Going through the Werte setter rebinds the angle ModelValues to the copied
            // Photovoltaik. Validator, however, stays shared with the original through
            // MemberwiseClone.
            copy.Werte = Werte.Copy();
            copy.PvModul = PvModul.Copy();
            return copy;
        }
        /// <summary>
        /// Erzeugt den Validierer neu.
        /// </summary>
        public void Retranslate()
        {
            // CheckAufstellwinkel and CheckAusrichtung rely on a candidate, so the new validator
            // gets the current Werte.
            Validator = new PhotovoltaikValidator { Candidate = Werte };
        }
        /// <summary>
        /// Prüft auf Gleichheit per <see cref="UIEquals(PhotovoltaikInfo)"/>.
        /// </summary>
        public override bool Equals(object obj)
        {
            // Equality delegates entirely to UIEquals, so two distinct instances with equal UI
            // fields count as equal.
            if (obj == null || !(obj is PhotovoltaikInfo)) return false;
            return UIEquals((PhotovoltaikInfo)obj);
        }
        /// <summary>
        /// Gibt den Hash-Code per <see cref="System.Collections.Generic.EqualityComparer{T}"/> an.<br/>
        /// Die Modulanzahl von <see cref="Werte"/> und der Modultyp von <see cref="PvModul"/>
        /// werden verwendet.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash is built only from field values that Equals compares directly, so equal
            // objects produce equal hash codes.
            int hashCode = -501361247;
            hashCode = hashCode * -1521134295 + EqualityComparer<object>.Default.GetHashCode(Werte.Anzahl);
            hashCode = hashCode * -1521134295 + EqualityComparer<object>.Default.GetHashCode(PvModul.ModulTyp);
            return hashCode;
        }
    }
}
