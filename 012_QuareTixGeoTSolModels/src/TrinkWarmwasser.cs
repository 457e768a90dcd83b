/*
 * Holds the settings for domestic hot water demand and an optional circulation loop, with
 * temperatures stored in kelvin, so the 50 °C setpoint default becomes 323.15 K. The constructor
 * fills every field through SetDefaultValues, so a new object, including one built by XML
 * deserialization, starts from the same defaults before any stored values overwrite them.
 * Zirk_Betriebszeiten turns the loop's start and end hours into an hourly on/off table, and Copy
 * gives an independent duplicate.
 */
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Deklarationen;
using FluentValidation;
using QuareTix.Common.UnitConversion;
using System.Resources;
using System.Xml.Serialization;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace QuareTix.GeoTSol.Models
{
    public class TrinkWarmwasser : IModelCopyable<TrinkWarmwasser>
    {
        private bool verbrauchBekannt;
        private int anzahlPersonen;
        private double tagesverbrauch;
        private double tagesverbrauchProPerson;
        private double t_soll;
        private double t_KW_Februar;
        private double t_KW_August;
        private bool t_KW_Berechnen;
        private bool zirkulation;
        private double zirk_Laenge;
        private double zirk_Spreizung;
        private double zirk_SpezVerluste;
        /// <summary>
        /// Start and end hours of loop operation, both inclusive; an end earlier than the start
        /// means the period runs past midnight.
        /// </summary>
        private int zirk_BetriebAnfang;
        private int zirk_BetriebEnde;
        private bool tageSangabe;
        private double t_Umgebung;

        public bool VerbrauchBekannt
        {
            get => verbrauchBekannt;
            set => verbrauchBekannt = value;
        }
        public int AnzahlPersonen
        {
            get => anzahlPersonen;
            set => anzahlPersonen = value;
        }
        public double Tagesverbrauch
        {
            get => tagesverbrauch;
            set => tagesverbrauch = value;
        }
        public double TagesverbrauchProPerson
        {
            get => tagesverbrauchProPerson;
            set => tagesverbrauchProPerson = value;
        }
        public double T_soll
        {
            get => t_soll;
            set => t_soll = value;
        }
        public double T_KW_Februar
        {
            get => t_KW_Februar;
            set => t_KW_Februar = value;
        }
        public double T_KW_August
        {
            get => t_KW_August;
            set => t_KW_August = value;
        }
        public bool T_KW_Berechnen
        {
            get => t_KW_Berechnen;
            set => t_KW_Berechnen = value;
        }
        public bool Zirkulation
        {
            get => zirkulation;
            set => zirkulation = value;
        }
        public double Zirk_Laenge
        {
            get => zirk_Laenge;
            set => zirk_Laenge = value;
        }
        public double Zirk_Spreizung
        {
            get => zirk_Spreizung;
            set => zirk_Spreizung = value;
        }
        public double Zirk_SpezVerluste
        {
            get => zirk_SpezVerluste;
            set => zirk_SpezVerluste = value;
        }
        public int Zirk_BetriebAnfang
        {
            get => zirk_BetriebAnfang;
            set => zirk_BetriebAnfang = value;
        }
        public int Zirk_BetriebEnde
        {
            get => zirk_BetriebEnde;
            set => zirk_BetriebEnde = value;
        }
        /// <summary>
        /// Not written to XML, so after loading it keeps the default true set by the constructor.
        /// </summary>
        [XmlIgnore]
        public bool Tagesangabe
        {
            get => tageSangabe;
            set => tageSangabe = value;
        }
        /// <summary>
        /// Ambient temperature for loop losses; a file without it loads the default 20 °C
        /// (293.15 K).
        /// </summary>
        public double T_Umgebung
        {
            get => t_Umgebung;
            set => t_Umgebung = value;
        }

        public TrinkWarmwasser()
        {
            SetDefaultValues();
        }

        public void SetDefaultValues()
        {
            VerbrauchBekannt = false;
            // With the default four persons at 0.040 each, the per-person figure matches the total
            // daily figure of 0.160 (4 × 0.040).
            AnzahlPersonen = 4;
            Tagesangabe = true;
            Tagesverbrauch = 0.160;
            TagesverbrauchProPerson = 0.040;
            // Temperatures are held in kelvin: 50 °C is stored as 323.15 K.
            T_soll = 50 + 273.15;
            T_KW_Berechnen = true;
            T_KW_Februar = 8 + 273.15;
            T_KW_August = 12 + 273.15;
            T_Umgebung = 20 + 273.15;
            Zirkulation = false;
            Zirk_Laenge = 10;
            Zirk_Spreizung = 5;
            Zirk_SpezVerluste = 0.3;
            Zirk_BetriebAnfang = 6;
            Zirk_BetriebEnde = 21;
        }

        public bool[] Zirk_Betriebszeiten()
        {
            // Index i stands for hour i of the day, and each entry says whether the loop runs in
            // that hour.
            bool[] result = new bool[24];

            for (int i = 0; i <= 23; i++)
            {
                // Example: 6 to 21 marks hours 6 through 21, which is sixteen hours; 22 to 5 takes
                // the wrapping branch and marks 22, 23 and 0 through 5, which is eight hours;
                // equal bounds mark a single hour. Bounds are not clamped, so values outside 0–23
                // match no index of their own.
                if (Zirk_BetriebAnfang <= Zirk_BetriebEnde)
                    result[i] = (i >= Zirk_BetriebAnfang && i <= Zirk_BetriebEnde);
                else
                    result[i] = (i >= Zirk_BetriebAnfang || i <= Zirk_BetriebEnde);
            }

            return result;
        }

        /// <summary>
        /// A shallow clone is a full copy here because every field is a bool, int or double.
        /// </summary>
        public TrinkWarmwasser Copy() => (TrinkWarmwasser)MemberwiseClone();
    }
}
