/*
 * Keeps HoricatcherConfig values in one JSON file as a dictionary keyed by input file, and reads
 * them back. Every get and every save reloads the whole file through _getConfig, and saveConfig
 * writes the whole dictionary back, so each save rewrites all entries. Read, parse and write
 * failures are logged rather than thrown. A missing entry surfaces as ConfigDoesNotExistException.
 */
using DORLATRA.Shared.Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace Meteonorm.Windows
{
    /// <summary>
    /// Thrown by getConfig when the stored dictionary has no entry for the requested input file.
    /// </summary>
    public class ConfigDoesNotExistException : Exception
    {
        public ConfigDoesNotExistException()
        { 
        }

        public ConfigDoesNotExistException(string message)
            : base(message)
        {
        }

        public ConfigDoesNotExistException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    public class UnknownCameraException : Exception
    {
        public UnknownCameraException()
        {
        }

        public UnknownCameraException(string message)
            : base(message)
        {
        }

        public UnknownCameraException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }

    static class HoricatcherConfigHelper
    {

        /// <summary>
        /// Keys compare as exact strings, so the same file written with a different path spelling
        /// or case finds no entry. It also throws when the config file is missing or unreadable,
        /// because _getConfig then yields an empty dictionary.
        /// </summary>
        public static HoricatcherConfig getConfig(string inputfile)
        {
            Dictionary<string, HoricatcherConfig> config_list = _getConfig();
            if (config_list.ContainsKey(inputfile))
                return config_list[inputfile];
            else throw new ConfigDoesNotExistException();
        }

        public static void saveConfig(string inputfile, HoricatcherConfig config)
        {
            Dictionary<string, HoricatcherConfig> config_list = _getConfig();
            // Indexer assignment adds a new entry or replaces the existing one for the same input
            // file.
            config_list[inputfile] = config;

            string json;

            try
            {
                json = JsonConvert.SerializeObject(config_list, Formatting.Indented);
            }
            catch(Exception e)
            {
                Logger.Exception(e);
                // A serialization failure leaves the file on disk as it was.
                return;
            }

            try
            {
                // Passing false overwrites instead of appending, so the file holds exactly the
                // dictionary serialized above.
                using (StreamWriter file = new StreamWriter(Models.Directories.HoricatcherConfigFile, false))
                {
                    file.Write(json);
                }
            }
            catch(Exception e)
            {
                Logger.Information("error while saving horicatcher config: " + e.ToString());
            }
            return;
        }

        /// <summary>
        /// Never returns null. A missing file, a read error and a parse error all give an empty
        /// dictionary; on a parse error this happens because config_list keeps its initial value
        /// when deserialization throws. A save after such a failure therefore writes a file holding
        /// only the entry being saved.
        /// </summary>
        private static Dictionary<string, HoricatcherConfig> _getConfig()
        {
            Dictionary<string, HoricatcherConfig> config_list = new Dictionary<string, HoricatcherConfig>();

            if (File.Exists(Models.Directories.HoricatcherConfigFile))
            {
                string json;
                try
                {
                    json = File.ReadAllText(Models.Directories.HoricatcherConfigFile);
                }
                catch (Exception e)
                {
                    Logger.Information("Error while reading horicatcher config file: " + e.ToString());
                    return config_list;
                }

                try
                {
                    // An empty or "null" JSON file deserializes to null, so an empty
                    // dictionary is used in that case.
                    config_list = JsonConvert.DeserializeObject<Dictionary<string, HoricatcherConfig>>(json)
                        ?? new Dictionary<string, HoricatcherConfig>();
                }
                catch(Exception e)
                {
                    Logger.Information("Error: unable to parse horicatcher config file.");
                    Logger.Exception(e);
                }
            }
            return config_list;
        }
    }
}
