using System;
using System.Globalization;
using System.IO;
using System.Linq;
using BravoMex.PV.Calculation.Services;
using BravoMex.PV.Calculation.Services.Products;
using BravoMex.PV.Main;
using BravoMex.PV.Models;
using QuareTix.PV.Main.Meteo;
using QuareTix.PV.Main.Simulation;
using QuareTix.PV.Plantbuilder;
using Xunit;

namespace GeoTSol.Tests.SimulationCore
{
    public class PvPlantTests
    {
        /// <summary>
        /// Global irradiance (W/m²) of hour i of a year in Munich: days of 8 to 16 hours with a noon
        /// value of 250 W/m² in winter to 850 W/m² in summer, nothing at night.
        /// </summary>
        private static double Irradiance(int i)
        {
            double season = Math.Cos(2 * Math.PI * (i / 24 - 171) / 365.0);
            double dayLength = 12 + 4 * season;
            double sinceSunrise = i % 24 + 0.5 - (12.5 - dayLength / 2);
            return sinceSunrise > 0 && sinceSunrise < dayLength ? (550 + 300 * season) * Math.Sin(Math.PI * sinceSunrise / dayLength) : 0;
        }

        private static string WriteMeteoFile(string folder)
        {
            var lines = new[] { "Latitude=48.1", "Longitude=11.6", "Timezone=1", "Height=520" }.Concat(
                Enumerable.Range(0, 8760).Select(i => Irradiance(i).ToString(CultureInfo.InvariantCulture) + ";10"));
            string file = Path.Combine(folder, "meteoTempFile.wif");
            File.WriteAllLines(file, lines);
            return file;
        }

        /// <summary>The steps of 001's PvSimulation.Simulate, on a south-facing 30° module area.</summary>
        private static double[] SimulateYear(string meteoFile, int modules)
        {
            var model = new ProjectModel();
            var area = model.PvGeneratorModel.Data.ModuleAreaList[0].Data;
            area.ModulanzahlDirekteEingabe.Value = modules;
            area.ModulneigungDirekteEingabe.Value = 30;
            area.ModulausrichtungDirekteEingabe.Value = 180;
            area.PvModuleModel.Data.SpecifiedOutputPower = 270;
            area.PvModuleModel.Data.OutputpowerCoefficient = -0.004;
            var wr = new WrModel(Guid.NewGuid());
            wr.Data.Inverter.Data.DbInverter = new ProductsPVInverter { MaxAC_Power = 5000, E5 = 0.89, E10 = 0.93, E20 = 0.94, E30 = 0.94, E50 = 0.95, E75 = 0.94, E100 = 0.94 };
            wr.Data.Quantity = 1;
            var automatic = new AutomaticPvSystem { wr };
            model.AllInverterModel.Data.Verschaltungen = new WRVerschaltungen();
            model.AllInverterModel.Data.Verschaltungen.InsertVs(model.PvGeneratorModel.Data.ModuleAreaList, automatic);
            model.MeteoModel.Data.TranspositionModel = TranspositionModelType.Hay;
            new SetMeteoFileService().SetMeteoFile(model.MeteoModel, meteoFile, Path.GetDirectoryName(meteoFile));

            var builder = new PVOnGridPlantBuilder(string.Empty, string.Empty) { Model = model };
            var plant = builder.BuildPlant();
            var results = new SimulationFactory().MakeSimulationFrameworkResultsManager(default(SimulationType), model, shortVersion: true, plant, string.Empty);
            var manager = new SimulationFrameworkManager();
            manager.LoadSystem(plant, new SimulationInfos((double)SimTimes.EineStunde, 0, (double)SimTimes.EineStunde, (double)SimTimes.Beginn0, (double)SimTimes.EinJahr, false));
            foreach (var logging in results.ResultGroups.SelectMany(g => g.Loggings))
                manager.SetLogging(logging.ComponentName, logging.LoggingName);
            manager.StartSimulation();
            manager.SaveResultsAsFile(Path.Combine(Path.GetDirectoryName(meteoFile), "result.sysResult"));
            return manager.ReturnResultValues("Leistung", "3");
        }

        [Fact]
        public void YearOfPvPowerGrowsWithModulesAndIsZeroAtNight()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pvplant-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string meteoFile = WriteMeteoFile(folder);
                double[] six = SimulateYear(meteoFile, 6);
                double[] twelve = SimulateYear(meteoFile, 12);

                Assert.Equal(8760, six.Length);
                // Row i holds hour i; no sun, no power.
                Assert.All(Enumerable.Range(0, 8760).Where(i => Irradiance(i) == 0), i => Assert.Equal(0.0, six[i]));
                // Midsummer noon: 1.62 kWp at about 850 W/m² on the plane, less inverter losses.
                Assert.InRange(six[171 * 24 + 12], 1000, 1400);
                // Yield per kWp against the horizontal irradiation (kWh/m²): the 30° tilt gains,
                // the inverter loses a few percent. Twice the modules give twice the yield.
                double horizontalKWh = Enumerable.Range(0, 8760).Sum(Irradiance) / 1000;
                Assert.InRange(six.Sum() / 1000 / 1.62, 0.9 * horizontalKWh, 1.4 * horizontalKWh);
                Assert.Equal(2 * six.Sum(), twelve.Sum(), 6);
                Assert.True(File.Exists(Path.Combine(folder, "result.sysResult")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
