#!/bin/bash
# Builds the native stand-ins (stubs/build.sh) and every part into out/; with "test", runs the tests
# beside the program, the pty preload library loaded so that Mono's SerialPort opens the stand-in's ports.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p out
bash stubs/build.sh
dotnet build DCON_Utility.slnx -nologo -v:q
if [ "${1:-}" = "test" ]; then
    LD_PRELOAD="$PWD/out/libptymodem.so" MONO_IOMAP=all timeout 900 dotnet test tests/DCON.Tests.csproj --no-build -nologo
fi
