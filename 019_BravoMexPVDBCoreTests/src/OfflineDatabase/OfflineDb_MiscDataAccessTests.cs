/*
 * Confirms that the offline database access refuses user-related calls by throwing
 * DatabaseMissingFeatureException.
 */
using NUnit.Framework;
using System;
using BravoMex.PV.DB.Core.Exceptions;

namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_CheckIfUserExists : OfflineDbTestBase
    {
        [Test]
        public void ShouldReturnCorrectException()
        {
            // Null, empty and non-empty names all throw the same exception, so the refusal does
            // not depend on the argument.
            Assert.Throws<DatabaseMissingFeatureException>(() => { OfflineDatabaseAccess.CheckIfUserExists(null); });
            Assert.Throws<DatabaseMissingFeatureException>(() => { OfflineDatabaseAccess.CheckIfUserExists(String.Empty); });
            Assert.Throws<DatabaseMissingFeatureException>(() => { OfflineDatabaseAccess.CheckIfUserExists("notEmptyString"); });
        }
    }

    [TestFixture]
    public class OfflineDb_GetNewDbUserId : OfflineDbTestBase
    {
        [Test]
        public void ShouldReturnCorrectException()
        {
            // The parameterless call throws too, so no new user id is produced by the offline
            // access.
            Assert.Throws<DatabaseMissingFeatureException>(() => { OfflineDatabaseAccess.GetNewDbUserId(); });
        }
    }
}
