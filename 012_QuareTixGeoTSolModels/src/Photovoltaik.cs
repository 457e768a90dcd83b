using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Stellt die Informationen zu einer PV-Anlage dar.
    /// </summary>
    public class Photovoltaik : IModelCopyable<Photovoltaik>
    {
        private PvVerbraucher _verbraucher;
        private PvOptimierung _optimierung;
        private int _anzahl;
        private double _aufstellwinkel;
        private double _ausrichtung;
        /// <summary>
        /// Stellt die am PV-Strom angeschlossenen Verbraucher dar.
        /// </summary>
        public PvVerbraucher Verbraucher { get => _verbraucher; set => _verbraucher = value; }
        /// <summary>
        /// Stellt die angewandten Optimierungsstrategien der PV-Anlage dar.
        /// </summary>
        public PvOptimierung Optimierung { get => _optimierung; set => _optimierung = value; }
        /// <summary>
        /// Gibt die Anzahl an installierten PV-Modulen an.
        /// </summary>
        public int Anzahl { get => _anzahl; set => _anzahl = value; }
        /// <summary>
        /// Gibt den Aufstellwinkel der PV-Anlage in Radiant an.
        /// </summary>
        public double Aufstellwinkel { get => _aufstellwinkel; set => _aufstellwinkel = value; }
        /// <summary>
        /// Gibt die Ausrichtung der PV-Anlage in Radiant an.<br/>
        /// Die Ausrichtung wird dabei im Uhrzeigersinn angenommen.<br/>
        /// Für Norden ist somit beispielsweise 360 ° / 2*π rad anzugeben.
        /// </summary>
        public double Ausrichtung { get => _ausrichtung; set => _ausrichtung = value; }
        /// <summary>
        /// Führt einen Konstruktor auf.
        /// </summary>
        public Photovoltaik()
        {
            // Verbraucher and Optimierung must exist before SetDefaultValues runs, because it
            // writes into both objects; swapping the order throws a NullReferenceException.
            Verbraucher = new PvVerbraucher();
            Optimierung = new PvOptimierung();
            SetDefaultValues();
        }
        /// <summary>
        /// Setzt die Standardwerte für den Aufstellwinkel, die Ausrichtung, Anzahl der PV-Module und die PV-Optimierungen.
        /// </summary>
        public void SetDefaultValues()
        {
            Anzahl = 6;
            // 30° expressed in radians: 30 · π / 180 ≈ 0.5236.
            Aufstellwinkel = 0.5235987755982988; //=30°
            // π radians is 180°, which with the clockwise convention points south.
            Ausrichtung = 3.141592653589793; // = 180° = Süden
            // Resetting writes into the existing objects rather than replacing them, so callers
            // holding a reference to Optimierung or Verbraucher keep seeing the current state.
            Optimierung.SpeichertemperaturAnhebung = false;
            Optimierung.SpeichertemperaturAbsenkung = false;
            Verbraucher.Solarkreispumpe = false;
            Verbraucher.Waermepumpe = false;
            Verbraucher.QuellenseitigePumpen = false;
            Verbraucher.Heizstab = false;
        }
        /// <summary>
        /// Führt eine flache Kopie des Objekts durch.<br/>
        /// Bei beschreibbaren Werttypen werden neue Instanzen angelegt.
        /// </summary>
        /// <returns>Die kopierte Instanz.</returns>
        public Photovoltaik Copy()
        {
            // MemberwiseClone copies the two nested references, so both are replaced with their
            // own copies below; otherwise original and copy would share one consumer and one
            // optimisation object.
            var copy = (Photovoltaik)MemberwiseClone();
            copy.Verbraucher = Verbraucher.Copy();
            copy.Optimierung = Optimierung.Copy();
            return copy;
        }
    }
}
