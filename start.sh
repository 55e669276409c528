#!/usr/bin/env bash
# Starts the farm stand-in (port 14059, data in ./farmdata) and the client; under Xvfb when there
# is no display. Builds first when the client is not built yet.
set -e
cd "$(dirname "$0")"
[ -f dalledex/bin/Debug/net48/dalledex.exe ] || dotnet build dalledex.slnx
mono stubs/FarmServer/bin/Debug/net48/FarmServer.exe 14059 "$PWD/farmdata" &
farm=$!
trap 'kill $farm' EXIT
sleep 1
cd dalledex/bin/Debug/net48
if [ -n "$DISPLAY" ]; then
  MONO_IOMAP=all mono dalledex.exe
else
  MONO_IOMAP=all xvfb-run -a -s "-screen 0 1600x1000x24" mono dalledex.exe
fi
