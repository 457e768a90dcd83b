/*
 * Converts an output file for SW-Simu by running the external converter binary on the quoted
 * source and target paths, logging its standard output line by line and then its exit code.
 */
using DORLATRA.Shared.Logging;
using System.Diagnostics;
using System.IO;

namespace Meteonorm.Models
{
    public static class Asc2SimuHelper
    {
        public static void ConvertOutputForSWSimu(string original, string target)
        {
            Logger.Information($"Converting file '{original}' for SW-Simu to '{target}'");
            Process process = new Process
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = Directories.Asc2SimuBinary,
                    Arguments = $"\"{original}\" \"{target}\"",
                    UseShellExecute = false,
                    RedirectStandardOutput = true,
                    CreateNoWindow = true,
                }
            };
            process.Start();
            // Standard output is read to the end before WaitForExit, so a full pipe buffer cannot
            // block the child while this thread waits. A nonzero exit code is only logged, and the
            // method returns normally.
            using (StreamReader reader = process.StandardOutput)
            {
                while (!reader.EndOfStream)
                {
                    Logger.Information(reader.ReadLine());
                }
            }
            process.WaitForExit();
            Logger.Information($"Conversion done. Exit code: {process.ExitCode}");
        }
    }
}
