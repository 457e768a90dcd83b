#!/bin/sh
# Builds the stand-in of the simulation engine (libtsolinterface.so) with gcc.
# Usage: stubs/TSolEngine/build.sh [output-folder]   (default: this folder)
set -e
here=$(cd "$(dirname "$0")" && pwd)
out=${1:-$here}
mkdir -p "$out"
gcc -shared -fPIC -O2 -Wall -fvisibility=hidden -o "$out/libtsolinterface.so" "$here/tsolengine.c" -lm
