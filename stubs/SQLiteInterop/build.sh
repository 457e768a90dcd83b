#!/bin/sh
# Builds the SQLite.Interop stand-in (needs gcc and the libsqlite3 headers, Debian libsqlite3-dev).
# Usage: build.sh OUTPUT_DIRECTORY  -> OUTPUT_DIRECTORY/libSQLite.Interop.so
set -e
out="${1:-$(dirname "$0")/bin}"
mkdir -p "$out"
gcc -shared -fPIC -O2 -fvisibility=hidden -o "$out/libSQLite.Interop.so" "$(dirname "$0")/sqlite_interop.c" -lsqlite3
