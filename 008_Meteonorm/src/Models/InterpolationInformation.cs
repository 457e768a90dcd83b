/*
 * Lists the stations used to interpolate a location and formats them as text with distances.
 * Constructors resolve WMO identifiers through the application state, drop those that match
 * nothing, and can record a begin-end period for the nearest station. ToString(Location) shows
 * each station's name with its rounded kilometre distance from the given source, and puts the
 * period into the first entry.
 */
using Meteonorm.Helpers.Coordinates;
using System.Collections.Generic;
using System.Linq;

namespace Meteonorm.Models
{
    internal class InterpolationInformation
    {
        private readonly App _app;

        public List<Location> InterpolationLocations { get; set; }
        public string NearestStationInterpolationPeriod { get; set; }

        public InterpolationInformation()
        {
            // Requires the running App, since its State is used for every lookup.
            _app = (App)App.Current;
            InterpolationLocations = new List<Location>();
        }

        public InterpolationInformation(string[] wmos) : this()
        {
            AddInterpolationLocationsByWMO(wmos);
        }

        public InterpolationInformation(string[] globalRadiationInterpolationNearestStations, int globalRadiationNearestStationPeriodBeginning, int globalRadiationNearestStationPeriodEnding) : 
            this(globalRadiationInterpolationNearestStations)
        {
            // The period is recorded only when both years are non-zero. For example, 1991 and 2010
            // give "1991-2010".
            if (globalRadiationNearestStationPeriodBeginning != 0 && globalRadiationNearestStationPeriodEnding != 0)
            {
                NearestStationInterpolationPeriod = string.Format("{0}-{1}", globalRadiationNearestStationPeriodBeginning, globalRadiationNearestStationPeriodEnding);
            }
        }

        public void AddInterpolationLocationsByWMO(string[] wmos)
        {
            // Replaces any earlier list. The order follows the input array, minus identifiers that
            // resolve to nothing.
            InterpolationLocations.Clear();

            foreach (var location in wmos.Select(wmo => _app.State.FindLocationByWMOFirstThenGUID(wmo)).Where(l => l != null))
            {
                InterpolationLocations.Add(location);
            }
        }

        public string ToString(Location source)
        {
            // An empty list is shown as "-".
            if (InterpolationLocations.Count == 0) return "-";
            var lst = new List<string>(InterpolationLocations.Count);
            lst.AddRange(
                from target in InterpolationLocations 
                let distance = System.Math.Round(Coordinator.DistanceBetween(source.Coordinates.WGS, target.Coordinates.WGS)) 
                select string.Format("{0} ({1} km)", target.name, distance));
            if (NearestStationInterpolationPeriod != null)
            {
                // Puts the period into the first entry's parenthesis, so "Bern (12 km)" becomes
                // "Bern (1991-2010, 12 km)". The first entry is the first identifier that
                // resolved.
                var t = lst[0].Replace("(", string.Format("({0}, ", NearestStationInterpolationPeriod));
                lst[0] = t;
            }

            return string.Join(", ", lst);
        }
    }
}
