using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Drawing.Imaging;
using RdmTools.Lib.Codecs;
using DllAccess;
using Meteonorm.Models;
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
                Inclination = 30, Azimuth = 0,
                DataDirectory = Path.Combine(Root, "data"), UserDirectory = Path.Combine(Root, "user"),
                OutputDirectory = Path.Combine(Root, "out"), OutputFormat = format, OutputDataTime = time,
                DataSource = DataSource.ImportedData,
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
            // the table of 008 reads the stored hours as clock time (UTC+1)
            var days = SunriseSunset.CreateYearFromLegacy(result.SAUDaily, 2019, 1);
            var sunrise = days[midsummer].FirstSunrise.TimeOfDay.TotalHours;
            Assert.InRange(days[midsummer].LastSunset.TimeOfDay.TotalHours - sunrise, 15.6, 16.2);
            Assert.InRange(sunrise, 4.3, 4.8);

            var atSunrise = new DateTime(2019, 6, 21).AddHours(sunrise);
            Assert.Equal(0, DLLAccess.GetSunAltitude(46.95, 7.44, 540, atSunrise, 1), 0);
            // azimuth as the program gives it: 0 = south, east positive
            Assert.InRange(DLLAccess.GetSunAzimuth(46.95, 7.44, 540, atSunrise, 1), 120, 135);

            var bern = new LocationCity { Coordinates = new Coordinates(46.95, 7.44, 540), timezone = 1 };
            bern.Data.Azimuth = 0;
            bern.Data.Inclination = 30;
            var paths = SunPaths.CalculateSunPaths(bern, 2019);
            Assert.All(paths[SunPaths.SunPath.Summer], p => Assert.InRange(p.X, -180, 180));
            // highest at solar noon (about 12:30) in the south; in the morning east
            var noon = paths[SunPaths.SunPath.Summer].OrderByDescending(p => p.Y).First();
            Assert.InRange(noon.Y, 60, 67);
            Assert.InRange(noon.X, -10, 10);
            Assert.InRange(paths[SunPaths.SunPath.Summer][9 * 4].X, 60, 100);
            // a south-facing plane throws the 9 o'clock sun back to the south-west
            Assert.InRange(paths[SunPaths.SunPath.ReflexSummer][9 * 4].X, -90, 0);

            // polar night at the end of the year: the last day is still in the table
            var tromso = Bern();
            (tromso.Latitude, tromso.Longitude) = (69.65f, 18.96f);
            var north = DLLAccess.Calculate(tromso);
            var tromsoDays = SunriseSunset.CreateYearFromLegacy(north.SAUDaily, 2019, 1);
            Assert.Equal(365, tromsoDays.Count);
            Assert.Empty(tromsoDays[364].SunrisesSunsets);
        }

        [Fact]
        public void PlaneAzimuthAndHorizon()
        {
            // 0 = south: a 35° plane facing south gets more than the horizontal, facing north less
            var settings = Bern();
            settings.Inclination = 35;
            var south = DLLAccess.Calculate(settings);
            Assert.True(south.GkYearly > south.GhYearly);
            settings.Azimuth = 180;
            Assert.True(DLLAccess.Calculate(settings).GkYearly < 0.8 * south.GhYearly);
            // west (-90) and east (90) alike
            settings.Azimuth = -90;
            var west = DLLAccess.Calculate(settings);
            settings.Azimuth = 90;
            Assert.Equal(1, DLLAccess.Calculate(settings).GkYearly / west.GkYearly, 1);

            // a horizon of 60° to the east (0..180) and none to the west, as the horizon editor saves it
            settings.HorizonType = HorizonType.Custom;
            settings.HorizonFile = Path.Combine(Root, "user", "east.hor");
            File.WriteAllLines(settings.HorizonFile, new[] {"-180 0", "0 0", "1 60", "180 60"});
            var result = DLLAccess.Calculate(settings);
            for (var d = 0; d < 365; d++)
            for (var h = 0; h < 24; h++)
            {
                var sun = (azimuth: result.SolarAzimuthHourly[d, h] * 180 / Math.PI, elevation: result.SolarInclinationHourly[d, h] * 180 / Math.PI);
                var horizon = sun.azimuth > 1 ? 60 : sun.azimuth > 0 ? 60 * sun.azimuth : 0; // straight from 0 to 1
                Assert.Equal(sun.elevation < horizon ? 0 : result.BnHourly[d, h], result.BnHorHourly[d, h]);
                Assert.Equal(result.DhHourly[d, h] + result.BnHorHourly[d, h] * Math.Max(0, Math.Sin(result.SolarInclinationHourly[d, h])), result.GhHorHourly[d, h], 1);
            }
            Assert.True(result.GhHorYearly < 0.9 * result.GhYearly);
            Assert.True(result.GkHorHourly.Cast<float>().Sum() < 0.99 * result.GkHourly.Cast<float>().Sum()); // an east plane
            Assert.Equal(result.DhYearly, result.DhhYearly, 3);
        }

        [Fact]
        public void HumidityWindAndTheDataSource()
        {
            // the program's own data: the imported values are not used
            var settings = Bern();
            settings.DataSource = DataSource.Meteonorm;
            var own = DLLAccess.Calculate(settings);
            Assert.NotEqual(-0.5f, own.TaMonthly[0], 1);
            Assert.Equal(DataSource.Meteonorm, own.GlobalRadiationDataSource);
            Assert.False(own.GhImp);
            // humidity from temperature and a dew point at the daily minimum; wind from site and season
            for (var h = 0; h < 24; h++)
                Assert.Equal(100 * Math.Exp(17.62 * own.TdHourly[10, h] / (243.12 + own.TdHourly[10, h]) - 17.62 * own.TaHourly[10, h] / (243.12 + own.TaHourly[10, h])), own.RhHourly[10, h], 2);
            var rh = own.RhHourly.Cast<float>().ToList();
            Assert.InRange(rh.Min(), 30, 80);
            Assert.InRange(rh.Max(), 99, 100);
            Assert.True(own.FfMonthly[0] > own.FfMonthly[6]); // windier in winter
            Assert.InRange(own.FfYearly, 1, 8);
            Assert.True(own.FfHourly[10, 14] > own.FfHourly[10, 2]);
            Assert.Equal(225, own.DdMonthly[0], 0); // westerlies
            Assert.NotEqual(own.DdHourly[10, 2], own.DdHourly[10, 14]);
            settings.Situation = LocationSituations.City;
            Assert.True(DLLAccess.Calculate(settings).FfYearly < 0.9 * own.FfYearly);

            // the import chosen: its dew point, wind and diffuse where given
            settings = Bern();
            var imported = settings.MonthlyImportedData;
            imported.DewpointTemperature = imported.Temperature.Select(t => t - 7).ToArray();
            imported.Windspeed = Enumerable.Repeat((float?) 5.5f, 12).ToArray();
            imported.DiffuseRadiationHorizontal = imported.GlobalRadiation.Select(g => g / 2).ToArray();
            var result = DLLAccess.Calculate(settings);
            Assert.Equal(DataSource.ImportedData, result.GlobalRadiationDataSource);
            for (var m = 0; m < 12; m++)
            {
                Assert.Equal(imported.DewpointTemperature[m].Value, result.TdMonthly[m], 1);
                Assert.Equal(5.5, result.FfMonthly[m], 1);
                Assert.Equal(imported.DiffuseRadiationHorizontal[m].Value, result.DhMonthly[m], 0);
            }
        }

        [Fact]
        public void RandomSeedTurbidityAndHourlyImportAreRead()
        {
            // each seed its own days, the same months
            var settings = Bern();
            settings.RandomSeed = RandomSeeds.One;
            var one = DLLAccess.Calculate(settings);
            settings.RandomSeed = RandomSeeds.Two;
            var two = DLLAccess.Calculate(settings);
            Assert.NotEqual(one.GhDaily, two.GhDaily);
            Assert.Equal(one.GhMonthly[5], two.GhMonthly[5], 1);

            // the turbidity of the nearest AERONET site (Davos)
            var davos = new float[] {2.4f, 2.6f, 2.9f, 3.2f, 3.5f, 3.7f, 3.8f, 3.7f, 3.3f, 2.9f, 2.5f, 2.4f, 3.0f};
            settings.TurbidityType = TurbidityType.AeronetSolar;
            settings.Turbidity = davos;
            Assert.Equal(davos.Take(12), DLLAccess.Calculate(settings).TlMonthly);

            // the hourly import file: its hours from March on
            settings.HourlyImportFilename = Path.Combine(Root, "user", "2019_3_5_1_4_1.tsv");
            settings.HourlyImportYear = 2019;
            settings.HourlyImportMonth = 3;
            var march = new DateTime(2019, 3, 1).DayOfYear - 1;
            File.WriteAllLines(settings.HourlyImportFilename, new[] {"year=2019;month=3;qa_gh_h=5", "time\tGh\tTa"}
                .Concat(Enumerable.Range(0, 48).Select(i => $"{i}\t{(i % 24 == 12 ? 321 : 0)}\t{i % 24 - 3}")));
            var result = DLLAccess.Calculate(settings);
            Assert.Equal(321f, result.GhHourly[march + 1, 12]);
            Assert.Equal(0f, result.GhHourly[march + 1, 11]);
            Assert.Equal(8f, result.TaHourly[march, 11]);
            Assert.NotEqual(321f, result.GhHourly[march + 2, 12]);
            // not when the program's own data is chosen
            settings.DataSource = DataSource.Meteonorm;
            Assert.NotEqual(321f, DLLAccess.Calculate(settings).GhHourly[march + 1, 12]);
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
            // azimuth as the horizon editor draws it: north at -180, south at 0
            Assert.Equal(-180, horizon.Min(p => p.X));
            Assert.InRange(horizon.Single(p => p.X == -180).Y, 11, 13); // atan(1000 m / 4.6 km)
            Assert.Equal(2, horizon.Single(p => p.X == 0).Y);
        }
    }
}
