#!/usr/bin/env bash
# Starts the heat-pump program (014, GeoTSol.exe) with Mono on this machine.
#   run-geotsol.sh [program switches, e.g. -p project.gtprj]
# Steps: build 014 (skip with GEOTSOL_NO_BUILD=1); make the all-users folders the start checks;
# make the product database and start Firebird (003's setup-firebird.sh); start Xvfb when no
# DISPLAY is set; run the program. Update server and help point at this machine (-u, -h).
# Mono puts CommonApplicationData at /usr/share (no setting moves it), so the all-users folder
# and Firebird need root once: as another user the script calls sudo for these steps.
# The licence stand-in always refuses: the start ends on the registration page and the
# "no valid licence" message. Without a display the program waits there; GEOTSOL_TIMEOUT
# (seconds, default 120 under the script's own Xvfb) ends it then.
set -euo pipefail
root="$(cd "$(dirname "$0")" && pwd)"
out="$root/014_QuareTixGeoTSol/bin/Debug"
allusers="/usr/share/Gardazo Dalre Rel"   # CommonApplicationData + RS_GardazoDalreRelPfadname
fbsetup="$root/003_QuareTixGeoTSolDatabase/Database/setup-firebird.sh"
local_url="http://127.0.0.1:9"            # nothing listens: no request leaves the machine
as_root() { if [ "$(id -u)" = 0 ]; then "$@"; else sudo "$@"; fi; }

[ "${GEOTSOL_NO_BUILD:-}" = 1 ] || dotnet build "$root/014_QuareTixGeoTSol/QuareTixGeoTSol.csproj" -nologo -v q
[ -f "$out/GeoTSol.exe" ] || { echo "run-geotsol.sh: $out/GeoTSol.exe missing" >&2; exit 1; }
# The debug marker would pass the licence check: never start with it.
[ ! -e "$out/geotsol.debug.config" ] || { echo "run-geotsol.sh: remove $out/geotsol.debug.config" >&2; exit 1; }

if [ ! -d "$allusers/MeteoSyn/meteosyn-europe" ] || [ ! -w "$allusers" ]; then
  as_root mkdir -p "$allusers/MeteoSyn/meteosyn" "$allusers/MeteoSyn/meteosyn-europe"
  as_root chown -R "$(id -u):$(id -g)" "$allusers"
fi

if [ -f "$fbsetup" ]; then
  if [ ! -f "$out/Database/tsol.fdb" ] || ! (echo >/dev/tcp/127.0.0.1/3050) 2>/dev/null; then
    as_root bash "$fbsetup" "$out/Database/tsol.fdb"
  fi
else
  echo "run-geotsol.sh: $fbsetup missing, database not made" >&2
fi

xvfb=
if [ -z "${DISPLAY:-}" ]; then
  n=99; while [ -e "/tmp/.X$n-lock" ]; do n=$((n + 1)); done
  Xvfb ":$n" -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
  xvfb=$!
  trap 'kill "$xvfb" 2>/dev/null || true' EXIT
  export DISPLAY=":$n"
  for _ in $(seq 1 50); do [ -e "/tmp/.X11-unix/X$n" ] && break; sleep 0.1; done
  : "${GEOTSOL_TIMEOUT:=120}"
fi

cd "$out"
run=(mono GeoTSol.exe -u "$local_url/update" -h "$local_url/help?language=" "$@")
if [ -n "${GEOTSOL_TIMEOUT:-}" ]; then run=(timeout "$GEOTSOL_TIMEOUT" "${run[@]}"); fi
MONO_IOMAP=all "${run[@]}"
