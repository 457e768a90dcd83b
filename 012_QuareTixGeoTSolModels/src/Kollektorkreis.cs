/*
 * Holds the plain values of one collector circuit: a count, two angles, two pipe lengths and a
 * pump power. Defaults are set on construction. Copy is a MemberwiseClone, which copies everything
 * here because every field is a value type.
 */
using QuareTix.Common.UnitConversion;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Deklarationen.Properties;
using System.Windows.Forms;
using System.Xml.Serialization;
using static QuareTix.GeoTSol.Deklarationen.ModelDefinitions;

namespace QuareTix.GeoTSol.Models
{
    public class Kollektorkreis : IModelCopyable<Kollektorkreis>
    {
        private int _anzahl;
        private double _aufstellwinkel;
        private double _ausrichtung;
        private double _rohrlaengeInnen;
        private double _rohrlaengeAussen;
        private double _leistungKollkreispumpe;

        public int Anzahl
        {
            get => _anzahl;
            set => _anzahl = value;
        }

        public double Aufstellwinkel
        {
            get => _aufstellwinkel;
            set => _aufstellwinkel = value;
        }

        public double Ausrichtung
        {
            get => _ausrichtung;
            set => _ausrichtung = value;
        }

        public double RohrlaengeInnen
        {
            get => _rohrlaengeInnen;
            set => _rohrlaengeInnen = value;
        }

        public double RohrlaengeAussen
        {
            get => _rohrlaengeAussen;
            set => _rohrlaengeAussen = value;
        }

        public double LeistungKollkreispumpe
        {
            get => _leistungKollkreispumpe;
            set => _leistungKollkreispumpe = value;
        }

        #region Konstruktoren

        public Kollektorkreis()
        {
            SetDefaultValues();
        }

        /// <summary>
        /// Can be called again at any time to overwrite all six values with the defaults.
        /// </summary>
        public void SetDefaultValues()
        {
            Anzahl = 6;
            // The angles are in radians: 0.5235987755982988 is π/6, which is 30°, and the next
            // line's value is π, which is 180°.
            Aufstellwinkel = 0.5235987755982988;
            Ausrichtung = 3.141592653589793;
            // KollektorkreisInfo treats the lengths as metres and the pump power as watts, so the
            // defaults are 8 m, 1 m and 50 W.
            RohrlaengeInnen = 8.0;
            RohrlaengeAussen = 1.0;
            LeistungKollkreispumpe = 50;
        }

        #endregion

        public Kollektorkreis Copy()
        {
            return (Kollektorkreis) MemberwiseClone();
        }
    }
}
