/*
 * Reads and writes monthly climate tables as delimited text, and keeps two per-location user
 * stores. One store is CSV files in the monthly values directory; the other is a SQLite table of
 * monthly global radiation used for interpolation. ImportDataFromFile parses a header plus twelve
 * rows and derives dew point from humidity where needed. SaveDataToFile writes headers that the
 * same parser recognises, so saved files can be reloaded. Save and load must build file names the
 * same way: location id and year, or coordinates, year and month for batch locations.
 */
using DllAccess;
using Meteonorm.Helpers.Climatology;
using Meteonorm.Helpers.Misc;
using Microsoft.VisualBasic.FileIO;
using DORLATRA.Shared.DataLayer;
using DORLATRA.Shared.Logging;
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Meteonorm.Models.Importers
{
    public static class MonthlyDataImporter
    {
        /// <summary>
        /// Exactly twelve value rows must follow the header; any later lines are ignored. Rows map
        /// to months in order unless a column titled m or month gives the month. A missing header
        /// or row, a field-count mismatch, a month outside 1 to 12, or an unparseable number closes
        /// the reader and throws.
        /// </summary>
        public static ImportedData ImportDataFromFile(string filename)
        {
            var importedData = new ImportedData();
            // Humidity is held here by month, index 0 for January, and is used only to derive dew
            // point after parsing; it is never stored itself.
            var rh = new float?[12];

            var reader = new TextFieldParser(filename);
            reader.SetDelimiters(",", ";", "\t");
            reader.TextFieldType = FieldType.Delimited;

            var firstLine = reader.ReadFields();
            if (firstLine == null)
            {
                reader.Close();
                throw new FormatException("Header line invalid.");
            }

            var headerIds = new Dictionary<int, string> { };
            int id = 0;
            bool hasMonthNumber = false;
            int monthNumberColumnId = 0;

            foreach (var entry in firstLine)
            {
                // Names are lower-cased and trimmed, so "GH " matches "gh". Columns are keyed by
                // position, so duplicate names are allowed. With several month columns, the last
                // one wins.
                var growatkaId = entry.ToLowerInvariant().Trim();

                headerIds.Add(id, growatkaId);

                if (growatkaId == "m" || growatkaId == "month")
                {
                    hasMonthNumber = true;
                    monthNumberColumnId = id;
                }

                id++;
            }


            for (int monthIndex = 1; monthIndex <= 12; monthIndex++)
            {
                int thisMonthId = monthIndex;

                var currentLine = reader.ReadFields();
                if (currentLine == null)
                {
                    reader.Close();
                    throw new FormatException($"Value line {monthIndex} invalid.");
                }

                if (headerIds.Count != currentLine.Length)
                {
                    reader.Close();
                    throw new FormatException($"Value lines {monthIndex} content doesn't correspond to the header line.");
                }

                if (hasMonthNumber)
                {
                    // A non-numeric month makes TryParse set 0, which fails the range check and
                    // throws. Two rows with the same month number are not rejected here.
                    Int32.TryParse(currentLine[monthNumberColumnId], out thisMonthId);
                    if (thisMonthId < 1 || thisMonthId > 12)
                    {
                        reader.Close();
                        throw new Exception($"Monthy number on line {monthIndex} column {monthNumberColumnId} needs to be between 1 and 12.");
                    }
                }

                var j = 0;
                foreach (var value in currentLine)
                {
                    // A blank cell leaves that value unset but still advances the column index, so
                    // later cells stay aligned with the header.
                    if (String.IsNullOrWhiteSpace(value))
                    {
                        j++;
                        continue;
                    }

                    float myValue;
                    // Numbers use the invariant culture, so "12.5" parses. The error message
                    // reports the column as 1-based.
                    if (!float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out myValue))
                    {
                        reader.Close();
                        throw new Exception($"Value on line {monthIndex} column {j + 1} invalid.");
                    }

                    // Unknown headers, including the month column itself, are parsed as numbers
                    // and then ignored. Both tt and ta feed the same temperature series.
                    switch (headerIds[j])
                    {
                        case "gh":
                            importedData.SetValue(ImportedDataHeaders.gh, thisMonthId, myValue.AsNullable());
                            break;
                        case "tt":
                        case "ta":
                            importedData.SetValue(ImportedDataHeaders.tt, thisMonthId, myValue.AsNullable());
                            break;
                        case "ff":
                            importedData.SetValue(ImportedDataHeaders.ff, thisMonthId, myValue.AsNullable());
                            break;
                        case "rd":
                            importedData.SetValue(ImportedDataHeaders.rd, thisMonthId, myValue.AsNullable());
                            break;
                        case "rr":
                            importedData.SetValue(ImportedDataHeaders.rr, thisMonthId, myValue.AsNullable());
                            break;
                        case "rh":
                            rh[thisMonthId - 1] = myValue.AsNullable();
                            break;
                        case "td":
                            importedData.SetValue(ImportedDataHeaders.td, thisMonthId, myValue.AsNullable());
                            break;
                        case "dh":
                            importedData.SetValue(ImportedDataHeaders.dh, thisMonthId, myValue.AsNullable());
                            break;
                        case "tadmin":
                            importedData.SetValue(ImportedDataHeaders.tddmin, thisMonthId, myValue.AsNullable());
                            break;
                        case "tadmax":
                            importedData.SetValue(ImportedDataHeaders.tddmax, thisMonthId, myValue.AsNullable());
                            break;
                        case "tamin":
                            importedData.SetValue(ImportedDataHeaders.thmin, thisMonthId, myValue.AsNullable());
                            break;
                        case "tamax":
                            importedData.SetValue(ImportedDataHeaders.thmax, thisMonthId, myValue.AsNullable());
                            break;
                        case "y":
                        case "year":
                            importedData.SetValue(ImportedDataHeaders.y, thisMonthId, myValue.AsNullable());
                            break;
                    }

                    j++;
                }
            }

            reader.Close();

            // Dew point is filled only where humidity was given, td is empty and tt exists. For
            // example, a March row with rh 70 and tt 10 but no td gets Temperature.DewPoint(10,
            // 70), while a row with its own td keeps it.
            for (int monthIndex = 1; monthIndex <= 12; monthIndex++)
            {
                var myRh = rh[monthIndex - 1];

                if (myRh != null)
                {
                    if (importedData.GetValue(ImportedDataHeaders.td, monthIndex) == null)
                    {
                        var tt = importedData.GetValue(ImportedDataHeaders.tt, monthIndex);

                        if (tt != null)
                        {
                            importedData.SetValue(ImportedDataHeaders.td, monthIndex, (float)Temperature.DewPoint((float)tt, (float)myRh));
                        }
                    }
                }
            }

            return importedData;
        }

        /// <summary>
        /// Null gives an empty cell rather than "0"; the invariant culture keeps a point as the
        /// decimal separator.
        /// </summary>
        public static string FormatRadiations(float? value, string format)
        {
            if (value == null)
            {
                return "";
            }

            return ((float)value).ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Writes one line per row of ConvertToHolderList, numbering the month column from 1 in row
        /// order. Exceptions are not caught here.
        /// </summary>
        public static void SaveDataToFile(ImportedData data, string filename, int? radiationsDecimals = null)
        {
            using (var output = new StreamWriter(filename))
            {
                output.WriteLine($"month;year;Gh;Ta;FF;Rd;RR;Td;Dh;Tadmin;Tadmax;Tamin;Tamax");
                int i = 1;

                foreach (var row in data.ConvertToHolderList())
                {
                    // Without a decimal count, Gh and Dh keep full precision; the other columns
                    // are never rounded.
                    string gh = row.Gh?.ToString(CultureInfo.InvariantCulture), dh = row.Dh?.ToString(CultureInfo.InvariantCulture);

                    if (radiationsDecimals != null)
                    {

                        // A count of 0 gives the format "0" and 2 gives "0.00", so a Gh of 123.456
                        // is written as 123.46.
                        var format = radiationsDecimals == 0 ? "0" : "0." + new string('0', (int)radiationsDecimals);
                        gh = FormatRadiations(row.Gh, format);
                        dh = FormatRadiations(row.Dh, format);
                    }

                    // Every column is formatted with the invariant culture so it's compatible with other culture setups
                    var line = string.Format(CultureInfo.InvariantCulture, "{0};{1};{2};{3};{4};{5};{6};{7};{8};{9};{10};{11};{12}",
                        i,
                        row.Year,
                        gh,
                        row.Ta,
                        row.FF,
                        row.Rd,
                        row.RR,
                        row.Td,
                        dh,
                        row.Tadmin,
                        row.Tadmax,
                        row.Tamin,
                        row.Tamax
                    );
                    output.WriteLine(line);
                    i++;
                }
            }
        }

        /// <summary>
        /// Writes "&lt;uniqueID&gt; &lt;year&gt;.csv", the name
        /// LoadDataFromUserStorageForAllLocations parses. Locations without imported data are
        /// skipped, and write errors are only logged.
        /// </summary>
        public static void SaveDataToUserStorage(Location location)
        {
            if (location.Data.ImportedData == null)
            {
                return;
            }

            try
            {
                SaveDataToFile(location.Data.ImportedData, Path.Combine(Directories.MonthlyValuesDirectory, $"{location.uniqueID} {location.Data.ImportedData.Year}.csv"));
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// Loads each file named "&lt;id&gt; &lt;four-digit year&gt;.csv" into the matching
        /// location, unless that location already has imported data. Unknown ids are skipped;
        /// failing files are logged and skipped.
        /// </summary>
        public static void LoadDataFromUserStorageForAllLocations(State state)
        {
            var files = Directory.GetFiles(Directories.MonthlyValuesDirectory, "*.csv");
            var pattern = new Regex("^(.*?) ([0-9]{4}).csv$");

            Array.Sort(files);
            // Because locations that already hold data are skipped, the first file seen wins. With
            // descending order, "abc 2021.csv" precedes "abc 2019.csv", so the 2021 data is kept.
            Array.Reverse(files); // Trick to load newest files first (the ones that probably have the higher year value)

            foreach (var file in files)
            {
                var filename = Path.GetFileName(file);

                if (filename == null)
                {
                    continue;
                }

                if (pattern.IsMatch(filename))
                {
                    try
                    {
                        // The length passed drops the last nine characters: the space, the year
                        // and ".csv". So "abc 2021.csv" gives "abc".
                        var location = state.FindLocation(filename.Truncate(filename.Length - 9));

                        if (location == null)
                        {
                            continue;
                        }

                        if (location.Data.ImportedData != null)
                        {
                            continue;
                        }

                        location.Data.ImportedData = ImportDataFromFile(file);
                        // For "abc 2021.csv", which has 12 characters, the substring starts at
                        // index 4 and yields 2021.
                        location.Data.ImportedData.Year = Int32.Parse(filename.Substring(filename.Length - 8, 4));
                    }
                    catch (Exception ex)
                    {
                        Logger.Exception(ex);
                    }
                }
            }
        }

        private static SQLiteConnection GetDatabase()
        {
            // Each call opens a fresh connection to this file in the user directory; callers
            // dispose it with using.
            var tableFile = Path.Combine(Directories.UserDirectory, "stnuser2013.sqlite");

            return new ConnectionFactory(Directories.DataDirectory).GetGenericConnection(tableFile);
        }

        /// <summary>
        /// True means KS_USER has at least one row whose guid equals this location's id. Database
        /// errors are logged and reported as false.
        /// </summary>
        public static bool LocationIsUsedForInterpolation(Location location)
        {
            if (location.type != LocationTypes.UserDefined)
            {
                return false; // No user-defined location
            }

            try
            {
                using (SQLiteConnection db = GetDatabase())
                {
                    db.Open();

                    var command = new SQLiteCommand("SELECT id FROM KS_USER WHERE guid=@guid", db);
                    command.Parameters.AddWithValue("@guid", location.id);

                    using (var reader = command.ExecuteReader())
                    {
                        return reader.HasRows;
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }

            return false;
        }

        /// <summary>
        /// Returns every KS_USER guid. On an error, the guids read so far are returned after
        /// logging.
        /// </summary>
        public static List<string> LoadAllLocationsUsedForInterpolation()
        {
            var result = new List<string>();

            try
            {
                using (SQLiteConnection db = GetDatabase())
                {
                    var dbhelper = new DbHelper(db, true);
                    var reader = dbhelper.GetReader("SELECT guid FROM KS_USER");

                    while (reader.Read())
                    {
                        result.Add((string)reader["guid"]);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }

            return result;
        }

        /// <summary>
        /// Inserts or replaces the location's twelve monthly global radiation values when saveData
        /// is true, and deletes its row otherwise. If ImportedData is null or GetValues returns
        /// fewer than twelve entries, the exception is only logged and no row is written.
        /// </summary>
        public static void SaveDataForInterpolation(Location location, bool saveData)
        {
            if (location.type != LocationTypes.UserDefined)
            {
                return;
            }

            try
            {
                using (SQLiteConnection db = GetDatabase())
                {
                    db.Open();

                    if (saveData)
                    {
                        var command = new SQLiteCommand(
                            "INSERT OR REPLACE INTO KS_USER " +
                                "(SNamedb, guid, lat, lon, alt, gh_1, gh_2, gh_3, gh_4, gh_5, gh_6, gh_7, gh_8, gh_9, gh_10, gh_11, gh_12) " +
                                "VALUES (@name, @guid, @lat, @lon, @alt, @gh_1, @gh_2, @gh_3, @gh_4, @gh_5, @gh_6, @gh_7, @gh_8, @gh_9, @gh_10, @gh_11, @gh_12)"
                        , db);

                        command.Parameters.AddWithValue("@name", location.name);
                        command.Parameters.AddWithValue("@guid", location.id);
                        command.Parameters.AddWithValue("@lat", location.Coordinates.Latitude);
                        command.Parameters.AddWithValue("@lon", location.Coordinates.Longitude);
                        command.Parameters.AddWithValue("@alt", location.Coordinates.Altitude);

                        var values = location.Data.ImportedData.GetValues(ImportedDataHeaders.gh);
                        for (int i = 0; i < 12; i++)
                        {
                            // Index 0 fills gh_1 and index 11 fills gh_12.
                            command.Parameters.AddWithValue($"@gh_{i + 1}", values[i]);
                        }

                        command.ExecuteNonQuery();
                    }
                    else
                    {
                        var command = new SQLiteCommand("DELETE FROM KS_USER WHERE guid=@guid", db);
                        command.Parameters.AddWithValue("@guid", location.id);
                        command.ExecuteNonQuery();
                    }

                    db.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// Performs the same delete as the saveData false branch, but needs only an id and skips
        /// the user-defined check.
        /// </summary>
        public static void RemoveLocationByIdFromInterpolation(string locationId)
        {
            try
            {
                using (SQLiteConnection db = GetDatabase())
                {
                    db.Open();

                    var command = new SQLiteCommand("DELETE FROM KS_USER WHERE guid=@guid", db);
                    command.Parameters.AddWithValue("@guid", locationId);
                    command.ExecuteNonQuery();

                    db.Close();
                }
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// This name must match the path built in GetImportedDataForBatchLocation. The coordinates
        /// are interpolated with the current culture, so the name can differ between locale
        /// settings.
        /// </summary>
        public static void SaveDataToUserStorageForBatchLocations(LocationBatchMode location)
        {
            if (location.Data.ImportedData == null)
            {
                return;
            }

            try
            {
                SaveDataToFile(
                    location.Data.ImportedData, 
                    Path.Combine(Directories.MonthlyValuesDirectory, $"batchmode-lat-{location.Coordinates.Latitude}_lon-{location.Coordinates.Longitude}_year-{location.Data.ImportedData.Year}_month-{location.Data.ImportedData.Month}.csv"));
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }

        /// <summary>
        /// Returns null when no file exists for these coordinates, year and month. Parse errors are
        /// not caught here and reach the caller.
        /// </summary>
        public static ImportedData GetImportedDataForBatchLocation(LocationBatchMode location, int year, int month)
        {
            var path = Path.Combine(Directories.MonthlyValuesDirectory, $"batchmode-lat-{location.Coordinates.Latitude}_lon-{location.Coordinates.Longitude}_year-{year}_month-{month}.csv");

            if (!File.Exists(path))
            {
                return null;
            }

            return ImportDataFromFile(path);
        }
    }
}
