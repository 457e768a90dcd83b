using System;
using System.Linq;
using QuareTix.Common.UnitConversion;

namespace QuareTix.Common
{
    /// <summary>
    /// Wie die Werte einer Datenreihe über einen Bereich zusammengefasst werden.
    /// </summary>
    public enum DatenreiheAggregation
    {
        None,
        Summe,
        Sum = Summe,
        Kumuliert,
        Gemittelt
    }

    /// <summary>
    /// Zeitreihe in SI-Werten mit festem Schreibintervall. Werte werden mit <see cref="Log"/>
    /// über ein Schreibintervall gesammelt und mit <see cref="Write"/> als nächster Wert abgelegt.
    /// </summary>
    public class Datenreihe
    {
        private double _logSumme;
        private double _logGewichteteSumme;
        private int _logDauer;
        private int _schreibIndex;

        public Datenreihe(string id)
        {
            Id = id;
            SiValues = new double[0];
        }

        public string Id { get; }

        public Quantity Quantity { get; set; }

        public DatenreiheAggregation Aggregation { get; set; }

        /// <summary>
        /// Art der Aufzeichnung, wie sie der Aufrufer in <see cref="Prepare"/> angibt.
        /// </summary>
        public int Aufzeichnungsart { get; private set; }

        /// <summary>
        /// Sekunden je abgelegtem Wert.
        /// </summary>
        public int WriteInterval { get; private set; }

        /// <summary>
        /// Zeitpunkt (Sekunden) des ersten Werts.
        /// </summary>
        public int StartTime { get; private set; }

        public double[] SiValues { get; private set; }

        public int Length => SiValues.Length;

        public double this[int index] => SiValues[index];

        /// <summary>
        /// Kleinster Wert ohne NaN; NaN, wenn es keinen gibt.
        /// </summary>
        public double MinSiValue => SiValues.Where(v => !double.IsNaN(v)).DefaultIfEmpty(double.NaN).Min();

        /// <summary>
        /// Größter Wert ohne NaN; NaN, wenn es keinen gibt.
        /// </summary>
        public double MaxSiValue => SiValues.Where(v => !double.IsNaN(v)).DefaultIfEmpty(double.NaN).Max();

        /// <summary>
        /// Legt anzahl Werte (0) im Abstand von writeInterval Sekunden an und setzt das Schreiben auf den Anfang.
        /// </summary>
        public void Prepare(int aufzeichnungsart, int anzahl, int writeInterval, int startTime = 0)
        {
            Aufzeichnungsart = aufzeichnungsart;
            WriteInterval = writeInterval;
            StartTime = startTime;
            SiValues = new double[anzahl];
            _schreibIndex = 0;
            ResetLog();
        }

        /// <summary>
        /// Sammelt einen Wert, der für dauer Sekunden gilt.
        /// </summary>
        public void Log(double value, int dauer)
        {
            _logSumme += value;
            _logGewichteteSumme += value * dauer;
            _logDauer += dauer;
        }

        /// <summary>
        /// Legt die gesammelten Werte als nächsten Wert ab: gemittelt als zeitgewichtetes Mittel,
        /// sonst als Summe. Ohne gesammelte Werte wird NaN abgelegt.
        /// </summary>
        public void Write()
        {
            double value;
            if (_logDauer == 0)
                value = double.NaN;
            else if (Aggregation == DatenreiheAggregation.Gemittelt)
                value = _logGewichteteSumme / _logDauer;
            else
                value = _logSumme;

            SiValues[_schreibIndex++] = value;
            ResetLog();
        }

        private void ResetLog()
        {
            _logSumme = 0;
            _logGewichteteSumme = 0;
            _logDauer = 0;
        }

        /// <summary>
        /// Fasst die Werte von fromIndex bis toIndex (einschließlich) zusammen: Summe bei Summe
        /// und Kumuliert, sonst Mittelwert. NaN-Werte bleiben außen vor; ohne gültigen Wert NaN.
        /// </summary>
        public double CalculateSIValue(int fromIndex, int toIndex)
        {
            fromIndex = global::System.Math.Max(0, fromIndex);
            toIndex = global::System.Math.Min(Length - 1, toIndex);

            double summe = 0;
            int anzahl = 0;
            for (int i = fromIndex; i <= toIndex; i++)
            {
                if (double.IsNaN(SiValues[i]))
                    continue;
                summe += SiValues[i];
                anzahl++;
            }

            if (anzahl == 0)
                return double.NaN;

            return Aggregation == DatenreiheAggregation.Summe || Aggregation == DatenreiheAggregation.Kumuliert
                ? summe
                : summe / anzahl;
        }
    }
}
