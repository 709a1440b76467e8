#!/bin/bash
# Builds the native stand-ins into out/, one line per library.
set -euo pipefail
cd "$(dirname "$0")/.."
mkdir -p out
gcc -shared -fPIC -o out/libptymodem.so stubs/preload/ptymodem.c -ldl
gcc -shared -fPIC -O2 -Wall -o out/libCE6_PlatFormBase.so stubs/platform/platform.c
mkdir -p out/system/ioLib && gcc -shared -fPIC -O2 -Wall -o out/system/ioLib/libPACSDK.so stubs/pacsdk/pacsdk.c
