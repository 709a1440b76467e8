#!/bin/sh
# Builds the native stand-ins in stubs/ into out/, where Mono finds them for the program's DllImports.
# One line per library.
set -e
cd "$(dirname "$0")/.." && mkdir -p out/system/ioLib
gcc -shared -fPIC -O2 -Wall -o out/libCE6_PlatFormBase.so stubs/platform/platform.c
gcc -shared -fPIC -O2 -Wall -o out/system/ioLib/libPACSDK.so stubs/pacsdk/pacsdk.c
