/*
 * Builds a throwaway Firebird database for the "Database" test collection. The constructor climbs
 * from the test binaries to the repository's setup script, runs it with bash to create the file in
 * a unique temp folder, then points the program's static data module at that file and connects.
 * Dispose disconnects, clears the client's connection pools and deletes the folder. The collection
 * definition makes all test classes in that collection share one instance.
 */
using System;
using System.Diagnostics;
using System.IO;
using FirebirdSql.Data.FirebirdClient;
using QuareTix.GeoTSol.Database;
using Xunit;

namespace GeoTSol.Tests.Database
{
    /// <summary>
    /// A fresh product database made by the repository's setup script, opened on the program's
    /// shared connection the way the program opens it (embedded).
    /// </summary>
    public sealed class DatabaseFixture : IDisposable
    {
        /// <summary>
        /// A new GUID per fixture keeps concurrent or leftover runs from sharing a folder.
        /// </summary>
        public string Folder { get; } = Path.Combine(Path.GetTempPath(), "geotsol-db-" + Guid.NewGuid().ToString("N"));

        public string DatabaseFile => Path.Combine(Folder, "tsol.fdb");

        public DatabaseFixture()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            // Walks up one parent at a time until the script is found; running out of parents
            // throws instead of looping on null.
            while (!File.Exists(Path.Combine(dir.FullName, "003_QuareTixGeoTSolDatabase", "Database", "setup-firebird.sh")))
                dir = dir.Parent ?? throw new FileNotFoundException("setup-firebird.sh");
            var script = Path.Combine(dir.FullName, "003_QuareTixGeoTSolDatabase", "Database", "setup-firebird.sh");
            using (var p = Process.Start(new ProcessStartInfo("bash", $"\"{script}\" \"{DatabaseFile}\"") { UseShellExecute = false }))
            {
                p.WaitForExit();
                // A nonzero exit code from the script stops the fixture before the data module is
                // pointed at a file that may not exist.
                if (p.ExitCode != 0)
                    throw new InvalidOperationException("setup-firebird.sh failed: " + p.ExitCode);
            }
            FbDataModule.PrepareConnect(true);
            FbDataModule.Database = DatabaseFile;
            FbDataModule.Connect();
        }

        public void Dispose()
        {
            FbDataModule.Disconnect();
            // Pooled connections can keep the database file open, which would make the recursive
            // delete below fail.
            FbConnection.ClearAllPools();
            Directory.Delete(Folder, true);
        }
    }

    [CollectionDefinition("Database")]
    public class DatabaseCollection : ICollectionFixture<DatabaseFixture>
    {
    }
}
