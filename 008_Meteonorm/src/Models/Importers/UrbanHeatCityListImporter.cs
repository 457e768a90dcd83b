/*
 * Builds a list of named city rectangles from a tab-separated file. ParseFile loads the file into
 * a DataTable whose column names come from the first line, and Import turns each row into an
 * UrbanHeatCity using its City, Latmin, Latmax, Lonmin and Lonmax columns.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows;
using Meteonorm.Helpers.Misc;
using DORLATRA.Shared.Logging;

namespace Meteonorm.Models.Importers
{
    public class UrbanHeatCityListImporter
    {
        private readonly string _filename;

        public UrbanHeatCityListImporter(string filename)
        {
            this._filename = filename;
        }

        public UrbanHeatCityList Import()
        {
            var urbanHeatCities = new UrbanHeatCityList();
            var dt = this.ParseFile();
            foreach (DataRow row in dt.Rows)
            {
                // Each row is converted on its own; any exception, such as one from a missing
                // column name, is logged and drops only that row.
                try
                {
                    var name = row["City"].ToString();

                    var minLat = ParseToNumber.CrossRegionalParse(row["Latmin"].ToString());
                    var maxLat = ParseToNumber.CrossRegionalParse(row["Latmax"].ToString());
                    var minLon = ParseToNumber.CrossRegionalParse(row["Lonmin"].ToString());
                    var maxLon = ParseToNumber.CrossRegionalParse(row["Lonmax"].ToString());

                    // Latitude goes into X and longitude into Y; the Rect spans both points
                    // whatever their order, so swapped min and max values give the same area.
                    var area = new Rect(new Point(minLat, minLon), new Point(maxLat, maxLon));

                    urbanHeatCities.Add(new UrbanHeatCity(name, area));
                }
                catch (Exception ex)
                {
                    Logger.Exception(ex);
                }
            }

            return urbanHeatCities;
        }

        private DataTable ParseFile()
        {
            var dataTable = new DataTable();
            using var fs = new StreamReader(this._filename);
            var separator = new[] { '\t' };
            var headers = fs.ReadLine()?.Split(separator);

            if (headers != null)
            {
                foreach (var header in headers)
                {
                    dataTable.Columns.Add(header);
                }
            }

            // Peek returns -1 at the end of the file, which ends the loop; an empty file gives a
            // table with no columns and no rows.
            while (fs.Peek() > 0)
            {
                var line = fs.ReadLine();
                if (line != null)
                {
                    var fields = line.Split(separator).ToArray();
                    var dataTableNewRow = dataTable.NewRow();
                    // A line with more fields than header columns makes this assignment throw,
                    // outside Import's per-row catch; a line with fewer fields leaves the
                    // remaining columns empty.
                    dataTableNewRow.ItemArray = fields;
                    dataTable.Rows.Add(dataTableNewRow);
                }

            }

            return dataTable;
        }
    }
}
