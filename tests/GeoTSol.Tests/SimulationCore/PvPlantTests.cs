using System;
using System.IO;
using System.Linq;
using QuareTix.Common;
using QuareTix.GeoTSol.Deklarationen;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.PV;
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

        /// <summary>
        /// The meteo file in the temp folder as the program writes it from the model's meteo data:
        /// three 256-byte strings, 13 bytes, latitude, longitude, height, design temperature, then
        /// irradiance and temperature of each hour.
        /// </summary>
        private static void WriteMeteoFile(string folder)
        {
            using (var writer = new BinaryWriter(File.Create(Path.Combine(folder, "meteo.msd"))))
            {
                writer.Write(new byte[3 * 256 + 13]);
                foreach (double value in new[] { 48.1, -11.6, 520, -16 })
                    writer.Write(value);
                for (int i = 0; i < 8760; i++)
                {
                    writer.Write(Irradiance(i));
                    writer.Write(10.0);
                }
            }
        }

        /// <summary>
        /// The PV run as 014's SimulationManager drives it: the PV result group, Simulate, then
        /// CalculateResults against the heat pump's hourly demand (500 W, in J per hour, PV first).
        /// </summary>
        private static PvResults SimulateYear(string folder, int modules)
        {
            var pvInfo = new PhotovoltaikInfo { PvModul = PvStandardProducts.GetPvModul(StandardPvModul.Panasonic) };
            pvInfo.Werte.Anzahl = modules;
            pvInfo.Werte.Verbraucher.Waermepumpe = true;
            var results = new Results();
            results.AddGruppe(new ResultGruppe(ResultId.GRUPPE_ID_PHOTOVOLTAIK));
            var heatPump = new ResultGruppe(ResultId.GRUPPE_ID_WAERMEPUMPE);
            foreach (string id in new[] { ResultId.RESULT_ID_ENERGIE_WP_ELEK, ResultId.RESULT_ID_ENERGIE_ZUSATZHEIZER, ResultId.RESULT_ID_ENERGIE_QUELLENPUMPEN })
            {
                var result = heatPump.AddResult(new Result(id, aggregation: DatenreiheAggregation.Summe));
                result.Daten.Prepare(2, 8760, 3600);
                for (int i = 0; i < 8760; i++)
                {
                    result.Daten.Log(id == ResultId.RESULT_ID_ENERGIE_WP_ELEK ? 500 * 3600 : 0, 3600);
                    result.Daten.Write();
                }
            }
            results.AddGruppe(heatPump);

            var pvResults = new PvResults();
            var simulation = new PvSimulation();
            simulation.Simulate(pvInfo, results, pvResults, folder);
            Assert.Equal(PvReturnState.OK, simulation.ReturnState);
            simulation.CalculateResults(results, pvResults, pvInfo.Werte.Verbraucher);
            return pvResults;
        }

        [Fact]
        public void YearOfPvEnergyGrowsWithModulesAndIsZeroAtNight()
        {
            string folder = Path.Combine(Path.GetTempPath(), "pvplant-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                WriteMeteoFile(folder);
                PvResults six = SimulateYear(folder, 6);
                PvResults twelve = SimulateYear(folder, 12);
                double[] hourly = six.EnergiePvErzeugt.HourlyValues;

                Assert.Equal(8760, hourly.Length);
                // Row i holds hour i; no sun, no power.
                Assert.All(Enumerable.Range(0, 8760).Where(i => Irradiance(i) == 0), i => Assert.Equal(0.0, hourly[i]));
                // Midsummer noon (the hour's energy in J): 1.86 kWp at about 850 W/m² horizontal, a little more on the plane;
                // the module's inverter correction factor (1.092) offsets the inverter losses.
                Assert.InRange(hourly[171 * 24 + 12] / 3600, 1300, 1900);
                // Yield per kWp against the horizontal irradiation (kWh/m²): the 30° tilt gains,
                // the inverter loses a few percent. Twice the modules give twice the yield.
                double horizontalKWh = Enumerable.Range(0, 8760).Sum(Irradiance) / 1000;
                Assert.InRange(six.EnergiePvErzeugt.YearlyValue / 3600 / 1000 / 1.86, 0.9 * horizontalKWh, 1.4 * horizontalKWh);
                Assert.Equal(2 * six.EnergiePvErzeugt.YearlyValue, twelve.EnergiePvErzeugt.YearlyValue, 0);
                // The heat pump takes PV first and the grid for the rest; PV it leaves is surplus.
                Assert.Equal(8760 * 500.0 * 3600, six.EnergiePvAnWp + six.EnergieNetzAnWp, 0);
                Assert.Equal(six.EnergiePvErzeugt.YearlyValue, six.EnergiePvAnWp + six.EnergiePvUeberschuss, 0);
                Assert.True(twelve.EnergiePvAnWp > six.EnergiePvAnWp && six.EnergiePvAnWp > 0);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
