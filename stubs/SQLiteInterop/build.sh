#!/bin/sh
# Builds the SQLite.Interop stand-in (needs gcc and the libsqlite3 headers, Debian libsqlite3-dev).
# Usage: stubs/SQLiteInterop/build.sh [output-folder]   (default: this folder) -> libSQLite.Interop.so
# Mono finds it through the dllmap in System.Data.SQLite.dll.config when it lies on the library
# search path (e.g. /usr/local/lib with ldconfig, or LD_LIBRARY_PATH).
set -e
out="${1:-$(dirname "$0")}"
mkdir -p "$out"
gcc -shared -fPIC -O2 -fvisibility=hidden -o "$out/libSQLite.Interop.so" "$(dirname "$0")/sqlite_interop.c" -lsqlite3
