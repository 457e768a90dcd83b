/*
 * Runs an external command-line module and reads its selected location back through a shared INI
 * file under the common application data folder. Construction writes the current UI language into
 * that file and sets the module's arguments. GetSelectedLocation reads the module path from the
 * INI, runs the module and waits for it to end, then reads the selected data mode and catalog
 * file. Failures return null with a localized text in LastErrorMessage, while an empty string
 * means no location was chosen.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace QuareTix.GeoTSol
{
    public class MeteoSynWrapper
    {
        /// <summary>
        /// Holds the INI file path that every setting read and write goes through.
        /// </summary>
        readonly string MeteoSynDatabasePath;
        string MeteoSynArguments;
        readonly string MeteoSynLegacyDatabasePath;
        string _lastErrorMessage;

        public string LastErrorMessage
        {
            get => _lastErrorMessage;
            set => _lastErrorMessage = value;
        }

        [DllImport("kernel32", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern long WritePrivateProfileString(string Section, string Key, string Value, string FilePath);

        [DllImport("kernel32", CharSet = CharSet.Ansi, CallingConvention = CallingConvention.StdCall)]
        static extern int GetPrivateProfileString(string Section, string Key, string Default, StringBuilder RetVal, int Size, string FilePath);

        string GetIniFilePath()
        {
            // Resolves to MeteoSyn/_config.ini below the machine-wide application data folder,
            // which all users share.
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "MeteoSyn/_config.ini");
        }

        void SetLocalSetting(string section, string key, string value)
        {
            WritePrivateProfileString(section, key, value, MeteoSynDatabasePath);
        }

        string GetLocalSetting(string section, string key)
        {
            // Values longer than 254 characters come back truncated, and a missing section or key
            // yields an empty string through the empty default.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, key, string.Empty, temp, 255, MeteoSynDatabasePath);
            return temp.ToString();
        }

        public string GetVersionInfo()
        {
            string iniBinPath = GetLocalSetting("Install", "DevCLIFile");
            // Any failure, such as a missing module file, returns an empty string instead of
            // throwing.
            try
            {
                return FileVersionInfo.GetVersionInfo(iniBinPath).ProductVersion;
            }
            catch
            {
                return string.Empty;
            }
        }

        public string GetSelectedLocation()
        {
            // Cleared first, so a successful call never reports a message left by an earlier one.
            LastErrorMessage = string.Empty;
            if (string.Empty == MeteoSynDatabasePath)
            {
                LastErrorMessage = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_BitteInstallierenSieDieKlimadaten;
                return null;
            }

            string cliModulPath = GetLocalSetting("Install", "DevCLIFile");
            if (string.Empty == cliModulPath)
            {
                LastErrorMessage = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_BitteInstallierenSieDasMeteoSynModul;
                return null;
            }

            ProcessStartInfo startInfo = GetProcessStartInfo(cliModulPath);

            // Checked before starting, so a stale module path in the INI gives the install message
            // instead of an exception from Process.Start.
            if (!File.Exists(startInfo.FileName))
            {
                LastErrorMessage = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_BitteInstallierenSieDasMeteoSynModul;
                return null;
            }

            using (Process process = Process.Start(startInfo))
            {
                // Blocks the calling thread until the module exits, so the INI is read only after
                // the module has ended.
                process.WaitForExit();
            }

            string meteoSynLocationPath = GetSelectedMeteoSynLocationPath();

            // No selection returns string.Empty with no message, which callers can tell apart from
            // the null failure results.
            if (string.IsNullOrEmpty(meteoSynLocationPath))
            {
                return string.Empty;
            }
            else if (!File.Exists(meteoSynLocationPath))
            {
                LastErrorMessage = QuareTix.GeoTSol.Deklarationen.Properties.Resources.RS_BitteAktualisierenSieDieMeteoSynModulDatenbank;
                return null;
            }

            return meteoSynLocationPath;
        }

        ProcessStartInfo GetProcessStartInfo(string cliModulPath)
        {
            // The module starts in its own folder, so relative paths it uses resolve there.
            return new ProcessStartInfo(cliModulPath, MeteoSynArguments)
            {
                WorkingDirectory = Path.GetDirectoryName(cliModulPath)
            };
        }

        string GetSelectedMeteoSynLocationPath()
        {
            string mode = GetLocalSetting("SelectedData", "Mode");
            // Any mode other than "3", including a missing key read as empty, falls back to the
            // legacy path passed to the constructor.
            if (mode != "3")
            {
                return MeteoSynLegacyDatabasePath;
            }
            else
            {
                return GetLocalSetting("SelectedData", "CatalogFile");
            }
        }

        public MeteoSynWrapper(string oldWbv)
        {
            // The INI path must be set before UseCurrentLanguage, which writes into that file.
            MeteoSynDatabasePath = GetIniFilePath();
            MeteoSynArguments = string.Empty;
            MeteoSynLegacyDatabasePath = oldWbv;

            UseCurrentLanguage();

            // Arguments start empty, so this yields " /ShowInterpolatedValues" with a leading
            // space.
            ConfigureWithInterpolation();
        }

        public MeteoSynWrapper ConfigureWithInterpolation()
        {
            // Appends on each call, so calling it once more after construction gives "
            // /ShowInterpolatedValues /ShowInterpolatedValues".
            MeteoSynArguments = string.Format("{0} /ShowInterpolatedValues", MeteoSynArguments);
            return this;
        }

        public MeteoSynWrapper UseCurrentLanguage()
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // Writes the two-letter code, for example "de" for a German UI culture, into the
            // General section on every call.
            SetLocalSetting("General", "Language", culture.TwoLetterISOLanguageName);
            return this;
        }
    }
}
