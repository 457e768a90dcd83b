/*
 * Builds the in-memory list of selectable locations from the application's SQLite database, and
 * saves or restores user selections as small XML files. ImportLocationsFromDatabase reads five
 * tables in a fixed order: stations with global radiation, stations without it, cities, Swiss
 * cities and licence-filtered DRY stations. Every row goes through the FillCommonDataIntoLocation
 * overloads, which set the id, name, coordinates, timezone and urban flags. A whitespace-separated
 * text file supplies the station numbers that get HasHighHorizon. The XML pair stores only type
 * and id, so importing resolves each entry against collections the caller has already loaded.
 */
using DllAccess;
using Meteonorm.Helpers.Coordinates;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.SQLite;
using System.Xml.Linq;
using System.Linq;
using DORLATRA.Shared.DataLayer;
using System.Windows;
using System.Data.Common;
using System.Globalization;
using System.IO;
using DORLATRA.DataLayer.Repository;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models.Importers
{
    public static class LocationsImporter
    {
        private static readonly string HighHorizonsFile = Directories.DataFile("station_hhor7.txt");

        /// <summary>
        /// The high-horizon file is read before the connection opens, so a missing file throws out
        /// of this method before any table is queried. The order of the queries fixes the order of
        /// the returned collection.
        /// </summary>
        public static ObservableCollection<Location> ImportLocationsFromDatabase(){
            var app = ((App)App.Current);

            var allData = new ObservableCollection<Location>();
            var highHorizonStatations = FetchListOfHighHorizonStationsFromCSV(HighHorizonsFile);

            using (var conn = new ConnectionFactory(Directories.DataDirectory, Properties.Settings.Default.databasePassword).GetConnection())
            { 
                // Load all weather station datasources and put them in dict for lookup
                var repo = new LocationRepository(conn, false);
                var stations = repo.GetDataSourcesForWeatherStations();

                // Load weather stations with global radiation
                using (var reader = repo.dbHelper.GetReader("SELECT * FROM dorlatra0xt_stations WHERE yn_gh1 = 1 OR yn_gh2 = 1"))
                {
                    Logger.Information("Importing weather stations");
                    while (reader.Read())
                    {
                        var station = new LocationWeatherStation();
                        ConvertStationRowToObject(reader, station);
                        // The test uses the invariant-formatted wmo string, so a wmonr of 66700.0
                        // becomes "66700". That string must equal the first token of a line in the
                        // high-horizon file.
                        station.HasHighHorizon = highHorizonStatations.Contains(station.wmo);
                        var stationNr = (double)reader["wmonr"];

                        // The data source is looked up with the raw wmonr value; a station without
                        // an entry keeps whatever DataSource it was constructed with.
                        if (stations.ContainsKey(stationNr))
                        {
                            station.DataSource = stations[stationNr].DataSource;
                        }

                        allData.Add(station);
                    }
                }

                // Load weather stations without global radiation
                using (var reader = repo.dbHelper.GetReader("SELECT * FROM dorlatra0xt_stations WHERE yn_gh1 = 0 AND yn_gh2 = 0"))
                {
                    Logger.Information("Importing weather stations without GH");
                    while (reader.Read())
                    {
                        var station = new LocationWeatherStationWithoutGlobalRadiation();
                        ConvertStationRowToObject(reader, station);
                        allData.Add(station);
                    }
                }

                // Load cities
                using (var reader = repo.dbHelper.GetReader("SELECT * FROM mn50_cities"))
                {
                    Logger.Information("Importing cities");
                    while (reader.Read())
                    {
                        var city = new LocationCity();
                        // Situation must be set before FillCommonDataIntoLocation, because that
                        // helper reads it to compute HasUrbanHeat and HasFutureData. Here Lokaldb
                        // is unboxed as a double, while the station path unboxes the same column
                        // as a long.
                        city.situation = (LocationSituations)(double)reader["Lokaldb"];
                        FillCommonDataIntoLocation(city, reader, "SIndexdb");
                        allData.Add(city);
                    }
                }

                // Load Swiss cities
                using (var reader = repo.dbHelper.GetReader("SELECT * FROM KS_TREG7"))
                {
                    Logger.Information("Importing Swiss cities");
                    while (reader.Read())
                    {
                        var city = new LocationSwissCity();
                        city.situation = (LocationSituations)(double)reader["Lokaldb"];
                        FillCommonDataIntoLocation(city, reader, "SIndexdb");
                        allData.Add(city);
                    }
                }

                // Load DRY stations, depending on licensed items
                string query = "SELECT * FROM DRY_Stations WHERE Stypdb = 1";
                // P3 is checked first and wins when both options are held. P3 loads every DRY
                // station, P1 alone loads types 1 and 11, and neither option loads only type 1.
                if (app.LicenseManager.HasOption(LicenseOptions.Sia2028P3))
                {
                    query = "SELECT * FROM DRY_Stations";
                }
                else if (app.LicenseManager.HasOption(LicenseOptions.Sia2028P1))
                {
                    query = "SELECT * FROM DRY_Stations WHERE STypdb = 1 OR STypdb = 11";
                }

                using (var reader = repo.dbHelper.GetReader(query))
                {
                    Logger.Information("Importing DRY stations");
                    while (reader.Read())
                    {
                        var station = new LocationDesignReferenceYear();
                        var siDbnr = (double)reader["SIndexdb"];
                        string dryns;

                        // The cast truncates, so 122.9 counts as 122. For example, an SIndexdb of
                        // 45 with a Skuerzeldb of "ABC" gives "abcry2.rdm" below, while 123 or
                        // above would give "abcdry3.rdm".
                        if ((int)siDbnr < 123){
                            dryns = "ry2.rdm";
                        }
                        else{
                            dryns = "dry3.rdm";
                        }

                        station.situation = (LocationSituations)(double)reader["Lokaldb"];
                        station.timereference = (int)(double)reader["IZRMdb"];

                        // This uses the explicit overload because SIndexdb is read as a double
                        // here, whereas the reader overload unboxes the id column as a long.
                        FillCommonDataIntoLocation(
                            station,
                            ((double)reader["SIndexdb"]).ToString(CultureInfo.InvariantCulture),
                            (string)reader["snamedb"],
                            (double)reader["lat"],
                            (double)reader["lon"],
                            (double)reader["alt"],
                            (double)reader["Izzonedb"]
                        );

                        station.DryFilename = ((string)reader["Skuerzeldb"]).ToLower() + dryns;
                        station.DRYtype = (int)(double)reader["STypdb"];
                        // The helper has already negated Izzonedb, so this restores it. An
                        // Izzonedb of 1 becomes -1 there and 1 again here, which leaves DRY
                        // stations with the database sign, unlike the other tables read here.
                        station.timezone *= -1; // Logic change in Database
                        station.wmo = ((double)reader["wmo"]).ToString(CultureInfo.InvariantCulture);
                        station.BaseDataRange = (string)reader["MetBasdb"];

                        allData.Add(station);
                    }
                }
            }

            return allData;
        }

        /// <summary>
        /// Keeps only the first whitespace-separated token of each line. A blank line adds an empty
        /// string.
        /// </summary>
        private static List<string> FetchListOfHighHorizonStationsFromCSV(string highHorizonsFile)
        {
            var highHorizonStatations = new List<string>();

            foreach (string line in File.ReadLines(highHorizonsFile))
            {
                var stationNumbers = line.Split();
                highHorizonStatations.Add(stationNumbers[0]);
            }

            return highHorizonStatations;
        }

        /// <summary>
        /// Reads snamedb, lat, lon, alt and Izzonedb from the current row. The id column must unbox
        /// as a long and is formatted with the invariant culture.
        /// </summary>
        private static void FillCommonDataIntoLocation(Location myLocation, SQLiteDataReader reader, string idField)
        {
            FillCommonDataIntoLocation(
                myLocation,
                ((long)reader[idField]).ToString(CultureInfo.InvariantCulture),
                (string)reader["snamedb"],
                (double)reader["lat"],
                (double)reader["lon"],
                (double)reader["alt"],
                (double)reader["Izzonedb"]
            );
        }

        /// <summary>
        /// The timezone is stored negated, so an Izzonedb of -1 becomes 1. Both urban flags need
        /// the coordinate test and a situation of urban, so situation must already be set or the
        /// flags use whatever value the object held.
        /// </summary>
        private static void FillCommonDataIntoLocation(Location myLocation, string id, string name, double lat, double lon, double altitude, double timezone)
        {
            myLocation.id = id;
            myLocation.name = name;
            myLocation.Coordinates = new Coordinates(new WGS84(lat, lon, altitude));
            myLocation.timezone = -timezone;
            myLocation.HasUrbanHeat = UrbanHeatCityLimits.Contains(myLocation.Coordinates) && myLocation.situation == LocationSituations.urban;
            myLocation.HasFutureData = UrbanHeatCityLimits.CanUseFutureScenarios(myLocation.Coordinates) && myLocation.situation == LocationSituations.urban;
        }

        private static void ConvertStationRowToObject(SQLiteDataReader station, LocationWeatherStation myStation)
        {
            // Set first so the common fill sees it when computing the urban flags. Lokaldb is read
            // again below as the integer localData.
            myStation.situation = (LocationSituations)(long)station["Lokaldb"];
            FillCommonDataIntoLocation(myStation, station, "ID");

            myStation.wmo = ((double)station["wmonr"]).ToString(CultureInfo.InvariantCulture);
            myStation.dbtype = (LocationDBTypes)(long)station["Stypdb"];
            myStation.localData = Convert.ToInt32(station["Lokaldb"]);

            // Convert.ToInt32 accepts integer or floating-point storage for these year columns,
            // unlike the direct casts above. A NULL value throws.
            myStation.metaData.globalRadiationPeriodOneStart = Convert.ToInt32(station["g1yearbeg"]);
            myStation.metaData.globalRadiationPeriodOneEnd = Convert.ToInt32(station["g1yearend"]);
            myStation.metaData.globalRadiationPeriodTwoStart = Convert.ToInt32(station["g2yearbeg"]);
            myStation.metaData.globalRadiationPeriodTwoEnd = Convert.ToInt32(station["g2yearend"]);

            myStation.metaData.tempYearStart = Convert.ToInt32(station["tyearbeg"]);
            myStation.metaData.tempYearEnd = Convert.ToInt32(station["tyearend"]);

            myStation.metaData.measuresGlobalRadiationPeriodOne = GetBoolFromIntField(station, "yn_gh1");
            myStation.metaData.measuresGlobalRadiationPeriodTwo = GetBoolFromIntField(station, "yn_gh2");
            myStation.metaData.measuresAirTemperaturePeriodOne = GetBoolFromIntField(station, "yn_ta1");
            myStation.metaData.measuresAirTemperaturePeriodTwo = GetBoolFromIntField(station, "yn_ta2");
            myStation.metaData.measuresWindSpeedPeriodOne = GetBoolFromIntField(station, "yn_ff1");
            myStation.metaData.measuresWindSpeedPeriodTwo = GetBoolFromIntField(station, "yn_ff2");
            myStation.metaData.measuresWindDirection = GetBoolFromIntField(station, "yn_dd");
            myStation.metaData.measuresRainRatePeriodOne = GetBoolFromIntField(station, "yn_rr1");
            myStation.metaData.measuresRainRatePeriodTwo = GetBoolFromIntField(station, "yn_rr2");
            myStation.metaData.measuresDewPointTemperaturePeriodOne = GetBoolFromIntField(station, "yn_td1");
            myStation.metaData.measuresDewPointTemperaturePeriodTwo = GetBoolFromIntField(station, "yn_td2");
            myStation.metaData.measuresDaysWithPrecipitation = GetBoolFromIntField(station, "yn_rd");
            myStation.metaData.measuresSunShineDuration = GetBoolFromIntField(station, "yn_sd");
        }

        /// <summary>
        /// Any nonzero value is true. The column must unbox as a long, so a NULL or floating-point
        /// value throws an InvalidCastException.
        /// </summary>
        private static bool GetBoolFromIntField(SQLiteDataReader reader, string field)
        {
            return (long)reader[field] != 0;
        }

        /// <summary>
        /// Returns the locations listed in a file written by ExportLocationsToXML, in file order,
        /// taken from the two given collections. A file that cannot be loaded is logged and yields
        /// an empty collection.
        /// </summary>
        public static ObservableCollection<Location> ImportLocationsFromXML(string filename, ObservableCollection<Location> allLocations, ObservableCollection<LocationUserDefined> userDefinedLocations)
        {
            var importedLocations = new ObservableCollection<Location> { };

            XElement xml;
            try
            {
                xml = XElement.Load(filename);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
                return importedLocations;
            }

            foreach (XElement location in xml.Descendants("location"))
            {
                try
                {
                    // A missing attribute throws here and is caught below, like an unmatched id,
                    // so only this entry is skipped.
                    var id = location.Attribute("id").Value;
                    var type = location.Attribute("type").Value;

                    // User-defined entries are matched by id alone. Others must match both id and
                    // objecttype. Single also throws when two entries match, so ambiguous entries
                    // are skipped too.
                    if (type == "LocationUserDefined")
                    {
                        importedLocations.Add(
                            userDefinedLocations.Single(l => l.id == id)
                        );
                    }
                    else
                    {
                        importedLocations.Add(
                            allLocations.Single(l => l.id == id && l.objecttype == type)
                        );
                    }
                }
                catch (Exception)
                {
                    Logger.Information($"Location not found in locations list: {location}");
                }
            }

            return importedLocations;
        }

        /// <summary>
        /// Writes one location element per location, holding type and id, under a locations root;
        /// this is the shape ImportLocationsFromXML reads. Save errors are only logged, so the
        /// caller is not told the file was not written.
        /// </summary>
        public static void ExportLocationsToXML(string filename, IEnumerable<Location> myLocations)
        {
            var xml = new XElement("locations");

            foreach (Location location in myLocations)
            {
                var node = new XElement("location");

                node.SetAttributeValue("type", location.objecttype);
                node.SetAttributeValue("id", location.id);

                xml.Add(node);
            }

            try
            {
                xml.Save(filename);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex);
            }
        }
    }
}
