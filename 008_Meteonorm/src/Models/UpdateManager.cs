using System.Reflection;
using System.Windows;

namespace Meteonorm.Models
{
    public class UpdateManager
    {
        /// <summary>
        /// Checking for udpates
        /// </summary>
        /// <param name="currentVersion"></param>
        /// <returns></returns>
        public bool CheckForUpdate(out UpdateInfo currentVersion)
        {
            currentVersion = GetCurrentVersion();
            // True only when the published version is strictly newer than this assembly's version.
            return currentVersion.Version > GetApplicationVersion();
        }

        public static UpdateInfo GetCurrentVersion()
        {
            // Throws when the BetaChannel property is unset, since the cast unboxes null.
            if (!(bool)Application.Current.Properties[@"BetaChannel"])
            {
                return WebserviceLayer.FetchCurrentUpdateInformation();
            }

            return WebserviceLayer.FetchCurrentBetaUpdateInformation();
        }

        /// <summary>
        /// Returns the running program version
        /// </summary>
        /// <returns>Version</returns>
        public static System.Version GetApplicationVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>
        /// Returns the running program version in the format X.X.X
        /// </summary>
        /// <returns>string.</returns>
        public static string GetApplicationVersionStringShort()
        {
            // Major.minor.build only, e.g. 8.1.2.
            return Assembly.GetExecutingAssembly().GetName().Version.ToString(3);
        }
    }
}
