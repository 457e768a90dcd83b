using System;
using System.IO;
using Meteonorm.Models;

namespace Meteonorm.Tests.App
{
    /// <summary>
    /// Points the program's user and common folders (setting userConfigurationPath) at a new
    /// temporary folder and prepares it as the program's start does. The setting is global, so
    /// the tests that use it run one after the other (one collection).
    /// </summary>
    internal static class UserFolder
    {
        public const string Collection = "Meteonorm user folder";

        public static string Prepare()
        {
            var folder = Path.Combine(Path.GetTempPath(), "meteonorm-tests-" + Guid.NewGuid().ToString("N"));
            Properties.Settings.Default.userConfigurationPath = folder;
            Directories.CreateUserDirectory();
            Directories.PrepareUserAndCommenDataDirectory();
            return folder;
        }
    }
}
