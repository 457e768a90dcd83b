using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using RdmTools.Lib.Codecs;
using DllAccess;
using Xunit;

namespace Meteonorm.Tests.Climate
{
    /// <summary>The engine keeps its state in globals, so its tests run one after another.</summary>
    [CollectionDefinition("ClimateEngine", DisableParallelization = true)]
    public class ClimateEngineCollection
    {
    }

    /// <summary>Folders of one test and the calculation settings of a location.</summary>
    public abstract class ClimateTestBase : IDisposable
    {
        internal readonly string Root = Path.Combine(Path.GetTempPath(), "climate-tests-" + Guid.NewGuid().ToString("N"));

        protected ClimateTestBase()
        {
            Directory.CreateDirectory(Path.Combine(Root, "data"));
            Directory.CreateDirectory(Path.Combine(Root, "user"));
            Directory.CreateDirectory(Path.Combine(Root, "out"));
        }

        public void Dispose() => Directory.Delete(Root, true);

        /// <summary>Bern, with measured monthly global radiation (W/m²) and temperatures (°C).</summary>
        internal CalculationSettings Bern(int format = 1, OutputDataTimeFormatCodes time = OutputDataTimeFormatCodes.Month)
        {
            return new CalculationSettings
            {
                LocationName = "Bern",
                Latitude = 46.95f, Longitude = 7.44f, Altitude = 540, Timezone = 1,
                Inclination = 30, Azimuth = 180,
                DataDirectory = Path.Combine(Root, "data"), UserDirectory = Path.Combine(Root, "user"),
                OutputDirectory = Path.Combine(Root, "out"), OutputFormat = format, OutputDataTime = time,
                MonthlyImportedData = new MonthlyImportedData
                {
                    Year = 2019,
                    GlobalRadiation = new float?[] {40, 70, 120, 170, 200, 230, 240, 200, 150, 90, 50, 35},
                    Temperature = new float?[] {-0.5f, 1f, 5f, 9f, 13f, 16.5f, 18.5f, 18f, 14f, 9.5f, 4f, 0.5f},
                },
            };
        }
    }

    [Collection("ClimateEngine")]
    public class ClimateCalculationTests : ClimateTestBase
    {
        [Fact]
        public void MonthlyAndHourlyValuesOfALocationAgree()
        {
            var result = DLLAccess.Calculate(Bern(time: OutputDataTimeFormatCodes.Minutes));

            Assert.Equal(365, result.GhHourly.GetLength(0));
            var days = Enumerable.Range(0, 365).Select(d => new DateTime(2019, 1, 1).AddDays(d)).ToArray();
            for (var m = 0; m < 12; m++)
            {
                var hours = Enumerable.Range(0, 365).Where(d => days[d].Month == m + 1).SelectMany(d => Enumerable.Range(0, 24).Select(h => (d, h))).ToList();
                // the given monthly means come back as the means of the generated hours
                Assert.Equal(result.CalculationSettings.MonthlyImportedData.GlobalRadiation[m].Value, hours.Average(x => result.GhHourly[x.d, x.h]), 1);
                Assert.Equal(result.CalculationSettings.MonthlyImportedData.Temperature[m].Value, hours.Average(x => result.TaHourly[x.d, x.h]), 1);
                Assert.Equal(result.GhMonthly[m], hours.Average(x => result.DhHourly[x.d, x.h] + result.BnHourly[x.d, x.h] * Math.Sin(result.SolarInclinationHourly[x.d, x.h])), 0);
            }
            Assert.Equal(result.GhMonthly.Select((g, m) => g * DateTime.DaysInMonth(2019, m + 1)).Sum() / 365, result.GhYearly, 1);

            for (var d = 0; d < 365; d++)
            for (var h = 0; h < 24; h++)
            {
                if (result.SolarInclinationHourly[d, h] <= 0)
                    Assert.Equal(0f, result.GhHourly[d, h]);
                // each hour's minutes keep the hour's mean
                Assert.InRange(Enumerable.Range(0, 60).Average(i => (double) result.GhMinute[d, h * 60 + i]) - result.GhHourly[d, h], -1, 1);
            }
            Assert.Equal(1f, result.CalculatedTimezone);
        }

        [Fact]
        public void SunPathSunriseAndSunsetOfADate()
        {
            var result = DLLAccess.Calculate(Bern());
            var midsummer = new DateTime(2019, 6, 21).DayOfYear - 1;
            // the table counts one o'clock as 1
            var sunrise = result.SAUDaily[0, midsummer] - 1;
            var sunset = result.SAUDaily[1, midsummer] - 1;
            Assert.InRange(sunset - sunrise, 15.6, 16.2);
            Assert.InRange(sunrise, 4.3, 4.8);

            var atSunrise = new DateTime(2019, 6, 21).AddHours(sunrise);
            Assert.Equal(0, DLLAccess.GetSunAltitude(46.95, 7.44, 540, atSunrise, 1), 0);
            Assert.InRange(DLLAccess.GetSunAzimuth(46.95, 7.44, 540, atSunrise, 1), 45, 60);

            var path = Utilities.GetHourlySunPosition(46.95, 7.44, 540, 2019, 1, 0, false);
            Assert.Equal(8760, path.Length);
            var noon = path.Skip(midsummer * 24).Take(24).OrderByDescending(p => p.Y).First();
            // the highest hour is 13:00, half an hour after solar noon: a little lower and west of south
            Assert.InRange(noon.Y, 60, 90 - 46.95 + 23.44);
            Assert.InRange(noon.X, 180, 200);
        }

        [Fact]
        public void TurbidityAltitudeTimezoneAndHorizonForCoordinates()
        {
            var dataDirectory = Path.Combine(Root, "data");
            var turbidity = DLLAccess.CalculateTurbidity(46.95, 7.44, 540, dataDirectory);
            Assert.Equal(13, turbidity.Length);
            Assert.All(turbidity, t => Assert.InRange(t, 1.8f, 8f));
            Assert.True(turbidity[6] > turbidity[0]); // hazier in summer
            Assert.Equal(turbidity.Take(12).Average(), turbidity[12], 3);
            Assert.True(DLLAccess.CalculateTurbidity(46.95, 7.44, 3000, dataDirectory)[6] < turbidity[6]);

            Assert.Equal(1f, Utilities.GetTimezone(48.2, 16.37, dataDirectory));
            Assert.Equal(-5f, Utilities.GetTimezone(40.7, -74.0, dataDirectory));
            Assert.Null(Utilities.GetAltitude(95, 7.44, dataDirectory));
            Assert.Equal(0f, Utilities.GetAltitude(46.95, 7.44, dataDirectory)); // no terrain tile: sea level

            // a terrain tile (from 45 N / 5 E) at 1234 m with a ridge 1000 m higher from 4.6 km north on
            Directory.CreateDirectory(Path.Combine(dataDirectory, "dtm3"));
            var codec = new DefaultAltitudeCodec();
            using (var tile = new Bitmap(700, 700))
            {
                using (var graphics = Graphics.FromImage(tile))
                {
                    graphics.Clear(codec.Encode(1234));
                    graphics.FillRectangle(new SolidBrush(codec.Encode(2234)), 0, 650, 700, 50);
                }
                tile.Save(Path.Combine(dataDirectory, "dtm3", "dtm3_45_05.png"), ImageFormat.Png);
            }
            Assert.Equal(1234f, Utilities.GetAltitude(45.5, 5.5, dataDirectory));
            var horizon = Utilities.GetHorizon(45.5, 5.5, 1234, dataDirectory);
            Assert.InRange(horizon.Single(p => p.X == 0).Y, 11, 13); // atan(1000 m / 4.6 km)
            Assert.Equal(2, horizon.Single(p => p.X == 180).Y);
        }
    }
}
