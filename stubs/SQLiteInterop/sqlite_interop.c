/*
 * Stand-in for the native part of System.Data.SQLite ("SQLite.Interop.dll"), which the NuGet
 * package 1.0.111 ships for Windows only. It gives the managed provider the "_interop" entry
 * points it calls, each handing on to the system's SQLite (libsqlite3); the plain sqlite3_*
 * entry points the provider calls come from libsqlite3 itself, which this library links.
 * The data files here are plain SQLite: sqlite3_key and sqlite3_rekey accept the password and
 * change nothing (libsqlite3 has no encryption).
 */
#include <string.h>
#include <stdint.h>
#include <sqlite3.h>

#define EXPORT __attribute__((visibility("default")))

/* length in bytes of a NUL-terminated UTF-16 string (wchar_t is 4 bytes here, so no wcslen) */
static int utf16_bytes(const void *p)
{
    const uint16_t *s = (const uint16_t *) p;
    int n = 0;
    if (!s) return 0;
    while (s[n]) n++;
    return n * 2;
}

static int utf8_bytes(const void *p) { return p ? (int) strlen((const char *) p) : 0; }

EXPORT int sqlite3_key(sqlite3 *db, const void *key, int len) { return SQLITE_OK; }
EXPORT int sqlite3_rekey(sqlite3 *db, const void *key, int len) { return SQLITE_OK; }

EXPORT const char *interop_libversion(void) { return "1.0.111.0"; }
EXPORT const char *interop_sourceid(void) { return sqlite3_sourceid(); }
EXPORT int interop_compileoption_used(const char *name) { return sqlite3_compileoption_used(name); }
EXPORT const char *interop_compileoption_get(int n) { return sqlite3_compileoption_get(n); }
EXPORT int sqlite3_malloc_size_interop(void *p) { return (int) sqlite3_msize(p); }

EXPORT int sqlite3_open_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    return sqlite3_open_v2(filename, db, flags, vfs);
}

/* the provider passes the name as UTF-8 here too; the database text stays UTF-16 */
EXPORT int sqlite3_open16_interop(const char *filename, const char *vfs, int flags, int extFuncs, sqlite3 **db)
{
    int rc = sqlite3_open_v2(filename, db, flags, vfs);
    if (rc == SQLITE_OK && db && *db)
        sqlite3_exec(*db, "PRAGMA encoding = 'UTF-16'", 0, 0, 0);
    return rc;
}

EXPORT int sqlite3_close_interop(sqlite3 *db) { return sqlite3_close_v2(db); }
EXPORT int sqlite3_changes_interop(sqlite3 *db) { return sqlite3_changes(db); }
EXPORT int sqlite3_finalize_interop(sqlite3_stmt *stmt) { return sqlite3_finalize(stmt); }
EXPORT int sqlite3_reset_interop(sqlite3_stmt *stmt) { return sqlite3_reset(stmt); }
EXPORT int sqlite3_backup_finish_interop(sqlite3_backup *backup) { return sqlite3_backup_finish(backup); }
EXPORT int sqlite3_blob_close_interop(sqlite3_blob *blob) { return sqlite3_blob_close(blob); }

EXPORT const char *sqlite3_errmsg_interop(sqlite3 *db, int *len)
{
    const char *msg = sqlite3_errmsg(db);
    if (len) *len = utf8_bytes(msg);
    return msg;
}

EXPORT int sqlite3_prepare_interop(sqlite3 *db, const char *sql, int bytes, sqlite3_stmt **stmt, const char **tail, int *len)
{
    int rc = sqlite3_prepare_v2(db, sql, bytes, stmt, tail);
    if (len) *len = (tail && *tail) ? utf8_bytes(*tail) : 0;
    return rc;
}

/* text results: the value and its length in bytes */
#define TEXT8(name, call) \
    EXPORT const char *name(sqlite3_stmt *stmt, int col, int *len) \
    { const char *v = (const char *) call(stmt, col); if (len) *len = utf8_bytes(v); return v; }
#define TEXT16(name, call) \
    EXPORT const void *name(sqlite3_stmt *stmt, int col, int *len) \
    { const void *v = call(stmt, col); if (len) *len = utf16_bytes(v); return v; }

TEXT8(sqlite3_bind_parameter_name_interop, sqlite3_bind_parameter_name)
TEXT8(sqlite3_column_name_interop, sqlite3_column_name)
TEXT16(sqlite3_column_name16_interop, sqlite3_column_name16)
TEXT8(sqlite3_column_decltype_interop, sqlite3_column_decltype)
TEXT16(sqlite3_column_decltype16_interop, sqlite3_column_decltype16)
TEXT8(sqlite3_column_database_name_interop, sqlite3_column_database_name)
TEXT16(sqlite3_column_database_name16_interop, sqlite3_column_database_name16)
TEXT8(sqlite3_column_table_name_interop, sqlite3_column_table_name)
TEXT16(sqlite3_column_table_name16_interop, sqlite3_column_table_name16)
TEXT8(sqlite3_column_origin_name_interop, sqlite3_column_origin_name)
TEXT16(sqlite3_column_origin_name16_interop, sqlite3_column_origin_name16)

EXPORT const unsigned char *sqlite3_column_text_interop(sqlite3_stmt *stmt, int col, int *len)
{
    const unsigned char *v = sqlite3_column_text(stmt, col);
    if (len) *len = sqlite3_column_bytes(stmt, col);
    return v;
}

EXPORT const void *sqlite3_column_text16_interop(sqlite3_stmt *stmt, int col, int *len)
{
    const void *v = sqlite3_column_text16(stmt, col);
    if (len) *len = sqlite3_column_bytes16(stmt, col);
    return v;
}

EXPORT const unsigned char *sqlite3_value_text_interop(sqlite3_value *value, int *len)
{
    const unsigned char *v = sqlite3_value_text(value);
    if (len) *len = sqlite3_value_bytes(value);
    return v;
}

EXPORT const void *sqlite3_value_text16_interop(sqlite3_value *value, int *len)
{
    const void *v = sqlite3_value_text16(value);
    if (len) *len = sqlite3_value_bytes16(value);
    return v;
}

EXPORT int sqlite3_table_column_metadata_interop(sqlite3 *db, const char *dbName, const char *table, const char *column,
    const char **dataType, const char **collSeq, int *notNull, int *primaryKey, int *autoInc, int *dataTypeLen, int *collSeqLen)
{
    int rc = sqlite3_table_column_metadata(db, dbName, table, column, dataType, collSeq, notNull, primaryKey, autoInc);
    if (dataTypeLen) *dataTypeLen = (dataType && *dataType) ? utf8_bytes(*dataType) : 0;
    if (collSeqLen) *collSeqLen = (collSeq && *collSeq) ? utf8_bytes(*collSeq) : 0;
    return rc;
}

typedef void (*user_function)(sqlite3_context *, int, sqlite3_value **);
typedef void (*final_function)(sqlite3_context *);

/* needCollSeq (collation for the function) is not available through the public API: ignored */
EXPORT int sqlite3_create_function_interop(sqlite3 *db, const char *name, int args, int textRep, void *user,
    user_function func, user_function step, final_function final, int needCollSeq)
{
    return sqlite3_create_function(db, name, args, textRep, user, func, step, final);
}

/* the following need SQLite internals; they answer "not available" */
EXPORT int sqlite3_context_collcompare_interop(sqlite3_context *ctx, const void *a, int alen, const void *b, int blen) { return 2; }
EXPORT const char *sqlite3_context_collseq_interop(sqlite3_context *ctx, int *type, int *enc, int *len)
{
    if (type) *type = 0;
    if (enc) *enc = 0;
    if (len) *len = 0;
    return 0;
}
EXPORT int sqlite3_index_column_info_interop(sqlite3 *db, const char *dbName, const char *index, const char *column,
    int *sortOrder, int *onError, const char **coll, int *len) { return SQLITE_ERROR; }
EXPORT int sqlite3_table_cursor_interop(sqlite3_stmt *stmt, int db, int rootPage) { return -1; }
EXPORT int sqlite3_cursor_rowid_interop(sqlite3_stmt *stmt, int cursor, sqlite3_int64 *rowid) { return SQLITE_ERROR; }
