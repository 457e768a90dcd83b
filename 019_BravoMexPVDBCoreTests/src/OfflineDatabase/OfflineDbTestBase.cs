/*
 * Shared NUnit base that prepares, once per fixture, what the offline database tests need: a
 * connection string to an encrypted test database file next to the test assembly, one SqlReader, a
 * Moq logger, a comparer and lists of sample entries. Derived fixtures call
 * GetOfflineDatabaseAccess to get a fresh OfflineDatabaseAccess for a chosen maintenance end. That
 * method reuses the reader and connection string stored by Init, so Init must run first. Every
 * date passed in is moved forward one hour by GetCorrectTime before it reaches the access object.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using QuareTix.Common.Logger;
using Moq;
using NUnit.Framework;
using BravoMex.PV.DB.Access;
using BravoMex.PV.DB.Core.OfflineDatabase;
using BravoMex.PV.Models;
using BravoMex.PV.Models.Enums;
using BravoMex.PV.ProjectModel.Enums;

// ReSharper disable once CheckNamespace
namespace BravoMex.PV.DB.Core.Tests.OfflineDatabase
{
    [TestFixture]
    public abstract class OfflineDbTestBase
    {
        /// <summary>
        /// Set once in Init and shared by every access object that GetOfflineDatabaseAccess builds;
        /// null until Init has run.
        /// </summary>
        private SqlReader sqlReader;
        private string connectionString;

        protected DatabaseAccessFlags_deprecated IncludeSubentries { get; private set; }
        protected DatabaseAccessFlags_deprecated None { get; private set; }
        protected DatabaseAccessFlags_deprecated OnlyAvailable { get; private set; }

        protected IVesLogger Logger { get; private set; }
        protected List<DbEntry> TestDbEntries { get; private set; }
        protected List<ProductsBase> TestProductBases { get; private set; }

        public const string TestDatabaseFileName = "pvsol-offline-db-for-testing.sdf";

        /// <summary>
        /// Passed as the last constructor argument to every OfflineDatabaseAccess built in this
        /// class.
        /// </summary>
        protected int ValidDatabaseVersion = 2;

        internal OfflineDatabaseAccess OfflineDatabaseAccess { get; private set; }

        protected DbObjectComparer Comparer { get; private set; }

        [OneTimeSetUp]
        public void Init()
        {
            var assemblyFolder = Path.GetDirectoryName(Assembly.GetExecutingAssembly().GetName().CodeBase);
            var filePath = Path.Combine(assemblyFolder, TestDatabaseFileName);

            // removes first 6 characters ("file:\") of path
            filePath = filePath.Remove(0, 6);

            connectionString = $"Data Source= {filePath} ;Encrypt Database=True;" +
                               "Password=PLACEHOLDER_PASSWORD;Persist Security Info=False;";

            sqlReader = new SqlReader();
            OfflineDatabaseAccess = new OfflineDatabaseAccess(sqlReader, connectionString, Logger,
                GetCorrectTime(new DateTime(2020, 1, 1)), ValidDatabaseVersion);

            Comparer = new DbObjectComparer();
            Logger = GetMoqLogger();
            TestProductBases = new List<ProductsBase>
            {
                new ProductsPVModule(), new ProductsBattery(), new ProductsBatterySystemOngrid(),
                new ProductsBatteryInverterOffgrid(), new ProductsPVInverter(), new ProductsPowerOptimizer(),
                new ProductsCarAndStation(), new ProductsGenerator()
            };
            // Four tariff and company entries; the AddRange below appends the eight product bases,
            // giving twelve entries in all.
            TestDbEntries = new List<DbEntry>
            {
                new NetMeteringTariff(), new DemandTariff(), new ProductionTariff(), new Company()
            };
            TestDbEntries.AddRange(TestProductBases);

            // (1 << 21) - 1 sets bits 0 to 20, giving 2097151; OnlyAvailable below sets bits 1 and
            // 21, 2 + 2097152 = 2097154.
            IncludeSubentries = (DatabaseAccessFlags_deprecated)(1 << 21) - 1;
            None = (DatabaseAccessFlags_deprecated)0;
            OnlyAvailable = (DatabaseAccessFlags_deprecated)((1 << 1) | (1 << 21));
        }

        /// <summary>
        /// A new object is built on each call so each test can choose its own maintenance end; by
        /// this time Logger holds the mock set in Init.
        /// </summary>
        internal OfflineDatabaseAccess GetOfflineDatabaseAccess(DateTime maintenanceEnd)
        {
            var offlineDatabaseAccess =
                new OfflineDatabaseAccess(sqlReader, connectionString, Logger, GetCorrectTime(maintenanceEnd), ValidDatabaseVersion);
            return offlineDatabaseAccess;
        }

        /// <summary>
        ///It increases time to make get result correct because floating point problem.
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        protected DateTime GetCorrectTime(DateTime dateTime)
        {
            // For example, a midnight input becomes 01:00 on the same day.
            return dateTime.AddHours(1);
        }

        internal IVesLogger GetMoqLogger()
        {
            var loggerMock = new Mock<IVesLogger>();
            // Loose mock: IsConfigured reports true, and every other member returns its default
            // value.
            loggerMock.Setup(log => log.IsConfigured()).Returns(true);
            return loggerMock.Object;
        }
    }
}
