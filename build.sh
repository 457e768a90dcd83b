#!/usr/bin/env bash
# Builds every project in QuareTix.sln; with "test" also runs the test projects (under Xvfb where no DISPLAY is set)
# and ends with one summary line "N passed, N failed".
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
# native stand-ins (gcc): found by Mono through LD_LIBRARY_PATH
native="$PWD/out/native"
stubs/SQLiteInterop/build.sh "$native"
export LD_LIBRARY_PATH="$native${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}"
dotnet build QuareTix.sln -nologo -v q
if [ "${1:-}" = "test" ]; then
  run=(dotnet test QuareTix.sln --no-build -nologo)
  [ -z "${DISPLAY:-}" ] && run=(xvfb-run -a -s "-screen 0 1280x1024x24" "${run[@]}")
  log=$(mktemp)
  rc=0; "${run[@]}" 2>&1 | tee "$log" || rc=$?
  passed=$(grep -oE 'Passed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
  failed=$(grep -oE 'Failed: +[0-9]+' "$log" | awk '{s+=$2} END {print s+0}')
  rm -f "$log"
  echo "tests: $passed passed, $failed failed"
  exit $rc
fi
