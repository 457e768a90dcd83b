#!/bin/sh
# Builds the Windows-API shim (libwinshim.so) of the heat-pump program with gcc.
# Usage: stubs/NativeShim/build.sh [output-folder]   (default: this folder)
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here}
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$out/libwinshim.so" "$here/winshim.c" -ldl
