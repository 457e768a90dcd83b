using QuareTix.Common.UnitConversion;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Stellt die Ergebnisse der PV-Anlage dar.
    /// </summary>
    public class PvResults
    {
        private OutputValue _energiePvErzeugt;
        private double _energiePvAnWp;
        private double _energieNetzAnWp;
        private double _energiePvAnHeizstab;
        private double _energieNetzAnHeizstab;
        private double _energiePvAnSolarkreispumpe;
        private double _energieNetzAnSolarkreispumpe;
        private double _energiePvAnQuellenpumpen;
        private double _energieNetzAnQuellenpumpen;
        private double _pvHaushaltsVerbrauch;
        private double _energieElektrischVerbrauch;
        private double _energieElektrischFremdbezug;
        private double _energiePvUeberschuss;
        /// <summary>
        /// Gibt die erzeugte PV-Energiemenge an.
        /// </summary>
        public OutputValue EnergiePvErzeugt { get => _energiePvErzeugt; set => _energiePvErzeugt = value; }
        /// <summary>
        /// Gibt die PV-Energiemenge im Wärmepumpenbetrieb an.<br/>
        /// Inbegriffen möglicher Quellenpumpen.
        /// </summary>
        public double EnergiePvAnWp
        {
            get => _energiePvAnWp;
            set => _energiePvAnWp = value;
        }
        /// <summary>
        /// Gibt die Netz-Energiemenge im Wärmepumpenbetrieb an.<br/>
        /// Inbegriffen möglicher Quellenpumpen.
        /// </summary>
        public double EnergieNetzAnWp
        {
            get => _energieNetzAnWp;
            set => _energieNetzAnWp = value;
        }
        /// <summary>
        /// Gibt die PV-Energiemenge im Heizstabbetrieb an.
        /// </summary>
        public double EnergiePvAnHeizstab
        {
            get => _energiePvAnHeizstab;
            set => _energiePvAnHeizstab = value;
        }
        /// <summary>
        /// Gibt die Netz-Energiemenge im Heizstabbetrieb an.
        /// </summary>
        public double EnergieNetzAnHeizstab
        {
            get => _energieNetzAnHeizstab;
            set => _energieNetzAnHeizstab = value;
        }
        /// <summary>
        /// Gibt die PV-Energiemenge im Solarkreispumpen-Betrieb an.
        /// </summary>
        public double EnergiePvAnSolarkreispumpe
        {
            get => _energiePvAnSolarkreispumpe;
            set => _energiePvAnSolarkreispumpe = value;
        }
        /// <summary>
        /// Gibt die Netz-Energiemenge im Solarkreispumpen-Betrieb an.
        /// </summary>
        public double EnergieNetzAnSolarkreispumpe
        {
            get => _energieNetzAnSolarkreispumpe;
            set => _energieNetzAnSolarkreispumpe = value;
        }
        /// <summary>
        /// Gibt die PV-Energiemenge im Quellenpumpen-Betrieb an.
        /// </summary>
        public double EnergiePvAnQuellenpumpen
        {
            get => _energiePvAnQuellenpumpen;
            set => _energiePvAnQuellenpumpen = value;
        }
        /// <summary>
        /// Gibt die Netz-Energiemenge im Quellenpumpen-Betrieb an.
        /// </summary>
        public double EnergieNetzAnQuellenpumpen
        {
            get => _energieNetzAnQuellenpumpen;
            set => _energieNetzAnQuellenpumpen = value;
        }
        /// <summary>
        /// Gibt den PV-Haushaltsverbrauch an.
        /// </summary>
        public double PVHaushaltsVerbrauch
        {
            get => _pvHaushaltsVerbrauch;
            set => _pvHaushaltsVerbrauch = value;
        }
        /// <summary>
        /// Gibt die gesamte durch PV-gedeckte Energiemenge der angelschlossenen Verbraucher an.
        /// </summary>
        public double EnergieGedecktDurchPv { get => EnergiePvAnWp + EnergiePvAnHeizstab + EnergiePvAnSolarkreispumpe + EnergiePvAnQuellenpumpen; }
        /// <summary>
        /// Gibt den resultierenden Eigenverbrauchsanteil im Betrachtungszeitraum an.
        /// </summary>
        public double Eigenverbrauchsanteil
        {
            // Share of generation used by the connected consumers; with zero generation it is 0.
            // Example: 1200 covered of 4000 generated gives 0.3. EnergiePvErzeugt must not be
            // null.
            get => EnergiePvErzeugt.YearlyValue == 0 ? 0 : EnergieGedecktDurchPv / EnergiePvErzeugt.YearlyValue;
        }
        /// <summary>
        /// Gibt die gesamte angeschlossen elektrische Verbrauchsenergie im Betrachtungszeitraum an.
        /// (Ohne Hilfsenergie).
        /// </summary>
        public double EnergieElektrischVerbrauch
        {
            get => _energieElektrischVerbrauch;
            set => _energieElektrischVerbrauch = value;
        }
        /// <summary>
        /// Gibt die gesamte angeschlossen elektrische Verbrauchsenergie im Betrachtungszeitraum an
        /// (Ohne Hilfsenergie), welche nicht PV-gedeckt wird, sind.
        /// </summary>
        public double EnergieElektrischFremdbezug
        {
            get => _energieElektrischFremdbezug;
            set => _energieElektrischFremdbezug = value;
        }
        /// <summary>
        /// Gibt die elektrische Überschussenergie an, welche nicht durch angeschlossene Verbraucher beansprucht wird.
        /// </summary>
        public double EnergiePvUeberschuss
        {
            get => _energiePvUeberschuss;
            set => _energiePvUeberschuss = value;
        }
        /// <summary>
        /// Gibt den resultierenden Autarkiegrad im Betrachtungszeitraum an.
        /// </summary>
        public double Autarkiegrad { get => EnergieElektrischVerbrauch == 0 ? 0 : EnergieGedecktDurchPv / EnergieElektrischVerbrauch; }
        /// <summary>
        /// Gibt den Prozentsatz elektrischen Fremdbezugs im Betrachtungszeitraum an.
        /// </summary>
        public double EnergieElektrischFremdbezugAnteil
        {
            // The guard only checks external supply > 0; if consumption is 0 at the same time, the
            // result is Infinity.
            get => EnergieElektrischFremdbezug > 0 ? EnergieElektrischFremdbezug / EnergieElektrischVerbrauch : 0;
        }
        /// <summary>
        /// Gibt den Prozentsatz an elektrischer Netzeinspeisung im Betrachtungszeitraum an.
        /// </summary>
        public double EnergieElektrischNetzeinspeisungAnteil
        {
            // Share of generated energy that flows out as surplus; with zero generation it is 0.
            // Example: 2800 of 4000 gives 0.7.
            get => EnergiePvErzeugt.YearlyValue == 0 ? 0 : EnergiePvUeberschuss / EnergiePvErzeugt.YearlyValue;
        }
        /// <summary>
        /// Erzeugt ein neues <see cref="PvResults"/>-Objekt.
        /// </summary>
        public PvResults()
        {
            // Generation is kept in watt-hours; the ratios above only use YearlyValue of this
            // value.
            EnergiePvErzeugt = new OutputValue
            {
                TSolUnit = Unit.Wattstunden
            };
        }
    }
}
