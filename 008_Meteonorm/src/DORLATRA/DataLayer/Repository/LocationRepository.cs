/*
 * Reads weather-station data sources from a SQLite table through DbHelper and keeps, for each
 * station number, the row with the latest year. LocationRepository owns one DbHelper built from
 * the given connection and auto-close flag. GetDataSourcesForWeatherStations returns the result as
 * a dictionary keyed by station number.
 */
using System.Data.SQLite;
using System.Data.Common;
using DORLATRA.Shared.DataLayer;
using Meteonorm.Models;

namespace DORLATRA.DataLayer.Repository
{
    public class StationDataSources : System.Collections.Generic.Dictionary<double, StationDataSource>
    {

    }

    public class LocationRepository
    {
        public readonly DbHelper dbHelper;

        public LocationRepository(SQLiteConnection db, bool isAutoCloseDBConnection = true)
        {
            dbHelper = new DbHelper(db, isAutoCloseDBConnection);
        }

        public StationDataSources GetDataSourcesForWeatherStations()
        {
            var dataSources = new StationDataSources();
            var reader = dbHelper.GetReader("SELECT wmonr, y2, src FROM dorlatra0xt_gh");
            while (reader.Read())
            {
                // Columns are looked up by name on each row; wmonr and y2 are read as doubles and
                // src as a 16-bit integer, which is cast to LocationDataSource.
                var wmo = reader.GetDouble(reader.GetOrdinal("wmonr"));
                var year = reader.GetDouble(reader.GetOrdinal("y2"));
                var dataSource = new StationDataSource()
                {
                    Wmo = wmo,
                    Year = year,
                    DataSource = (LocationDataSource)reader.GetInt16(reader.GetOrdinal("src")),
                };
                //if wmo number not existing -> add in dictionary,
                //if year is higher as saved in dictionary -> replace
                if(!dataSources.ContainsKey(wmo))
                {
                    dataSources.Add(wmo, dataSource);
                }else if(dataSources[wmo].Year<year)
                {
                    // Replacement needs a strictly higher year, so for equal years the first row
                    // read stays; e.g. rows (1234, 2010) then (1234, 2015) keep the 2015 source.
                    dataSources[wmo] = dataSource;
                }
            }
            // An empty table yields an empty dictionary.
            return dataSources;
        }
    }
}
