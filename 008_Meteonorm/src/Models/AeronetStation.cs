/*
 * Picks, for a location, the nearest station from a list of stations that each carry a name,
 * coordinates and a turbidity array, by comparing WGS distances in one linear pass.
 */
using Meteonorm.Helpers;
using System.Collections.Generic;

namespace Meteonorm.Models
{
    public class AeronetStation
    {
        public string Name { get; set; }
        public Coordinates Coordinates { get; set; }
        public float[] Turbidity { get; set; }
    }

    public static class AeronetHelper
    {
        /// <summary>
        /// Findet die nächstgelegene Aeronetstation.
        /// </summary>
        public static AeronetStation FindClosestStationTo(Location location, IEnumerable<AeronetStation> list)
        {
            AeronetStation closest = null;
            double distance = 0;

            var lc = location.Coordinates.WGS;

            foreach (var station in list)
            {
                double localDistance = Helpers.Coordinates.Coordinator.DistanceBetween(lc, station.Coordinates.WGS);
                // The null test lets the first station set the starting distance. The strict
                // less-than keeps the earlier station on ties, and an empty list returns null.
                if (closest == null || localDistance < distance)
                {
                    closest = station;
                    distance = localDistance;
                }
            }
            return closest;
        }
    }
}
