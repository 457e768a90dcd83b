/*
 * Tells whether a map point lies inside an urban heat city's rectangle, and whether that city has
 * future data. UrbanHeatCityLimits imports the city list from a data file on first use and caches
 * it in a static field. Its Contains and CanUseFutureScenarios overloads then query
 * UrbanHeatCityList, which checks each city's bounds.
 */
using System.Windows;
using System.Linq;
using System.Collections.Generic;

namespace Meteonorm.Models
{
    public class UrbanHeatCity
    {
        private readonly Rect _bounds;
        /// <summary>
        /// The name must match one of these exactly, including case.
        /// </summary>
        private readonly string[] _citiesWithFutureData = new[] { "Barcelona", "Berlin", "Bern", "Bremen", "Prague", "Rome", "Vienna"};

        public UrbanHeatCity(string name, Rect bounds)
        {
            _bounds = bounds;
            HasFutureData = _citiesWithFutureData.Contains(name);
        }

        public bool Contains(Point p)
        {

            return _bounds.Contains(p);
        }

        public bool HasFutureData { get; }
    }

    internal static class UrbanHeatCityLimits 
    {
        static readonly private string _urbanHeatCityLimitsFileName = "urban_cities_limits.txt";
        static private UrbanHeatCityList _list = null;

        public static void GetLimits()
        {
            // Imported on the first query and reused afterwards; nothing resets it.
            if (_list == null)
            {
                var importer = new Importers.UrbanHeatCityListImporter(Directories.DataFile(_urbanHeatCityLimitsFileName));
                _list = importer.Import();
            }
        }

        public static bool Contains(Point p)
        {
            GetLimits();
            return _list.HasUrbanHeat(p);
        }

        public static bool Contains(Coordinates c)
        {
            return Contains(c.ToPoint());
        }

        public static bool CanUseFutureScenarios(Point p)
        {
            GetLimits();
            return _list.HasFutureScenarios(p);
        }

        public static bool CanUseFutureScenarios(Coordinates c)
        {
            return CanUseFutureScenarios(c.ToPoint());
        }
    }

    public class UrbanHeatCityList
    {
        private readonly List<UrbanHeatCity> _list = new List<UrbanHeatCity>();

        public void Add(UrbanHeatCity city)
        {
            _list.Add(city);
        }

        public bool HasUrbanHeat(Point p)
        {
            return _list.Any(city => city.Contains(p));
        }

        public bool HasFutureScenarios(Point p)
        {
            // A point qualifies only if it lies in a city that has future data; with overlapping
            // cities, any one qualifying city is enough.
            return _list.Any(city => city.HasFutureData && city.Contains(p));
        }
    }
}
