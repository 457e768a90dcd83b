using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using BravoMex.PV.Main;

namespace QuareTix.PV.Main.Meteo
{
    /// <summary>
    /// Reads a meteo file into the project's meteo model. The file is text: lines
    /// "Latitude=…", "Longitude=…" (degrees, east positive), "Timezone=…" (hours east of UTC) and
    /// "Height=…" (m), then one line per interval of the year "irradiance;temperature" (global
    /// horizontal W/m², °C), invariant culture; lines starting with '#' are comments.
    /// </summary>
    public class SetMeteoFileService
    {
        public void SetMeteoFile(MeteoModel meteoModel, string meteoFile, string meteoDirectory)
        {
            var data = meteoModel.Data;
            var irradiance = new List<double>();
            var temperature = new List<double>();
            foreach (string rawLine in File.ReadAllLines(Path.Combine(meteoDirectory, Path.GetFileName(meteoFile))))
            {
                string line = rawLine.Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                int eq = line.IndexOf('=');
                if (eq > 0)
                {
                    double value = double.Parse(line.Substring(eq + 1), CultureInfo.InvariantCulture);
                    switch (line.Substring(0, eq).Trim())
                    {
                        case "Latitude": data.Latitude = value; break;
                        case "Longitude": data.Longitude = value; break;
                        case "Timezone": data.Timezone = value; break;
                        case "Height": data.Height = value; break;
                    }
                    continue;
                }
                string[] parts = line.Split(';');
                irradiance.Add(double.Parse(parts[0], CultureInfo.InvariantCulture));
                temperature.Add(double.Parse(parts[1], CultureInfo.InvariantCulture));
            }
            if (irradiance.Count == 0)
                throw new InvalidDataException("No meteo values in " + meteoFile);
            data.MeteoFile = meteoFile;
            data.Irradiance = irradiance.ToArray();
            data.Temperature = temperature.ToArray();
        }
    }
}
