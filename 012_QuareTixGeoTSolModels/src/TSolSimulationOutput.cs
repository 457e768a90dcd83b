using System.Collections.Generic;
using System.Linq;
using QuareTix.GeoTSol.Deklarationen;

namespace QuareTix.GeoTSol.Models
{
    /// <summary>
    /// Simulationsergebnis für TSol.
    /// </summary>
    public class TSolSimulationOutput : IModelCheckable
    {
        /// <summary>
        /// Gibt Hauptinformationen zu einer Simulation zurück.
        /// </summary>
        public MainInfo MainInfo { get; set; }

        /// <summary>
        /// Jahressumme Globalstrahlung [kWh/(m²a)]
        /// </summary>
        public OutputValue JahressummeGlobalstrahlung { get; set; }

        /// <summary>
        /// JAZ Wärmepumpe [-]
        /// </summary>
        public OutputValue JAZWaermepumpe { get; set; }

        /// <summary>
        /// JAZ Wärmepumpenanlage [-]
        /// </summary>
        public OutputValue JAZWaermepumpenanlage { get; set; }

        /// <summary>
        /// JAZ Erzeugersystem [-]
        /// </summary>
        public OutputValue JAZErzeugersystem { get; set; }

        /// <summary>
        /// Solare Deckung der Warmwasserbereitung durch Solarsystem [kWh]
        /// </summary>
        public OutputValue SolareDeckung { get; set; }

        /// <summary>
        /// Solare Deckung des Gesamtbedarfs an Warmwasserbereitung [%]
        /// </summary>
        public OutputValue SolareDeckungTWW { get; set; }

        /// <summary>
        /// Solare Deckung des Gesamtbedarfs an Heizung und Warmwasserbereitung [%]
        /// </summary>
        public OutputValue SolareDeckungHzg { get; set; }

        /// <summary>
        /// Nutzungsgrad Speicher-Entladung [%]
        /// </summary>
        public OutputValue Nutzungsgrad { get; set; }

        /// <summary>
        /// Strombedarf Wärmepumpe Gesamt [kWh]
        /// </summary>
        public OutputValue EnergieWpElek { get; set; }

        /// <summary>
        /// Stromkosten Wärmepumpe Gesamt [k€]
        /// </summary>
        public OutputValue EnergieWpElek_Tarif { get; set; }

        /// <summary>
        /// Wärmeabgabe Solarsystem an Wärmepumpe [kWh]
        /// </summary>
        public OutputValue EnergieGeliefertSolarsystem { get; set; }

        /// <summary>
        /// Wärmeabgabe Wärmepumpe an Erzeugersystem [kWh]
        /// </summary>
        public OutputValue EnergieGeliefertVonWP { get; set; }

        /// <summary>
        /// Stromkosten Soleumwälzpumpe (Erdkollektor oder Sonden) oder Ventilator bzw. Ventilatoren (Luftkollektoren) [k€]
        /// </summary>
        public OutputValue Quellenpumpen { get; set; }

        /// <summary>
        /// Stromkosten Hilfsenergie [k€]
        /// </summary>
        public OutputValue Hilfsenergie_Tarif { get; set; }

        /// <summary>
        /// Wärmeabgabe Heizkessel [kWh]
        /// </summary>
        public OutputValue EnergieKessel { get; set; }

        /// <summary>
        /// Brennstoffbedarf Heizkessel [kWh]
        /// </summary>
        public OutputValue EnergieKesselBrennstoff { get; set; }

        /// <summary>
        /// Beitrag Zusatzheizer im Jahr [kWh]
        /// </summary>
        public OutputValue EnergieZusatzheizer { get; set; }

        /// <summary>
        /// Stromkosten Zusatzheizer [k€]
        /// </summary>
        public OutputValue EnergieZusatzheizer_Tarif { get; set; }

        /// <summary>
        /// Wärmeabgabe an Gebäude Warmwasserbereitung [kWh]
        /// </summary>
        public OutputValue EnergieTWW { get; set; }

        /// <summary>
        /// Wärmeabgabe an Gebäude Hochtemperaturheizung [kWh]
        /// </summary>
        public OutputValue EnergieHKHT { get; set; }

        /// <summary>
        /// Wärmeabgabe an Gebäude Niedertemperaturheizung [kWh]
        /// </summary>
        public OutputValue EnergieHKNT { get; set; }

        /// <summary>
        /// Hilfsenergie Solarkreispumpe [kWh]
        /// </summary>
        public OutputValue EnergieSolarkreisPumpe { get; set; }

        /// <summary>
        /// Jahresmittelwert der Temperatur am Erdreich-Wasser-Wärmerübertrager [°C]
        /// </summary>
        public OutputValue TErdreichUmSonde { get; set; }

        /// <summary>
        /// Jahresmittelwert Temperatur am Erdkollektor [°C]
        /// </summary>
        public OutputValue TErdkollektor { get; set; }

        /// <summary>
        /// Jahresmittelwert der Vorlauftemperatur Sole am Eintritt der Wärmepumpe [°C]
        /// </summary>
        public OutputValue TSoleInWp { get; set; }

        /// <summary>
        /// Jahresmittelwert der Rücklauftemperatur Sole am Austritt der Wärmepumpe [°C]
        /// </summary>
        public OutputValue TSoleOutWp { get; set; }

        /// <summary>
        /// Jahresmittelwert der Lufttemperatur [°C]
        /// </summary>
        public OutputValue TLuftInWp { get; set; }

        /// <summary>
        /// Jahresmittelwert der Temperatur am Luftkollektor [°C]
        /// </summary>
        public OutputValue TLuftOutWp { get; set; }

        /// <summary>
        /// Jahresmittelwert der Nutztemperatur [°C]
        /// </summary>
        public OutputValue TWasserInWp { get; set; }

        /// <summary>
        /// Temperatur Wasser Austritt Wärmepumpe [°C]
        /// </summary>
        public OutputValue TWasserOutWp { get; set; }

        /// <summary>
        /// Wärmeverlust Solarkreis Leitung innen [kWh]
        /// </summary>
        public OutputValue RohrverlusteInnen { get; set; }

        /// <summary>
        /// Wärmeverlust Solarkreis Leitung außen [kWh]
        /// </summary>
        public OutputValue RohrverlusteAussen { get; set; }

        /// <summary>
        /// Wärmeverlust Zirkulationsleitung TWW [kWh]
        /// </summary>
        public OutputValue VerlusteZirkulation { get; set; }

        /// <summary>
        /// Wärmeverlust erster Speicher [kWh]
        /// </summary>
        public OutputValue VerlusteErsterSpeicher { get; set; }

        /// <summary>
        /// Wärmeverlust zweiter Speicher [kWh]
        /// </summary>
        public OutputValue VerlusteZweiterSpeicher { get; set; }

        /// <summary>
        /// Wärmeverlust erster Speicher Solar [kWh]
        /// </summary>
        public OutputValue VerlusteErsterSpeicherSolar { get; set; }

        /// <summary>
        /// Wärmeverlust zweiter Speicher Solar [kWh]
        /// </summary>
        public OutputValue VerlusteZweiterSpeicherSolar { get; set; }

        /// <summary>
        /// Postsimulation messages
        /// </summary>
        public List<SimulationMessage> PostSimulationMessages { get; set; }


        /// <summary>
        /// Initializes a new TSolSimulationOutput.
        /// </summary>
        public TSolSimulationOutput()
        {
            // The error text starts empty rather than null. HasNoSimulationError reads its Length,
            // and an empty string means no error.
            this.SimulationErrorMessage = string.Empty;
            // The list is created here because Check and Retranslate use it without a null check.
            // Replacing it with null through the setter would make both throw.
            this.PostSimulationMessages = new List<SimulationMessage>();

            // Every result value starts as a new OutputValue, so consumers can read these
            // properties without null checks, even before a simulation has filled them.
            this.JahressummeGlobalstrahlung = new OutputValue();
            this.JAZWaermepumpe = new OutputValue();
            this.JAZWaermepumpenanlage = new OutputValue();
            this.JAZErzeugersystem = new OutputValue();
            this.SolareDeckung = new OutputValue();
            this.SolareDeckungTWW = new OutputValue();
            this.SolareDeckungHzg = new OutputValue();
            this.Nutzungsgrad = new OutputValue();
            this.EnergieWpElek = new OutputValue();
            this.EnergieWpElek_Tarif = new OutputValue();
            this.EnergieGeliefertSolarsystem = new OutputValue();
            this.EnergieGeliefertVonWP = new OutputValue();
            this.Quellenpumpen = new OutputValue();
            this.Hilfsenergie_Tarif = new OutputValue();
            this.EnergieKessel = new OutputValue();
            this.EnergieKesselBrennstoff = new OutputValue();
            this.EnergieZusatzheizer = new OutputValue();
            this.EnergieZusatzheizer_Tarif = new OutputValue();
            this.EnergieTWW = new OutputValue();
            this.EnergieHKHT = new OutputValue();
            this.EnergieHKNT = new OutputValue();
            this.EnergieSolarkreisPumpe = new OutputValue();
            this.TErdreichUmSonde = new OutputValue();
            this.TErdkollektor = new OutputValue();
            this.TSoleInWp = new OutputValue();
            this.TSoleOutWp = new OutputValue();
            this.TLuftInWp = new OutputValue();
            this.TLuftOutWp = new OutputValue();
            this.TWasserInWp = new OutputValue();
            this.TWasserOutWp = new OutputValue();
            this.RohrverlusteInnen = new OutputValue();
            this.RohrverlusteAussen = new OutputValue();
            this.VerlusteZirkulation = new OutputValue();
            this.VerlusteErsterSpeicher = new OutputValue();
            this.VerlusteZweiterSpeicher = new OutputValue();
            this.VerlusteErsterSpeicherSolar = new OutputValue();
            this.VerlusteZweiterSpeicherSolar = new OutputValue();
            // MainInfo is created last. Like the output values, it is non-null from construction,
            // and its numeric fields start at zero until the simulation sets them.
            this.MainInfo = new MainInfo();
        }

        /// <summary>
        /// Prüft das Objekt und fügt eventuelle Meldungen der angegebenen Liste hinzu.
        /// </summary>
        public void Check(List<StatusMessage> messages)
        {
            // Any non-empty error text becomes exactly one error message. It is added before the
            // warnings, so callers that keep list order show the error first.
            if (!this.HasNoSimulationError())
            {
                messages.Add(new StatusMessage()
                {
                    PageId = -1,
                    Category = MessageCategory.Error,
                    Source = MessageSource.GeneralSimulation,
                    Text = this.SimulationErrorMessage
                    });
            }

            // Each post-simulation message becomes a warning, whether or not an error was reported
            // above. An empty list adds nothing. Duplicate texts are passed on unchanged as
            // separate warnings.
            messages.AddRange(this.PostSimulationMessages.Select(simulationMsg => new StatusMessage()
            {
                PageId = -1,
                Category = MessageCategory.Warning,
                Source = MessageSource.GeneralSimulation,
                Text = simulationMsg.Message
            }));
        }

        /// <summary>
        /// Determines whether the simulation had any errors.
        /// </summary>
        /// <returns>true if there was no simulation error, false if there was any error.</returns>
        private bool HasNoSimulationError()
        {
            // Only an empty string counts as success. Any other text, including whitespace, is
            // reported as an error. A null value would throw here, so SimulationErrorMessage must
            // never be set to null.
            return this.SimulationErrorMessage.Length == 0;
        }

        /// <summary>
        /// Simulationsfehler
        /// </summary>
        public string SimulationErrorMessage { get; set; }

        /// <summary>
        /// Clears the simulation error and the post simulation messages.
        /// </summary>
        public void Retranslate()
        {
            // Resetting the error text to empty makes the next Check report no error, just as
            // after construction. The output values and MainInfo are left as they are.
            this.SimulationErrorMessage = string.Empty;
            // Clear keeps the same list instance. Any code holding a reference to
            // PostSimulationMessages sees it empty instead of keeping the old messages.
            this.PostSimulationMessages.Clear();
        }
    }

}
