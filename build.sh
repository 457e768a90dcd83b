#!/usr/bin/env bash
# Builds every project in QuareTix.sln; with "test" also runs the test projects (under Xvfb where no DISPLAY is set).
set -euo pipefail
cd "$(dirname "$0")"
export MONO_IOMAP=all
dotnet build QuareTix.sln -nologo -v q
if [ "${1:-}" = "test" ]; then
  if [ -z "${DISPLAY:-}" ]; then
    exec xvfb-run -a -s "-screen 0 1280x1024x24" dotnet test QuareTix.sln --no-build -nologo
  fi
  dotnet test QuareTix.sln --no-build -nologo
fi
