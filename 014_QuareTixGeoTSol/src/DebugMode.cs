/*
 * Switches debug mode on while a geotsol.debug.config file sits in the executable's folder,
 * checked anew on each IsActive read.
 */
using System.IO;
using System.Windows.Forms;

namespace QuareTix.GeoTSol
{
    public static class DebugMode
    {
        public static bool IsActive => File.Exists(ConfigPath());

        static string ConfigPath()
        {
            return Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "geotsol.debug.config");
        }
    }
}
