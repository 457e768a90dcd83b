/*
 * Checks licensing on a prepared user folder, first with no serial and then with a serial and
 * signature that do not validate; both cases end in demo mode.
 */
using System.IO;
using Meteonorm.Models;
using Xunit;

namespace Meteonorm.Tests.App
{
    [Collection(UserFolder.Collection)]
    public class LicenceTests
    {
        [Fact]
        public void FreshMachine_RunsInDemoMode_SavingOnlyTheFiveFixedCities()
        {
            UserFolder.Prepare();
            var manager = new LicenseManager();

            Assert.Equal(LicenseErrorCodes.MissingSerial, manager.LicenseIsValid());
            Assert.True(manager.IsInDemoMode());
            Assert.False(manager.IsAllowedToSaveOutputData());
            // In demo mode, permission to save depends on the location id: 1524 may be saved, 3001
            // may not.
            Assert.True(manager.IsAllowedToSaveOutputDataForLocation(new LocationCity { id = "1524" }));
            Assert.False(manager.IsAllowedToSaveOutputDataForLocation(new LocationCity { id = "3001" }));
            // Without a licence, the location limit is the settings default.
            Assert.Equal(Properties.Settings.Default.locationsSelectionLimit, manager.GetMaximumNumberOfLocationsFromOption());
        }

        [Fact]
        public void WrongSerialAndForeignSignature_AreRefused()
        {
            Assert.False(Serial.Valid("ABCD-EFGH-IJKL-MNOP"));
            // A serial that fails validation has licence type 0.
            Assert.Equal(0, Serial.GetLicenseType("ABCD-EFGH-IJKL-MNOP"));

            UserFolder.Prepare();
            File.WriteAllText(Path.Combine(Directories.CommonDataDirectory, "license.xml"),
                "<license><name>N</name><prename>P</prename><email>e@x</email><serial>ABCD-EFGH-IJKL-MNOP</serial><registrationdate>2024-01-01</registrationdate><channel>8.0</channel></license>");
            File.WriteAllText(Path.Combine(Directories.CommonDataDirectory, "signature.txt"), "signature of another computer");
            var manager = new LicenseManager();

            // An invalid serial together with a signature file from elsewhere gives UnknownError
            // rather than MissingSerial.
            Assert.Equal(LicenseErrorCodes.UnknownError, manager.LicenseIsValid());
            Assert.True(manager.IsInDemoMode());
        }
    }
}
