/*
 * Checks that the files the program reads at start load correctly from a freshly prepared user
 * folder: location data sources from the database, the favourites, the system formats, the output
 * parameters and the AERONET station list. It also checks that the proxy password setting is
 * stored in a form other than its plain text.
 */
using System.Collections.ObjectModel;
using System.Linq;
using DORLATRA.DataLayer.Repository;
using DORLATRA.Shared.DataLayer;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using Xunit;

namespace Meteonorm.Tests.App
{
    [Collection(UserFolder.Collection)]
    public class StateTests
    {
        [Fact]
        public void StateFilesLoad_DatabaseFavouritesFormatsAndAeronet()
        {
            // Directories.UserFile below resolves inside the folder that Prepare creates and
            // fills, so this call has to come before any reading.
            UserFolder.Prepare();

            using (var conn = new ConnectionFactory(Directories.DataDirectory, Properties.Settings.Default.databasePassword).GetConnection())
            {
                var sources = new LocationRepository(conn, false).GetDataSourcesForWeatherStations();
                // The sources are keyed by station id, as the indexer with 66310 shows.
                Assert.Equal(3, sources.Count);
                // the row of the latest year wins
                Assert.Equal(LocationDataSource.satellite, sources[66310].DataSource);
            }

            // no favorites.xml of the user yet: the shipped one is read
            var city = new LocationCity { id = "1524", name = "Berlin" };
            var station = new LocationWeatherStation { id = "1", name = "Bern-Zollikofen" };
            var favourites = FavoritesImporter.ImportFavoritesFromXML(Directories.UserFile("favorites.xml"),
                new ObservableCollection<Location> { city, station, new LocationCity { id = "2460" } }, new ObservableCollection<LocationUserDefined>());
            // The expected order is station then city, not the order of the passed collection;
            // location 2460 is passed but not returned.
            Assert.Equal(new Location[] { station, city }, favourites);
            // Importing also sets isFavorite on each matching location.
            Assert.True(city.isFavorite);

            var formats = SystemFormatsImporter.ImportSystemFormatsFromXML(Directories.Resource(@"Settings\Formats.xml"), out var groups);
            Assert.Equal(new[] { "Meteonorm", "Simulation" }, groups);
            Assert.True(formats.Single(f => f.ID == 98).HasMinutesOutput);

            var parameters = CustomFormatsImporter.ReadParametersFromDisk(Directories.Resource(@"Settings\OutputParameters.xml"));
            Assert.Equal(45, parameters.Count);
            Assert.Equal("m", CustomFormatsImporter.ReturnInitialParametersInOrder(parameters).First().Abbreviation);

            var aeronet = AeronetImporter.ImportStationsFromTextFile(Directories.DataFile("tl_aeronet_mean_v7.txt"));
            var bern = new LocationCity { Coordinates = new Coordinates(46.95, 7.44) };
            Assert.Equal("Ispra", AeronetHelper.FindClosestStationTo(bern, aeronet).Name);
        }

        [Fact]
        public void ProxyPassword_IsStoredProtectedAndReadsBack()
        {
            var settings = Properties.Settings.Default;
            settings.proxyPassword = "secret";
            // The raw setting value must not contain the plain text, while the property decodes it
            // back.
            Assert.DoesNotContain("secret", (string)settings["proxyPassword"]);
            Assert.Equal("secret", settings.proxyPassword);
            // the default and a password that older settings kept in clear read as they are
            foreach (var stored in new[] { "", "hunter2" })
            {
                settings["proxyPassword"] = stored;
                Assert.Equal(stored, settings.proxyPassword);
            }
        }
    }
}
