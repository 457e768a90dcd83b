/*
 * Builds the values for one row of simulation tracking from the current Model. Each TrackingData
 * entry pairs a column name with an SQL type and a value, and the table name is set when the
 * object is constructed. CreateTrackingData rebuilds the list on every call. It adds environment
 * and user values first, then heat pump and plant data that every row gets, then optional groups
 * only when the model's flags or operating mode call for them. As a result, the number and names
 * of the entries differ from one model to the next.
 */
using QuareTix.GeoTSol.Models;
using System.Collections.Generic;
using System.Data;
using QuareTix.GeoTSol.Database;

namespace QuareTix.GeoTSol.Statistics
{
    public class SimulationTrackingData : AbstractTrackingData
    {
        /// <summary>
        /// The model is read only when CreateTrackingData runs, not at construction, so the row
        /// reflects the model's state at that moment.
        /// </summary>
        private Model _model;

        public SimulationTrackingData(Model model)
        {
            this._model = model;

            // Stored in the base-class field that holds the target table name for the insert.
            this._sqlTableName = "Tracking_Simulation";
        }

        public override void CreateTrackingData()
        {
            // A fresh list drops any entries from an earlier call.
            TrackingDataList = new List<TrackingData>();

            // Allgemein
            TrackingDataList.Add(new TrackingData { Name = "Utc", Type = SqlDbType.DateTime, Value = System.DateTime.Now.ToUniversalTime().ToString("s") });
            // The user name and the machine name are joined and passed to CalculateHash. For
            // example, user "anna" on machine "PC1" gives "annaPC1". The raw names are not stored.
            TrackingDataList.Add(new TrackingData { Name = "UserHash", Type = SqlDbType.VarChar, Value = CalculateHash(System.Environment.UserName + System.Environment.MachineName) });
            TrackingDataList.Add(new TrackingData { Name = "SystemLanguage", Type = SqlDbType.VarChar, Value = Preferences.Localization.TwoLetterCode });
            TrackingDataList.Add(new TrackingData { Name = "TrackingMode", Type = SqlDbType.VarChar, Value = Preferences.ProgramNameFullGui });
            // Width and height come from the primary monitor's full bounds, in pixels.
            TrackingDataList.Add(new TrackingData { Name = "ScreenWidth", Type = SqlDbType.Int, Value = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width });
            TrackingDataList.Add(new TrackingData { Name = "ScreenHeight", Type = SqlDbType.Int, Value = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height });

            // Standort
            TrackingDataList.Add(new TrackingData { Name = "BuildingLocation", Type = SqlDbType.VarChar, Value = this._model.MeteoInfo.Werte.Standort });

            // Gebäude und Hydraulik
            TrackingDataList.Add(new TrackingData { Name = "EntityBuilding", Type = SqlDbType.VarChar, Value = this._model.WpAnlageInfo.ID});
            // An enum's ToString gives the member name, so a model in Alternativ mode stores the
            // text "Alternativ".
            TrackingDataList.Add(new TrackingData { Name = "HeatingConcept", Type = SqlDbType.VarChar, Value = this._model.WpAnlageInfo.Werte.Betriebsweise.ToString() });
            TrackingDataList.Add(new TrackingData { Name = "HeatLoad", Type = SqlDbType.Float, Value = this._model.HeizungInfo.Werte.Heizlast });

            // Domestic hot water
            if (this._model.WpAnlageInfo.HasDomesticHotWater)
            {
                TrackingDataList.Add(new TrackingData { Name = "DailyHotWaterDemand", Type = SqlDbType.Float, Value = this._model.TrinkWarmwasserInfo.Werte.Tagesverbrauch });
                // The bool is turned into 1 or 0 for the Bit column.
                TrackingDataList.Add(new TrackingData { Name = "Recirculation", Type = SqlDbType.Bit, Value = this._model.TrinkWarmwasserInfo.Werte.Zirkulation ? 1 : 0 });
            }

            // Wärmepumpe
            TrackingDataList.Add(new TrackingData { Name = "HeatPumpManufacturer", Type = SqlDbType.VarChar, Value = this._model.WaermepumpeInfo.WpWerte.Hersteller });
            TrackingDataList.Add(new TrackingData { Name = "HeatPumpEntity", Type = SqlDbType.VarChar, Value = this._model.WaermepumpeInfo.WpWerte.Name });

            TrackingDataList.Add(new TrackingData { Name = "HeatPumpMedium", Type = SqlDbType.VarChar, Value = this._model.WaermepumpeInfo.MediumText });
            TrackingDataList.Add(new TrackingData { Name = "HeatSourceType", Type = SqlDbType.VarChar, Value = this._model.WaermequelleInfo.QuellenTyp.ToString() });
            TrackingDataList.Add(new TrackingData { Name = "HeatPumpNominalHeatingPower", Type = SqlDbType.Float, Value = this._model.WaermepumpeInfo.WpWerte.Nennheizleistung });

            // Kessel
            if (this._model.WpAnlageInfo.HasBoiler)
            {
                TrackingDataList.Add(new TrackingData { Name = "BoilerManufacturer", Type = SqlDbType.VarChar, Value = this._model.KesselInfo.Werte.Hersteller });
                TrackingDataList.Add(new TrackingData { Name = "BoilerEntity", Type = SqlDbType.VarChar, Value = this._model.KesselInfo.Werte.Name });
                TrackingDataList.Add(new TrackingData { Name = "BoilerHeatDistributionLimit", Type = SqlDbType.VarChar, Value = this._model.KesselInfo.Werte.NachheizungsKennungNotTranslated });
                TrackingDataList.Add(new TrackingData { Name = "BoilerHeatOutput", Type = SqlDbType.Float, Value = this._model.KesselInfo.Werte.Nennleistung });
            }

            // Solarkollektoren
            if (this._model.WpAnlageInfo.HasCollector)
            {
                TrackingDataList.Add(new TrackingData { Name = "CollectorManufacturer", Type = SqlDbType.VarChar, Value = this._model.KollektorInfo.Werte.Hersteller });
                TrackingDataList.Add(new TrackingData { Name = "CollectorEntity", Type = SqlDbType.VarChar, Value = this._model.KollektorInfo.Werte.Name });
                TrackingDataList.Add(new TrackingData { Name = "CollectorCpcType", Type = SqlDbType.VarChar, Value = this._model.KollektorInfo.Werte.ProductClass.ToString() });
                // Gross area per collector times the number of collectors. For example, 2.5 per
                // collector and 4 collectors gives 10.
                TrackingDataList.Add(new TrackingData { Name = "CollectorGrossArea", Type = SqlDbType.Float, Value = this._model.KollektorInfo.Werte.Bruttoflaeche * this._model.KollektorkreisInfo.Werte.Anzahl });
            }

            // Speicher
            if (this._model.WpAnlageInfo.HasSpeicher)
            {
                // Column names get a zero-based suffix. Two storage tanks give
                // StorageManufacturer0, StorageEntity0 and StorageVolume0, then the same three
                // names ending in 1, for six entries in all.
                for (int i = 0; i < this._model.Speicher.Count; i++)
                {
                    TrackingDataList.Add(new TrackingData { Name = string.Format("StorageManufacturer{0}", i), Type = SqlDbType.VarChar, Value = this._model.Speicher[i].Werte.Hersteller });
                    TrackingDataList.Add(new TrackingData { Name = string.Format("StorageEntity{0}", i), Type = SqlDbType.VarChar, Value = this._model.Speicher[i].Werte.Name });
                    TrackingDataList.Add(new TrackingData { Name = string.Format("StorageVolume{0}", i), Type = SqlDbType.Float, Value = this._model.Speicher[i].Werte.Volumen });
                }
            }

            // Alternative und bivalente Konzepte
            if (this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Alternativ ||
                this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.Bivalenz ||
                this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.BivalentTeilsystem)
            {
                // Added only for the Alternativ, Bivalenz and BivalentTeilsystem modes. Of these
                // three, only BivalentTeilsystem also gets the heat pump switch temperature below.
                TrackingDataList.Add(new TrackingData { Name = "HeatPumpInbuiltElectricBoilerPower", Type = SqlDbType.Float, Value = this._model.WaermepumpeInfo.WpWerte.HeizstabElLeistung });
                TrackingDataList.Add(new TrackingData { Name = "ExternalSourceTempHpOnOff", Type = SqlDbType.Float, Value = this._model.WpAnlageInfo.Werte.TempZusatzheizungAusUeber });

                if (this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.BivalentTeilsystem)
                {
                    TrackingDataList.Add(new TrackingData { Name = "HeatPumpTempOnOffWithElBoiler", Type = SqlDbType.Float, Value = this._model.WpAnlageInfo.Werte.TempWpAusUnterMitHeizstab });
                }
            }

            // Alternative und bivalente Konzepte
            if (this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.AlternativMitKessel ||
                this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.BivalentTeilsystemMitKessel ||
                this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.BivalenzMitKessel)
            {

                // Added for all three boiler modes. Only BivalenzMitKessel also records the heat
                // pump switch temperature with the boiler.
                TrackingDataList.Add(new TrackingData { Name = "ExternalSourceTempBoilerOnOff", Type = SqlDbType.Float, Value = this._model.WpAnlageInfo.Werte.TempKesselAusUeber });
                if (this._model.WpAnlageInfo.Werte.Betriebsweise == WpBetriebsweise.BivalenzMitKessel)
                {
                    TrackingDataList.Add(new TrackingData { Name = "HeatPumpTempOnOffWithBoiler", Type = SqlDbType.Float, Value = this._model.WpAnlageInfo.Werte.TempWpAusUnterMitKessel });
                }
            }


            // Berechnung Bivalenztemperatur
            if (this._model.WaermepumpeInfo.Medium == WpMedienTyp.Luft && !double.IsNaN(this._model.HeizungInfo.Werte.BivalenzpunktLuftWasserWp(this._model.WaermepumpeInfo.WpWerte.Nennheizleistung)))
            {
                // The bivalence point is computed twice, once for the NaN check and again here.
                // The entry is left out when the pump is not air-sourced or the result is NaN.
                TrackingDataList.Add(new TrackingData { Name = "BivalencePointAirWater", Type = SqlDbType.Float, Value = this._model.HeizungInfo.Werte.BivalenzpunktLuftWasserWp(this._model.WaermepumpeInfo.WpWerte.Nennheizleistung) });
            }


            // Photovoltaik
            if (this._model.PhotovoltaikInfo.HasPhotovoltaics)
            {
                TrackingDataList.Add(new TrackingData { Name = "PhotovoltaicGrossArea", Type = SqlDbType.Float, Value = this._model.PhotovoltaikInfo.Bruttoflaeche });
                TrackingDataList.Add(new TrackingData { Name = "PhotovoltaicSystemPower", Type = SqlDbType.Float, Value = this._model.PhotovoltaikInfo.Anlagenleistung });
                // Unlike Recirculation, these two Bit columns get the bool value as it is.
                TrackingDataList.Add(new TrackingData { Name = "PhotovoltaicDHWCharging", Type = SqlDbType.Bit, Value = this._model.PhotovoltaikInfo.Werte.Optimierung.SpeichertemperaturAnhebung });
                TrackingDataList.Add(new TrackingData { Name = "PhotovoltaicHeatingEfficiency", Type = SqlDbType.Bit, Value = this._model.PhotovoltaikInfo.Werte.Optimierung.SpeichertemperaturAbsenkung });
            }
        }
    }
}
