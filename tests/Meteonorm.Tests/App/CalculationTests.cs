/*
 * Calculates Berlin through the Dlllayer, using the output parameters, the aerosol station file
 * and the default output format. It then checks the monthly and daily results and saves the
 * monthly output into the prepared user folder. All tests in the UserFolder collection run one
 * after another, as xUnit does within one collection.
 */
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using DllAccess;
using Meteonorm.Models;
using Meteonorm.Models.Importers;
using Xunit;

namespace Meteonorm.Tests.App
{
    [Collection(UserFolder.Collection)]
    public class CalculationTests
    {
        [Fact]
        public void CityCalculated_AndItsMonthlyValuesSaved_WhatDemoModeAllowsForIt()
        {
            var folder = UserFolder.Prepare();
            // The output directory setting points at the prepared folder for the length of this
            // test.
            Properties.Settings.Default.defaultOutputDirectory = folder;
            var parameters = CustomFormatsImporter.ReadParametersFromDisk(Directories.Resource(@"Settings\OutputParameters.xml"));
            var aeronet = AeronetImporter.ImportStationsFromTextFile(Directories.DataFile("tl_aeronet_mean_v7.txt"));
            var berlin = new LocationCity { id = "1524", name = "Berlin", Coordinates = new Coordinates(52.52, 13.40, 34), timezone = 1, situation = LocationSituations.City };

            // the output format a first start restores (MainWindow): the setting's default, a format the formats file lists
            var settings = new DataSettings();
            settings.SetOutputFormatByID(Properties.Settings.Default.outputFormatID);
            Assert.Contains(SystemFormatsImporter.ImportSystemFormatsFromXML(Directories.Resource(@"Settings\Formats.xml"), out _), f => f.ID == settings.GetOutputFormatID());

            Dlllayer.Calculate(berlin, settings, false, parameters, aeronet);

            var result = berlin.CalculationResult;
            Assert.Equal(12, result.GhMonthly.Length);
            // northern latitude: more radiation in June than in December
            Assert.True(result.GhMonthly[5] > 3 * result.GhMonthly[11]);
            // One sunrise and sunset entry for each day of a 365-day year.
            Assert.Equal(365, berlin.SunriseSunsets.Count);

            // Saving is allowed for this city without a licence, matching what LicenceTests shows
            // for id 1524 on a fresh machine.
            Assert.True(new LicenseManager().IsAllowedToSaveOutputDataForLocation(berlin));
            var file = Path.Combine(folder, "berlin.dat");
            Dlllayer.SaveOutput(berlin, OutputDataTimeFormatCodes.Month, file);
            Assert.True(File.ReadAllLines(file).Length >= 12);
        }
    }
}
