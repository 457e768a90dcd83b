using System;
using System.IO;
using BravoMex.PV.Main;

namespace QuareTix.PV.Main.Meteo
{
    /// <summary>
    /// Reads the program's meteo file into the project's meteo model: the .msd that the
    /// heat-pump program writes from the model's meteo data, laid out as the model reads it
    /// (three 256-byte strings, 13 bytes, then doubles latitude and longitude in degrees, the
    /// longitude west positive as the program's report reads it, height in m and design outdoor
    /// temperature in °C); the PV model takes the longitude east positive. When 8760 pairs of doubles
    /// follow (global horizontal irradiance W/m², temperature °C), they are the hourly weather;
    /// else the hourly weather is made from the latitude as the simulation engine makes it, so
    /// both simulations see the same weather. Hours are local mean solar time.
    /// </summary>
    public class SetMeteoFileService
    {
        private const int Hours = 8760;
        private const int Header = 3 * 256 + 13;

        public void SetMeteoFile(MeteoModel meteoModel, string meteoFile, string meteoDirectory)
        {
            var data = meteoModel.Data;
            byte[] bytes = File.ReadAllBytes(Path.Combine(meteoDirectory, Path.GetFileName(meteoFile)));
            if (bytes.Length < Header + 32)
                throw new InvalidDataException("No meteo values in " + meteoFile);
            data.Latitude = BitConverter.ToDouble(bytes, Header);
            data.Longitude = -BitConverter.ToDouble(bytes, Header + 8);
            data.Height = BitConverter.ToDouble(bytes, Header + 16);
            data.Timezone = data.Longitude / 15;
            bool hourly = bytes.Length >= Header + 32 + Hours * 16;
            double lat = Math.Abs(data.Latitude), phi = data.Latitude * Math.PI / 180, south = data.Latitude < 0 ? 182.5 : 0;
            var irradiance = new double[Hours];
            var temperature = new double[Hours];
            for (int h = 0; h < Hours; h++)
            {
                if (hourly)
                {
                    irradiance[h] = BitConverter.ToDouble(bytes, Header + 32 + h * 16);
                    temperature[h] = BitConverter.ToDouble(bytes, Header + 40 + h * 16);
                    continue;
                }
                int day = h / 24, hour = h % 24;
                temperature[h] = 30 - 0.4 * lat - 0.2 * lat * Math.Cos(2 * Math.PI * (day - 15 - south) / 365) - 4 * Math.Cos(2 * Math.PI * (hour - 3) / 24);
                double declination = 23.45 * Math.PI / 180 * Math.Sin(2 * Math.PI * (284 + day) / 365);
                double hourAngle = (hour + 0.5 - 12) * 15 * Math.PI / 180;
                double sinAltitude = Math.Sin(phi) * Math.Sin(declination) + Math.Cos(phi) * Math.Cos(declination) * Math.Cos(hourAngle);
                irradiance[h] = sinAltitude > 0 ? 0.55 * 1000 * sinAltitude : 0;
            }
            data.MeteoFile = meteoFile;
            data.Irradiance = irradiance;
            data.Temperature = temperature;
        }
    }
}
