/*
 * Verifies GetChangelogEntries on offline accesses built for given maintenance end dates. It
 * covers a known publish date, a date with no entries, and a default date that must be rejected.
 */
using BravoMex.PV.DB.Core.Exceptions;
using BravoMex.PV.Models;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_GetChangelogEntries : OfflineDbTestBase
    {
        /// <summary>
        /// Pairs each returned entry with an expected one by Guid and Version; the returned Id is
        /// set to 0 first, so the comparison sees Id 0 whatever the database assigned.
        /// </summary>
        private void TestChangelogEntries(DateTime maintenanceEndData, DateTime publishDate, List<ChangelogEntry> expectedChangelogEntries)
        {
            var sut = GetOfflineDatabaseAccess(maintenanceEndData);

            var actualChangelogEntries = sut.GetChangelogEntries(publishDate);

            Assert.AreEqual(expectedChangelogEntries.Count, actualChangelogEntries.Count);

            // Equal counts of zero leave nothing more to compare.
            if (!actualChangelogEntries.Any())
            {
                return;
            }

            foreach (var actualChangelogEntry in actualChangelogEntries)
            {
                var expectedChangelogEntry = expectedChangelogEntries.First(x => x.Guid == actualChangelogEntry.Guid && x.Version == actualChangelogEntry.Version);
                actualChangelogEntry.Id = 0;
                Comparer.DeepCompare(expectedChangelogEntry, actualChangelogEntry);
            }
        }

        [Test]
        public void ShouldReturnCorrectChangelogEntries()
        {
            // The same two entries are expected for publish 11 at both maintenance end dates, and
            // none for a 1900 publish date.
            var expectedChangelogEntries = new List<ChangelogEntry> { OfflineDbEntries.ChangelogEntry_1_11, OfflineDbEntries.ChangelogEntry_2_11 };
            TestChangelogEntries(new DateTime(1900, 1, 1), OfflineDbEntries.PublishMetadata_11.PublishDate, expectedChangelogEntries);
            TestChangelogEntries(new DateTime(2020, 1, 1), OfflineDbEntries.PublishMetadata_11.PublishDate, expectedChangelogEntries);
            expectedChangelogEntries.Clear();
            TestChangelogEntries(new DateTime(1900, 1, 1), new DateTime(1900, 1, 1), expectedChangelogEntries);
            TestChangelogEntries(new DateTime(2020, 1, 1), new DateTime(1900, 1, 1), expectedChangelogEntries);
        }

        [Test]
        public void ShouldReturnCorrectException()
        {
            // A default DateTime publish date is expected to raise
            // DatabaseInvalidParameterException out of GetChangelogEntries.
            Assert.Throws<DatabaseInvalidParameterException>(() => TestChangelogEntries(new DateTime(1900, 1, 1), default, new List<ChangelogEntry>()));
        }
    }
}
