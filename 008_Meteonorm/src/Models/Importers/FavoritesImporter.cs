/*
 * Reads and writes favorite locations through LocationsImporter and marks each imported location
 * as a favorite; a missing favorites file falls back to the favorites.xml settings resource.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
namespace Meteonorm.Models.Importers
{
    public static class FavoritesImporter
    {
        public static ObservableCollection<Location> ImportFavoritesFromXML(string filename, ObservableCollection<Location> allLocations, ObservableCollection<LocationUserDefined> userDefinedLocations)
        {
            if (!File.Exists(filename))
            {
                filename = Directories.Resource("Settings\\favorites.xml");
            }

            var locations = LocationsImporter.ImportLocationsFromXML(filename, allLocations, userDefinedLocations);

            foreach (var location in locations)
            {
                location.isFavorite = true;
            }

            return locations;
        }

        public static void ExportFavoritesToXML(string filename, IEnumerable<Location> myFavorites)
        {
            // Nothing here writes a favorite flag; ImportFavoritesFromXML restores the flag by
            // setting it on everything it reads back.
            LocationsImporter.ExportLocationsToXML(filename, myFavorites);
        }
    }
}
