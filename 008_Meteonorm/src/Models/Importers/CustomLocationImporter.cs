/*
 * Converts user-defined locations between files and LocationUserDefined objects: import reads XML,
 * delimited text or an Access database, chosen by file extension, and export writes XML or
 * semicolon-separated text. The importers fill in missing altitude and time zone through lookups,
 * from DllHelper for text files and from Utilities with the data directory for XML; the text and
 * XML importers also give locations without an id a new GUID. The export layouts use the field
 * names that the text and XML importers look for, so exported files can be read back. Malformed
 * text content throws FormatException, while database and XML import log errors and return what
 * they gathered.
 */
using System;
using System.Collections.ObjectModel;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Microsoft.VisualBasic.FileIO;
using DORLATRA.Shared.Logging;
using System.Collections.Generic;

namespace Meteonorm.Models.Importers
{
    using DllAccess;

    using System.Text;

    internal static class CustomLocationImporter
    {
        /// Imports locations defined in a file that was exported earlier (format .xml).
        /// Altitude and Timezone may be omitted. They will then be calculated from and written to the database
        public static ObservableCollection<LocationUserDefined> ImportLocationsFromFile(string filename)
        {
            // Path.GetExtension yields null only for a null path; a name without an extension
            // gives an empty string, which matches no case below and also returns an empty
            // collection.
            string extension = Path.GetExtension(filename);

            if (extension == null)
            {
                return new ObservableCollection<LocationUserDefined>();
            }

            // Matching is case-insensitive, so .CSV and .Xml are accepted too.
            switch (extension.ToLower())
            {
                case ".xml":
                    return ImportLocationsFromXML(filename);
                case ".csv":
                    return ImportLocationsFromCSV(filename);
                case ".mdb":
                    return ImportLocationsFromMDB(filename);
            }

            return new ObservableCollection<LocationUserDefined>();
        }

        private static ObservableCollection<LocationUserDefined> ImportLocationsFromMDB(string filename)
        {
            var imporedLocations = new ObservableCollection<LocationUserDefined>();
            // Uses the Jet 4.0 OLE DB provider and reads every row of the KS_USER table.
            var conn = new OleDbConnection(string.Format("Provider=Microsoft.Jet.OLEDB.4.0; Data Source={0}", filename));
            try
            {
                conn.Open();

                var cmd = new OleDbCommand("SELECT * FROM KS_USER", conn);

                var oleDbDataReader = cmd.ExecuteReader();
                if (oleDbDataReader != null)
                {
                    while (oleDbDataReader.Read())
                    {
                        try
                        {
                            // The numeric columns must come back boxed as single-precision floats,
                            // because each value is unboxed to float before widening; any other
                            // stored type throws here, and only this row is logged and skipped.
                            var lat = (double)(float)oleDbDataReader["lat"];
                            var lon = (double)(float)oleDbDataReader["lon"];
                            var alt = (double)(float)oleDbDataReader["alt"];
                            var inreftime = (double)(float)oleDbDataReader["IZRMdb"];
                            var zone = (double)(float)oleDbDataReader["Izzonedb"];

                            // The Lokaldb value is cast straight to LocationSituations, so its
                            // boxed type must match the enum's underlying type; no id is set for
                            // database rows.
                            imporedLocations.Add(new LocationUserDefined()
                            {
                                name = oleDbDataReader["SNamedb"].ToString(),
                                Coordinates = new Coordinates(lat, lon, alt),
                                situation = (LocationSituations)oleDbDataReader["Lokaldb"],
                                timereference = inreftime,
                                timezone = zone
                            });
                        }
                        catch (Exception ex)
                        {
                            Logger.Exception(ex);
                        }
                    }
                    oleDbDataReader.Close();
                }
            }
            catch (Exception ex)
            {
                // Failing to open the database or run the query ends up here; rows read before the
                // failure stay in the result.
                Logger.Exception(ex);
            }
            finally
            {
                // Closing in finally releases the database file even when opening or reading
                // failed.
                conn.Close();
            }

            return imporedLocations;
        }

        private static ObservableCollection<LocationUserDefined> ImportLocationsFromCSV(string filename)
        {
            var imporedLocations = new ObservableCollection<LocationUserDefined>();

            // The parser is not in a using block, so each throw below closes it first.
            var reader = new TextFieldParser(filename);

            // Comma, semicolon and tab all separate fields, in any mix, so the semicolon files
            // written by ExportLocationsToCSV read back as well as comma- or tab-separated ones.
            reader.SetDelimiters(",", ";", "\t");
            reader.TextFieldType = FieldType.Delimited;

            var fields = reader.ReadFields();

            if (fields == null)
            {
                reader.Close();
                throw new FormatException("Header line invalid.");
            }

            // Maps each column position to its lowercased, trimmed header name, so a header such
            // as ' Latitude ' matches the keys in the switch below; columns with other names are
            // read but ignored.
            var header = new Dictionary<int, string>();

            var i = 0;
            foreach (var field in fields)
            {
                header.Add(i, field.ToLowerInvariant().Trim());
                i++;
            }

            var row = 1;
            while (!reader.EndOfData)
            {
                fields = reader.ReadFields();

                if (fields == null)
                {
                    reader.Close();
                    throw new FormatException(string.Format("Location line {0} invalid.", row));
                }

                // Every data line must have exactly as many fields as the header, which also
                // guarantees that header[j] exists for each field.
                if (header.Count != fields.Length)
                {
                    reader.Close();
                    throw new FormatException(string.Format("Location line {0} content doesn't correspond to the header line.", row));
                }

                // Defaults for cells left blank: the name is n/a, latitude and longitude are 0,
                // and altitude is null, which marks it for the lookup below.
                var templLocation = new LocationUserDefined()
                {
                    name = "n/a",
                    Coordinates = { Latitude = 0, Longitude = 0, Altitude = null }
                };

                var imporedLocation = templLocation;

                var timezoneTagExist = false;
                var idTagExist = false;

                var j = 0;
                foreach (var field in fields)
                {
                    // A blank or whitespace-only cell counts as absent, so the default stays, and
                    // altitude, timezone and id are then computed instead.
                    if (string.IsNullOrWhiteSpace(field))
                    {
                        j++;
                        continue;
                    }

                    try
                    {
                        switch (header[j])
                        {
                            case "name":
                                imporedLocation.name = field;
                                break;
                            case "id":
                                imporedLocation.id = field;
                                idTagExist = true;
                                break;
                            case "longitude":
                                imporedLocation.Coordinates.Longitude = double.Parse(field, CultureInfo.InvariantCulture);
                                break;
                            case "latitude":
                                imporedLocation.Coordinates.Latitude = double.Parse(field, CultureInfo.InvariantCulture);
                                break;
                            case "altitude":
                                imporedLocation.Coordinates.Altitude = double.Parse(field, CultureInfo.InvariantCulture);
                                break;
                            case "situation":
                                // Case-insensitive, and Enum.Parse also accepts a numeric string.
                                imporedLocation.situation = (LocationSituations)Enum.Parse(typeof(LocationSituations), field, true);
                                break;
                            case "timezone":
                                imporedLocation.timezone = double.Parse(field, CultureInfo.InvariantCulture);
                                timezoneTagExist = true;
                                break;
                            case "timereference":
                                imporedLocation.timereference = double.Parse(field, CultureInfo.InvariantCulture);
                                break;
                        }
                    }
                    catch
                    {
                        reader.Close();
                        throw new FormatException(string.Format("Location line {0}, value field {1} could not be understood.", row, j + 1));
                    }
                    j++;
                }

                // Provide altitude and timeone information if missing
                if (imporedLocation.Coordinates.Altitude == null)
                {
                    // The lookups run after all fields are read because they use the parsed
                    // coordinates; a header name;latitude;longitude with the row Bern;46.95;7.44
                    // gets its altitude, time zone and a new GUID id filled in here.
                    imporedLocation.Coordinates.Altitude = DllHelper.GetAltitude(imporedLocation);
                }

                if (timezoneTagExist == false)
                {
                    imporedLocation.timezone = DllHelper.GetTimezone(imporedLocation);
                }

                // Fudge an ID if none is provided
                if (idTagExist == false)
                {
                    imporedLocation.id = Guid.NewGuid().ToString();
                }

                imporedLocations.Add(imporedLocation);

                row++;
            }

            reader.Close();

            return imporedLocations;
        }

        public static ObservableCollection<LocationUserDefined> ImportLocationsFromXML(string filename)
        {
            var imporedLocations = new ObservableCollection<LocationUserDefined>();

            // A missing file gives an empty collection rather than an error.
            if (!File.Exists(filename))
            {
                return imporedLocations;
            }

            try
            {
                var xml = XElement.Load(filename);

                // Location elements are found at any depth, not only as direct children of the
                // root.
                foreach (var ofItemXml in xml.Descendants("location"))
                {
                    var nameEl = ofItemXml.Element("name");

                    // Entries without a name, latitude or longitude element are skipped without
                    // logging.
                    if (nameEl == null)
                    {
                        continue;
                    }

                    var name = nameEl.Value;


                    var latitudeEl = ofItemXml.Element("latitude");

                    if (latitudeEl == null)
                    {
                        continue;
                    }

                    double latitude;
                    // The TryParse result is ignored: text that does not parse leaves latitude at
                    // 0, and longitude below works the same way.
                    double.TryParse(latitudeEl.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out latitude);


                    var longitudeEl = ofItemXml.Element("longitude");

                    if (longitudeEl == null)
                    {
                        continue;
                    }

                    double longitude;
                    double.TryParse(longitudeEl.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out longitude);


                    var coords = new Coordinates(latitude, longitude);

                    var idAttr = ofItemXml.Attribute("id");

                    // The id is read from an attribute, as ExportLocationsToXML writes it, and a
                    // new GUID is made when the attribute is missing.
                    var id = idAttr == null ? Guid.NewGuid().ToString() : idAttr.Value;

                    var situation = default(LocationSituations);

                    var situationEl = ofItemXml.Element("situation");

                    if (situationEl != null)
                    {
                        // This Enum.TryParse overload is case-sensitive; an unknown name leaves
                        // the enum's default value.
                        Enum.TryParse(situationEl.Value, out situation);
                    }

                    double? alt;
                    var altitudeEl = ofItemXml.Element("altitude");
                    // A missing or blank altitude element triggers the lookup, which also covers
                    // the empty element exported for a null altitude; text that fails to parse
                    // gives 0 instead.
                    if (altitudeEl == null || string.IsNullOrWhiteSpace(altitudeEl.Value))
                    {
                        alt = Utilities.GetAltitude(latitude, longitude, Directories.DataDirectory, true);
                    }
                    else
                    {
                        double altit;
                        double.TryParse(altitudeEl.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out altit);
                        alt = altit;
                    }

                    coords.Altitude = alt;

                    var timezone = 0.0;

                    var timezoneEl = ofItemXml.Element("timezone");
                    // Unlike altitude, only a missing timezone element triggers the lookup; an
                    // empty or unparsable one yields 0.
                    if (timezoneEl == null)
                    {
                        timezone = Utilities.GetTimezone(latitude, longitude, Directories.DataDirectory);
                    }
                    else
                    {
                        double.TryParse(timezoneEl.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out timezone);
                    }

                    var timereferenceEl = ofItemXml.Element("timereference");

                    double timereference;
                    if (timereferenceEl == null)
                    {
                        // A missing timereference element gets -30; an unparsable one gets 0.
                        timereference = -30;
                    }
                    else
                    {
                        double.TryParse(timereferenceEl.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out timereference);
                    }


                    imporedLocations.Add(new LocationUserDefined()
                    {
                        id = id,
                        name = name,
                        Coordinates = coords,
                        situation = situation,
                        timereference = timereference,
                        timezone = timezone
                    });
                }
            }
            catch (Exception ex)
            {
                // Malformed XML or a failing lookup ends the import here; locations added before
                // the error are still returned.
                Logger.Exception(ex);
            }

            return imporedLocations;
        }

        public static void ExportLocationsToFile(string filename, IEnumerable<LocationUserDefined> locations)
        {
            string extension = Path.GetExtension(filename);

            if (extension == null)
            {
                return;
            }

            // Only .xml and .csv are written; any other extension, .mdb included, writes nothing.
            switch (extension.ToLower())
            {
                case ".xml":
                    ExportLocationsToXML(filename, locations);
                    break;
                case ".csv":
                    ExportLocationsToCSV(filename, locations);
                    break;
            }
        }

        private static void ExportLocationsToCSV(string filename, IEnumerable<LocationUserDefined> locations)
        {
            // Any existing file is overwritten, and the text is written as UTF-8.
            using (var writer = new StreamWriter(filename, false, Encoding.UTF8))
            {
                // The header names are the lowercase keys the CSV importer looks for; their order
                // does not matter on reading because columns are matched by name.
                writer.WriteLine("name;latitude;longitude;altitude;situation;timezone;timereference;id");

                foreach (var location in locations)
                {
                    // Invariant culture keeps the decimal point, so a value such as 46.95 cannot
                    // clash with a comma separator; a null altitude prints as an empty field,
                    // which the importer treats as missing and looks up again.
                    writer.WriteLine(string.Format(CultureInfo.InvariantCulture, "\"{0}\";{1};{2};{3};{4};{5};{6};{7}", location.name, location.Coordinates.Latitude, location.Coordinates.Longitude, location.Coordinates.Altitude, location.situation, location.timezone, location.timereference, location.id));
                }
            }
        }

        public static void ExportLocationsToXML(string filename, IEnumerable<LocationUserDefined> locations)
        {
            var xml = new XElement("userdefinedlocations");

            foreach (var location in locations)
            {
                // A null altitude produces an empty altitude element, which ImportLocationsFromXML
                // treats as missing.
                var element = new XElement("location",
                    new XElement("name", location.name),
                    new XElement("latitude", location.Coordinates.Latitude),
                    new XElement("longitude", location.Coordinates.Longitude),
                    new XElement("altitude", location.Coordinates.Altitude),
                    new XElement("timezone", location.timezone),
                    new XElement("timereference", location.timereference),
                    new XElement("situation", location.situation));
                // The id goes into an attribute; SetAttributeValue with a null value adds none,
                // and the importer then assigns a new GUID.
                element.SetAttributeValue("id", location.id);

                xml.Add(element);
            }

            xml.Save(filename);
        }
    }
}
