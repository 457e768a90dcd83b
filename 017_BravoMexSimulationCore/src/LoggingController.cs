/*
 * Writes simulation results as semicolon-separated text and reads them back as columns.
 * PrepareResultFileStreams opens a primary writer and, when a second log interval is set, a
 * secondary writer for a '_low' file, aiming them at files or at memory streams depending on
 * LogToDisc. WriteHeadersToResultsFile then writes the name and unit rows, Logging buffers one row
 * per call and flushes it from time to time, and CloseFileStreams flushes and releases everything.
 * The read side reopens the primary path through OpenResultFileStreams and either streams a single
 * column or turns the whole text into a cached list of columns that ReturnResult and
 * ReturnResultAsStrings serve from. resultPath and the stream fields are shared by the write and
 * read sides.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;

namespace BravoMex.Simulation.Core
{
    public class LoggingController
    {
        /// <summary>
        /// Primary result path; an empty string means no result file, and the methods that check it
        /// then return without writing or closing anything. LoadResultsInMemory can overwrite it
        /// with the path it actually read.
        /// </summary>
        private string resultPath;
        /// <summary>
        /// Path of the secondary, lower-frequency result file; derived once from resultPath by
        /// appending '_low' when still null, and possibly extended with a GUID suffix when an old
        /// file cannot be deleted.
        /// </summary>
        private string resultPath2;
        /// <summary>
        /// File size in bytes, measured once by the first ReturnResult or ReturnResultAsStrings
        /// call; -1 means not yet measured.
        /// </summary>
        private long resultFileSize = -1;
        private FileStream resultFileStream;
        private FileStream resultFileStream2;
        /// <summary>
        /// Used as the writers' targets instead of files when LogToDisc is false; the primary one
        /// is read back by OpenResultFileStreams.
        /// </summary>
        private MemoryStream resultMemoryStream;
        private MemoryStream resultMemoryStream2;
        private StreamWriter resultStreamWriter;
        private StreamWriter resultStreamWriter2;
        private StreamReader resultStreamReader;
        /// <summary>
        /// Cached results in column order: each inner list is one column, with the header name at
        /// index 0, the unit at index 1 and the values from index 2 on. Null until first loaded and
        /// again after ResetResultsFile.
        /// </summary>
        private List<List<string>> resultsInMemory;
        /// <summary>
        /// Rows buffered since the last flush for the primary and secondary output;
        /// FlushLoggingWriter writes and replaces them.
        /// </summary>
        private StringBuilder logText = new StringBuilder();
        private StringBuilder logText2 = new StringBuilder();
        private Plant plant;
        private TimeController time;
        /// <summary>
        /// Every parsed numeric result is divided by this; at 1.0 values pass through unchanged.
        /// </summary>
        private double preDiffuseValuesDivider = 1.0;

        # region Initialiser

        internal LoggingController(Plant simPlant, TimeController time)
        {
            // Starts with no result file, so the write and close paths guarded by resultPath do
            // nothing until a path is given.
            resultPath = "";
            this.plant = simPlant;
            this.time = time;
        }

        internal LoggingController(Plant simPlant, TimeController time, string resultPath) : this(simPlant, time)
        {
            // A null or empty argument keeps the empty default rather than storing null, which the
            // comparisons against "" elsewhere would not treat as 'no file'.
            if (!String.IsNullOrEmpty(resultPath))
            {
                this.resultPath = resultPath;
            }
        }

        /// <summary>
        /// Opens the writers for a run; it must run before WriteHeadersToResultsFile and Logging,
        /// which write through resultStreamWriter.
        /// </summary>
        public void PrepareResultFileStreams()
        {
            if (resultPath != "")
            {
                bool logToDisc = plant.Info.SimLoggingInfo.LogToDisc;

                // Clears any earlier result file; if it is locked, the returned path carries a
                // GUID suffix and the new file is written there instead.
                resultPath = DeleteResultFileIfNecessary(resultPath, true);
                if (logToDisc)
                {
                    resultFileStream = new FileStream(resultPath, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                }

                // The memory stream is created in both modes but is the writer's target only when
                // LogToDisc is false.
                resultMemoryStream = new MemoryStream();
                resultStreamWriter = logToDisc ? new StreamWriter(new BufferedStream(resultFileStream)) : new StreamWriter(resultMemoryStream);


                // The secondary path is derived only once, so a later call reuses the same name.
                if (resultPath2 == null)
                {
                    resultPath2 = resultPath + "_low";
                }
                // A stale '_low' file from an earlier run is deleted even when no secondary output
                // is configured, because ReturnResult prefers a '_low' file when one exists; no
                // renaming is attempted here and the return value is discarded.
                DeleteResultFileIfNecessary(resultPath2, false);

                // A second writer exists only for a positive LogInterval2; its null state is what
                // FlushLoggingWriter, WriteHeadersToResultsFile and CloseResultFileStreams test.
                if (time.LogInterval2 > 0)
                {
                    resultPath2 = DeleteResultFileIfNecessary(resultPath2, true);
                    if (logToDisc)
                    {
                        resultFileStream2 = new FileStream(resultPath2, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
                    }

                    resultMemoryStream2 = new MemoryStream();
                    resultStreamWriter2 = logToDisc ? new StreamWriter(new BufferedStream(resultFileStream2)) : new StreamWriter(resultMemoryStream2);
                }
            }

            // Runs whether or not a result path was set; it acts only when logging to disc.
            OutputIVDirectory();
        }

        /// <summary>
        /// Deletes a stale result file and returns the path to write to; nothing happens unless
        /// LogToDisc is set. Only an IOException is caught: with retry requested the method waits
        /// 100 ms and appends an underscore and a 32-character GUID without dashes, so 'res.csv'
        /// becomes 'res.csv_' plus 32 hex digits; without retry the original path is returned
        /// although the file still exists.
        /// </summary>
        internal string DeleteResultFileIfNecessary(string resultPath, bool reTry_withRandomHashInName)
        {
            if (plant.Info.SimLoggingInfo.LogToDisc)
            {
                if (File.Exists(resultPath))
                {
                    try
                    {
                        File.Delete(resultPath);
                    }
                    catch (IOException)
                    {
                        if (reTry_withRandomHashInName)
                        {
                            Thread.Sleep(100);
                            resultPath = resultPath + "_" + Guid.NewGuid().ToString().Replace("-", "");
                        }
                    }
                }
            }

            return resultPath;
        }

        /// <summary>
        /// In memory mode the primary writer and the reader are left open, because closing a
        /// StreamWriter or StreamReader also closes the MemoryStream beneath it and the results
        /// could no longer be read back; the secondary writer is closed in both modes.
        /// </summary>
        private void CloseResultFileStreams()
        {
            if (resultPath == "")
            {
                return;
            }
            bool logToDisc = plant.Info.SimLoggingInfo.LogToDisc;
            if (logToDisc)
            {
                if (resultStreamWriter != null)
                {
                    resultStreamWriter.Close();
                    resultStreamWriter.Dispose();
                    resultStreamWriter = null;
                }
                if (resultFileStream != null)
                {
                    resultFileStream.Close();
                    resultFileStream.Dispose();
                    resultFileStream = null;
                }
            }

            if (resultStreamWriter2 != null)
            {
                if (resultStreamWriter2 != null)
                {
                    resultStreamWriter2.Close();
                    resultStreamWriter2.Dispose();
                    resultStreamWriter2 = null;
                }
                if (resultFileStream2 != null)
                {
                    resultFileStream2.Close();
                    resultFileStream2.Dispose();
                    resultFileStream2 = null;
                }
            }
            if (resultStreamReader != null)
            {
                if (logToDisc)
                {
                    resultStreamReader.Close();
                    resultStreamReader.Dispose();
                    resultStreamReader = null;
                }
            }
        }

        /// <summary>
        /// Recreates an empty IVLog folder next to the result file and publishes its path on the
        /// plant's logging info. A failed delete is printed and ignored, and CreateDirectory then
        /// leaves the existing folder in place.
        /// </summary>
        private void OutputIVDirectory()
        {
            if (!plant.Info.SimLoggingInfo.LogToDisc)
            {
                return;
            }
            plant.Info.SimLoggingInfo.IVLogDirectory = Path.GetDirectoryName(resultPath) + @"\IVLog";
            if (Directory.Exists(plant.Info.SimLoggingInfo.IVLogDirectory))
            {
                try
                {
                    Directory.Delete(plant.Info.SimLoggingInfo.IVLogDirectory, true);
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.Message);
                }
            }
            Directory.CreateDirectory(plant.Info.SimLoggingInfo.IVLogDirectory);
        }
        #endregion

        /// <summary>
        /// Called once per simulation step: appends one primary row made of the time field plus
        /// each logging component's text, ending in CRLF; only the time field gets a separator
        /// here, so the rest comes from what the components return.
        /// </summary>
        public void Logging()
        {
            logText.Append(time.Logging() + ";");
            // Must run before the loop so the cached component list exists.
            SaveLogComponents();
            foreach (var comp in plant.LogComponents)
            {
                logText.Append(comp.Logging());
            }
            logText.Append("\r\n");
            // Secondary output is switched on by the plant's LogInterval2 but sampled on the time
            // controller's LogInterval2.
            if (plant.Info.LogInterval2 > 0)
            {
                // A secondary row is added when the time elapsed since StartTime is a whole
                // multiple of the interval, at or after StopTime, or when a component stopped the
                // run, so the final state is captured even between intervals; with StartTime 0 and
                // an interval of 3600, rows fall at elapsed 0, 3600, 7200 and so on.
                if (((time.Time - time.StartTime) % time.LogInterval2 == 0) || (time.Time >= time.StopTime) || plant.Info.SimulationStoppedByComponent)
                {
                    logText2.Append(time.Logging3600() + ";");
                    foreach (var comp in plant.LogComponents)
                    {
                        logText2.Append(comp.Logging3600());
                    }
                    logText2.Append("\r\n");
                }
            }

            // Between flushes the rows stay in the StringBuilders, so memory use grows with the
            // number of steps since the last flush.
            if (plant.Info.SimulationTime / 3600 % 24 == 0) //write result lines only once per simulated day to save hdd performance drops
            {
                FlushLoggingWriter();
            }
        }

        /// <summary>
        /// Builds the list of components with log values only on the first call, keeping
        /// plant.Components order; later changes are not seen until plant.LogComponents is set back
        /// to null.
        /// </summary>
        private void SaveLogComponents() //Save Components with log-values in extra List to reduce cost of looping.
        {
            if (plant.LogComponents == null)
            {
                plant.LogComponents = new List<Component>();
                foreach (var comp in plant.Components)
                {
                    if (comp.HasLogValues())
                    {
                        plant.LogComponents.Add(comp);
                    }
                }
            }
        }

        /// <summary>
        /// Writes headers by checking if values should be saved to resulting file. Writes headers for both Results-files if Logging2 is enabled.
        /// </summary>
        public void WriteHeadersToResultsFile()
        {
            if (resultPath == "")
            {
                return;
            }
            // Produces two lines: a name row starting with 'Time;' and listing each logged state
            // variable and then each logged port per component, and a unit row built in the same
            // component and member order. Every field ends with ';', so splitting a row yields one
            // trailing empty field.
            StringBuilder header = new StringBuilder();
            header.Append("Time;");
            foreach (var comp in plant.Components)
            {
                foreach (StateVariable stateVariable in comp.AllStateVariables())
                {
                    if (stateVariable.LogThis)
                    {
                        header.Append(stateVariable.FullName + ";");
                    }
                }

                foreach (Port port in comp.AllPorts())
                {
                    if (port.LogThis)
                    {
                        header.Append(port.FullName + ";");
                    }
                }
            }
            header.Append("\r\n");
            foreach (var comp in plant.Components)
            {
                foreach (StateVariable stateVariable in comp.AllStateVariables())
                {
                    if (stateVariable.LogThis)
                    {
                        header.Append(stateVariable.Unit + ";");
                    }
                }
                foreach (Port port in comp.AllPorts())
                {
                    if (port.LogThis)
                    {
                        header.Append(port.Context.Unit + ";");
                    }
                }
            }
            header.Append("\r\n");
            // Needs the writer created by PrepareResultFileStreams; the same header goes to the
            // secondary file so both can be parsed alike.
            resultStreamWriter.Write(header.ToString());
            if (resultStreamWriter2 != null)
            {
                resultStreamWriter2.Write(header.ToString());
            }
        }

        /// <summary>
        /// Writes the buffered primary rows and flushes the writer so they reach the file or memory
        /// stream, then starts a new buffer. The secondary text is written but not flushed here; it
        /// reaches its stream when the writer's buffer fills or the writer is closed.
        /// </summary>
        private void FlushLoggingWriter()
        {
            if (resultPath == "")
            {
                return;
            }
            resultStreamWriter.Write(logText.ToString());
            resultStreamWriter.Flush();
            logText = new StringBuilder();
            if (resultStreamWriter2 != null)
            {
                resultStreamWriter2.Write(logText2.ToString());
                logText2 = new StringBuilder();
            }
        }

        internal void CloseFileStreams()
        {
            // Flushing must come first: CloseResultFileStreams sets the writers to null, so rows
            // still in logText would otherwise never be written.
            FlushLoggingWriter();
            CloseResultFileStreams();
        }

        /// <summary>
        /// Prepares resultStreamReader for the read methods. A readable open file stream, such as
        /// the writer's, is closed first and the file at resultPath is reopened; when LogToDisc is
        /// false the reader wraps the primary memory stream instead. In disc mode the file must
        /// exist, since FileMode.Open does not create it.
        /// </summary>
        private void OpenResultFileStreams()
        {
            if (resultFileStream != null && resultFileStream.CanRead)
            {
                resultFileStream.Close();
                resultFileStream.Dispose();
                resultFileStream = null;
            }
            bool logToDisc = plant.Info.SimLoggingInfo.LogToDisc;
            if (logToDisc)
            {
                resultFileStream = System.IO.File.Open(resultPath, FileMode.Open);
            }

            resultStreamReader = logToDisc ? new StreamReader(new BufferedStream(resultFileStream)) : new StreamReader(resultMemoryStream);
        }

        /// <summary>
        /// Returns one column as text, and true when it came from the in-memory cache or false when
        /// it was streamed from the file.
        /// </summary>
        public bool ReturnResultAsStrings(string componentName, string resultName, out string[] values, out string unitName)
        {
            bool resultsExisting = false;
            bool logToDisc = plant.Info.SimLoggingInfo.LogToDisc;
            // A '_low' file next to the primary one takes precedence, so after a run with
            // secondary logging the lower-frequency results are read.
            string resultPath = this.resultPath;
            if (System.IO.File.Exists(this.resultPath + "_low"))
            {
                resultPath += "_low";
            }
            bool file_existing = System.IO.File.Exists(resultPath);
            // Once loaded, the cache is reused until ResetResultsFile. On disc only files under
            // 200 MB (209,715,200 bytes) are loaded; the size is measured once and kept, and a
            // missing file leaves -1, which is below the limit and still passes.
            if (resultsInMemory == null)
            {
                if (logToDisc)
                {
                    if ((resultFileSize == -1) & file_existing)
                    {
                        resultFileSize = new FileInfo(resultPath).Length;
                    }
                    Console.WriteLine("LoggingController.ReturnResults() | ResultPath: " + resultPath + " | File size: " + resultFileSize.ToString());
                    Console.WriteLine("LoggingController.ReturnResults() | File size <= 200 MB: " + (resultFileSize < 200 * (1024 * 1024)).ToString());
                    if (resultFileSize < 200 * (1024 * 1024))
                    {
                        resultsInMemory = LoadResultsInMemory(resultPath);
                    }
                }
                else
                {
                    resultsInMemory = LoadResultsInMemory(resultPath);
                }
            }

            if (resultsInMemory != null)
            {
                resultsExisting = true;
                int componentNameIndex = 0;

                // Column names have the form 'component.result'; the first match wins.
                for (int i = 0; i < resultsInMemory.Count; i++)
                {
                    if (resultsInMemory[i][0].Equals(componentName + "." + resultName))
                    {
                        componentNameIndex = i;
                        break;
                    }
                }

                // Index 0 doubles as 'not found', so a missing column throws unless Time was asked
                // for, in which case column 0 is used. ReturnResultTime passes an empty component,
                // searches for '.Time', finds no match and so gets column 0.
                if (componentNameIndex == 0 && !resultName.Equals("Time"))
                {
                    throw new SimulationFrameworkException("LoggingController.ReturnResults(): " + componentName + ";" + resultName + " in Columns not found!");
                }

                unitName = resultsInMemory[componentNameIndex][1];

                var allStrings = new List<string>();
                // Rows 0 and 1 hold name and unit; values start at 2, and empty cells are reported
                // as "0".
                for (int lineNumber = 2; lineNumber < resultsInMemory[componentNameIndex].Count; lineNumber++)
                {
                    string value = resultsInMemory[componentNameIndex][lineNumber];
                    value = value.Equals("") ? "0" : value;
                    allStrings.Add(value);
                }
                values = allStrings.ToArray();
                allStrings.Clear();
            }
            else
            {
                // Files too large for the cache are streamed instead; unitName and values then
                // come from that read.
                values = GetResultsColumnOfFile(componentName, resultName, out unitName).ToArray();
            }
            return resultsExisting;
        }

        /// <summary>
        /// Numeric counterpart of ReturnResultAsStrings with the same path choice, caching and
        /// column lookup.
        /// </summary>
        public bool ReturnResult(string componentName, string resultName, out double[] values, out string unitName)
        {
            bool resultsExisting = false;
            bool logToDisc = plant.Info.SimLoggingInfo.LogToDisc;
            string resultPath = this.resultPath;
            if (System.IO.File.Exists(this.resultPath + "_low"))
            {
                resultPath += "_low";
            }
            bool file_existing = System.IO.File.Exists(resultPath);
            if (resultsInMemory == null)
            {
                if (logToDisc)
                {
                    if ((resultFileSize == -1) & file_existing)
                    {
                        resultFileSize = new FileInfo(resultPath).Length;
                    }
                    if (resultFileSize < 200 * (1024 * 1024))
                    {
                        resultsInMemory = LoadResultsInMemory(resultPath);
                    }
                }
                else
                {
                    resultsInMemory = LoadResultsInMemory(resultPath);
                }
            }

            if (resultsInMemory != null)
            {
                resultsExisting = true;
                int componentNameIndex = 0;

                for (int i = 0; i < resultsInMemory.Count; i++)
                {
                    if (resultsInMemory[i][0].Equals(componentName + "." + resultName))
                    {
                        componentNameIndex = i;
                        break;
                    }
                }

                if (componentNameIndex == 0 && !resultName.Equals("Time"))
                {
                    throw new SimulationFrameworkException("LoggingController.ReturnResults(): " + componentName + ";" + resultName + " in Columns not found!");
                }

                unitName = resultsInMemory[componentNameIndex][1];

                var allDoubles = new List<double>();
                for (int lineNumber = 2; lineNumber < resultsInMemory[componentNameIndex].Count; lineNumber++)
                {
                    string value = resultsInMemory[componentNameIndex][lineNumber];
                    value = value.Equals("") ? "0" : value;

                    // Parsing uses the invariant culture, so '12.5' gives 12.5 whatever the
                    // machine's locale; a non-numeric cell throws a FormatException.
                    allDoubles.Add(Convert.ToDouble(value, CultureInfo.InvariantCulture) / preDiffuseValuesDivider);
                }
                values = allDoubles.ToArray();
                allDoubles.Clear();
            }
            else
            {
                values = GetResultsColumnOfFileAsDoubles(componentName, resultName, out unitName).ToArray();
            }
            return resultsExisting;
        }

        /// <summary>
        /// Stores the chosen path in the field before reading, because GetResultsFile reads through
        /// OpenResultFileStreams, which uses this.resultPath; later reads then use that path too.
        /// </summary>
        private List<List<string>> LoadResultsInMemory(string resultPath)
        {
            this.resultPath = resultPath;
            return GetResultsFile();
        }

        /// <summary>
        /// WARNING: Could take long due to access on file. Better: Use ReturnResult()!
        /// </summary>
        public List<double> GetResultsColumnOfFileAsDoubles(string componentName, string resultName, out string unitName)
        {
            // Each value gets the same invariant-culture parse and divider as in ReturnResult.
            var allStrings = GetResultsColumnOfFile(componentName, resultName, out unitName);
            var allDoubles = new List<double>();
            foreach (string value in allStrings)
            {
                allDoubles.Add(Convert.ToDouble(value, CultureInfo.InvariantCulture) / preDiffuseValuesDivider);
            }
            return allDoubles;
        }

        /// <summary>
        /// WARNING: Could take long due to access on file. Better: Use ReturnResultAsStrings()!
        /// </summary>
        public List<string> GetResultsColumnOfFile(string componentName, string resultName, out string unitName)
        {
            // Reads from the current resultPath, without the '_low' preference ReturnResult
            // applies.
            OpenResultFileStreams();
            var sw = resultStreamReader;
            sw.BaseStream.Position = 0;
            char delimeter = Convert.ToChar(";");
            string line;
            // -1 marks that the header line has not been read yet: the first line picks the
            // column, the next line gives the unit, and each later line gives a value. A name that
            // is not found leaves index 0, so the first column is returned without an error.
            int componentNameIndex = -1;
            unitName = "Unknown";
            var allStrings = new List<string>();
            // Reading stops at the first empty line or at the end of the stream.
            while ((line = sw.ReadLine()) != "")
            {
                if (line == null) //null is returned if end has been reached/string is empty.
                {
                    break;
                }
                string[] words = line.Split(delimeter);
                if (componentNameIndex == -1)
                {
                    componentNameIndex = 0;
                    for (int i = 0; i < words.Length; i++)
                    {
                        if (words[i].Equals(componentName + "." + resultName))
                        {
                            componentNameIndex = i;
                            break;
                        }
                    }
                }
                else if (unitName.Equals("Unknown"))
                {
                    unitName = words[componentNameIndex];
                }
                else
                {
                    // Empty cells are returned as "0".
                    string value = words[componentNameIndex].Equals("") ? "0" : words[componentNameIndex];

                    allStrings.Add(value);
                }
            }
            CloseResultFileStreams();
            return allStrings;
        }

        /// <summary>
        /// Turns the whole result text into columns. The first line creates one list per field, so
        /// a header 'Time;A;' gives three columns, the last with an empty name; each later line
        /// appends its i-th field to column i.
        /// </summary>
        public List<List<string>> GetResultsFile()
        {
            var results = new List<List<string>>();
            OpenResultFileStreams();
            var sw = resultStreamReader;
            sw.BaseStream.Position = 0;
            char delimeter = Convert.ToChar(";");
            string line;
            while ((line = sw.ReadLine()) != "")
            {
                if (line == null) //null is returned if end has been reached/string is empty.
                {
                    break;
                }
                string[] words = line.Split(delimeter);
                if (results.Count == 0)
                {
                    foreach (string str in words)
                    {
                        var strList = new List<string>();
                        strList.Add(str);
                        results.Add(strList);
                    }
                }
                else
                {
                    for (int i = 0; i < words.Length; i++)
                    {
                        results[i].Add(words[i]);
                    }
                }
            }
            // In memory mode the reader is left open so the memory stream can be read again.
            CloseResultFileStreams();
            return results;
        }





        public List<List<string>> GetResultsPreview(int nrOfLines)
        {
            return GetResultsPreview(resultPath, nrOfLines);
        }

        /// <summary>
        /// Returns at most nrOfLines lines, counting the name and unit rows, in the column layout
        /// of GetResultsFile; nrOfLines 3 gives the two header rows and one value row. The count is
        /// tested after a line is stored, so zero or a negative number still yields one line.
        /// </summary>
        public List<List<string>> GetResultsPreview(string path, int nrOfLines)
        {
            var results = new List<List<string>>();
            int counter = 0;

            OpenResultFileStreams();
            StreamReader sw = this.resultStreamReader;
            sw.BaseStream.Position = 0;
            char delimeter = Convert.ToChar(";");
            string line;
            while ((line = sw.ReadLine()) != "")
            {
                if (line == null) //null is returned if end has been reached/string is empty.
                {
                    break;
                }
                string[] words = line.Split(delimeter);
                if (results.Count == 0)
                {
                    foreach (string str in words)
                    {
                        var strList = new List<string>();
                        strList.Add(str);
                        results.Add(strList);
                    }
                }
                else
                {
                    for (int i = 0; i < words.Length; i++)
                    {
                        results[i].Add(words[i]);
                    }
                }

                counter++;
                if (counter >= nrOfLines)
                {
                    break;
                }
            }
            CloseResultFileStreams();

            return results;
        }

        public List<string> GetFirstResultLines(int nrOfLines)
        {
            return GetFirstResultLines(resultPath, nrOfLines);
        }

        /// <summary>
        /// Returns up to nrOfLines raw, unsplit lines from the start, counted as in
        /// GetResultsPreview and stopping early at an empty line.
        /// </summary>
        public List<string> GetFirstResultLines(string path, int nrOfLines)
        {
            var results = new List<string>();
            int counter = 0;

            OpenResultFileStreams();
            StreamReader sw = this.resultStreamReader;
            sw.BaseStream.Position = 0;
            string line;
            while ((line = sw.ReadLine()) != "")
            {
                if (line == null) //null is returned if end has been reached/string is empty.
                {
                    break;
                }
                results.Add(line);

                counter++;
                if (counter >= nrOfLines)
                {
                    break;
                }
            }
            CloseResultFileStreams();

            return results;
        }

        /// <summary>
        /// Drops the cached columns so the next ReturnResult or ReturnResultAsStrings reloads them,
        /// and requests a collection to release the memory; resultFileSize is kept, so the 200 MB
        /// decision is not remeasured.
        /// </summary>
        public void ResetResultsFile()
        {
            resultsInMemory = null;
            GC.Collect();
        }

        /// <summary>
        /// Returns column 0, the time column, through ReturnResult; the lookup there explains why
        /// an empty component name selects it.
        /// </summary>
        public bool ReturnResultTime(out double[] time)
        {
            string unit;
            return ReturnResult("", "Time", out time, out unit);
        }
    }
}
