/*
 * Imports and exports user locations. A user-defined location is written to XML and read back, and
 * CSV site lists are imported with generated ids. A location without altitude gets a terrain
 * altitude when read back. A batch file with a FORMAT line and grid coordinates is turned into
 * degrees.
 */
using System;
using System.IO;
using System.Linq;
using DllAccess;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using Xunit;

namespace Meteonorm.Tests.App
{
    [Collection(UserFolder.Collection)]
    public class LocationImportTests
    {
        [Fact]
        public void UserDefinedLocation_SavedAsXmlAndImportedFromXmlAndCsv()
        {
            var folder = UserFolder.Prepare();
            var added = new LocationUserDefined
            {
                id = "my-roof", name = "My roof", Coordinates = new Coordinates(46.5, 7.25, 610), timezone = 1, timereference = -30,
                situation = LocationSituations.Open,
            };
            var xml = Path.Combine(folder, "custom.xml");
            CustomLocationImporter.ExportLocationsToFile(xml, new[] { added });
            var read = CustomLocationImporter.ImportLocationsFromFile(xml).Single();
            // The cast makes the expected altitude a nullable double, the type of
            // Coordinates.Altitude.
            Assert.Equal(("my-roof", "My roof", 46.5, 7.25, (double?) 610, 1.0), (read.id, read.name, read.Coordinates.Latitude, read.Coordinates.Longitude, read.Coordinates.Altitude, read.timezone));

            var csv = Path.Combine(folder, "sites.csv");
            File.WriteAllText(csv, "name;latitude;longitude;altitude;timezone\nHut;46.1;7.9;2900;1\nFarm;47.2;8.1;480;1\n");
            var sites = CustomLocationImporter.ImportLocationsFromFile(csv);
            Assert.Equal(new[] { "Hut", "Farm" }, sites.Select(s => s.name));
            Assert.Equal(2900, sites[0].Coordinates.Altitude);
            // The CSV has no id column, yet each imported site gets its own id.
            Assert.NotEqual(sites[0].id, sites[1].id);

            File.WriteAllText(csv, "name;latitude;longitude\nHut;46.1\n");
            // A row with fewer values than the header names makes the import throw
            // FormatException.
            Assert.Throws<FormatException>(() => CustomLocationImporter.ImportLocationsFromFile(csv));
        }

        [Fact]
        public void UserDefinedLocation_WithoutAltitude_GetsTheTerrainAltitudeWhenReadBackFromXml()
        {
            var xml = Path.Combine(UserFolder.Prepare(), "custom.xml");
            CustomLocationImporter.ExportLocationsToFile(xml, new[] { new LocationUserDefined { id = "bern", name = "Bern", Coordinates = new Coordinates(46.99, 7.46, null), timezone = 1 } });

            var read = CustomLocationImporter.ImportLocationsFromFile(xml).Single();

            // The altitude is filled in on import; the range allows 50 m either side of 553 m.
            Assert.InRange(read.Coordinates.Altitude.Value, 503, 603);
        }

        [Fact]
        public void BatchFile_ReadsFormatLineAndSwissGridCoordinates()
        {
            var folder = UserFolder.Prepare();
            var file = Path.Combine(folder, "batch.csv");
            // The first line sets the format to 1; Roof B gives grid values 200000 and 600000 in
            // the latitude and longitude columns.
            File.WriteAllText(file, "FORMAT=1\nname;lat;lon;alt;timezone;azi;ele\nRoof A;47.0;8.0;500;1;0;30\nRoof B;200000;600000;540;1;180;45\n");

            var locations = BatchModeLocationsImporter.ImportLocationsFromBatchFile(file, out var format);

            Assert.Equal(1, format);
            Assert.Equal(2, locations.Count);
            // The ele value 30 of Roof A becomes its inclination.
            Assert.Equal(30, locations[0].Data.Inclination);
            // LV03 600000 / 200000 is the old observatory of Bern
            Assert.Equal(46.951, locations[1].Coordinates.Latitude, 2);
            Assert.Equal(7.439, locations[1].Coordinates.Longitude, 2);
            // the altitude above sea level stays as given, both ways
            Assert.Equal(540, locations[1].Coordinates.Altitude);
            // The Swiss-grid coordinates carry the same 540 m.
            Assert.Equal(540, locations[1].Coordinates.CH.Altitude);
        }
    }
}
