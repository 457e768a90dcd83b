/*
 * Loads, stores and checks the application's license. The constructor reads the license file from
 * the common data directory into CurrentLicense, and LicenseIsValid then checks it against a
 * separate signature file, the configured version channel, its type and, for Full, Horicatcher and
 * Tutorial licenses, an online serial check. Any failed check sets CurrentLicense to null, and the
 * permission queries (HasOption, IsAllowedToSaveOutputData, IsInDemoMode and the rest) read
 * CurrentLicense, so after a failure the program behaves as unlicensed. ValidLicenseFound becomes
 * true only after a passing LicenseIsValid or a SaveLicense with a non-null license.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using DllAccess;
using Meteonorm.Helpers.Misc;
using Meteonorm.Models.Importers;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models
{
    public class LicenseManager
    {
        private readonly string _licenseFile;
        private readonly string _signatureFile;

        private const string LicenseFileName = "license.xml";
        private const string SignatureFileName = "signature.txt";

        public License CurrentLicense { get; private set; }
        private bool _validLicenseFound = false;

        /// <summary>
        /// City location ids whose output may be saved even without a saving license; compared as
        /// strings against Location.id.
        /// </summary>
        private readonly List<string> _alwaysAllowedIDs = new List<string>
        {
            "1524", "2460", "1288", "400", "2182"
        };

        public LicenseManager()
        {
            _licenseFile = Path.Combine(Directories.CommonDataDirectory, LicenseFileName);
            _signatureFile = Path.Combine(Directories.CommonDataDirectory, SignatureFileName);

            CurrentLicense = LicenseImporter.ReadLicenseFromDisk(_licenseFile);
        }

        public void SaveLicense(License newLicense)
        {
            // CurrentLicense is replaced before the branch, so passing null also puts the manager
            // into demo mode for later queries.
            CurrentLicense = newLicense;

            if (newLicense == null) // should delete license
            {
                try
                {
                    // File.Delete does not throw for a missing file, so the catch only logs other
                    // I/O or permission failures; ValidLicenseFound is left as it was.
                    File.Delete(_licenseFile);
                    File.Delete(_signatureFile);
                }
                catch (Exception e)
                {
                    Logger.Exception(e);
                }

                return;
            }

            LicenseImporter.SaveLicenceToDisk(CurrentLicense, _licenseFile, _signatureFile);
            // A saved license is treated as valid without running LicenseIsValid.
            _validLicenseFound = true;
        }

        public bool ValidLicenseFound => _validLicenseFound;

        public LicenseErrorCodes LicenseIsValid()
        {
            if (CurrentLicense == null)
            {
                Logger.Information("No valid license found.");
                return LicenseErrorCodes.MissingSerial;
            }

            string signature;

            try
            {
                // The signature lives in its own file and must equal the license's Signature
                // exactly, including any trailing whitespace or newline read here.
                signature = File.ReadAllText(_signatureFile);

            }
            catch (Exception e)
            {
                Logger.Exception(e);
                CurrentLicense = null;
                Logger.Information("Signature reading failed.");
                return LicenseErrorCodes.UnknownError;
            }

            if (CurrentLicense.Signature != signature)
            {
                CurrentLicense = null;
                Logger.Information("License validation failed.");
                return LicenseErrorCodes.UnknownError;
            }

            // Both strings are parsed as System.Version, which needs at least major.minor and
            // throws on other text; for example a license channel of 7.3 against a configured 8.0
            // compares lower and is rejected, while 8.0 or 8.1 passes.
            if (new Version(CurrentLicense.Channel) < new Version(Properties.Settings.Default.VersionChannel))
            {
                Logger.Information($"Current license is for version {CurrentLicense.Channel}.");
                CurrentLicense = null;
                return LicenseErrorCodes.PreviousVersion;
            }

            var ls = new LicensingService();

            switch (CurrentLicense.Type)
            {
                // A demo license stays in CurrentLicense, so IsInDemoMode reports true, yet the
                // result is the same MissingSerial code as having no license at all.
                case LicenseType.Demo:
                    Logger.Information("Demo license found, running in demo mode.");
                    return LicenseErrorCodes.MissingSerial;

                case LicenseType.Full:
                case LicenseType.Horicatcher:
                    Logger.Information("Valid license found.");
                    if (!this.CheckLicenseOnline())
                    {
                        CurrentLicense = null;
                        return LicenseErrorCodes.OnlineCheckFailed;
                    }

                    _validLicenseFound = true;
                    return LicenseErrorCodes.Ok;

                case LicenseType.Tutorial:
                    // Expiry is inclusive down to the time of day: the license is valid while the
                    // current local time is not later than ExpirationDate.
                    if (DateTime.Now <= CurrentLicense.ExpirationDate)
                    {
                        Logger.Information("Valid tutorial license found.");
                        if (!this.CheckLicenseOnline())
                        {
                            CurrentLicense = null;
                            return LicenseErrorCodes.OnlineCheckFailed;
                        }

                        _validLicenseFound = true;
                        return LicenseErrorCodes.Ok;
                    }

                    CurrentLicense = null;
                    Logger.Information("Tutorial license expired.");
                    return LicenseErrorCodes.LicenseExpired;

                default:
                    CurrentLicense = null;
                    Logger.Information("Licensing error.");
                    return LicenseErrorCodes.UnknownError;
            }
        }

        /// <summary>
        /// Only an explicit rejection counts as failure: when IsOnline is false the check is
        /// skipped and true is returned, so an offline machine keeps its license. On rejection
        /// CurrentLicense is cleared here as well as by the callers.
        /// </summary>
        public bool CheckLicenseOnline()
        {
            var ls = new LicensingService();

            if (ls.IsOnline())
            {
                Logger.Information("Checking license on-line");
                if (!ls.CheckSerial(CurrentLicense))
                {
                    CurrentLicense = null;
                    Logger.Information("Online license check failed");
                    return false;
                }
                Logger.Information("Online license check succeeded");
            }

            return true;
        }

        public bool HasOption(LicenseOptions option)
        {
            return CurrentLicense != null && CurrentLicense.HasOption(option);
        }

        public bool IsAllowedToSaveOutputData()
        {
            if (CurrentLicense == null) return false;
            switch (CurrentLicense.Type)
            {
                case LicenseType.Full:
                case LicenseType.Horicatcher:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Licenses that may save anything pass directly; otherwise only city locations whose id is
        /// in the fixed list may be saved.
        /// </summary>
        public bool IsAllowedToSaveOutputDataForLocation(Location l)
        {
            if (IsAllowedToSaveOutputData())
                return true;

            // check if demo user is allowed to save output of fixed points locations

            return
                l.type == LocationTypes.City && _alwaysAllowedIDs.Contains(l.id);
        }

        public bool IsInDemoMode()
        {
            return CurrentLicense == null || CurrentLicense.Type == LicenseType.Demo;
        }

        /// <summary>
        /// The SelratorInternal option lifts the selection limit to one million; every other case,
        /// including no license, uses the locationsSelectionLimit setting.
        /// </summary>
        public int GetMaximumNumberOfLocationsFromOption()
        {
            if (CurrentLicense != null && CurrentLicense.HasOption(LicenseOptions.SelratorInternal))
                return 1000000;
            return Properties.Settings.Default.locationsSelectionLimit;

        }

        public bool IsAllowedToUseWebservices()
        {
            if (IsInDemoMode())
            {
                // Demo users get a window counted from the stored first launch: with a day limit
                // of 30, calls are allowed until exactly 30 days after that launch moment, then
                // refused; non-demo users are never limited here.
                return
                    Properties.Settings.Default.firstLaunch.AddDays(Properties.Settings.Default
                        .demoModeWebservicesDayLimit) >= DateTime.Now;
            }

            return true;
        }

        /// <summary>
        /// Looks in a hard-coded sibling directory of the common data directory (the parent is
        /// taken with GetDirectoryName) and deletes the license and signature files found there.
        /// Returns true whenever that directory exists, even if neither file was present; deletion
        /// errors are not caught.
        /// </summary>
        public bool RemoveMeteonorm7License()
        {
            var meteonorm7 =
                Path.Combine(Path.GetDirectoryName(Directories.CommonDataDirectory), "meteonorm7");

            if (Directory.Exists(meteonorm7))
            {
                Logger.Information("Old Meteonorm7 directory found: " + meteonorm7);

                if (File.Exists(Path.Combine(meteonorm7, LicenseFileName)))
                {
                    Logger.Information("Removing old license");
                    File.Delete(Path.Combine(meteonorm7, LicenseFileName));
                }

                if (File.Exists(Path.Combine(meteonorm7, SignatureFileName)))
                {
                    Logger.Information("Removing old signature");
                    File.Delete(Path.Combine(meteonorm7, SignatureFileName));
                }

                return true;
            }

            return false;
        }
    }

    public class License
    {
        public LicenseType Type { get; set; }
        public string Name { get; set; }
        public string PreName { get; set; }
        public string Email { get; set; }
        public string Serial { get; set; }
        public string PCident { get; set; }
        public string ClientId { get; set; }
        public List<LicenseOptions> Options { get; set; }
        public DateTime RegistrationDate { get; set; }
        public DateTime ExpirationDate { get; set; }
        public string Channel { get; set; }

        /// <summary>
        /// Display form of ClientId that shows "-" when none is set.
        /// </summary>
        public string ClientIdAsString => ClientId ?? "-";

        public string RawLicenseString { get; set; }
        public string Signature { get; set; }

        public License()
        {
            // Every new License starts with PCident taken from PC.ID(); a later assignment to the
            // property replaces it.
            PCident = PC.ID();
        }

        public bool HasOption(LicenseOptions option)
        {
            // A null Options list means no options rather than an error.
            return Options != null && Options.Contains(option);
        }
    }
}
