using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;

namespace QuareTix.Common
{
    /// <summary>
    /// Dateioperationen des Programms.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// Kopiert source nach target, wenn target noch nicht existiert (fehlende Ordner werden angelegt).
        /// </summary>
        public static void CopyIfNotExists(string source, string target)
        {
            if (File.Exists(target))
                return;

            string folder = Path.GetDirectoryName(target);
            if (!string.IsNullOrEmpty(folder))
                Directory.CreateDirectory(folder);
            File.Copy(source, target);
        }

        /// <summary>
        /// Wartet bis zu timeout, bis die Datei existiert und sich exklusiv öffnen lässt.
        /// </summary>
        public static bool WaitForFileAccess(string path, TimeSpan timeout)
        {
            var stopwatch = Stopwatch.StartNew();
            while (true)
            {
                try
                {
                    using (File.Open(path, FileMode.Open, FileAccess.Read, FileShare.None))
                        return true;
                }
                catch (IOException)
                {
                }
                catch (UnauthorizedAccessException)
                {
                }

                if (stopwatch.Elapsed >= timeout)
                    return false;
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Wahr, wenn sich die Datei als Bild laden lässt.
        /// </summary>
        public static bool IsImageValid(string path)
        {
            try
            {
                using (Image.FromFile(path))
                    return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Dateiname und Dateiversion (sonst Änderungsdatum) der passenden Dateien im Ordner;
        /// ein fehlender Ordner liefert nichts.
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> GetFileInfos(string searchPattern, string folder, SearchOption searchOption)
        {
            if (!Directory.Exists(folder))
                return Enumerable.Empty<KeyValuePair<string, string>>();

            return Directory.GetFiles(folder, searchPattern, searchOption)
                .Select(file =>
                {
                    string version = FileVersionInfo.GetVersionInfo(file).FileVersion;
                    if (string.IsNullOrEmpty(version))
                        version = File.GetLastWriteTime(file).ToString("g");
                    return new KeyValuePair<string, string>(Path.GetFileName(file), version);
                })
                .ToList();
        }
    }
}
