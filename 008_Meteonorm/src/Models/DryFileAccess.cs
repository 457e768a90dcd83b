/*
 * Decides which design reference year locations still need a DRY file, and where an existing one
 * lives, by checking the data directory and then the common DRY data directory. DryFileExists is
 * the shared test: a candidate counts only if it exists and is longer than zero bytes.
 * FilesToDownload lazily yields each location that fails that test. PathToDryFile returns the
 * first existing candidate, with the data directory taking precedence.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Meteonorm.Models
{
    internal class DryFileAccess
    {
        public static IEnumerable<LocationDesignReferenceYear> FilesToDownload(ICollection<Location> locations)
        {
            foreach (var l in locations)
            {
                if (l.type != DllAccess.LocationTypes.LocationDesignreferenceyear) continue;
                // The type field and the runtime class are both checked, so an entry whose type
                // says design reference year but whose object is another class is skipped.
                if (l as LocationDesignReferenceYear is LocationDesignReferenceYear loc && !DryFileExists(loc.DryFilename))
                    yield return loc;
            }
        }

        public static string PathToDryFile(LocationDesignReferenceYear location)
        {
            if (DryFileExists(location.DryFilename))
            {
                var potentialFiles = new[]
                {
                    Path.Combine(Directories.DataDirectory, location.DryFilename),
                    Path.Combine(Directories.CommonDryDataDirectory, location.DryFilename)
                };

                foreach (var file in potentialFiles.Where(File.Exists))
                {
                    return file;
                }

            }
            // Reached when neither directory holds a non-empty copy of the file.
            throw new FileNotFoundException("DRY File does not exist!");
        }

        public static bool DryFileExists(string dryFilename)
        {
            return new[]
            {
                Path.Combine(Directories.DataDirectory, dryFilename),
                Path.Combine(Directories.CommonDryDataDirectory, dryFilename)
            }.Any(file => File.Exists(file) && new FileInfo(file).Length > 0);
        }
    }
}
