/*
 * Checks GetLatestPublishMetadata at three maintenance end dates: null at 1900, PublishMetadata_11
 * at 2011, and PublishMetadata_12 at 2012.
 */
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetLatestPublishMetadata : OfflineDbTestBase
    {
        /// <summary>
        /// A null expectation means the call must return null; otherwise the result is
        /// deep-compared.
        /// </summary>
        private void TestPublishMetadata(DateTime maintenanceEndData, PublishMetadata expectedPublishMetadata)
        {
            var sut = GetOfflineDatabaseAccess(maintenanceEndData);

            var actualPublishMetadata = sut.GetLatestPublishMetadata();

            if (expectedPublishMetadata is null)
            {
                Assert.IsNull(actualPublishMetadata);
                return;
            }

            Comparer.DeepCompare(expectedPublishMetadata, actualPublishMetadata);
        }

        [Test]
        public void ShouldReturnCorrectPublishMetadata()
        {
            var publishMetadata1 = OfflineDbEntries.PublishMetadata_11;
            var publishMetadata2 = OfflineDbEntries.PublishMetadata_12;
            TestPublishMetadata(new DateTime(1900, 1, 1), null);
            TestPublishMetadata(new DateTime(2011, 1, 1), publishMetadata1);
            TestPublishMetadata(new DateTime(2012, 1, 1), publishMetadata2);
        }
    }
}
