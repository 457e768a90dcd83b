/*
 * Checks that GetDatabaseVersions on the shared offline access returns exactly the four expected
 * versions, paired by major and minor version number.
 */
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetDatabaseVersions : OfflineDbTestBase
    {
        /// <summary>
        /// Uses the OfflineDatabaseAccess property rather than a date-specific access. List order
        /// does not matter, because each actual version is looked up by its version numbers, and
        /// First throws for an unknown one.
        /// </summary>
        private void TestDatabaseVersions(List<DatabaseVersion> expectedDatabaseVersions)
        {
            var actualDatabaseVersions = OfflineDatabaseAccess.GetDatabaseVersions();

            Assert.AreEqual(expectedDatabaseVersions.Count, actualDatabaseVersions.Count);

            foreach (var actualDatabaseVersion in actualDatabaseVersions)
            {
                var expectedDatabaseVersion = expectedDatabaseVersions.First(x => x.MajorVersion == actualDatabaseVersion.MajorVersion && x.MinorVersion == actualDatabaseVersion.MinorVersion);
                Comparer.DeepCompare(expectedDatabaseVersion, actualDatabaseVersion);
            }
        }

        [Test]
        public void ShouldReturnCorrectDatabaseVersions()
        {
            var expectedDatabaseVersions = new List<DatabaseVersion>
                {
                    OfflineDbEntries.DatabaseVersion_DbChange_2,
                    OfflineDbEntries.DatabaseVersion_Initial_1,
                    OfflineDbEntries.DatabaseVersion_Publish_11,
                    OfflineDbEntries.DatabaseVersion_Publish_12,
                };
            TestDatabaseVersions(expectedDatabaseVersions);
        }
    }
}
