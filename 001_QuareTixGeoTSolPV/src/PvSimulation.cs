/*
 * Runs a one-year photovoltaic yield simulation for a module setup, then splits the hourly PV
 * energy among the electric consumers of a heat-pump system. Simulate builds an inverter setup and
 * a project model from the PV info and attaches the meteo file from the temp folder. It then runs
 * the simulation framework and writes the hourly generated energy into both the shared results and
 * the PV output value. CalculateResults reads that generated series back from the photovoltaic
 * result group and passes it through the consumers in a fixed priority order, recording PV shares,
 * grid shares and the leftover surplus. Simulate must therefore have succeeded before
 * CalculateResults is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Data.Common;
using QuareTix.PV.Main.Simulation;
using QuareTix.PV.Plantbuilder;
using BravoMex.PV.Calculation.Services;
using BravoMex.PV.Main;
using BravoMex.PV.Models;
using BravoMex.Simulation.Core;
using QuareTix.GeoTSol.Models;
using System.Security.Principal;
using BravoMex.PV.Calculation.Services.Products;
using QuareTix.Common.UnitConversion;
using System.Security.Cryptography;
using QuareTix.Common;
using QuareTix.PV.Main.Meteo;
using QuareTix.GeoTSol.Deklarationen;


namespace QuareTix.GeoTSol.PV
{
    /// <summary>
    /// Holds no simulation state between calls except ReturnState, which reports how far the last
    /// Simulate call got.
    /// </summary>
    public class PvSimulation
    {
        /// <summary>
        /// Set to ERROR_UNDEFINED at the start of Simulate and changed to OK only after every step
        /// has passed, so an exception that escapes Simulate leaves the undefined state behind.
        /// </summary>
        public PvReturnState ReturnState { get; set; }

        /// <summary>
        /// Returns the same fixed identifier on every call; the module area, the inverter model and
        /// every MPP tracker get this id, so they all share one value.
        /// </summary>
        private Guid GetDefaultId() { return new Guid("f222c9806a7b441a8cb88de1dbe36cbf"); }

        /// <summary>
        /// Each failure path sets its own ReturnState and returns at once, so later steps run only
        /// when earlier ones succeeded; results and pvResults are written only on the success path.
        /// </summary>
        public void Simulate(PhotovoltaikInfo pvInfo, Results results, PvResults pvResults, string tempFolder)
        {
            ReturnState = PvReturnState.ERROR_UNDEFINED; 

            // Create AutomaticPvSystem
            AutomaticPvSystem automaticPvSystem = MakeAutomaticPvSystem(pvInfo);

            // Simulationsframework
            SimulationFrameworkManager simulationFrameworkManager = new SimulationFrameworkManager();

            // Create ProjectModel
            PVOnGridPlantBuilder plantBuilder = new PVOnGridPlantBuilder(string.Empty, string.Empty)
            {
                Model = CreateProjectModel(automaticPvSystem, pvInfo)
            };

            // The diffuse and transposition models are set on the model's meteo data before the
            // meteo file is attached and the plant is built from this model.
            plantBuilder.Model.MeteoModel.Data.DiffuseModel = DiffuseModelType.ReindlKlucher;
            plantBuilder.Model.MeteoModel.Data.TranspositionModel = TranspositionModelType.Hay;

            // Without a usable meteo file there is nothing to simulate, so Simulate stops before
            // the plant is built.
            if (!TrySetMeteoFile(plantBuilder.Model, tempFolder))
            {
                ReturnState = PvReturnState.ERROR_UNKNOWN_METEO_FILE;
                return;
            }

            // The plant and the results manager both come from the same fully configured model, so
            // the loggings listed by the manager match the components of the loaded plant.
            Plant plant = plantBuilder.BuildPlant();
            // The manager is created only to learn which component loggings exist; its result
            // groups are read in the loop below.
            SimulationFrameworkResultsManager simulationFrameworkResultsManager = new SimulationFactory().MakeSimulationFrameworkResultsManager(default(SimulationType), plantBuilder.Model, shortVersion: true, plant, string.Empty);


            // Load the system
            simulationFrameworkManager.LoadSystem(plant, new SimulationInfos(1 * (double)SimTimes.EineStunde, 0, (double)SimTimes.EineStunde, (double)SimTimes.Beginn0, (double)SimTimes.EinJahr, false));

            // Setze die Loggings der ResultGroups im SimulationManager
            foreach (var resultGroup in simulationFrameworkResultsManager.ResultGroups)
            {

                // Every logging and info logging named by the result groups is enabled on the
                // framework manager by component and logging name, and all of them are registered
                // before StartSimulation runs.
                foreach (var logging in resultGroup.Loggings)
                {
                    simulationFrameworkManager.SetLogging(logging.ComponentName, logging.LoggingName);
                }
                foreach (var infoLogging in resultGroup.InfoLoggings)
                {
                    simulationFrameworkManager.SetLogging(infoLogging.ComponentName, infoLogging.LoggingName);
                }
            }




            // Any exception from the run is caught and reported as ERROR_SIMULATION instead of
            // being passed to the caller.
            try
            {
                simulationFrameworkManager.StartSimulation();
            }
            catch
            {
                ReturnState = PvReturnState.ERROR_SIMULATION;
                return;
            }

            // The results file is written under a fixed name in the temp folder, so a second run
            // with the same folder uses the same path; a failure to write it is reported as
            // ERROR_RESULTSFILE_NOT_FOUND.
            try
            {
                // Speichern der Ergebnisse
                string temporaryResultFile = Path.Combine(tempFolder, "result.sysResult");
                simulationFrameworkManager.SaveResultsAsFile(temporaryResultFile);
            }
            catch
            {
                ReturnState = PvReturnState.ERROR_RESULTSFILE_NOT_FOUND;
                return;
            }

            // Auslesen der berechneten PV-Leistung
            double[] pvMaxPowerArray = simulationFrameworkManager.ReturnResultValues("Leistung","3");

            // Speichern der erzeugten PV-Energie
            Result pvResult = AddResultGroupToResults(
                pvMaxPowerArray,
                results.GetGruppe(ResultId.GRUPPE_ID_PHOTOVOLTAIK),
                ResultId.RESULT_ID_ENERGIE_PV_ERZEUGT,
                Quantity.ThermischeEnergie,
                DatenreiheAggregation.Summe
                );
            // The hourly series is stored with sum aggregation, so the result's YearlyValue is
            // what the output value receives as its yearly figure.
            ConvertResultToPhotovoltaikOutputValue(pvResult, pvResults.EnergiePvErzeugt);
            ReturnState = PvReturnState.OK;
        }

        /// <summary>
        /// A null result yields a yearly value of 0 and 8760 zero hours; otherwise the hourly array
        /// is cloned, so later writes to the result's data do not reach the output value.
        /// </summary>
        private void ConvertResultToPhotovoltaikOutputValue(Result result, OutputValue outputValue)
        {
            outputValue.YearlyValue = result != null ? result.YearlyValue : 0;
            outputValue.HourlyValues = result != null ? (double[])result.Daten.SiValues.Clone() : new double[8760];
        }

        // Berechnung der PV- und Netzanteile eines Verbrauchers aus der verbleibenden PV-Leistung:
        private void CalculateHourlyValues_ByPriority(double[] netLoad, Result consumptionResult, Result pvToConsumptionResult, Result netToConsumptionResult, bool isActive)
        {
            // netLoad is both input and output: it holds the PV energy still free at each hour and
            // is reduced in place by what this consumer takes, so the next call sees only the
            // remainder.
            int length = netLoad.Length;
            double[] pvToConsumptionValues = new double[length];
            double[] netToConsumptionValues = new double[length];

            // With no consumption result, the method returns before netLoad or either target
            // result is touched.
            if (consumptionResult == null)
            {
                return;
            }

            for (int x = 0; x < length; x++)
            {
                // Example with free PV 5 and consumption 3: PV share 3, grid share 0, and 2 stays
                // for the next consumer; with free PV 2 and consumption 4, PV share 2 and grid
                // share 2. An inactive consumer takes no PV, so its whole consumption goes to the
                // grid share and netLoad is left as it was.
                pvToConsumptionValues[x] = isActive ? Math.Min(netLoad[x], consumptionResult.Daten[x]) : 0.0;
                netToConsumptionValues[x] = consumptionResult.Daten[x] - pvToConsumptionValues[x];
                netLoad[x] -= pvToConsumptionValues[x];
            }

            StoreHourlyValuesInResult(pvToConsumptionValues, pvToConsumptionResult);
            StoreHourlyValuesInResult(netToConsumptionValues, netToConsumptionResult);
        }

        /// <summary>
        /// Adds a new result with the given id, quantity and aggregation to the group, fills it
        /// with the hourly series, and returns it so the caller can read its values.
        /// </summary>
        private Result AddResultGroupToResults(double[] netLoad, ResultGruppe netResultsGroup, string resultId, Quantity units, DatenreiheAggregation aggregationMethod)
        {
            Result result = netResultsGroup.AddResult(new Result(resultId, units, aggregationMethod));
            StoreHourlyValuesInResult(netLoad, result);
            return result;
        }

        private void StoreHourlyValuesInResult(double[] values, Result result)
        {
            // The series is prepared for 8760 hourly entries; values must hold at least 8760 items
            // or the loop throws IndexOutOfRangeException, and items after index 8759 are ignored.
            result.Daten.Prepare(2, 8760, 3600);
            for (int x = 0; x < 8760; x++)
            {
                // Each hour is logged with a 3600-second span and written at once, so the entries
                // stay in the same order as the array.
                result.Daten.Log(values[x], 3600);
                result.Daten.Write();
            }
        }

        /// <summary>
        /// The inverter is picked from the standard products by the module's inverter correction
        /// factor, and the loop runs pvInfo.Werte.Anzahl times, the same count that SetPvParameters
        /// uses as the module count.
        /// </summary>
        private AutomaticPvSystem MakeAutomaticPvSystem(PhotovoltaikInfo pvInfo)
        {
            AutomaticPvSystem automaticPvSystem = new AutomaticPvSystem();
            // Create DBWRModell
            WrModel wrObj = new WrModel(GetDefaultId());

            // Hole Standard-Wechselrichter zum Wechselrichterkorrekturfaktor des PV-Moduls
            wrObj.Data.Inverter.Data.DbInverter = PvStandardProducts.GetDefaultInverter(pvInfo.PvModul.WechselrichterKorrekturfaktor);

            // Create AutomaticPvSystem Configuration
            for (int wr_Idx = 0; wr_Idx < pvInfo.Werte.Anzahl; ++wr_Idx)
            {
                // Each pass clears the tracker list of the same wrObj, adds one tracker linked to
                // the current index, and adds wrObj to the system again; with a count of zero or
                // less the loop does not run and the system comes back empty.
                wrObj.Data.ListOfMppTrackers.Clear();
                MPPTrackerConfiguration mppTracker = new MPPTrackerConfiguration(1, 1, GetDefaultId(), wrObj.Data.Inverter.Data.DbInverter.Id, isInParallel: false, isCurrentSourced: false);
                wrObj.Data.ListOfMppTrackers.Add(mppTracker);
                wrObj.Data.ListOfMppTrackers.Last().Data.RelatedMpps.Add(wr_Idx);

                wrObj.Data.Quantity = 1;
                automaticPvSystem.Add(wrObj);
            }
            return automaticPvSystem;
        }
        #pragma warning disable CA1721 // Eigenschaftsnamen dürfen nicht Schlüsselwörtern ähneln
        /// <summary>
        /// Only the first module area of the new model is configured, and the inverter wiring is
        /// built from the whole module area list together with the automatic PV system.
        /// </summary>
        private ProjectModel CreateProjectModel(AutomaticPvSystem automaticPvSys, PhotovoltaikInfo pvInfo)
        {
            ProjectModel projectModel = new ProjectModel();
            ModuleAreaModel builder = projectModel.PvGeneratorModel.Data.ModuleAreaList[0];
            // Anlagendaten
            SetPvParameters(builder, pvInfo);
            projectModel.PvGeneratorModel.Data.HasPvModuleLossesPerModuleArea = true;
            projectModel.SystemTypeInfo.Data.CurrentSystemType = new SystemType(Enums.SystemTypeId.PVAnlage);
            projectModel.AllInverterModel.Data.Verschaltungen = new WRVerschaltungen();
            projectModel.AllInverterModel.Data.Verschaltungen.InsertVs(projectModel.PvGeneratorModel.Data.ModuleAreaList, automaticPvSys);
            projectModel.SystemTypeInfo.Data.CurrentSystemType = new SystemType(Enums.SystemTypeId.PVAnlage);
            // The first consumption group gets one imported load profile, and twelve entries of
            // equal value are appended to that profile's values.
            projectModel.ConsumptionModel.Data.ConsumptionGroups[0].Data.Lastprofil.Add(new ImportedConsumptionModel().Data);
            projectModel.ConsumptionModel.Data.ConsumptionGroups[0].Data.Lastprofil[0].Values.Data.AddRange(new double[] { 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0, 1000.0 });
            return projectModel;
        }
        /// <summary>
        /// Looks up the standard module by type, copies its electrical, temperature, geometry and
        /// cell data field by field, and fixes albedo at 0.2 with no soiling, no shading and no
        /// horizon shading, as yearly values only.
        /// </summary>
        private void SetPvParameters(ModuleAreaModel builder, PhotovoltaikInfo pvInfo)
        {
            ProductsPVModule pvModule = PvStandardProducts.GetPvProductModul(pvInfo.PvModul.ModulTyp);
            builder.Data.Id = GetDefaultId();
            builder.Data.ModulanzahlDirekteEingabe.Value = pvInfo.Werte.Anzahl;
            builder.Data.EinbausituationDirekteEingabe.Value = 0;
            // Tilt and azimuth are converted to user units and then rounded by Convert.ToInt32,
            // which rounds halves to the nearest even number, so 30.5 becomes 30 and 31.5 becomes
            // 32.
            builder.Data.ModulneigungDirekteEingabe.Value = System.Convert.ToInt32(UnitConvert.ToUserValue(pvInfo.Werte.Aufstellwinkel, Quantity.Winkel));
            builder.Data.ModulausrichtungDirekteEingabe.Value = System.Convert.ToInt32(UnitConvert.ToUserValue(pvInfo.Werte.Ausrichtung, Quantity.Winkel));
            builder.Data.PvModuleLossesModel.Data.AlbedoYearlyValue.Value = 0.2;
            builder.Data.PvModuleLossesModel.Data.HasAlbedoMonthlyValues = false;
            builder.Data.PvModuleLossesModel.Data.SoilingYearlyValue.Value = 0.0;
            builder.Data.PvModuleLossesModel.Data.HasSoilingMonthlyValues = false;
            builder.Data.ShadingModel.Data.ShadingInPercent.Value = 0.0;
            builder.Data.ShadingModel.Data.IsHorizonShading = false;
            builder.Data.PvModuleModel.Data.OpenCircuitVoltage = pvModule.OpenCircuitVoltage;
            builder.Data.PvModuleModel.Data.ShortCircuitCurrent = pvModule.ShortCircuitCurrent;
            builder.Data.PvModuleModel.Data.MPP_Voltage = pvModule.MPP_Voltage;
            builder.Data.PvModuleModel.Data.MPP_Current = pvModule.MPP_Current;
            builder.Data.PvModuleModel.Data.SpecifiedOutputPower = pvModule.SpecifiedOutputPower;
            builder.Data.PvModuleModel.Data.Uoc2 = pvModule.Uoc2;
            builder.Data.PvModuleModel.Data.Isc2 = pvModule.Isc2;
            builder.Data.PvModuleModel.Data.Umpp2 = pvModule.Umpp2;
            builder.Data.PvModuleModel.Data.Impp2 = pvModule.Impp2;
            builder.Data.PvModuleModel.Data.G2 = pvModule.G2;
            builder.Data.PvModuleModel.Data.OutputpowerCoefficient = pvModule.OutputpowerCoefficient;
            builder.Data.PvModuleModel.Data.CurrentCoefficient = pvModule.CurrentCoefficient;
            builder.Data.PvModuleModel.Data.VoltageCoefficient = pvModule.VoltageCoefficient;
            builder.Data.PvModuleModel.Data.CellCount = pvModule.CellCount;
            builder.Data.PvModuleModel.Data.DiodeCount = pvModule.DiodeCount;
            builder.Data.PvModuleModel.Data.Width = pvModule.Width;
            builder.Data.PvModuleModel.Data.Height = pvModule.Height;
            builder.Data.PvModuleModel.Data.Weight = pvModule.Weight;
            builder.Data.PvModuleModel.Data.StandardCellConnection = pvModule.StandardCellConnection;
            builder.Data.PvModuleModel.Data.IAM = pvModule.IAM;
            builder.Data.PvModuleModel.Data.CellType = pvModule.CellType;
        }
        private bool TrySetMeteoFile(ProjectModel projectModel, string tempFolder)
        {
            try {
                // The meteo file is expected under this fixed name in the temp folder: the one the
                // heat-pump simulation writes from the model's meteo data. Any exception while
                // setting it counts as an unknown meteo file.
                string meteoFile = Path.Combine(tempFolder, "meteo.msd");
                SetMeteoFileService setMeteoService = new SetMeteoFileService();
                // The folder passed as the third argument is the directory of meteoFile, which is
                // tempFolder itself.
                setMeteoService.SetMeteoFile(projectModel.MeteoModel, meteoFile, Path.GetDirectoryName(meteoFile));
                return true;
            }
            catch { return false; }
        }
        #pragma warning restore CA1721 // Eigenschaftsnamen dürfen nicht Schlüsselwörtern ähneln
        /// <summary>
        /// Reads the generation result that Simulate adds to the photovoltaic group, so Simulate
        /// must have completed first; every PV and grid split is then added as a new result in that
        /// same group.
        /// </summary>
        public void CalculateResults(Results results, PvResults pvResults, PvVerbraucher pvVerbraucher)
        {
            // Vorbereitung
            ResultGruppe collectorFieldGroup = results.GetGruppe(ResultId.GRUPPE_ID_KOLLEKTORFELD);
            ResultGruppe plantGroup = results.GetGruppe(ResultId.GRUPPE_ID_ANLAGE);
            // The solar circuit pump is included only when a collector field group exists; without
            // one, its consumption, PV and grid results are all null.
            Result electricSolarPumpResult = collectorFieldGroup != null ? plantGroup?.GetResult(ResultId.RESULT_ID_ENERGIE_SOLARKREISPUMPE) : null;
            ResultGruppe pvResultsGroup = results.GetGruppe(ResultId.GRUPPE_ID_PHOTOVOLTAIK);
            Result pvResult = pvResultsGroup.GetResult(ResultId.RESULT_ID_ENERGIE_PV_ERZEUGT);
            Result pvUeberschussResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_PV_UEBERSCHUSS, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result pvAnVerbraucherResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_PV_AN_VERBRAUCHER, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result pvAnWpResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_PV_AN_WP, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result pvAnHsResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_PV_AN_HEIZSTAB, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result pvAnQpsResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_PV_AN_QUELLENPUMPEN, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result pvAnSkpResult = collectorFieldGroup != null ? pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_PV_AN_SOLARKREISPUMPE, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe)) : null;
            Result netzUeberschussResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_NETZ_AN_VERBRAUCHER, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result netzAnWpResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_NETZ_AN_WP, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result netzAnHsResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_NETZ_AN_HEIZSTAB, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result netzAnQpsResult = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_NETZ_AN_QUELLENPUMPEN, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));
            Result netzAnSkpResult = collectorFieldGroup != null ? pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_NETZ_AN_SOLARKREISPUMPE, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe)) : null;
            ResultGruppe heatPumpGruppe = results.GetGruppe(ResultId.GRUPPE_ID_WAERMEPUMPE);
            Result electricHeatPumpResult = heatPumpGruppe.GetResult(ResultId.RESULT_ID_ENERGIE_WP_ELEK);
            Result electricHeaterResult = heatPumpGruppe.GetResult(ResultId.RESULT_ID_ENERGIE_ZUSATZHEIZER);
            Result electricSourcePumpsResult = heatPumpGruppe.GetResult(ResultId.RESULT_ID_ENERGIE_QUELLENPUMPEN);
            Result electricLoad = pvResultsGroup.AddResult(new Result(ResultId.RESULT_ID_ENERGIE_VERBRAUCHER_ELEK, Quantity.ThermischeEnergie, DatenreiheAggregation.Summe));


            // Verteilung der erzeugten PV-Energie auf die Verbraucher nach Priorität, der Rest bleibt als Überschuss
            double[] pvToConsumersPriority1 = (double[])pvResult.Daten.SiValues.Clone();
            // The order of these calls is the priority: heat pump first, then heating rod, then
            // source pumps, then the solar circuit pump, and each one only gets the PV left over
            // by the ones before it.
            CalculateHourlyValues_ByPriority(pvToConsumersPriority1, electricHeatPumpResult, pvAnWpResult, netzAnWpResult, pvVerbraucher.Waermepumpe);
            CalculateHourlyValues_ByPriority(pvToConsumersPriority1, electricHeaterResult, pvAnHsResult, netzAnHsResult, pvVerbraucher.Heizstab);
            CalculateHourlyValues_ByPriority(pvToConsumersPriority1, electricSourcePumpsResult, pvAnQpsResult, netzAnQpsResult, pvVerbraucher.QuellenseitigePumpen);
            // The solar pump is treated as active only when both the consumer flag is set and a
            // collector field exists.
            CalculateHourlyValues_ByPriority(pvToConsumersPriority1, electricSolarPumpResult, pvAnSkpResult, netzAnSkpResult, pvVerbraucher.Solarkreispumpe && collectorFieldGroup != null);
            // Aufsummieren der PV- und Strombezugs-Deckungen
            double[] pvAnVerbraucher = new double[pvToConsumersPriority1.Length];
            double[] netzAnVerbraucher = new double[pvToConsumersPriority1.Length];
            double[] electricLoadValues = new double[pvToConsumersPriority1.Length];
            for (int x = 0; x < pvToConsumersPriority1.Length; x++)
            {
                // For each hour, the totals add the four PV shares, the four grid shares and the
                // four consumption values; the solar pump term counts only when a collector field
                // exists.
                pvAnVerbraucher[x] = pvAnWpResult.Daten[x] + pvAnHsResult.Daten[x] + pvAnQpsResult.Daten[x] + (collectorFieldGroup != null ? pvAnSkpResult.Daten[x] : 0);
                netzAnVerbraucher[x] = netzAnWpResult.Daten[x] + netzAnHsResult.Daten[x] + netzAnQpsResult.Daten[x] + (collectorFieldGroup != null ? netzAnSkpResult.Daten[x] : 0);
                electricLoadValues[x] = electricHeatPumpResult.Daten[x] + electricHeaterResult.Daten[x] + electricSourcePumpsResult.Daten[x] + (collectorFieldGroup != null ? electricSolarPumpResult.Daten[x] : 0);
            }

            // Speicherung der stündlichen Verbrauchswerte
            StoreHourlyValuesInResult(pvAnVerbraucher, pvAnVerbraucherResult);
            // The grid-to-consumer totals are stored in the result with id
            // RESULT_ID_ENERGIE_NETZ_AN_VERBRAUCHER, and its yearly value later becomes
            // EnergieElektrischFremdbezug.
            StoreHourlyValuesInResult(netzAnVerbraucher, netzUeberschussResult);
            StoreHourlyValuesInResult(electricLoadValues, electricLoad);
            // What remains in the priority array after all four consumers is stored as the PV
            // surplus.
            StoreHourlyValuesInResult(pvToConsumersPriority1, pvUeberschussResult);

            // Speicherung der PV- und Strombezugs-Deckungen
            pvResults.EnergieElektrischVerbrauch = electricLoad.YearlyValue;
            // All these figures are yearly sums of the hourly series stored above, because each
            // result uses sum aggregation.
            pvResults.EnergieElektrischFremdbezug = netzUeberschussResult.YearlyValue;
            pvResults.EnergiePvUeberschuss = pvUeberschussResult.YearlyValue;
            pvResults.EnergiePvAnWp = pvAnWpResult.YearlyValue;
            pvResults.EnergiePvAnHeizstab = pvAnHsResult.YearlyValue;
            pvResults.EnergiePvAnQuellenpumpen = pvAnQpsResult.YearlyValue;
            // Without a collector field the solar pump results do not exist, so their yearly PV
            // and grid figures are set to 0.
            pvResults.EnergiePvAnSolarkreispumpe = pvAnSkpResult != null ? pvAnSkpResult.YearlyValue : 0;
            pvResults.EnergieNetzAnWp = netzAnWpResult.YearlyValue;
            pvResults.EnergieNetzAnHeizstab = netzAnHsResult.YearlyValue;
            pvResults.EnergieNetzAnQuellenpumpen = netzAnQpsResult.YearlyValue;
            pvResults.EnergieNetzAnSolarkreispumpe = netzAnSkpResult != null ? netzAnSkpResult.YearlyValue : 0;
        }
    }
}
