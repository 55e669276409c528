#!/usr/bin/env bash
# Builds everything and runs all tests (xunit under Mono, on a virtual display).
set -e
cd "$(dirname "$0")"
dotnet build dalledex.slnx
runner="$(dotnet nuget locals global-packages --list | sed 's/^global-packages: //')/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe"
MONO_IOMAP=all timeout -k 10 1500 xvfb-run -a -s "-screen 0 1600x1000x24" mono "$runner" tests/dalledex.Tests/bin/Debug/net48/dalledex.Tests.dll -parallel none "$@"
