using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Cryptography;
using System.Security.Principal;

namespace Meteonorm.Helpers.Misc
{
    public static class Files
    {
        /// <summary>
        /// Opens a file, folder or URL with the program the system associates with it.
        /// </summary>
        public static void OpenFileInExternalApplication(string path)
        {
            Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });
        }

        /// <summary>
        /// Gives the group "Everyone" full control of the directory, inherited by its files and subfolders.
        /// </summary>
        public static void MakeDirectoryWritableForEveryone(string directory)
        {
            var info = new DirectoryInfo(directory);
            var security = info.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null), FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit, PropagationFlags.None, AccessControlType.Allow));
            info.SetAccessControl(security);
        }

        /// <summary>
        /// SHA-256 of the file's content as lower-case hex.
        /// </summary>
        public static string GetSHA256Hash(string filename)
        {
            using (var sha = SHA256.Create())
            using (var stream = File.OpenRead(filename))
            {
                return string.Concat(sha.ComputeHash(stream).Select(b => b.ToString("x2")));
            }
        }

        /// <summary>
        /// e.g. 1536 gives "1.5 KB".
        /// </summary>
        public static string BytesToHumanReadableString(long bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            double value = bytes;
            var unit = 0;
            while (Math.Abs(value) >= 1024 && unit < units.Length - 1)
            {
                value /= 1024;
                unit++;
            }
            return $"{value:0.#} {units[unit]}";
        }

        /// <summary>
        /// Replaces every character that is not allowed in a file name by "_".
        /// </summary>
        public static string SanitizeString(string text)
        {
            if (text == null) return null;
            var invalid = Path.GetInvalidFileNameChars();
            return new string(text.Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }
    }
}
