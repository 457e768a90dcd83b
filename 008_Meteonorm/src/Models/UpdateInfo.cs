/*
 * Data holder for an available release: version, download location, size, hash, release date and
 * info page.
 */
using System;

namespace Meteonorm.Models
{
    public class UpdateInfo
    {
        public Version Version { get; set; }
        public string URL { get; set; }
        public int Size { get; set; }
        public string SHA256Hash { get; set; }
        public DateTime? ReleaseDate { get; set; }
        public string InfoUrl { get; set; }
    }
}
