using DORLATRA.Shared.Logging;
using Meteonorm.Helpers.Misc;
using System;
using System.IO;
using System.Linq;

namespace Meteonorm.Models
{
    public static class Directories
    {
        private const string HoricatcherConfigFileName = "horicatcher.conf";
        private const string CustomFormatDirectoryName = "CustomFormats";
        private const string MonthlyValuesDirectoryName = "MonthlyValues";
        private const string HourlyValuesDirectoryName = "HourlyValues";
        private const string HoricatcherImagesDirectoryName = "horicatcher_images";
        private const string TemporaryDirectoryName = "meteonormTemporaryFiles";
        private const string BackupDirectoryName = "Backups";
        public const string MonthlyValuesDatabaseFilename = "stnuser2013.sqlite";
        private const string Asc2SimuExeFilename = "ASC2SIMU.EXE";

        /// <summary>
        /// Files seeded from the application data directory on first run. Existing copies are never
        /// overwritten, so user edits survive.
        /// </summary>
        private static readonly string[] UserFiles = new string[]
        {
            MonthlyValuesDatabaseFilename,
        };
        /// <summary>
        /// Deleted from the user directory at every start.
        /// </summary>
        private static readonly string[] SuperfluousUserFiles = new string[]
        {
            "mnlg2005.mdb",
            "dat2010pw.mdb",
            "distributions.mdb",
            "stn2010.mdb",
            "stnuser2010.mdb",
            "version.txt", 
        };

        /// <summary>
        /// Gets the user directory, where user data is stored.
        /// This directory is created when The program is started the first time for the current user.
        /// </summary>
        public static string UserDirectory
        {
            // Depends on the userConfigurationPath setting. An absolute setting value makes
            // Path.Combine ignore the application data root.
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Properties.Settings.Default.userConfigurationPath); }
        }

        /// <summary>
        /// Gets the common data directory, where data common to all users is stored.
        /// This directory is created when The program is started the first time for the current user.
        /// </summary>
        public static string CommonDataDirectory
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), Properties.Settings.Default.userConfigurationPath); }
        }


        /// <summary>
        /// Gets the directory, where custom outputformats are written to
        /// </summary>
        public static string CustomFormatsDirectory
        {
            get { return Path.Combine(UserDirectory, CustomFormatDirectoryName); }
        }

        /// <summary>
        /// Gets the directory, where all monthly values are stored
        /// </summary>
        public static string MonthlyValuesDirectory
        {
            get { return Path.Combine(UserDirectory, MonthlyValuesDirectoryName); }
        }

        /// <summary>
        /// Gets the directory, where all hourly values are stored
        /// </summary>
        public static string HourlyValuesDirectory
        {
            get { return Path.Combine(UserDirectory, HourlyValuesDirectoryName); }
        }

        /// <summary>
        /// Gets the directory, where images needed by horicatcher are stored
        /// </summary>
        public static string HoricatcherImagesDirectory
        {
            get { return Path.Combine(UserDirectory, HoricatcherImagesDirectoryName); }
        }

        /// <summary>
        /// Gets the directory, where all files, that are common to all users are stored
        /// </summary>
        public static string DataDirectory
        {
            get { return Path.Combine(ApplicationDirectory, "data"); }
        }

        /// <summary>
        /// Gets the directory, where all dry static files, that are common to all users 
        /// but need to be read+write at the same time
        /// </summary>
        public static string CommonDryDataDirectory
        {
            get { return Path.Combine(CommonDataDirectory, "dry"); }
        }

        /// <summary>
        /// Gets the output directory as defined by the user
        /// </summary>
        public static string OutputDirectory
        {
            get { return Properties.Settings.Default.defaultOutputDirectory; }
        }

        /// <summary>
        /// Gets the directory, where temporary files are stored
        /// </summary>
        public static string TempDirectory
        {
            // Lies under the per-user system temporary path, not the user directory, and is
            // emptied at each preparation.
            get { return Path.Combine(Path.GetTempPath(), TemporaryDirectoryName); }
        }

        /// <summary>
        /// Gets the directory, where backup files are stored (mainly before a user action takes place)
        /// </summary>
        public static string BackupDirectory
        {
            get { return Path.Combine(UserDirectory, BackupDirectoryName); }
        }

        /// <summary>
        /// Gets the directory, where the meteonorm application is located
        /// </summary>
        public static string ApplicationDirectory
        {
            get { return AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// Gets the filename of horicatchers config r
        /// </summary>
        public static string HoricatcherConfigFile
        {
            get
            {
                return Path.Combine(UserDirectory, HoricatcherConfigFileName);
            }
        }

        /// <summary>
        /// Gets the absolute path to the ASC2SIMU.exe file (who would have though that... ;))
        /// </summary>
        public static string Asc2SimuBinary
        {
            get { return Path.Combine(ApplicationDirectory, "Resources", "Bin", Asc2SimuExeFilename); }
        }

        /// <summary>
        /// Gets the directory where logs are stored
        /// </summary>
        public static string LogDirectory
        {
            get { return Path.Combine(UserDirectory, "logs"); }
        }

        /// <summary>
        /// Gets resource file in the resource directory
        /// </summary>
        /// <param name="resource">Resource file name</param>
        /// <returns></returns>
        public static string Resource(string resource)
        {
            return Path.Combine(ApplicationDirectory, "Resources", resource);
        }

        /// <summary>
        /// Gets data file in the data directory
        /// </summary>
        /// <param name="dataFile">data file name</param>
        /// <returns></returns>
        public static string DataFile(string dataFile)
        {
            return Path.Combine(DataDirectory, dataFile);
        }

        /// <summary>
        /// Gets user file in the user directory
        /// </summary>
        /// <param name="userFile">user file name</param>
        /// <returns></returns>
        public static string UserFile(string userFile)
        {
            return Path.Combine(UserDirectory, userFile);
        }

        /// <summary>
        /// Creates the user directory - if it does yet not exist.
        /// This is done, when the application is started
        /// </summary>
        public static void CreateUserDirectory()
        {
            if (!Directory.Exists(UserDirectory))
            {
                // CreateDirectory also builds missing parent folders.
                Directory.CreateDirectory(UserDirectory);
            }

            foreach(var directory in new string[] {CommonDataDirectory, CommonDryDataDirectory })
            {
                if (!Directory.Exists(directory))
                {
                    Directory.CreateDirectory(directory);
                }
                try
                {
                    Files.MakeDirectoryWritableForEveryone(directory);
                } catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }
        }

        /// <summary>
        /// Prepares the user and common data directory:
        /// 1. Every file needed, that is not existant from the app data directory is copied (UserFiles)
        /// 2. Every directory needed, that is not existant is created (CustomFormatDirectoryName, MonthlyValuesDirectoryName, HourlyValuesDirectoryName, HoricatcherImagesDirectoryName, common data directories)
        /// 3. the temporary directory is emptied and superfluous user files are deleted
        /// </summary>
        public static void PrepareUserAndCommenDataDirectory()
        {
            foreach (var file in UserFiles)
            {
                var targetFile = Path.Combine(UserDirectory, file);
                if (!File.Exists(targetFile))
                {
                    // Throws if the source is missing in the data directory. Nothing catches this
                    // here, so startup preparation stops before the directories are created.
                    File.Copy(Path.Combine(DataDirectory, file), targetFile);
                }
            }
            var neededDirectories = new string[] { CustomFormatsDirectory, MonthlyValuesDirectory, 
                                                   HourlyValuesDirectory, HoricatcherImagesDirectory,
                                                   CommonDataDirectory, CommonDryDataDirectory};
            // The existence filter runs lazily, per item, during the loop; CreateDirectory also
            // succeeds when a directory already exists.
            foreach (var directory in neededDirectories.Where(dir => !Directory.Exists(dir)))
            {
                Directory.CreateDirectory(directory);
            }

            // Common directories are shared by all users, so each gets write access for everyone.
            // A failure is logged and does not stop startup.
            foreach (var directory in new string[] { CommonDataDirectory, CommonDryDataDirectory })
            {
                try
                {
                    Files.MakeDirectoryWritableForEveryone(directory);
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }

            if (Directory.Exists(TempDirectory))
            {
                var tempDirectory = new DirectoryInfo(TempDirectory);
                // Only top-level files are removed; subdirectories in the temporary folder remain.
                // Files that are locked by another process are logged and skipped.
                foreach (var file in tempDirectory.GetFiles())
                {
                    try
                    {
                        file.Delete();
                    } catch (Exception ex)
                    {
                        Logger.Exception(ex);
                    }
                }
            }
            else
                Directory.CreateDirectory(TempDirectory);

            foreach (var file in SuperfluousUserFiles)
            {
                var fileName = Path.Combine(UserDirectory, file);
                if (File.Exists(fileName))
                {
                    try
                    {
                        File.Delete(fileName);
                    }
                    catch (Exception ex)
                    {
                        Logger.Exception(ex);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the normalized url of the given filename
        /// </summary>
        /// <param name="fileName">File name</param>
        /// <returns>URL</returns>
        public static string GetFileURL(string fileName)
        {
            // Throws UriFormatException for relative paths; callers must pass an absolute file
            // name.
            return new Uri(fileName, UriKind.Absolute).AbsoluteUri;
        }

        /// <summary>
        /// Creates a backup from the given file name with the date and filename as file name
        /// e. g. 2014-01-01 122530 Op√¶ret.fls
        /// </summary>
        /// <param name="filename">Filename to backup</param>
        public static void Backup(string filename)
        {
            // A missing file is only logged. The copy below then fails and is logged too, so
            // Backup never throws for that case.
            if (!File.Exists(filename))
            {
                Logger.Information(string.Format("Trying to back up a file which doesn't exist: {0}", filename));
            }
            if (!Directory.Exists(Directories.BackupDirectory))
                Directory.CreateDirectory(Directories.BackupDirectory);
            try
            {
                // Second resolution: two backups of the same file within one second collide.
                // File.Copy does not overwrite, so the second is logged and lost.
                var file = Path.Combine(Directories.BackupDirectory, string.Format("{0} {1}", DateTime.Now.ToString("yyyy-MM-dd HHmmss"), Path.GetFileName(filename)));
                File.Copy(filename, file);
                Logger.Information(string.Format("Backup created for file {0}", filename));
            }
            catch (Exception e)
            {
                Logger.Exception(e);
            }
        }

        /// <summary>
        /// Gets a random generated unique filename in the temporary directory including the extension '.data'
        /// If this extension is to be overridden send a new parameter with the different extension.
        /// The new file is immeditialy created, this should avoid concurrency issues.
        /// </summary>
        /// <param name="extension">extension of the filename</param>
        /// <returns>Unique filename</returns>
        public static string GetTemporaryFilename(string extension = ".data")
        {
            string filename;
            // Loops until a file actually exists. A missing temporary directory is recreated;
            // a failure to create the file is logged and rethrown.
            while (true)
            {
                filename = Path.Combine(TempDirectory, string.Format("{0}{1}", Guid.NewGuid().ToString(), extension));
                if (!File.Exists(filename))
                {
                    try
                    {
                        // The file is created at once to reserve the name, so another caller
                        // cannot pick it between the check and use.
                        Directory.CreateDirectory(TempDirectory);
                        File.Create(filename).Dispose();
                    }
                    catch (Exception e)
                    {
                        Logger.Exception(e);
                        throw;
                    }
                    if (File.Exists(filename))
                        break;
                }
            }
            return filename;
        }

        /// <summary>
        /// Writes the contents to a temporary file in the tempory directory.
        /// The file name is chosen by the method - only its extension can be set.
        /// </summary>
        /// <param name="contents"></param>
        /// <param name="extension"></param>
        /// <returns></returns>
        public static string SaveStringToTemporaryFile(string contents, string extension = ".data")
        {
            string filename = GetTemporaryFilename(extension);
            // Overwrites the empty reserved file with the default encoding.
            System.IO.File.WriteAllText(filename, contents);
            return filename;
        }
    }
}
