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
        /// Writes a year of hourly meteo data (Munich): the sun shines 6:00-18:00 with up to
        /// 700 W/m², nothing at night, 10 °C.
        /// </summary>
        private static string WriteMeteoFile(string folder)
        {
            var lines = new[] { "Latitude=48.1", "Longitude=11.6", "Timezone=1", "Height=520" }.Concat(
                Enumerable.Range(0, 8760).Select(i =>
                {
                    int hour = i % 24;
                    double g = hour >= 6 && hour < 18 ? 700 * Math.Sin(Math.PI * (hour - 5.5) / 12) : 0;
                    return g.ToString(CultureInfo.InvariantCulture) + ";10";
                }));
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
            var wr = new WrModel(Guid.NewGuid());
            wr.Data.Inverter.Data.DbInverter = new ProductsPVInverter { E5 = 0.89, E10 = 0.93, E20 = 0.94, E30 = 0.94, E50 = 0.95, E75 = 0.94, E100 = 0.94 };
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
                // Row i holds the hour ending at (i + 1) h; hours 0-6 and 18-24 have no sun.
                Assert.All(Enumerable.Range(0, 8760).Where(i => i % 24 < 6 || i % 24 >= 18), i => Assert.Equal(0.0, six[i]));
                // Midsummer noon: 1.62 kWp at about 700-800 W/m² on the plane, less inverter losses.
                double juneNoon = six[171 * 24 + 12];
                Assert.InRange(juneNoon, 700, 1400);
                // Yield per kWp against the horizontal irradiation (kWh/m²): the 30° tilt gains,
                // the inverter loses a few percent. Twice the modules give twice the yield.
                double horizontalKWh = File.ReadAllLines(meteoFile).Skip(4).Sum(l => double.Parse(l.Split(';')[0], CultureInfo.InvariantCulture)) / 1000;
                Assert.InRange(six.Sum() / 1000 / 1.62, 0.9 * horizontalKWh, 1.5 * horizontalKWh);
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
