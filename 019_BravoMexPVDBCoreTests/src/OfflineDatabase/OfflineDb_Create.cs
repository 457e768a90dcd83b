/*
 * Checks that the offline database access rejects Create for every entry in TestDbEntries by
 * throwing DatabaseMissingFeatureException.
 */
using BravoMex.PV.DB.Core.Exceptions;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_Create : OfflineDbTestBase
    {
        [Test]
        public void ShouldReturnCorrectException()
        {
            foreach (var dbEntry in TestDbEntries)
            {
                Assert.Throws<DatabaseMissingFeatureException>(() =>
                OfflineDatabaseAccess.Create<DbEntry>(dbEntry));
            }
        }
    }
}
