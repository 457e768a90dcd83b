/*
 * Prepares and runs the external TSol simulation and the PV simulation for one model, keeping
 * every input and output file under the temporary folder. The check methods and the full run first
 * write the meteo data and build a TSol input file. PrepareTSolSimulationInput first removes stale
 * outputs, so a run that writes no XML shows up as missing results. After a run,
 * LoadSimulationResults reads the TSol XML and the PV ergrec data back into the model's results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using QuareTix.GeoTSol.PV;

namespace QuareTix.GeoTSol.Simulation
{
    public class SimulationManager
    {
        private readonly Models.Model model;
        private readonly PvSimulation pvSimulation;
        private readonly string tmpFolder;

        public bool MitPV { get => model.PhotovoltaikInfo.HasPhotovoltaics; }
        public bool PVSimulationSuccessfull { get => pvSimulation.ReturnState == PvReturnState.OK; }

        public SimulationManager(Models.Model model, string tmpFolder)
        {
            this.model = model;
            pvSimulation = new PvSimulation();
            this.tmpFolder = tmpFolder;
        }

        public void ClearResults()
        {
            model.Results.Clear();
        }

        /// <summary>
        /// Paths are recomputed on each access, and all of them lie directly in tmpFolder.
        /// </summary>
        public string TSolInputFile => System.IO.Path.Combine(tmpFolder, TSolFiles.INPUT_FILE);
        public string TSolXmlOutputFile => System.IO.Path.Combine(tmpFolder, TSolFiles.XML_OUTPUT_FILE);
        public string TSolCsvOutputFile => System.IO.Path.Combine(tmpFolder, TSolFiles.CSV_OUTPUT_FILE);
        public string TSolSystemOutputFile => System.IO.Path.Combine(tmpFolder, TSolFiles.SYSTEM_OUTPUT_FILE);
        public string TSolMainInfoInputFile => System.IO.Path.Combine(tmpFolder, TSolFiles.MAININFO_INPUT_FILE);
        public string TSolMainInfoOutputFile => System.IO.Path.Combine(tmpFolder, TSolFiles.MAININFO_OUTPUT_FILE);
        public string MeteoFile => System.IO.Path.Combine(tmpFolder, TSolFiles.METEO_FILE + ".msd");

        /// <summary>
        /// Fills a fresh MainInfo from the TSol output rather than the model's own. An invalid TSol
        /// result returns null with the state. Any exception returns null with code -1 and the
        /// internal-error text plus the exception message.
        /// </summary>
        public (TSolReturnState, QuareTix.GeoTSol.Models.MainInfo) CalculateMainInfoResults(string systemTemplateFilepath)
        {
            TSolReturnState result = new TSolReturnState();
            string tmpMainInfoTemplate = System.IO.Path.Combine(tmpFolder, TSolFiles.TMP_MAININFO_TEMPLATE);
            try
            {
                SaveMeteoDataToTempFile();
                InputDocumentBuilder.BuildInputFileFromResource(model, tmpMainInfoTemplate, Deklarationen.Properties.Resources.ValidationVorlageSystemVars, Deklarationen.Properties.Resources.ValidationVorlageAnlagenVars);

                result = TSolInterface.BuildInitializedMainInfo(systemTemplateFilepath, tmpMainInfoTemplate, TSolMainInfoOutputFile);
                if (!result.IsValid)
                {
                    return (result, null);
                }

                XmlSimulationResults validationResults = TSolResultsMapper.Load(TSolMainInfoOutputFile);
                Models.MainInfo mainInfo = new Models.MainInfo();
                TSolResultsMapper.MapMainInfoValues(validationResults, mainInfo);
                return (result, mainInfo);
            }
            catch (Exception ex)
            {
                result.Code = -1;
                result.Message = Deklarationen.Properties.Resources.RS_InternerFehler + ex.Message;
                return (result, null);
            }
        }

        public TSolReturnState CheckTSolSimulationPreconditions(string systemTemplateFilepath)
        {
            TSolReturnState result = new TSolReturnState();
            try
            {
                SaveMeteoDataToTempFile();
                InputDocumentBuilder.BuildInputFileFromResource(model, TSolInputFile, Deklarationen.Properties.Resources.ValidationVorlageSystemVars, Deklarationen.Properties.Resources.ValidationVorlageAnlagenVars);
                result = TSolInterface.CheckSystem(systemTemplateFilepath, TSolInputFile, TSolMainInfoOutputFile);
            }
            catch (Exception ex)
            {
                result.Code = -1;
                result.Message = Deklarationen.Properties.Resources.RS_InternerFehler + ex.Message;
            }
            // The message is stored in the model for every outcome, including success.
            model.TSolSimulationOutput.SimulationErrorMessage = result.Message;
            return result;
        }

        /// <summary>
        /// Synchronized locks on the instance, so two calls on the same manager cannot delete and
        /// rebuild the files at the same time.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void PrepareTSolSimulationInput()
        {
            List<string> tsolFilesToCleanup = new List<string>
            {
                TSolInputFile, TSolXmlOutputFile, TSolSystemOutputFile, TSolCsvOutputFile
            };
            // Deleting the previous input and outputs means LoadResultsOfTSolSimulation finds no
            // XML from an earlier run if this run writes none.
            foreach (string tsolFile in tsolFilesToCleanup)
            {
                if (System.IO.File.Exists(tsolFile))
                {
                    System.IO.File.Delete(tsolFile);
                }
            }

            SaveMeteoDataToTempFile();
            // Unlike the checks, the second template here is the simulation vars resource with the
            // model's simulation template name appended.
            InputDocumentBuilder.BuildInputFileFromResource(
                model,
                TSolInputFile,
                Deklarationen.Properties.Resources.ValidationVorlageSystemVars,
                Deklarationen.Properties.Resources.ValidationSimulationsVars + model.WpAnlageInfo.SimulationTemplateName);
        }

        public void PreparePvSimulation()
        {
            model.Results.AddGruppe(new Models.ResultGruppe(Models.ResultId.GRUPPE_ID_PHOTOVOLTAIK));
        }

        public TSolReturnState RunTSolSimulation(TSolInterface.SimulationCallback reportProgressHandler, string systemTemplateFilepath)
        {
            try
            {
                return TSolInterface.SimulateSystem(reportProgressHandler, systemTemplateFilepath, TSolInputFile, TSolXmlOutputFile, TSolCsvOutputFile, TSolSystemOutputFile);
            }
            catch (Exception ex)
            {
                // Unlike the other methods, exceptions here give code -1 with only the exception
                // message and no internal-error prefix.
                return new TSolReturnState
                {
                    Code = -1,
                    Message = ex.Message
                };
            }
        }

        public PvReturnState RunPvSimulation()
        {
            // The PV simulation runs on a pool task, but the caller waits for it, so this call
            // blocks. An exception inside the task comes out of Wait as an AggregateException.
            System.Threading.Tasks.Task.Factory.StartNew(() =>
            {
                var model = this.model;
                pvSimulation.Simulate(model.PhotovoltaikInfo, model.Results, model.PvResults, tmpFolder);
            }).Wait();
            return pvSimulation.ReturnState;
        }

        public XmlSimulationResults LoadSimulationResults()
        {
            // PV results are imported whether or not PV is enabled and whatever the TSol header
            // is. Any failure in that import makes the whole method return null, which the
            // presenter reports as an evaluation error.
            XmlSimulationResults simulationHeader = LoadResultsOfTSolSimulation();
            try
            {
                LoadResultsOfPvSimulation();
            }
            catch
            {
                return null;
            }

            if (MitPV)
            {
                // Derived PV figures are calculated only after both imports have filled
                // model.Results.
                pvSimulation.CalculateResults(model.Results, model.PvResults, model.PhotovoltaikInfo.Werte.Verbraucher);
            }
            return simulationHeader;
        }

        private XmlSimulationResults LoadResultsOfTSolSimulation()
        {
            if (!System.IO.File.Exists(TSolXmlOutputFile))
            {
                return null;
            }

            XmlSimulationResults simulationHeader = TSolResultsMapper.Load(TSolXmlOutputFile);
            // With missing or faulty input parameters, the header is returned without mapping and
            // this method leaves the model's output untouched, so the caller can report the flags.
            if (simulationHeader.HasInputMissingParameters || simulationHeader.HasInputParametersWithErrors)
            {
                return simulationHeader;
            }

            TSolResultsMapper.MapPostSimulationMessages(simulationHeader, model.TSolSimulationOutput);
            TSolResultsMapper.MapMainInfoValues(simulationHeader, model.TSolSimulationOutput.MainInfo);
            TSolResultsMapper.MapSimulationResult(simulationHeader, model.TSolSimulationOutput);
            TSolResultsMapper.MapWpAnlageSpecificSimulationResult(simulationHeader, model.TSolSimulationOutput, model.WpAnlageInfo);

            return simulationHeader;
        }

        public void SaveMeteoDataToTempFile()
        {
            using (System.IO.FileStream stream = new System.IO.FileStream(MeteoFile, System.IO.FileMode.Create))
            {
                // FileMode.Create overwrites any earlier meteo file. A string that is not valid
                // Base64 throws FormatException, which the check and main-info methods turn into
                // code -1.
                byte[] meteouserBytes = Convert.FromBase64String(model.MeteoInfo.Werte.MeteoDatenBase64);
                stream.Write(meteouserBytes, 0, meteouserBytes.Length);
            }
            // Only the file name is stored, not the full path.
            model.TempMeteoFile = System.IO.Path.GetFileName(MeteoFile);
        }

        private void LoadResultsOfPvSimulation()
        {
            Models.Results results = model.Results;
            Import.ErgRecDateien.ErgRecFileImporter erg = new Import.ErgRecDateien.ErgRecFileImporter();

            var resultsRecPath = System.IO.Path.Combine(tmpFolder, "ergrec.dat");
            // Waits up to one second for ergrec.dat to become accessible and throws otherwise,
            // which LoadSimulationResults turns into null.
            if (!QuareTix.Common.FileHelper.WaitForFileAccess(resultsRecPath, TimeSpan.FromSeconds(1)))
            {
                throw new Exception("ergrec.dat inaccessible");
            }

            results.AddGruppen(erg.Import(resultsRecPath));
        }
    }
}
