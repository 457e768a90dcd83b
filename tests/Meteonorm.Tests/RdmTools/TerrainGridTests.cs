/*
 * Checks terrain altitude reading. A small RDM grid written as raw 16-bit values is exported to
 * PNG and read back through GeoData with a half-degree position encoder. The shipped tiles are
 * checked against known altitudes of locations. The first test deletes its two temporary files in
 * finally blocks, after disposing GeoData.
 */
using System;
using System.IO;
using DllAccess;
using Meteonorm.Models;
using RdmTools.Lib.Codecs;
using RdmTools.Lib.GeoData;
using RdmTools.Lib.PosEncoder;
using RdmTools.Lib.Rdm;
using RdmTools.Lib.Types;
using Xunit;

namespace Meteonorm.Tests.RdmTools
{
    public class TerrainGridTests
    {
        [Fact]
        public void RdmGridExportedToPngDecodesToItsAltitudes()
        {
            // 3 x 3 altitudes in metres, row after row; -600 lies below the codec's -500 and is unset.
            short[] altitudes = { 100, 200, 300, -472, 0, 4810, -600, 1500, 8848 };
            var rdmPath = Path.GetTempFileName();
            var pngPath = rdmPath + ".png";
            try
            {
                using (var writer = new BinaryWriter(File.Create(rdmPath)))
                {
                    foreach (var altitude in altitudes)
                        writer.Write(altitude);
                }
                var rdm = new RdmFile(rdmPath, 1, 1, 3);
                // The minimum and maximum span all written values, including the -600 below the
                // codec's range.
                Assert.Equal(-600, rdm.MinValue);
                Assert.Equal(8848, rdm.MaxValue);
                rdm.Export(pngPath);

                // Half-degree pixels from 46 N / 7 E.
                var geoData = new GeoData(pngPath, new RcpPositionEncoder(0.5, 0.5, 46.0, 7.0, 3));
                try
                {
                    // With (8.25 - 7) / 0.5 = 2.5 and (46.75 - 46) / 0.5 = 1.5, the point falls in
                    // column 2 of row 1, the cell holding 4810.
                    Assert.Equal(4810, geoData.GetData(new LatLon(46.75, 8.25)));
                    var grid = geoData.GetGrid(new LatLon(46.75, 7.75), 3, 3);
                    for (var y = 0; y < 3; y++)
                        for (var x = 0; x < 3; x++)
                            Assert.Equal(y == 2 && x == 0 ? -999 : (int)altitudes[y * 3 + x], grid[x, y]);
                }
                finally
                {
                    geoData.Dispose();
                }
            }
            finally
            {
                File.Delete(rdmPath);
                File.Delete(pngPath);
            }
        }

        [Fact]
        public void ShippedTilesGiveTheAltitudesOfTheShippedLocations()
        {
            // stations and cities of meteonorm8_small.sql with their altitudes
            foreach (var (lat, lon, altitude) in new[] { (46.99, 7.46, 553), (47.25, 9.34, 2502), (47.56, 7.59, 260), (40.41, -3.68, 667), (40.65, -73.78, 4),
                         (-33.87, 151.21, 19), (51.51, -0.13, 11), (52.52, 13.40, 34), (35.68, 139.77, 6), (48.86, 2.35, 35), (-1.29, 36.82, 1661) })
                Assert.InRange(Utilities.GetAltitude(lat, lon, Directories.DataDirectory).Value, altitude - 50, altitude + 50);
            // and terrain between them: the Alps south of Bern rise above the plateau
            Assert.True(Utilities.GetAltitude(46.6, 7.9, Directories.DataDirectory) > 1500);
        }
    }
}
