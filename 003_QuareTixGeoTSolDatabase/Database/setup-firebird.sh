#!/usr/bin/env bash
# Installs Debian's Firebird 3 server (SYSDBA password "masterkey", the one the program connects
# with), starts it on localhost:3050 and creates the product database from schema.sql + data.sql.
#   setup-firebird.sh [TARGET.fdb ...]   default target: tsol.fdb beside this script
# An existing target is replaced. The file is made readable and writable for the server's user,
# so the program can open it embedded (libfbclient) or through the server (localhost:<path>).
set -euo pipefail
here="$(cd "$(dirname "$0")" && pwd)"
password=masterkey

if ! command -v isql-fb >/dev/null 2>&1 || ! dpkg -s firebird3.0-server >/dev/null 2>&1; then
  export DEBIAN_FRONTEND=noninteractive
  for q in first_install new_password; do
    echo "firebird3.0-server shared/firebird/sysdba_password/$q password $password" | debconf-set-selections
  done
  apt-get update -qq
  apt-get install -y -qq firebird3.0-server firebird3.0-utils libfbclient2 >/dev/null
fi

# The client library under the name the .NET provider looks for in embedded mode.
libdir="$(dirname "$(readlink -f "$(ldconfig -p | awk '/libfbclient.so.2 /{print $NF; exit}')")")"
[ -e "$libdir/libfbembed.so" ] || ln -s libfbclient.so.2 "$libdir/libfbembed.so" 2>/dev/null ||
  echo "setup-firebird.sh: cannot link $libdir/libfbembed.so (embedded mode needs it)" >&2

# The server is needed for server mode only; creating the file below works without it.
if ! (echo >/dev/tcp/127.0.0.1/3050) 2>/dev/null; then
  if /etc/init.d/firebird3.0 start >/dev/null 2>&1; then
    for _ in $(seq 1 50); do (echo >/dev/tcp/127.0.0.1/3050) 2>/dev/null && break; sleep 0.2; done
  else
    echo "setup-firebird.sh: Firebird server not started" >&2
  fi
fi

targets=("$@")
[ ${#targets[@]} -gt 0 ] || targets=("$here/tsol.fdb")
for target in "${targets[@]}"; do
  mkdir -p "$(dirname "$target")"
  target="$(cd "$(dirname "$target")" && pwd)/$(basename "$target")"
  tmp="$(mktemp -d)"
  chmod 755 "$tmp"
  { echo "SET SQL DIALECT 3;"
    echo "CREATE DATABASE '$tmp/tsol.fdb' USER 'SYSDBA' PASSWORD '$password' PAGE_SIZE 8192 DEFAULT CHARACTER SET UTF8;"
    cat "$here/schema.sql" "$here/data.sql"; } > "$tmp/create.sql"
  isql-fb -q -b -ch UTF8 -i "$tmp/create.sql"
  chmod 666 "$tmp/tsol.fdb"
  mv -f "$tmp/tsol.fdb" "$target"
  rm -rf "$tmp"
  echo "created $target"
done
