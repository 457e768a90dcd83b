using System.Drawing;
using QuareTix.GeoTSol.Deklarationen.Properties;
using Xunit;

namespace GeoTSol.Tests.Deklarationen
{
    public class ResourcesTests
    {
        [Fact]
        public void FormattedTextIsFilledWithTheCallersValues()
        {
            // As the simulation dialog fills it: current day, number of days.
            string text = string.Format(Resources.RS_SimulationDayProgress, 12, 365);

            Assert.Equal("Simulation: Tag 12 von 365", text);
        }

        [Fact]
        public void ImagesComeFromTheResourceManagerByName()
        {
            // The plant picture builder asks the resource manager by a composed name and reads the
            // PV module picture's size through the typed property.
            var anlage = (Bitmap)Resources.ResourceManager.GetObject("Anlage_ErdsondenWPA 5.1_large");

            Assert.NotNull(anlage);
            Assert.Equal(40, (int)(Resources.pvmodul_anlage.Width / 7.5));
        }
    }
}
