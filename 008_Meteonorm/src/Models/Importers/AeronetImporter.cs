/*
 * Reads a space-separated station list into AeronetStation objects, one per line, and throws at
 * the first line that does not split into exactly 17 tokens or whose numbers fail to parse.
 */
using System;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;

namespace Meteonorm.Models.Importers
{
    using Meteonorm.Helpers.Coordinates;
    using System.Collections.Generic;

    public static class AeronetImporter
    {
        public static List<AeronetStation> ImportStationsFromTextFile(string filename)
        {
            var stations = new List<AeronetStation>();

            using (var sr = new StreamReader(filename))

            {
            string line;
            int lineNr = 0;
            while ((line = sr.ReadLine()) != null)
            {
                lineNr++;
                // Runs of spaces separate tokens, so a blank line yields one empty token and fails
                // the count check; underscores in the first token stand for spaces in the name.
                var parts = Regex.Split(line.Trim(), "[ ]+");

                if (parts.Length != 17)
                {
                    throw new Exception(string.Format("Illformated line in file {0} on line {1}", filename, lineNr));
                }

                var station = new AeronetStation();
                station.Name = parts[0].Replace("_", " ");
                // The third token is passed to WGS84 first and the second token second; tokens
                // five to seventeen then fill the 13 turbidity values.
                station.Coordinates = new Coordinates(new WGS84(double.Parse(parts[2], CultureInfo.InvariantCulture), double.Parse(parts[1], CultureInfo.InvariantCulture), double.Parse(parts[3], CultureInfo.InvariantCulture)));
                station.Turbidity = new float[13];

                for (int i = 0; i < 13; i++)
                {
                    station.Turbidity[i] = float.Parse(parts[4+i], CultureInfo.InvariantCulture);
                } 

                stations.Add(station);
            }
            }

            return stations;
        }
    }
}
