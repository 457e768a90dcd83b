using System;
using PVModelling.DiffuseModel;
using SolarIrradianceSimulation;
using Xunit;

namespace GeoTSol.Tests.PVModelling
{
    public class SolarPositionTests
    {
        [Fact]
        public void SunAtSolarNoonOnJune21()
        {
            // Latitude 47 N, longitude 7.5 E, UTC+1: the hour 12:00-13:00 of day 172 has its midpoint
            // 12:30 at mean solar noon. By hand: elevation 90 - 47 + 23.44 (declination) = 66.44 deg,
            // the sun due south (the equation of time, -1.6 min, turns it < 1 deg east),
            // extraterrestrial irradiance 1367 * (1 + 0.033 * cos(2 pi 172 / 365)) = 1322.6 W/m2.
            var samples = new SolarPositionCalculator(new LocationInfo(47.0, 7.5, 1.0, 500)).GetHourlySamples();

            Assert.Equal(8760, samples.Count);
            var noon = samples[171 * 24 + 12];
            Assert.Equal(66.44, noon.Elevation * 180 / Math.PI, 1);
            Assert.InRange(noon.Azimuth * 180 / Math.PI, 179.0, 180.0);
            Assert.Equal(1322.6, noon.ExtraterrestrialIrradiance, 1);
        }
    }
}
