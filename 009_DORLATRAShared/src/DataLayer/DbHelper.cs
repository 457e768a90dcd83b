/*
 * Runs raw SQL against a caller-supplied SQLite connection and hands back a reader, a filled
 * DataTable or an adapter. The connection is opened on construction and checked again before each
 * query.
 */
using System.Data;
using System.Data.SQLite;

namespace DORLATRA.Shared.DataLayer
{
    public class DbHelper
    {
        private readonly SQLiteConnection _db;
        private readonly bool _isAutoCloseDBConnection;

        public DbHelper(SQLiteConnection db, bool isAutoCloseDBConnection = true)
        {
            _db = db;
            _isAutoCloseDBConnection = isAutoCloseDBConnection;
            OpenDb();
        }

        /// <summary>
        /// When the flag is set, the connection closes once this helper is finalized, so pass false
        /// if the connection must outlive it. Errors on close are swallowed.
        /// </summary>
        ~DbHelper()
        {
            try
            {
                if (_isAutoCloseDBConnection)
                {
                    _db.Close();
                }
            }
            catch
            {
                // ignored
            }
        }

        private void OpenDb()
        {
            if (_db.State == ConnectionState.Open)
            {
                return;
            }

            // Any state other than Open, such as Broken, is closed first so that Open starts from
            // a closed connection.
            _db.Close();
            _db.Open();
        }

        public SQLiteDataReader GetReader(string sql)
        {
            OpenDb();
            var cmd = new SQLiteCommand(sql, _db);
            return cmd.ExecuteReader();
        }

        public DataTable GetDataTable(string sql, string dataTableTitle = "data")
        {
            OpenDb();
            var dataAdapter = new SQLiteDataAdapter(new SQLiteCommand(sql, _db));
            var table = new DataTable(dataTableTitle);
            dataAdapter.Fill(table);
            return table;
        }

        public SQLiteDataAdapter GetDataAdapter(string sql)
        {
            OpenDb();
            return new SQLiteDataAdapter(new SQLiteCommand(sql, _db));
        }
    }
}
