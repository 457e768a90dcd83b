/*
 * Checks the files the Help menu relies on. Both handbooks must begin with the %PDF header. Each
 * example exchange file must import through the importer the program uses and give a known number
 * of entries.
 */
using System.IO;
using System.Linq;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using Xunit;

namespace Meteonorm.Tests.App
{
    [Collection(UserFolder.Collection)]
    public class HelpMenuTests
    {
        [Fact]
        public void HandbooksAndExampleFilesShip_AndTheExamplesImport()
        {
            UserFolder.Prepare();
            // the files the Help menu opens (MainWindow)
            Assert.StartsWith("%PDF", File.ReadAllText(Directories.Resource("Docs\\dorlatra2_software.pdf")));
            Assert.StartsWith("%PDF", File.ReadAllText(Directories.Resource("Docs\\dorlatra2_theory.pdf")));
            var examples = Directories.Resource("Examples\\");

            // one example of each exchange file, read as the program reads it
            Assert.Equal(12, MonthlyDataImporter.ImportDataFromFile(Path.Combine(examples, "monthly-values.csv")).GetValues(ImportedDataHeaders.gh).Count(v => v > 0));
            Assert.Equal(2, CustomLocationImporter.ImportLocationsFromFile(Path.Combine(examples, "locations.csv")).Count);
            Assert.Equal(2, BatchModeLocationsImporter.ImportLocationsFromBatchFile(Path.Combine(examples, "batch-locations.csv"), out _).Count);
            Assert.Equal(8, HorizonImporter.LoadFromDisk(Path.Combine(examples, "horizon.hor")).Count);
            var all = CustomFormatsImporter.ReadParametersFromDisk(Directories.Resource(@"Settings\OutputParameters.xml"));
            var format = CustomFormatsImporter.ImportFormatFileFromDisk(Path.Combine(examples, "custom-format.muf"), all);
            // The example format holds exactly the initial parameters, in their order.
            Assert.Equal(CustomFormatsImporter.ReturnInitialParametersInOrder(all), format.MyParameters);
        }
    }
}
