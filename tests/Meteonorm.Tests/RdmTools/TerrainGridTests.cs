using System;
using System.IO;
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
                Assert.Equal(-600, rdm.MinValue);
                Assert.Equal(8848, rdm.MaxValue);
                rdm.Export(pngPath);

                // Half-degree pixels from 46 N / 7 E.
                var geoData = new GeoData(pngPath, new RcpPositionEncoder(0.5, 0.5, 46.0, 7.0, 3));
                try
                {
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
    }
}
