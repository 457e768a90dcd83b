/*
 * Checks that LocationFilter hides locations by region and by location type. A fresh filter is
 * inactive, and each pass of the loop unticks one region on a new filter and expects only that
 * region's sample location to be hidden. A last filter with two types unticked is then checked
 * against a mixed list of locations.
 */
using System;
using System.Linq;
using Meteonorm.Models;
using Xunit;

namespace Meteonorm.Tests.App
{
    public class WindowModelTests
    {
        [Fact]
        public void LocationFilter_HidesTheLocationsOfEachUntickedRegionAndType()
        {
            Location City(double lat, double lon) => new LocationCity { Coordinates = new Coordinates(lat, lon) };
            Location Station(double lat, double lon) => new LocationWeatherStation { Coordinates = new Coordinates(lat, lon) };
            // Each entry pairs the setter that unticks one region with a sample location inside
            // it.
            var regions = new (Action<LocationFilter> Untick, Location Location)[]
            {
                (f => f.ShowSwitzerland = false, Station(46.99, 7.46)), // Bern
                (f => f.ShowEurope = false, City(48.86, 2.35)), // Paris
                (f => f.ShowUSA = false, Station(40.65, -73.78)), // New York
                (f => f.ShowAmericas = false, City(-12.05, -77.04)), // Lima
                (f => f.ShowAfrica = false, City(-1.29, 36.82)), // Nairobi
                (f => f.ShowAsia = false, City(24.71, 46.68)), // Riyadh
                (f => f.ShowOceania = false, City(-33.87, 151.21)), // Sydney
            };
            Assert.False(new LocationFilter().FilterActive);
            foreach (var region in regions)
            {
                var filter = new LocationFilter();
                region.Untick(filter);
                Assert.True(filter.FilterActive);
                // Expected visibility is true everywhere except the entry's own location, matched
                // by reference.
                Assert.Equal(regions.Select(r => r.Location != region.Location), regions.Select(r => filter.Shows(r.Location)));
            }

            var types = new LocationFilter { ShowInterpolatedCities = false, ShowDRY = false };
            var locations = new Location[]
            {
                Station(46.99, 7.46), City(47.05, 8.31), new LocationWeatherStationWithoutGlobalRadiation { Coordinates = new Coordinates(47.25, 9.34) },
                new LocationDesignReferenceYear { Coordinates = new Coordinates(46.93, 7.42) },
            };
            // The two station types stay visible, while the city and the design reference year are
            // hidden by the two unticked types.
            Assert.Equal(new[] { true, false, true, false }, locations.Select(types.Shows));
        }
    }
}
