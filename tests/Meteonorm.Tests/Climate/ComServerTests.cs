/*
 * Checks the COM server's two PVsyst calls for Bern. The minute call returns 60 values averaging
 * the given hourly value, and all zeros for a December night hour. The hourly call turns monthly
 * means into 8760 hours with matching yearly means.
 */
using System.Linq;
using DORLATRA.Com;
using Xunit;

namespace Meteonorm.Tests.Climate
{
    [Collection("ClimateEngine")]
    public class ComServerTests
    {
        [Fact]
        public void PvsystGetsMinuteAndHourlyValues()
        {
            var server = new Server();
            // 21 June, 12:00-13:00 in Bern: 60 minutes whose mean is the hour's value
            var minutes = server.GetMeteoPVSystMin("", "", 46.95f, 7.44f, 540, 1, 0, 1, 6, 21, 13, 600, 12, 2, 3);
            Assert.Equal(60, minutes.Length);
            Assert.Equal(600, minutes.Average(), 1);
            Assert.All(server.GetMeteoPVSystMin("", "", 46.95f, 7.44f, 540, 1, 0, 1, 12, 21, 2, 600, 12, 2, 3), v => Assert.Equal(0f, v));

            // Every month gets 150 in column 0 and 10 in column 1, which come back in hourly
            // columns 0 and 3.
            var monthly = new float[12, 2];
            for (var m = 0; m < 12; m++)
            {
                monthly[m, 0] = 150;
                monthly[m, 1] = 10;
            }
            var hourly = server.GetMeteoPVSyst("id", "", "", 46.95f, 7.44f, 540, 1, 0, 1, monthly);
            Assert.Equal(8760, hourly.GetLength(0));
            Assert.Equal(150, Enumerable.Range(0, 8760).Average(i => hourly[i, 0]), 0);
            Assert.Equal(10, Enumerable.Range(0, 8760).Average(i => hourly[i, 3]), 1);
        }
    }
}
