/*
 * Reads and writes horizon profiles as text files with one X,Y pair per line. LoadFromDisk accepts
 * several separators and rounds both values to whole numbers. SaveToDisk adds linearly
 * interpolated points on a fixed X grid, every 45 or every 1 unit depending on the format, and
 * PointToString turns each point into space- or tab-separated text. SaveToDiskTemporary writes in
 * the same way to a new temporary file and returns its path.
 */
namespace Meteonorm.Models.Importers
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Text.RegularExpressions;
    using DllAccess.Calculations.Helpers;

    public static class HorizonImporter
    {
        public static List<HorizonPoint> LoadFromDisk(string filename)
        {
            var horizon = new List<HorizonPoint>();

            using (var sr = new StreamReader(filename))
            {
                string line;
                var lineNr = 0;
                while ((line = sr.ReadLine()) != null)
                {
                    lineNr++;
                    // A comma, semicolon or tab with optional spaces around it, or a run of
                    // spaces, separates the two values: '90 ; 12.6' and '90\t12.6' both give two
                    // tokens, and a blank line gives one and throws.
                    var parts = Regex.Split(line.Trim(), @"[ ]*[,;\t][ ]*|[ ]+");

                    if (parts.Length != 2)
                    {
                        throw new Exception($"Invalid line format in file {filename} on line {lineNr}");
                    }

                    if (double.TryParse(parts[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var x)
                        && double.TryParse(parts[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var y))
                    {
                        // Math.Round rounds halves to even, so 12.6 becomes 13 but 12.5 becomes
                        // 12.
                        horizon.Add(new HorizonPoint(Math.Round(x), Math.Round(y)));
                    }
                    else
                    {
                        throw new Exception(string.Format("Invalid values in file {0} on line {1}", filename, lineNr));
                    }
                }
            }

            return horizon;
        }

        public static void SaveToDisk(List<HorizonPoint> horizon, string filename, HorizonFileFormat fileFormat = HorizonFileFormat.HorFile)
        {
            if (horizon == null)
            {
                return;
            }

            var pointsToSave = new List<HorizonPoint>();

            HorizonPoint prevPoint = null;
            // Grid values start at -180 and advance by step, so interpolated X values are -180
            // plus multiples of step.
            var prevPointX = -180.0;
            double step;

            if (fileFormat == HorizonFileFormat.HorFileEachDegree || fileFormat == HorizonFileFormat.TabSeparatedEachDegree)
            {
                step = 1;
            }
            else
            {
                step = 45;
            }

            foreach(var point in horizon)
            {
                if (prevPoint == null)
                {
                    prevPoint = point;
                    pointsToSave.Add(point);
                    continue;
                }

                // With step 45 and the points (-180, 0) then (0, 10), x = -180 is skipped because
                // it does not lie beyond the previous point; then -135, -90 and -45 are added with
                // Y values 2.5, 5 and 7.5 before (0, 10) itself.
                for (var x = prevPointX; x < point.X; x += step)
                {
                    if (prevPoint.X >= x)
                    {
                        continue;
                    }

                    var progress = (x - prevPoint.X) / (point.X - prevPoint.X);

                    var newY = prevPoint.Y + (progress * (point.Y - prevPoint.Y));

                    pointsToSave.Add(new HorizonPoint(x, newY));

                    // Only an added point moves prevPointX, so the next segment resumes from the
                    // last grid value written.
                    prevPointX = x;
                }

                prevPoint = point;
                pointsToSave.Add(point);
            }

            using (var sw = new StreamWriter(filename))
            {
                foreach (var point in pointsToSave)
                {
                    sw.WriteLine(PointToString(point, fileFormat));
                }
            }
        }

        public static string SaveToDiskTemporary(List<HorizonPoint> horizon)
        {
            // GetTempFileName creates an empty file, which stays empty for a null horizon; nothing
            // here deletes it.
            var filename = Path.GetTempFileName();
            SaveToDisk(horizon, filename, HorizonFileFormat.HorFile);
            return filename;
        }

        private static string PointToString(HorizonPoint point, HorizonFileFormat fileFormat)
        {
            if (fileFormat == HorizonFileFormat.HorFile || fileFormat == HorizonFileFormat.HorFileEachDegree)
            {
                // X is printed as it is, and Y is rounded to two decimals with trailing zeros
                // dropped, so 2.5 prints as 2.5 and 7.0 as 7.
                return string.Format(CultureInfo.InvariantCulture, "{0} {1:0.##}", point.X, Math.Round(point.Y, 2));
            }
            else
            {
                return string.Format(CultureInfo.InvariantCulture, "{0}\t{1:0.##}", point.X, Math.Round(point.Y, 2));
            }
        }       

        public enum HorizonFileFormat
        {
            HorFile = 1,
            HorFileEachDegree,
            TabSeparated,
            TabSeparatedEachDegree
        }
    }
}
