/*
 * Verifies GetAllPublishMetadata on offline accesses built for different maintenance end dates,
 * matching the returned entries to the expected ones by PublishDate.
 */
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetAllPublishMetadata : OfflineDbTestBase
    {
        /// <summary>
        /// Checks the count first, then pairs each actual entry with the expected one of equal
        /// PublishDate; First throws if an actual date has no expected counterpart, so a wrong date
        /// fails the test.
        /// </summary>
        private void TestPublishMetadata(DateTime maintenanceEndData, List<PublishMetadata> expectedPublishMetadata)
        {
            var sut = GetOfflineDatabaseAccess(maintenanceEndData);

            var actualPublishMetadataList = sut.GetAllPublishMetadata();

            Assert.AreEqual(expectedPublishMetadata.Count, actualPublishMetadataList.Count);

            foreach (var actualPublishMetadata in actualPublishMetadataList)
            {
                var expectedPublishMetadata2 = expectedPublishMetadata.First(x => x.PublishDate == actualPublishMetadata.PublishDate);
                Comparer.DeepCompare(expectedPublishMetadata2, actualPublishMetadata);
            }
        }

        [Test]
        public void ShouldReturnCorrectPublishMetadata()
        {
            // The expected list grows with the date: nothing at 1900, PublishMetadata_11 at 2011,
            // and both entries at 2012.
            var expectedPublishMetadata = new List<PublishMetadata>();
            TestPublishMetadata(new DateTime(1900, 1, 1), expectedPublishMetadata);
            expectedPublishMetadata.Add(OfflineDbEntries.PublishMetadata_11);
            TestPublishMetadata(new DateTime(2011, 1, 1), expectedPublishMetadata);
            expectedPublishMetadata.Add(OfflineDbEntries.PublishMetadata_12);
            TestPublishMetadata(new DateTime(2012, 1, 1), expectedPublishMetadata);
        }
    }
}
