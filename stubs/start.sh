#!/usr/bin/env bash
# Starts LanriRex here: builds it, lays out an install folder from stubs/install with the program
# in it, and runs it on $DISPLAY (default :1, started with Xvfb when absent) with trayer as the
# notification area. The media player stand-in stubs/bin comes first on PATH.
set -eu
cd "$(dirname "$0")/.."
dotnet build src -c Release -nologo -v q
inst=${LANRIREX_HOME:-/tmp/lanrirex}
mkdir -p "$inst"
cp -r stubs/install/. src/bin/Release/net48/. "$inst"/
export DISPLAY=${DISPLAY:-:1}
if [ ! -e "/tmp/.X11-unix/X${DISPLAY#:}" ]; then
  Xvfb "$DISPLAY" -screen 0 1024x768x24 & sleep 2
fi
pgrep -x trayer >/dev/null || { trayer --edge bottom --align right --widthtype pixel --width 120 --height 28 & sleep 1; }
PATH="$PWD/stubs/bin:$PATH" MONO_IOMAP=all AppData="$inst/AppData" exec mono "$inst/LanriRex.exe"
