using System;
using System.IO;
using System.Data.SQLite;

namespace DORLATRA.Shared.DataLayer
{
    /// <summary>
    /// Builds connections but does not open them. The caller owns each connection, including
    /// opening and disposing it.
    /// </summary>
    public class ConnectionFactory
    {
        private readonly string _dataDir;
        private readonly string _password;

        /// <summary>
        /// Checks the directory up front, so a bad path fails at construction rather than at the
        /// first connection.
        /// </summary>
        /// <param name="password">Password of the bundled database; null or empty when it has none.</param>
        public ConnectionFactory(string dataDir, string password = null)
        {

            if (!Directory.Exists(dataDir))
            {
                throw new ArgumentException($"The data directory {dataDir} does not exist");
            }

            _dataDir = dataDir;
            _password = string.IsNullOrEmpty(password) ? null : password;
        }

        /// <summary>
        /// Opens the bundled database read-only, with the password given to the constructor.
        /// </summary>
        public SQLiteConnection GetConnection()
        {
            try
            {
                return new SQLiteConnection(
                    GetConnectionString(_dataDir, "meteonorm8_small.sqlite", _password, true));
            }
            catch (Exception e)
            {
                // Any failure, including a missing file, is rethrown as a plain Exception that
                // keeps only the message.
                throw new Exception($"Database connection failed: {e.Message}");
            }
        }

        /// <summary>
        /// The filename is used as given, either absolute or relative to the working directory. The
        /// connection is writable and has no password.
        /// </summary>
        public SQLiteConnection GetGenericConnection(string filename)
        {
            try
            {
                return new SQLiteConnection(
                    GetConnectionString("", filename));
            }
            catch (Exception e)
            {
                throw new Exception($"Database connection failed: {e.Message}");
            }
        }


        private string GetConnectionString(string dataDir, string filename, string password = null, bool readOnly = false)
        {
            var cs = new SQLiteConnectionStringBuilder();

            var dbPath = Path.Combine(dataDir, filename);

            // The file must already exist. Without this check, SQLite would create an empty
            // database for a writable connection.
            if (!File.Exists(dbPath))
            {
                throw new ArgumentException($"Database file '{dbPath}' not found");
            }

            cs.Version = 3;
            cs.ReadOnly = readOnly;
            cs.DataSource = dbPath.Replace(@"\\", @"\\\");
            if (password != null)
            {
                cs.Password = password;
            }

            return cs.ConnectionString;
        }
    }
}
