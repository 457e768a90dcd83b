using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System;

using DllAccess;

using Meteonorm.Models.Importers;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models
{
    /// <summary>
    /// Contains the entire state and data of the whole application.
    /// </summary>
    public sealed class State
    {
        /// <summary>
        /// Holds a full path from Directories.UserFile, so the Path.Combine in SaveStateToDisk
        /// receives an already rooted second argument and Path.Combine then returns that argument
        /// unchanged.
        /// </summary>
        public readonly string FavoritesFileName = Directories.UserFile("favorites.xml");        // where favorite locations are stored
        public readonly string CustomLocationsFileName = Directories.UserFile("custom.xml");      // where custom locations are stored


        private readonly string AeronetStationsFileName = Directories.DataFile("tl_aeronet_mean_v7.txt");

        public ObservableCollection<Location> Locations { get; private set; }
        public ObservableCollection<Location> SelectedLocations { get; private set; }
        public ObservableCollection<Location> Favorites { get; private set; }
        public ObservableCollection<LocationUserDefined> CustomLocations { get; private set; }
        public ObservableCollection<LocationBatchMode> BatchModeLocations { get; set; }


        public ObservableCollection<CustomOutputformat> CustomFormats { get; private set; }
        private readonly string SystemFormatsFileName = Directories.Resource(@"Settings\Formats.xml");

        /// <summary>
        /// Keeps and manages the output parameters available when you can specify custom formats.
        /// </summary>
        public ObservableCollection<OutputformatParameter> CustomFormatsParameters { get; private set; }
        private readonly string CustomFormatsParametersFileName = Directories.Resource(@"Settings\OutputParameters.xml");

        /// <summary>
        /// Contains custom parameters in the same order as they are given in XML.
        /// This is used when generating file names for a custom format.
        /// </summary>
        public List<OutputformatParameter> CustomFormatsInitialParameters { get; set; }

        public List<SystemOutputFormat> SystemOutputFormats { get; set; }
        public List<string> SystemOutputFormatsGroups { get; set; }

        public List<AeronetStation> AeronetStations { get; set; }

        public DataSettings DataSettings { get; set; }
        public LocationFilter LocationFilter { get; set; }

        public CalculationQueue Queue { get; private set; }


        /// <summary>
        /// Order matters: favourites are resolved against Locations and CustomLocations, so both
        /// must be loaded first, and the monthly data loader receives this partly built state.
        /// </summary>
        public State()
        {
            Locations = LocationsImporter.ImportLocationsFromDatabase();
            CustomLocations = CustomLocationImporter.ImportLocationsFromXML(CustomLocationsFileName);
            Favorites = FavoritesImporter.ImportFavoritesFromXML(FavoritesFileName, Locations, CustomLocations);

            CustomFormatsParameters = CustomFormatsImporter.ReadParametersFromDisk(CustomFormatsParametersFileName);
            CustomFormatsInitialParameters = CustomFormatsImporter.ReturnInitialParametersInOrder(CustomFormatsParameters);
            CustomFormats = CustomFormatsImporter.ReadFormatsFromDisk(Directories.CustomFormatsDirectory);

            AeronetStations = AeronetImporter.ImportStationsFromTextFile(AeronetStationsFileName);

            // A backup is taken only when the parameters file exists and no custom locations were
            // loaded.
            if (File.Exists(CustomFormatsParametersFileName) && CustomLocations.Count == 0)
            {
                Directories.Backup(CustomFormatsParametersFileName);
            }

            // Runs before SelectedLocations, BatchModeLocations, DataSettings, LocationFilter and
            // Queue are assigned, so those are still null while this call runs.
            MonthlyDataImporter.LoadDataFromUserStorageForAllLocations(this);

            SystemOutputFormats = SystemFormatsImporter.ImportSystemFormatsFromXML(SystemFormatsFileName, out var groupList);
            SystemOutputFormatsGroups = groupList;

            // initializing collections
            SelectedLocations = new ObservableCollection<Location>();
            BatchModeLocations = new ObservableCollection<LocationBatchMode>();

            DataSettings = new DataSettings();
            LocationFilter = new LocationFilter();

            Queue = new CalculationQueue();
        }


        /// <summary>
        /// Finds and returns a location.
        /// </summary>
        /// <param name="locationID">The ID as ObjectType ID.</param>
        /// <returns>The location or null if it doesn't exist.</returns>
        public Location FindLocation(string locationID)
        {
            // first we need to split the locationID
            string[] parts = locationID.Split(' ');
            // IDs must be "ObjectType id" with exactly one space; an id that itself contains a
            // space is rejected here.
            if (parts.Length != 2) throw new Exception($"Invalid location ID format: '{locationID}'");

            // then find the right location
            switch (parts[0])
            {
                case "LocationUserDefined":
                    // SingleOrDefault throws if two locations share the id, so ids must be unique
                    // within each collection.
                    return CustomLocations.SingleOrDefault(l => l.id == parts[1]);

                case "LocationBatchMode":
                    return BatchModeLocations.SingleOrDefault(l => l.id == parts[1]);

                default:
                    // Station locations are matched on both id and object type, because different
                    // types may reuse the same id.
                    return Locations.SingleOrDefault(l => l.id == parts[1] && l.objecttype == parts[0]);
            }
        }

        /// <summary>
        /// The first match wins if several locations share a WMO number.
        /// </summary>
        public Location FindLocationByWMO(string wmo) { return Locations.FirstOrDefault(l => l.GetWmo() == wmo); }

        public Location FindLocationByWMOFirstThenGUID(string wmoOrGuid)
        {
            // first we try to find the location with the passed wmo, if we dont have one, we try the guid
            return (FindLocationByWMO(wmoOrGuid) ?? (Location)CustomLocations.FirstOrDefault(l => l.id == wmoOrGuid));
        }

        public void DeleteUserDefinedLocation(LocationUserDefined location)
        {
            CustomLocations.Remove(location);
            SelectedLocations.Remove(location);
        }

        /// <summary>
        /// Returns how many locations were actually added; entries whose uniqueID already resolves
        /// to a location are skipped as duplicates.
        /// </summary>
        public int AddLocationsToCustomLocations(ObservableCollection<LocationUserDefined> newLocations)
        {
            var c = 0;

            foreach (var l in newLocations)
                if (FindLocation(l.uniqueID) == null)
                {
                    CustomLocations.Add(l);
                    c++;
                }

            return c;
        }

        /// <summary>
        /// Defaults to zero, which blocks every selection until a limit is set.
        /// </summary>
        public int MaximumNumberOfSelectedLocations { get; set; }

        /// <summary>
        /// Adds a location to the selected locations.
        /// </summary>
        /// <param name="location">The location object to add to the selected ones.</param>
        /// <returns>False if a new location could not be added, else true.</returns>
        public bool AddLocationToSelected(Location location)
        {
            // Refuses duplicates and enforces the selection limit; new locations go to the front.
            if (SelectedLocations.Contains(location) || SelectedLocations.Count >= MaximumNumberOfSelectedLocations) return false;

            SelectedLocations.Insert(0, location);

            location.isSelected = true;

            return true;
        }


        /// <summary>
        /// Removes a location from the selected ones.
        /// </summary>
        /// <param name="location">The location object to remove from the selected ones.</param>
        public void RemoveLocationFromSelected(Location location)
        {
            if (!SelectedLocations.Contains(location)) return;

            SelectedLocations.Remove(location);

            location.isSelected = false;
        }


        /// <summary>
        /// Toggles whether a location is a favorite or not.
        /// </summary>
        /// <param name="myData">The location.</param>
        public void ToggleIsFavorite(Location myData)
        {
            // isFavorite is flipped rather than set from list membership, so it stays correct only
            // while the flag and the Favorites list start in agreement.
            if (!Favorites.Contains(myData))
            {
                Favorites.Insert(0, myData);
            }
            else
            {
                Favorites.Remove(myData);
            }

            myData.isFavorite = !myData.isFavorite;
        }

        /// <summary>
        /// Stores custom locations and favorites on disk. XML format.
        /// </summary>
        /// <remarks>Needs to be called at the end of the program, just before exiting.</remarks>
        public void SaveStateToDisk()
        {
            FavoritesImporter.ExportFavoritesToXML(Path.Combine(Directories.UserDirectory, FavoritesFileName), Favorites);
            CustomLocationImporter.ExportLocationsToXML(Path.Combine(Directories.UserDirectory, CustomLocationsFileName), CustomLocations);
        }

        /// <summary>
        /// Returns all locations that match the given location type.
        /// </summary>
        /// <param name="type">Any of the four location types.</param>
        /// <returns>All locations that can have the given location type.</returns>
        public IEnumerable<Location> GetLocationsByType(LocationTypes type)
        {
            switch (type)
            {
                case LocationTypes.LocationUserDefined:
                    return CustomLocations;

                case LocationTypes.LocationBatchMode:
                    return BatchModeLocations;

                default:
                    // Station locations are filtered by their type field; user-defined and batch
                    // types return their whole collections.
                    return Locations.Where(l => l.type == type);
            }
        }

        public int AddBatchLocationsToSelected()
        {
            // Count is used for its side effect: each batch location is attempted and only
            // successful additions are counted, so adding stops silently once the limit is
            // reached.
            return BatchModeLocations.Count(AddLocationToSelected);
        }

        public bool AllSelectedLocationsCanUseFutureData()
        {
            //return false when nothing is selected
            if(SelectedLocations.Count == 0)
            {
                return false;
            }

            //returns true if all locations can use hist and future data
            return SelectedLocations.All(l => l.HasFutureData== true);
        }
    }
}
