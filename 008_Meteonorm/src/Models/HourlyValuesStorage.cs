/*
 * Keeps downloaded hourly value files on disk, in one folder per location named by the location's
 * uniqueID under the hourly values directory. StoreHourlyValuesFile reads key=value pairs from the
 * first line of the downloaded text. It writes the whole text to a .tsv file whose name joins
 * year, month and four quality values with underscores, and it adds an empty .info marker file
 * named after the location. GetHourlyValuesForLocation works the other way: it lists the folder's
 * .tsv files and rebuilds each record from the file name alone, skipping names that do not parse.
 */
using DORLATRA.Shared.Logging;
using DORLATRA.Shared.Translation;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace Meteonorm.Models
{
    public static class HourlyValuesStorage
    {
	
	    /// <summary>
        /// Gets a list with all HourlyValuesFile files for given Location
        /// </summary>
        /// <param name="location">Location object</param>
        /// <returns>List with HourlyValuesFile objects</returns>
        public static List<HourlyValuesFile> GetHourlyValuesForLocation(Location location)
        {
            var list = new List<HourlyValuesFile>();

            var potentialDirectory = Path.Combine(Directories.HourlyValuesDirectory, location.uniqueID);
            // A location with no folder yields an empty list instead of an error.
            if (Directory.Exists(potentialDirectory))
            {
                // Only .tsv files directly inside the folder are read, so the .info marker is
                // ignored.
                foreach (string file in Directory.GetFiles(potentialDirectory, "*.tsv"))
                {
                    var item = IdentifyHourlyValueFile(file);
                    if (item != null)
                    {
                        list.Add(item);
                    }
                }
            }

            return list;
        }
	
	    /// <summary>
        /// This functions identifies a filename of a downloaded monthly hourly value file
        /// </summary>
        /// <param name="csv">Filename</param>
        private static HourlyValuesFile IdentifyHourlyValueFile(string csv)
        {
            var result = new HourlyValuesFile();
			
            var filename = Path.GetFileNameWithoutExtension(csv);
            var parts = filename.Split('_');
            // The name must split into exactly six underscore parts. For example,
            // "2010_4_3_1.5_2_0.8" gives year 2010, month 4, hourly qualities 3 and 1.5, and
            // monthly qualities 2 and 0.8.
            if (parts.Length != 6)
            {
                return null;
            }

            // A parse failure is logged and the file is skipped, so one bad name does not break
            // the listing. These Parse calls use the current culture.
            try {
				result.filename = csv;
				result.year = int.Parse(parts[0]);
				result.month = int.Parse(parts[1]);
				result.qualityGh = int.Parse(parts[2]);
				result.qualityTa = float.Parse(parts[3]);
				result.qualityGhMonthly = int.Parse(parts[4]);
				result.qualityTaMonthly = float.Parse(parts[5]);
			}
            catch (Exception ex)
            {
                Logger.Exception(ex);
                return null;
            }

            return result;
        }

        /// <summary>
        /// For updates, the hourly data downloaded must be saved somewhere
        /// </summary>
        public static HourlyValuesFile StoreHourlyValuesFile(Location _location, string result)
        {
            HourlyValuesFile h = new HourlyValuesFile();
            var guid = _location.uniqueID;

            var directory = Path.Combine(Directories.HourlyValuesDirectory, guid);
            if (!Directory.Exists(directory))
            {
                Directory.CreateDirectory(directory);
            }

            // The marker is an empty file. A failure to create it is logged and ignored, so
            // storing continues.
            var markerFilename = string.Format("_{0}.info", _location.SaneName);
            var markerFile = Path.Combine(directory, markerFilename);
            if (!File.Exists(markerFile))
            {
                try
                {
                    var f = File.Create(markerFile);
                    f.Dispose();
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }

            // Splits on any newline style. With fewer than three lines the method returns null and
            // writes no data file, but the folder and marker may already exist.
            var split = result.Split(new[] { "\r\n", "\r", "\n" }, StringSplitOptions.None);
            if (split.Length < 3)
            {
                return null;
            }
            // The first line holds semicolon-separated key=value pairs; keys and values are
            // trimmed and lowercased. For example, "year=2010; month=4; qa_gh_h=3" sets year 2010,
            // month 4 and qualityGh 3. Pairs without exactly one '=' and unknown keys are ignored,
            // while a malformed number throws out of this method.
            var headers = split[0].Split(';');

            foreach (var h2 in headers)
            {
                var parts = h2.Split('=');
                if (parts.Length == 2)
                {
                    var key = parts[0].Trim().ToLowerInvariant();
                    var value = parts[1].Trim().ToLowerInvariant();
                    switch (key)
                    {
                        case "year":
                            h.year = int.Parse(value);
                            break;
                        case "month":
                            h.month = int.Parse(value);
                            break;
                        case "qa_gh_h":
                            h.qualityGh = int.Parse(value);
                            break;
                        case "qa_ta_h":
                            // The temperature qualities are parsed with the invariant culture, so
                            // "0.8" reads the same under any locale.
                            h.qualityTa = float.Parse(value, CultureInfo.InvariantCulture);
                            break;
                        case "qa_gh_m":
                            h.qualityGhMonthly = int.Parse(value);
                            break;
                        case "qa_ta_m":
                            h.qualityTaMonthly = float.Parse(value, CultureInfo.InvariantCulture);
                            break;
                    }
                }
            }

            // A quality key absent from the header leaves its value null, which formats as an
            // empty segment. The listing's Parse then rejects that name, so such a file is skipped
            // later.
            var filename = string.Format("{0}_{1}_{2}_{3}_{4}_{5}.tsv", h.year, h.month, h.qualityGh, h.qualityTa, h.qualityGhMonthly, h.qualityTaMonthly);
            h.filename = Path.Combine(directory, filename);
            // Equal values produce the same name, so WriteAllText replaces the earlier file.
            File.WriteAllText(h.filename, result);

            return h;
        }
    }

    public class HourlyValuesFile
    {
        public string filename { get; set; }
        public int year { get; set; }
        public int month { get; set; }
        public int? qualityGh { get; set; }
        public float? qualityTa { get; set; }
        public int? qualityGhMonthly { get; set; }
        public float? qualityTaMonthly { get; set; }

        public override string ToString()
        {
            // Shows year-month and the two hourly quality values through a translated template.
            return string.Format("Hourly data from {0}-{1}, uncertainty Gh: {2}%, uncertainty Ta: {3}°C".Translate(), year, month, qualityGh, qualityTa);
        }
    }
}
