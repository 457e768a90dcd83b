using QuareTix.GeoTSol.Deklarationen;
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace QuareTix.GeoTSol.Database
{
    /// <summary>
    /// Einsatzgrenze der Wärmepumpe.
    /// </summary>
    public class FbEinsatzgrenze : IModelCopyable<FbEinsatzgrenze>
    {
        /// <summary>
        /// Id der Wärmepumpe.
        /// </summary>
        public Guid WaermepumpeID { get; set; }
        /// <summary>
        /// Name (Kompatibilitätsgründe).
        /// </summary>
        [XmlElement("Name")]
        public string Name_notUsed { get; set; }
        /// <summary>
        /// Index.
        /// </summary>
        public int Idx { get; set; }

        /// <summary>
        /// Quelleneintrittstemperatur in °C, max.
        /// </summary>
        [XmlElement("T_GrenzQuelle")]
        public int T_InQuelleCelsius { get; set; }
        /// <summary>
        /// Senkenaustrittstemperatur in °C, max.
        /// </summary>
        [XmlElement("T_GrenzSenke")]
        public int T_OutSenkeCelsius { get; set; }

        [XmlIgnore]
        public string Name { get => Name_notUsed; set => Name_notUsed = value; }

        [XmlIgnore]
        public double T_GrenzQuelle { get => T_InQuelleCelsius; set => T_InQuelleCelsius = Convert.ToInt32(value); }

        [XmlIgnore]
        public double T_GrenzSenke { get => T_OutSenkeCelsius; set => T_OutSenkeCelsius = Convert.ToInt32(value); }

        /// <summary>
        /// Shown as source temperature / sink temperature, for example "10/60".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0}/{1}", T_InQuelleCelsius, T_OutSenkeCelsius);
        }

        /// <summary>
        /// Name_notUsed is left out of the comparison, so two limits that differ only in name are
        /// equal.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            else if (!(obj is FbEinsatzgrenze))
                return false;
            else
            {
                FbEinsatzgrenze x = (FbEinsatzgrenze)obj;
                return
                    WaermepumpeID.Equals(x.WaermepumpeID) &&
                    Idx.Equals(x.Idx) &&
                    T_InQuelleCelsius.Equals(x.T_InQuelleCelsius) &&
                    T_OutSenkeCelsius.Equals(x.T_OutSenkeCelsius);
            }
        }

        /// <summary>
        /// All fields are value types or a string, so MemberwiseClone gives an independent copy.
        /// </summary>
        public FbEinsatzgrenze Copy()
        {
            return (FbEinsatzgrenze)this.MemberwiseClone();
        }

        /// <summary>
        /// Uses the same four fields as Equals, so equal limits always give equal hash codes. The
        /// multiplications wrap silently because the project does not use checked arithmetic.
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = -2142408112;
            hashCode = hashCode * -1521134295 + WaermepumpeID.GetHashCode();
            hashCode = hashCode * -1521134295 + Idx.GetHashCode();
            hashCode = hashCode * -1521134295 + T_InQuelleCelsius.GetHashCode();
            hashCode = hashCode * -1521134295 + T_OutSenkeCelsius.GetHashCode();
            return hashCode;
        }
    }
    /// <summary>
    /// Prüfpunkt der Wärmepumpe.
    /// </summary>
    public class FbPruefpunkt : IModelCopyable<FbPruefpunkt>
    {
        /// <summary>
        /// Id der Wärmepumpe.
        /// </summary>
        public Guid WaermepumpeID { get; set; }
        /// <summary>
        /// Index.
        /// </summary>
        public int Idx { get; set; }
        /// <summary>
        /// Name (Kompatibilitätsgründe).
        /// </summary>
        [XmlElement("Name")]
        public string Name_notUsed { get; set; }
        /// <summary>
        /// Quelleneintrittstemperatur in °C.
        /// </summary>
        [XmlElement("T_InQuelle")]
        public int T_InQuelleCelsius { get; set; }
        /// <summary>
        /// Senkenaustrittstemperatur in °C.
        /// </summary>
        [XmlElement("T_OutSenke")]
        public int T_OutSenkeCelsius { get; set; }

        /// <summary>
        /// WpLeistungspunkt für den minimalen Betriebspunkt.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public WpLeistungspunkt Min { get; set; }
        /// <summary>
        /// WpLeistungspunkt für den Nennbetriebspunkt.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public WpLeistungspunkt Nenn { get; set; }
        /// <summary>
        /// WpLeistungspunkt für den maximalen Betriebspunkt.
        /// </summary>
        [XmlElement(IsNullable = true)]
        public WpLeistungspunkt Max { get; set; }

        /// <summary>
        /// Typ des Prüfpunkts.
        /// </summary>
        public FbPruefpunktTyp Typ { get; set; }

        [XmlIgnore]
        public string Name { get => Name_notUsed; set => Name_notUsed = value; }

        [XmlIgnore]
        public double T_InQuelle { get => T_InQuelleCelsius; set => T_InQuelleCelsius = Convert.ToInt32(value); }

        [XmlIgnore]
        public double T_OutSenke { get => T_OutSenkeCelsius; set => T_OutSenkeCelsius = Convert.ToInt32(value); }

        /// <summary>
        /// Punkt mit dem Typ Nennleistungspunkt; zurückgesetzt wird er ein normaler Prüfpunkt.
        /// </summary>
        [XmlIgnore]
        public bool Nennleistungspunkt
        {
            get => Typ == FbPruefpunktTyp.Nennleistungspunkt || Typ == FbPruefpunktTyp.DIN14511_Nennleistungspunkt;
            set
            {
                if (value)
                    Typ = FbPruefpunktTyp.Nennleistungspunkt;
                else if (Nennleistungspunkt)
                    Typ = FbPruefpunktTyp.Normal;
            }
        }

        /// <summary>
        /// Heizleistung am Nennbetrieb des Prüfpunkts in W.
        /// </summary>
        [XmlIgnore]
        public double Heizleistung
        {
            get => Nenn?.P_Heizen ?? 0d;
            set => SetNenn(new WpLeistungspunkt { P_Antrieb = Antriebsleistung, P_Heizen = value, Auslastung = Nenn?.Auslastung ?? 1d });
        }

        /// <summary>
        /// Elektrische Antriebsleistung am Nennbetrieb des Prüfpunkts in W.
        /// </summary>
        [XmlIgnore]
        public double Antriebsleistung
        {
            get => Nenn?.P_Antrieb ?? 0d;
            set => SetNenn(new WpLeistungspunkt { P_Antrieb = value, P_Heizen = Heizleistung, Auslastung = Nenn?.Auslastung ?? 1d });
        }

        /// <summary>
        /// Ohne eigene Minimal- und Maximalpunkte (nicht modulierend) folgen diese dem Nennpunkt.
        /// </summary>
        private void SetNenn(WpLeistungspunkt nenn)
        {
            if (Min == null || Min.Equals(Nenn))
                Min = nenn;
            if (Max == null || Max.Equals(Nenn))
                Max = nenn;
            Nenn = nenn;
        }

        [XmlIgnore]
        public double COP => Nenn?.COP ?? 0d;


        /// <summary>
        /// Originalwert der Heizleistung.
        /// <para>Wird nicht in XML-Datei gespeichert.</para>
        /// </summary>
        [XmlIgnore]
        public double HeizleistungOrigin { get; set; }
        /// <summary>
        /// Originalwert der Antriebsleistung.
        /// <para>Wird nicht in XML-Datei gespeichert.</para>
        /// </summary>
        [XmlIgnore]
        public double AntriebsleistungOrigin { get; set; }
        /// <summary>
        /// Klimakategorie des Prüfpunkts.
        /// <para>Wird nicht in XML-Datei gespeichert.</para>
        /// </summary>
        [XmlIgnore]
        public FbKlimaKategorie KlimaKategorie { get; set; }
        /// <summary>
        /// Temperaturkategorie des Prüfpunkts.
        /// <para>Wird nicht in XML-Datei gespeichert.</para>
        /// </summary>
        [XmlIgnore]
        public FbTemperaturKategorie TemperaturKategorie { get; set; }

        /// <summary>
        /// COP am Prüfpunkt.
        /// </summary>
        public double COP_Origin
        {
            // COP is derived from the original heating and drive power. If the drive power is zero
            // or negative, it returns 0 instead of dividing.
            get
            {
                if (AntriebsleistungOrigin > 0d)
                    return HeizleistungOrigin / AntriebsleistungOrigin;
                else
                    return 0d;
            }
        }

        /// <summary>
        /// MemberwiseClone copies the references, so the copy shares the Min, Nenn and Max objects
        /// with the original.
        /// </summary>
        public FbPruefpunkt Copy()
        {
            return (FbPruefpunkt)this.MemberwiseClone();
        }

        /// <summary>
        /// Temperaturen vergleichen.
        /// </summary>
        public bool EqualTemperatures(object obj)
        {
            // Compares only the heat pump and the two temperatures, and ignores Idx, Typ and the
            // power points. Use this to find a test point at the same operating conditions.
            if (obj == null)
                return false;
            else if (!(obj is FbPruefpunkt))
                return false;
            else
            {
                FbPruefpunkt x = (FbPruefpunkt)obj;
                return
                   WaermepumpeID.Equals(x.WaermepumpeID) &&
                   T_InQuelleCelsius.Equals(x.T_InQuelleCelsius) &&
                   T_OutSenkeCelsius.Equals(x.T_OutSenkeCelsius);
            }
        }

        /// <summary>
        /// Besides the temperatures, Equals compares Idx, Typ and all three power points through
        /// their own Equals. The properties marked XmlIgnore take no part.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            else if (!(obj is FbPruefpunkt))
                return false;
            else
            {
                FbPruefpunkt x = (FbPruefpunkt)obj;
                return
                    WaermepumpeID.Equals(x.WaermepumpeID) &&
                    Idx.Equals(x.Idx) &&
                    T_InQuelleCelsius.Equals(x.T_InQuelleCelsius) &&
                    T_OutSenkeCelsius.Equals(x.T_OutSenkeCelsius) &&
                    object.Equals(Min, x.Min) &&
                    object.Equals(Max, x.Max) &&
                    object.Equals(Nenn, x.Nenn) &&
                    Typ.Equals(x.Typ);
            }
        }

        /// <summary>
        /// Hashes the same fields as Equals, so the hash agrees with equality. It calls GetHashCode
        /// on Min, Max and Nenn and uses 0 for a missing one.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 84372616;
            hashCode = hashCode * -1521134295 + WaermepumpeID.GetHashCode();
            hashCode = hashCode * -1521134295 + Idx.GetHashCode();
            hashCode = hashCode * -1521134295 + T_InQuelleCelsius.GetHashCode();
            hashCode = hashCode * -1521134295 + T_OutSenkeCelsius.GetHashCode();
            hashCode = hashCode * -1521134295 + (Min != null ? Min.GetHashCode() : 0);
            hashCode = hashCode * -1521134295 + (Max != null ? Max.GetHashCode() : 0);
            hashCode = hashCode * -1521134295 + (Nenn != null ? Nenn.GetHashCode() : 0);
            hashCode = hashCode * -1521134295 + Typ.GetHashCode();
            return hashCode;
        }
    }
}
