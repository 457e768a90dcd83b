/*
 * Checks that the OfflineDatabaseAccess constructor throws DatabaseInvalidParameterException for
 * invalid arguments.
 */
using System;
using QuareTix.Common.Logger;
using Moq;
using NUnit.Framework;
using BravoMex.PV.DB.Access;
using BravoMex.PV.DB.Core.Exceptions;
using BravoMex.PV.DB.Core.OfflineDatabase;
using BravoMex.PV.Models;

// ReSharper disable once CheckNamespace
namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public class OfflineDb_Instantiation : OfflineDbTestBase
    {
        private Mock<ISqlReader> mockSqlCeReader;

        [SetUp]
        public void SetUpOfflineDb_TestExceptions()
        {
            // A fresh mock for each test, with no setups.
            mockSqlCeReader = new Mock<ISqlReader>();
        }

        [Test]
        public void CheckIMaintenanceEndDateIsCorrect_ShouldReturnException()
        {
            // An empty connection string, the default DateTime and version 0 are all passed
            // together.
            Assert.Throws<DatabaseInvalidParameterException>(() => new OfflineDatabaseAccess(mockSqlCeReader.Object, string.Empty, Logger, default, 0));
        }
    }
}
