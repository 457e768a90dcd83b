/*
 * Runs the simulation engine end to end from a test. A model for a brine-to-water heat pump is
 * built in memory and its meteo data is written to a temp folder. An input XML is then generated
 * from an embedded template, and TSolInterface runs the system template with a callback for each
 * day. The static constructor sets the execution path and loads the interface library once, before
 * any test uses the class. Simulated maps result.xml and the hourly ergrec.dat back into the
 * model. The error test checks the codes and messages returned for a missing template, missing
 * input and bad paths.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using QuareTix.GeoTSol.Database;
using QuareTix.GeoTSol.Models;
using QuareTix.GeoTSol.Simulation;
using QuareTix.GeoTSol.Simulation.Import.ErgRecDateien;
using Xunit;

namespace GeoTSol.Tests.Simulation
{
    // The input of a model built with 013's templates, run through the engine stand-in
    // (stubs/TSolEngine, loaded like the program does it) and mapped back into the model.
    public class SimulationTests
    {
        /// <summary>
        /// Folder of the assembly that holds TSolInterface; both the execution path and the library
        /// path start from it.
        /// </summary>
        static readonly string Bin = Path.GetDirectoryName(typeof(TSolInterface).Assembly.Location);
        const string Templates = "QuareTix.GeoTSol.Deklarationen.Templates.";

        static SimulationTests()
        {
            // The execution path is set before the library is loaded, and the static constructor
            // does both once for every test in this class.
            TSolInterface.ExecutionPath = Bin;
            TSolInterface.LoadTSolInterfaceLibrary(Path.Combine(Bin, TSolPaths.TSolInterfaceLibRelativePath));
        }

        // Brine heat pump on boreholes for heating and hot water, Berlin-like site.
        static Model NewModel(double heizlast, bool mitPruefpunkten = true)
        {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo("de-DE");
            var wp = new FbWaermepumpe { ProductClass = FbProductClass.SoleWasserWaermepumpe, SolepumpeElLeistung = 100 };
            if (mitPruefpunkten)
            {
                // Three test points, each with source and sink temperatures and heating and drive
                // power. Their COPs are 9000/2000 = 4.5 at 0/35, 8000/2800 ≈ 2.9 at 0/55 and
                // 11000/2100 ≈ 5.2 at 10/35.
                wp.Pruefpunkte.Add(Pruefpunkt(0, 35, 9000, 2000));
                wp.Pruefpunkte.Add(Pruefpunkt(0, 55, 8000, 2800));
                wp.Pruefpunkte.Add(Pruefpunkt(10, 35, 11000, 2100));
            }
            var model = new Model
            {
                WpAnlageInfo = new WpAnlageInfo { ID = "WPA 2", Werte = new WpAnlage() },
                HeizungInfo = new HeizungInfo(),
                TrinkWarmwasserInfo = new TrinkWarmwasserInfo(),
                WaermepumpeInfo = new WpSoleWasserInfo { Werte = wp },
                WaermequelleInfo = new ErdwaermesondeInfo(),
                MeteoInfo = new MeteoInfo(),
                Speicher = new Speicher(),
                TarifeInfo = new TarifeInfo(),
            };
            model.WpAnlageInfo.Werte.Betriebsweise = WpBetriebsweise.Monovalent;
            model.HeizungInfo.Werte.Bedarfseingabe = HeizungBedarfseingabe.Heizlast;
            model.HeizungInfo.Werte.Heizlast = heizlast;
            // meteo header as Meteo reads it: 3 strings of 256 bytes, 13 bytes, latitude,
            // longitude, height, design temperature; the engine makes the hourly weather from it
            var meteo = new byte[3 * 256 + 13 + 32];
            // The four doubles take 4 × 8 = 32 bytes after the 3 × 256 + 13 = 781 header bytes,
            // which is why the array is 32 bytes longer. Their byte order is the machine's, as
            // BitConverter gives it.
            new[] { 52.5, -13.4, 34, -14 }.Select(BitConverter.GetBytes).SelectMany(b => b).ToArray().CopyTo(meteo, 3 * 256 + 13);
            model.MeteoInfo.Werte.MeteoDatenBase64 = Convert.ToBase64String(meteo);
            model.MeteoInfo.Werte.RetrieveGeoLocationValuesFromBase64Data();
            return model;
        }

        static FbPruefpunkt Pruefpunkt(int quelle, int senke, double heizen, double antrieb) =>
            new FbPruefpunkt { T_InQuelleCelsius = quelle, T_OutSenkeCelsius = senke, Nenn = new WpLeistungspunkt { P_Heizen = heizen, P_Antrieb = antrieb, Auslastung = 1 } };

        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "geotsol-sim-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        // What SimulationManager does: meteo file and input in the temp folder, then the run.
        static TSolReturnState Run(Model model, string dir, string template, out int days)
        {
            File.WriteAllBytes(Path.Combine(dir, "meteo.msd"), Convert.FromBase64String(model.MeteoInfo.Werte.MeteoDatenBase64));
            // The model names the meteo file without a folder; the file is written into the same
            // folder as the input file.
            model.TempMeteoFile = "meteo.msd";
            string input = Path.Combine(dir, "input.xml");
            InputDocumentBuilder.BuildInputFileFromResource(model, input, "QuareTix.GeoTSol.Deklarationen", Templates + "WPA 2");
            int count = 0;
            // Counts every simulated day and returns true each time.
            TSolInterface.SimulationCallback callback = day => { count++; return true; };
            var state = TSolInterface.SimulateSystem(callback, TSolInterface.GetTSolTemplateFullPath(template), input,
                Path.Combine(dir, "result.xml"), Path.Combine(dir, "result.csv"), Path.Combine(dir, "system.txt"));
            // Keeps the delegate reachable until the native call has returned, so the garbage
            // collector cannot collect it while the engine may still call back through it.
            GC.KeepAlive(callback);
            days = count;
            return state;
        }

        static Model Simulated(double heizlast)
        {
            var model = NewModel(heizlast);
            string dir = NewFolder();
            var state = Run(model, dir, "WPA 2.tpl", out int days);
            Assert.True(state.IsValid, state.Message);
            // the presimulation days (the forward time in minutes, as the progress presenter reads it) before the year
            Assert.Equal(model.WaermepumpeInfo.ForwardSimulationTime / 24 / 60 + 365, days);
            // Mapping only starts once the run was valid and no input parameter was reported
            // missing.
            var results = TSolResultsMapper.Load(Path.Combine(dir, "result.xml"));
            Assert.False(results.HasInputMissingParameters);
            TSolResultsMapper.MapMainInfoValues(results, model.TSolSimulationOutput.MainInfo);
            TSolResultsMapper.MapSimulationResult(results, model.TSolSimulationOutput);
            model.Results.AddGruppen(new ErgRecFileImporter().Import(Path.Combine(dir, "ergrec.dat")));
            // The folder is removed only after result.xml and ergrec.dat have been read.
            Directory.Delete(dir, true);
            return model;
        }

        [Fact]
        public void LargerHeatDemandNeedsMoreElectricityAtASensibleSeasonalPerformance()
        {
            var small = Simulated(5000);
            var large = Simulated(9000);

            var output = small.TSolSimulationOutput;
            Assert.Equal(5000, output.MainInfo.Heizlast, 6);
            // The larger model has 1.8 times the heat load, but its electricity only has to exceed
            // 1.2 times the smaller one's.
            Assert.True(large.TSolSimulationOutput.EnergieWpElek.YearlyValue > 1.2 * output.EnergieWpElek.YearlyValue);
            // The seasonal performance factor must equal delivered heat divided by electricity, to
            // 6 decimal places.
            Assert.Equal(output.EnergieGeliefertVonWP.YearlyValue / output.EnergieWpElek.YearlyValue, output.JAZWaermepumpe.YearlyValue, 6);
            Assert.InRange(output.JAZWaermepumpe.YearlyValue, 2.5, 7);
            Assert.Equal(52, output.EnergieWpElek.WeeklyValues.Length);
            // The 52 weekly values add up to the yearly value within a relative tolerance of 1e-6.
            Assert.Equal(output.EnergieWpElek.YearlyValue, output.EnergieWpElek.WeeklyValues.Sum(), output.EnergieWpElek.YearlyValue * 1e-6);
            // the hourly series of ergrec.dat (kWh) add up to the yearly result (J)
            var hourly = small.Results.GetGruppe(ResultId.GRUPPE_ID_WAERMEPUMPE).GetResult(ResultId.RESULT_ID_ENERGIE_WP_ELEK).Daten;
            Assert.Equal(8760, hourly.Length);
            Assert.Equal(output.EnergieWpElek.YearlyValue, hourly.SiValues.Sum(), output.EnergieWpElek.YearlyValue * 1e-4);
        }

        [Fact]
        public void EngineErrorsComeBackAsCodeAndMessageAndLeaveNoResultFile()
        {
            string dir = NewFolder();
            string result = Path.Combine(dir, "result.xml");
            // A stale result file is planted so the first failing run can be seen to remove it.
            File.WriteAllText(result, "stale");

            var state = Run(NewModel(5000), dir, "WPA 99.tpl", out _);
            Assert.Equal(TSolErrorCodes.ECODE_CANT_LOAD_TSOL_SYSTEM, state.Code);
            Assert.Contains("WPA 99.tpl", state.Message);
            Assert.False(File.Exists(result));

            // a heat pump without test points: the engine names the missing input
            state = Run(NewModel(5000, mitPruefpunkten: false), dir, "WPA 2.tpl", out _);
            Assert.Equal(TSolErrorCodes.ECODE_READER_NO_VALUE_EXISTS, state.Code);
            Assert.True(TSolResultsMapper.Load(result).HasInputMissingParameters);

            // The folder passed as var does not exist, so loading fails with a path error that
            // counts as internal.
            state = TSolInterface.LoadLibraries(Bin, Path.Combine(dir, "var"), dir, Path.Combine(Bin, TSolPaths.TSolUnitsDefinitionFile), dir, "", "");
            Assert.Equal(TSolErrorCodes.ECODE_PATH_NOT_EXISTS, state.Code);
            Assert.True(TSolErrorCodes.IsInternalError(state.Code));
            // A library file that does not exist makes the loader throw DllNotFoundException
            // instead of returning a state.
            Assert.Throws<DllNotFoundException>(() => TSolInterface.LoadTSolInterfaceLibrary(Path.Combine(dir, "tsolinterface.dll")));
            Directory.Delete(dir, true);
        }
    }
}
