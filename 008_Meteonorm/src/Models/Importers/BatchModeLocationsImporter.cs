/*
 * Turns a batch file of locations into LocationBatchMode objects, choosing the reader by file
 * extension. Delimited text is read in two passes. A plain line scan counts the leading FORM/SAVE
 * lines and picks up the format number. A TextFieldParser then skips those lines, maps the header
 * columns by position and fills one location per row. Each row is finished with coordinate
 * conversion, timezone and altitude lookups, the urban heat flag, and optional monthly data taken
 * from local storage or the web service. XML input skips incomplete entries instead of failing.
 * Text errors throw FormatException, while XML errors are logged and the partial list is returned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Meteonorm.Helpers.Coordinates;
using Meteonorm.Helpers.Misc;
using Microsoft.VisualBasic.FileIO;
using Newtonsoft.Json.Linq;
using WPFCustomMessageBox;
using FieldType = Microsoft.VisualBasic.FileIO.FieldType;

namespace Meteonorm.Models.Importers
{
    static class BatchModeLocationsImporter
    {
        /// <summary>
        /// Returns an empty collection for unknown extensions rather than throwing. formatType
        /// stays null unless the delimited reader finds a FORM line with a number. The extension
        /// match ignores case, so .CSV and .csv behave the same.
        /// </summary>
        public static ObservableCollection<LocationBatchMode> ImportLocationsFromBatchFile(string filename, out int? formatType)
        {
            formatType = null;
            // Path.GetExtension returns null only for a null path. A name without an extension
            // gives an empty string, which falls to the default branch.
            var fileExtension = Path.GetExtension(filename);
            if (fileExtension == null)
            {
                return new ObservableCollection<LocationBatchMode>();
            }
            switch (fileExtension.ToLower())
            {
                case ".xml":
                    return ImportLocationsFromXML(filename);

                case ".csv":
                case ".txt":
                // Comma, semicolon and tab are all accepted as separators by the same reader, so
                // these extensions share one path.
                case ".tsv": //Tab separated settings
                    return ImportLocationsFromCSV(filename, out formatType);

                default:
                    return new ObservableCollection<LocationBatchMode>();
            }
        }

        /// <summary>
        /// Fails fast. A missing header, a row whose field count differs from the header, or any
        /// value that cannot be parsed closes the parser and throws FormatException naming the
        /// line. Column names matching no known case are ignored.
        /// </summary>
        private static ObservableCollection<LocationBatchMode> ImportLocationsFromCSV(string filename, out int? formatType)
        {
            ObservableCollection<LocationBatchMode> locations = new ObservableCollection<LocationBatchMode>();
            formatType = null;
            //use lines only
            //skip all lines starting with FORM or SAVE
            var lines = File.ReadLines(filename);
            int headerLine = 0;
            bool doBreak;
            foreach (var line in lines)
            {
                doBreak = false; //can't break inside switch statements
                // The prefix match ignores case because the truncated text is lower-cased before
                // the comparison.
                switch (line.Truncate(4).ToLower())
                {
                    case "form":
                        try
                        {
                            // Example: 'FORM=3' splits into two parts and sets formatType to 3. A
                            // line with no '=' or with more than one still counts as a header line
                            // but leaves formatType unchanged. A non-numeric value is logged and
                            // ignored, and a later FORM line overwrites an earlier one.
                            string[] pairs = line.Split('=');
                            if (pairs.Length == 2)
                            {
                                int ft = int.Parse(pairs[1]);
                                formatType = ft;
                            }
                        }
                        catch (Exception ex)
                        {
                            DORLATRA.Shared.Logging.Logger.Exception(ex);
                        }
                        headerLine++;
                        break;
                    case "save":
                        headerLine++;
                        break;
                    default:
                        doBreak = true;
                        break;
                }

                if (doBreak)
                {
                    break;
                }

            }

            //Open the file for parsing 
            TextFieldParser parser = new TextFieldParser(filename);
            // Because comma, semicolon and tab all separate fields, a value containing any of them
            // must be enclosed in quotes to stay one field.
            parser.SetDelimiters(new string[] { ",", ";", "\t" });
            parser.TextFieldType = FieldType.Delimited;
            //Skip lines which we already have read
            for (int i = 0; i < headerLine; i++)
            {
                // ReadLine advances past each line already counted, so the next ReadFields call
                // reads the column header.
                parser.ReadLine();
            }
            //Read the header
            string[] fieldsForHeader = parser.ReadFields();
            if (fieldsForHeader == null)
            {
                parser.Close();
                throw new FormatException("Header line invalid.");
            }
            // Column names are stored lower-cased and trimmed and keyed by position, so ' Lat '
            // matches the 'lat' case below. Duplicate names simply give the same meaning to two
            // positions, and the later one wins.
            Dictionary<int, string> fields = new Dictionary<int, string>();
            int index = 0;
            foreach (var field in fieldsForHeader)
            {
                fields.Add(index, field.ToLowerInvariant().Trim());
                index++;
            }
            int parserPosition = 1;
            while (!parser.EndOfData)
            {
                //Read the location
                string[] fieldsForLoc = parser.ReadFields();
                if (fieldsForLoc == null)
                {
                    parser.Close();
                    throw new FormatException($"Location line {parserPosition + headerLine} invalid.");
                }
                // Every row must have exactly as many fields as the header, because values are
                // matched to columns by the index i.
                if (fields.Count != fieldsForLoc.Length)
                {
                    parser.Close();
                    throw new FormatException($"Location line {parserPosition + headerLine} content doesn't correspond to the header line.");
                }
                // Defaults used when a column is absent or blank: coordinates 0/0, no altitude (so
                // it is looked up later), the name 'n/a' and the PEREZ tilt model.
                LocationBatchMode loc = new LocationBatchMode { Coordinates = { Latitude = 0, Longitude = 0, Altitude = null } };
                loc.name = "n/a";
                loc.Data.BatchModeOverrideTiltModel = DllAccess.TiltModels.PEREZ;
                // tiltString stays empty unless a tilt column holds a value. It is appended to the
                // name after the whole row is read.
                string tiltString = "";
                bool tzFromBatch = false;
                // Latitude and longitude are collected separately so the coordinate system can be
                // decided once the whole row is known.
                double latAsText = 0;
                double lonAsText = 0;
                string startDateToken = null;
                int i = 0; //used to know the field position to decode them individually
                foreach (string value in fieldsForLoc)
                {
                    // Blank values keep the defaults, but i must still advance to stay aligned
                    // with the header.
                    if (string.IsNullOrWhiteSpace(value))
                    {
                        i++;
                        continue;
                    }
                    try
                    {
                        // A value under a column name that matches no case is read but has no
                        // effect.
                        switch (fields[i])
                        {
                            case "name":
                                loc.name = value;
                                break;
                            case "id":
                                loc.id = value;
                                break;
                            case "x":
                            case "lon":
                            case "long":
                            case "longitude":
                                lonAsText = double.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            case "y":
                            case "lat":
                            case "latitude":
                                latAsText = double.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            case "alt":
                            case "altitude":
                                loc.Coordinates.Altitude = double.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            case "lage":
                            case "lokal":
                            case "situation":
                                // Matched against the enum names ignoring case. An unknown name
                                // throws and is reported as an unreadable field.
                                loc.situation = (DllAccess.LocationSituations)Enum.Parse(typeof(DllAccess.LocationSituations), value, true);
                                break;
                            case "timezone":
                                loc.timezone = double.Parse(value, CultureInfo.InvariantCulture);
                                // Marks the timezone as given so the lookup after the loop does
                                // not overwrite it.
                                tzFromBatch = true;
                                break;
                            case "timereference":
                                loc.timereference = double.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            case "hor":
                                // Only the exact lower-case text 'auto' selects the automatic
                                // horizon. Any other value is taken as a path and loaded through
                                // HorizonImporter while the row is parsed.
                                if (value == "auto")
                                {
                                    loc.Data.HorizonType = DllAccess.HorizonType.AUTO;
                                }
                                else
                                {
                                    loc.Data.HorizonType = DllAccess.HorizonType.FROMFILE;
                                    loc.Data.FinalHorizonClean = HorizonImporter.LoadFromDisk(value);
                                }
                                break;
                            case "azi":
                            case "azimuth":
                                loc.Data.Azimuth = int.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            case "ele":
                            case "inclination":
                                loc.Data.Inclination = int.Parse(value, CultureInfo.InvariantCulture);
                                break;
                            case "model gk":
                            case "tilt":
                            case "tiltmodel":
                                // Accepts either the numeric code 0 to 3 or the model name,
                                // ignoring case. Anything else throws and is reported as an
                                // unreadable field.
                                switch (value.ToLowerInvariant())
                                {
                                    case "0":
                                    case "perez":
                                        loc.Data.BatchModeOverrideTiltModel = DllAccess.TiltModels.PEREZ;
                                        break;
                                    case "1":
                                    case "hay":
                                        loc.Data.BatchModeOverrideTiltModel = DllAccess.TiltModels.HAY;
                                        break;
                                    case "2":
                                    case "gueymard":
                                        loc.Data.BatchModeOverrideTiltModel = DllAccess.TiltModels.GUEYMARD;
                                        break;
                                    case "3":
                                    case "skartveit":
                                        loc.Data.BatchModeOverrideTiltModel = DllAccess.TiltModels.SKARTVEIT;
                                        break;
                                    default:
                                        throw new Exception($"Unknown tilt model: { value}");
                                }
                                // Example: a row named 'Site A' with tilt 'hay' ends up named
                                // 'Site A' followed by the HAY description in parentheses.
                                tiltString = $" ({loc.Data.BatchModeOverrideTiltModel.Description()})"; //use label instead of value
                                break;
                            case "startdate":
                            case "start date":
                                // Only stored here. The data is fetched after coordinates and
                                // altitude are final, because the fetch takes the finished
                                // location.
                                startDateToken = value;
                                break;
                        }
                    }
                    catch
                    {
                        parser.Close();
                        // Every exception from the field switch, including horizon loading and
                        // parse errors, is replaced by this message; the original cause is not
                        // passed on.
                        throw new FormatException($"Location line {parserPosition + headerLine}, value field {i + 1} could not be understood."); ;
                    }
                    i++;

                }
                // Force decode coordinates from LV03 if one of the value could only come from there.
                if (latAsText > 360.0 || lonAsText > 180.0)
                {
                    // Example: x=600000 and y=200000 give lonAsText 600000, which exceeds 180.
                    // Both values then go to CH2WGS, longitude column first, and the altitude
                    // parsed from the row is carried into the new coordinates.
                    loc.Coordinates = new Coordinates(Coordinator.CH2WGS(new CH1903(lonAsText, latAsText, loc.Coordinates.Altitude)));
                }
                else
                {
                    // Otherwise the values are used directly as latitude and longitude, again
                    // keeping the altitude parsed from the row.
                    loc.Coordinates = new Coordinates(latAsText, lonAsText, loc.Coordinates.Altitude);
                }
                // The timezone and altitude lookups run only after the final coordinates are set,
                // since they take the location as input.
                if (!tzFromBatch)
                {
                    loc.timezone = DllHelper.GetTimezone(loc);
                }
                if (loc.Coordinates.Altitude == null)
                {
                    loc.Coordinates.Altitude = DllHelper.GetAltitude(loc);
                }
                // Computed from the final coordinates, so it must stay after the conversion above.
                loc.HasUrbanHeat = UrbanHeatCityLimits.Contains(loc.Coordinates);
                if (startDateToken != null)
                {
                    // FetchMonthlyData also stores its result on loc.Data. Assigning the return
                    // value here sets ImportedData to null when nothing was found.
                    loc.Data.ImportedData = FetchMonthlyData(loc, startDateToken);
                    
                    //give GUI a clue there is additional data loaded
                    if (loc.Data.ImportedData != null)
                        tiltString += $" ({loc.Data.ImportedData.Year}-{loc.Data.ImportedData.Month})";

                }
                // Suffixes are added last, so the name shows the tilt label first and then the
                // year-month of the imported data.
                loc.name += tiltString;
                locations.Add(loc);

                parserPosition++;
            }
            parser.Close();
            return locations;
        }

        /// <summary>
        /// Never throws for bad content. A missing file returns an empty list, and entries lacking
        /// name, latitude or longitude are skipped. Unparsable numbers become 0, and any exception
        /// is logged, with the locations read so far returned.
        /// </summary>
        private static ObservableCollection<LocationBatchMode> ImportLocationsFromXML(string filename)
        {
            ObservableCollection<LocationBatchMode> locations = new ObservableCollection<LocationBatchMode>();
            if (!File.Exists(filename))
            {
                return locations;
            }
            try
            {
                var xmldata = XElement.Load(filename);
                // Descendants finds location elements at any depth, not only direct children of
                // the root.
                var sqlLocations = xmldata.Descendants("location");
                foreach (XElement sLoc in sqlLocations)
                {
                    XElement name = sLoc.Element("name");
                    if (name != null)
                    {
                        string text = name.Value;
                        XElement latitude = sLoc.Element("latitude");
                        if (latitude != null)
                        {
                            double.TryParse(latitude.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lat);
                            XElement longitude = sLoc.Element("longitude");
                            if (longitude != null)
                            {
                                double.TryParse(longitude.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out var lon);
                                Coordinates coord = new Coordinates(lat, lon);
                                XAttribute idAttr = sLoc.Attribute("id");
                                // The id attribute is reused when present; otherwise each import
                                // gives the location a new GUID.
                                string guid = idAttr == null ? Guid.NewGuid().ToString() : idAttr.Value;
                                var situation = DllAccess.LocationSituations.FREE;
                                XElement situationElement = sLoc.Element("situation");
                                if (situationElement != null)
                                {
                                    // The parse is case-sensitive. On a failed parse, TryParse
                                    // sets the out value to the enum's default.
                                    Enum.TryParse(situationElement.Value, out situation);
                                }
                                XElement alt = sLoc.Element("altitude");
                                double altitude;
                                if (alt == null)
                                {
                                    // Without an altitude element, the altitude is looked up from
                                    // the data directory. A present but unparsable value becomes 0
                                    // instead of triggering the lookup.
                                    coord.Altitude = DllAccess.Utilities.GetAltitude(lat, lon, Directories.DataDirectory, true);
                                }
                                else
                                {
                                    double.TryParse(alt.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out altitude);
                                    coord.Altitude = altitude;
                                }
                                XElement tz = sLoc.Element("timezone");
                                double timezone;
                                if (tz == null)
                                {
                                    // As with altitude, an absent element triggers the lookup,
                                    // while an unparsable one gives 0.
                                    timezone = DllAccess.Utilities.GetTimezone(lat, lon, Directories.DataDirectory);
                                }
                                else
                                {
                                    double.TryParse(tz.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out timezone);
                                }
                                XElement tref = sLoc.Element("timereference");
                                double timeref;
                                if (tref == null)
                                {
                                    // -30.0 is the fixed time reference used when the element is
                                    // absent.
                                    timeref = -30.0;
                                }
                                else
                                {
                                    double.TryParse(tref.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out timeref);
                                }
                                LocationBatchMode location = new LocationBatchMode
                                {
                                    id = guid,
                                    name = text,
                                    Coordinates = coord,
                                    situation = situation,

                                    timezone = timezone,
                                    timereference = timeref
                                };
                                var horElement = sLoc.Element("hor");
                                if (horElement == null)
                                {
                                    location.Data.HorizonType = DllAccess.HorizonType.AUTO;
                                }
                                else
                                {
                                    location.Data.HorizonType = DllAccess.HorizonType.FROMFILE;
                                    // The element's text is treated as a horizon file path, and
                                    // only its absence means automatic horizon. There is no 'auto'
                                    // keyword here, unlike in the delimited reader.
                                    location.Data.FinalHorizonClean = HorizonImporter.LoadFromDisk(horElement.Value);
                                }
                                location.HasUrbanHeat = UrbanHeatCityLimits.Contains(location.Coordinates);
                                locations.Add(location);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DORLATRA.Shared.Logging.Logger.Exception(ex);
            }
            return locations;
        }

        /// <summary>
        /// Gets one month of imported data for a location. It parses 'year' or 'year-month' and
        /// clamps the values, then tries local storage and then the web service, caching a
        /// successful download. Returns null when nothing is found; a non-numeric token or a failed
        /// download throws to the caller.
        /// </summary>
        private static ImportedData FetchMonthlyData(LocationBatchMode location, string startDate)
        {
            //parse user defined date
            string[] parts = startDate.Split('-');
            int year;
            int month;
            switch (parts.Length)
            {
                case 0:
                    DORLATRA.Shared.Logging.Logger.Information($"Unable to read start date string: '{startDate}'. Ignoring it.");
                    return null;
                case 1:
                    year = int.Parse(parts[0]);
                    month = 1;
                    break;
                default:
                    year = int.Parse(parts[0]);
                    month = int.Parse(parts[1]);
                    break;
            }

            //check if the requested date is within the supported limits
            year = Math.Max(2009, year);
            month = Math.Max(1, Math.Min(12, month));

            //if range is too close to the end, set it to last month
            if (new DateTime(year + 1, month, 1) >= DateTime.Today)
            {
                year = DateTime.Today.Year - 1;
                month = DateTime.Today.Month;
                DORLATRA.Shared.Logging.Logger.Information($"Unable to request data for '{startDate}', too early. Setting it to {year}-{month}");
            }

            // Local storage is checked first so repeated imports do not call the web service
            // again.
            ImportedData data = MonthlyDataImporter.GetImportedDataForBatchLocation(location, year, month);
            if (data == null)
            {
                //not stored, request to the webservice
                App app = (App)System.Windows.Application.Current;
                // Needs the running App with a current license, because its serial is part of the
                // request address.
                string requestAdr = WebserviceLayer.FetchTimeSeriesDataURL(location, year, month, "monthly", app.LicenseManager.CurrentLicense.Serial);
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    client.Proxy = WebserviceLayer.Proxy();
                    // Download errors are not caught here and reach the caller. A response that
                    // converts to null leaves data null, and nothing is saved.
                    data = WebserviceLayer.ConvertCSVResponseToImportedData(client.DownloadString(requestAdr));
                    if (data != null)
                    {
                        // Year and month are set before saving so the stored copy carries the
                        // clamped values.
                        location.Data.ImportedData = data;
                        location.Data.ImportedData.Year = year;
                        location.Data.ImportedData.Month = month;
                        MonthlyDataImporter.SaveDataToUserStorageForBatchLocations(location);
                    }
                }
            }
            else
            {
                // Cached data is tagged with the same clamped year and month as downloaded data.
                location.Data.ImportedData = data;
                location.Data.ImportedData.Year = year;
                location.Data.ImportedData.Month = month;
            }
            return data;
        }
    }
}
